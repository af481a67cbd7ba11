using GalaSoft.MvvmLight;
using GalmevanClient.BindingClass_s;
namespace GalmevanClient.NinjectModules.MessengeMVVM
{
    public class CreateChildViewMessange
    {
        /// <summary>
        /// Необходим для создания дочернего окна 
        /// </summary>
        /// <param name="viewModel">Содержимое окна, используется для установки DataContext(ов) окон и взаимодействия с ними </param>
        /// <param name="typeView">Тип открываемого окна </param>
        /// <param name="errorMessage">Оповещания о каких либо ошибках</param>
        public CreateChildViewMessange(ViewModelBase viewModel, ViewKinds typeView, ErrorMessage errorMessage = null)
        {
            DataContext = viewModel;
            TypeView = typeView;

            ErrorMessage = errorMessage;
        }

        public ViewModelBase DataContext { get; }
        public ViewKinds TypeView { get; }

        /// <summary>
        /// Null unless the sender passes one, because the constructor parameter defaults to null.
        /// </summary>
        public ErrorMessage ErrorMessage { get; }
   

    }

    /// <summary>
    /// Selects which child window to open; the passed view model becomes its DataContext.
    /// </summary>
    public enum ViewKinds
    {
        ResetCameraView,
        AddingParamConfigurationView,
        ResultView,
        RestartConfirmationView, //нужен для подтверждения операции перезагрузки 
        NotifyAllowanceConfirmationView
    }
}
