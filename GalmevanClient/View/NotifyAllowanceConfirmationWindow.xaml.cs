/*
 * Code-behind for the notification allowance confirmation window, shown modally by MainWindow. Its
 * IClosable.Close forwards to Window.Close.
 */
using GalmevanClient.View.Interfaces;

namespace GalmevanClient.View
{
    /// <summary>
    /// Логика взаимодействия для NotifyAllowanceConfirmationWindow.xaml
    /// </summary>
    public partial class NotifyAllowanceConfirmationWindow : System.Windows.Window, IClosable
    {
        public NotifyAllowanceConfirmationWindow()
        {
            InitializeComponent();
        }
        void IClosable.Close()
        {
            Close();
        }

    }
}
