/*
 * Code-behind for a window that loads its XAML. It implements IClosable by forwarding to
 * Window.Close, so code holding only the interface can close it.
 */
using GalmevanClient.View.Interfaces;

namespace GalmevanClient.View
{
    /// <summary>
    /// Логика взаимодействия для AddingParamConfiguration.xaml
    /// </summary>
    public partial class AddingParamConfiguration : System.Windows.Window, IClosable
    {
        public AddingParamConfiguration()
        {
            InitializeComponent();
        }
        void IClosable.Close()
        {
            Close();
        }

    }
}
