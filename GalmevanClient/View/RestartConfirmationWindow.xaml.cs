/*
 * Code-behind for the restart confirmation window. After it closes, MainWindow reads the
 * RestartConfirmationViewModel DataContext's Close flag. IClosable.Close forwards to Window.Close.
 */
using GalmevanClient.View.Interfaces;


namespace GalmevanClient.View
{
    /// <summary>
    /// Логика взаимодействия для RestartConfirmationWindow.xaml
    /// </summary>
    public partial class RestartConfirmationWindow : System.Windows.Window, IClosable
    {
        public RestartConfirmationWindow()
        {
            InitializeComponent();
        }
        void IClosable.Close()
        {
            Close();
        }
    }
}
