/*
 * Confirmation dialog view model whose single command turns notifications off on the parent view
 * model and then closes the window through the inherited close path.
 */
using GalmevanClient.BindingClass_s;
using GalmevanClient.DI;
using GalmevanClient.Model;
using GalmevanClient.Model.Interfaces;
using GalmevanClient.View.Interfaces;
using GalaSoft.MvvmLight.Command;

namespace GalmevanClient.ViewModel
{
    /// <summary>
    /// вьюмодель окна подтверждения отключения уведомлений
    /// </summary>
    public class NotifyAllowanceConfirmationViewModel : CommandViewModelBaseBase
    {

        /// <summary>
        /// Создаёт модель представления окна подтверждения отключения уведомлений
        /// </summary>
        public NotifyAllowanceConfirmationViewModel(IExecuterCommand executerCommand, ViewModel parentViewModel, LoaderConfiguration loaderConfiguration)
            : base(executerCommand, parentViewModel)
        {
            _changeAllowanceCommand = new RelayCommand<IClosable>(changeAllowance);
        }


        #region Commands

        protected RelayCommand<IClosable> _changeAllowanceCommand;
        public RelayCommand<IClosable> ChangeAllowanceCommand => _changeAllowanceCommand;

        /// <summary>
        /// The flag is set before SendData, so the parent is updated even when win is null. In that
        /// case SendData only resets Errors and closes nothing.
        /// </summary>
        protected void changeAllowance(IClosable win)
        {
            _parentViewModel.AllowNotify = false;
            SendData(win);
        }



        #endregion

    }
}
