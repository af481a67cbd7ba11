/*
 * Code-behind for the result window that MainWindow shows modally for ResetCameraView.
 * IClosable.Close forwards to Window.Close.
 */
using GalmevanClient.View.Interfaces;

namespace GalmevanClient.View
{
    /// <summary>
    /// Логика взаимодействия для OperationResultWindow.xaml
    /// </summary>
    public partial class OperationResultWindow : System.Windows.Window, IClosable
    {
        public OperationResultWindow()
        {
           InitializeComponent();
        }
        void IClosable.Close()
        {
            Close();
        }
    }
}
