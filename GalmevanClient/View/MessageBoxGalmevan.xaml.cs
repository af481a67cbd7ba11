/*
 * Code-behind for the NotifyWindow message box. MainWindow expects a MessageBoxGalmevan
 * DataContext on it. IClosable.Close forwards to Window.Close.
 */
using GalmevanClient.View.Interfaces;

namespace GalmevanClient.View
{
    /// <summary>
    /// Логика взаимодействия для MessageBoxGalmevan.xaml
    /// </summary>
    public partial class NotifyWindow : System.Windows.Window, IClosable
    {
        public NotifyWindow()
        {
            InitializeComponent();
        }
        void IClosable.Close()
        {
            Close();
        }

    }
}
