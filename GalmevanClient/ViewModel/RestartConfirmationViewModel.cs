/*
 * Restart confirmation view model: its command writes a batch script, sets the public Close flag
 * and closes the window.
 */
using GalmevanClient.BindingClass_s;
using GalmevanClient.DI;
using GalmevanClient.Model;
using GalmevanClient.Model.Interfaces;
using GalmevanClient.View.Interfaces;
using GalaSoft.MvvmLight.Command;
using System.IO;

namespace GalmevanClient.ViewModel
{
    /// <summary>
    /// вьюмодель окна подтверждения перезапуска приложения
    /// </summary>
    public class RestartConfirmationViewModel : CommandViewModelBaseBase
    {

        /// <summary>
        /// Создаёт модель представления окна подтверждения перезапуска приложения
        /// </summary>
        public RestartConfirmationViewModel(IExecuterCommand executerCommand, ViewModel parentViewModel, LoaderConfiguration loaderConfiguration)
            : base(executerCommand, parentViewModel)
        {
            _restartCommand = new RelayCommand<IClosable>(Restart);
        }


        #region Commands

        protected RelayCommand<IClosable> _restartCommand;
        public RelayCommand<IClosable> RestartCommand => _restartCommand;
        public bool Close = false;
        /// <summary>
        /// акт запуска перезапуска приложения
        /// </summary>
        protected void Restart(IClosable win)
        {
            // The relative path resolves against the current working directory and overwrites any
            // earlier script. The script waits five seconds, then starts the named executable.
            File.WriteAllText("restart.bat", @"timeout /t 5 /nobreak" + "\n" + @"start """" ""GalriTor.exe""");
            // Close is set before the window is closed, so it already reads true while the window
            // is closing.
            Close = true;
            if (win != null) win.Close();
        }



        #endregion
    }
}
