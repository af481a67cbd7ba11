/*
 * Performs the camera reset for the parent's chosen complex as soon as this view model is
 * constructed. It records the outcome in Success and Errors for the result window to display.
 */
using GalmevanClient.BindingClass_s;
using GalmevanClient.Model;
using GalmevanClient.Model.Interfaces;
using System.Collections.Generic;

namespace GalmevanClient.ViewModel
{
    /// <summary>
    /// вьюмодель окна результата выполнения основных кнопок
    /// </summary>
    public class ResetCameraResultViewModel : CommandViewModelBaseBase
    {
        private VideoComplexInfo _complexInfo;

        /// <summary>
        /// Создаёт модель представления окна результата действий
        /// </summary>
        public ResetCameraResultViewModel(IExecuterCommand executerCommand, ViewModel parentViewModel)
            : base(executerCommand, parentViewModel)
        {
            // Only ErrorMessage is caught here. Any other exception leaves the constructor and
            // reaches the kernel resolution in ViewModelLocator.ResultVM.
            try
            {
                _complexInfo = parentViewModel.ChoisedComplex.Info;
                _executerCommand.ResetCamera(_complexInfo);
                _success = true;
                // The success text is carried in the same ErrorMessage type used for failures,
                // with its flag false.
                Errors = new ErrorMessage(new List<string>() { "Операция выполнена успешно" }, false);
            }
            catch (ErrorMessage ex)
            {
                Errors = ex;
                _success = false;
            }
        }

    }
}
