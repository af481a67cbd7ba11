using System.Windows.Media.Animation;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalmevanClient.BindingClass_s;
using GalmevanClient.DI;
using GalmevanClient.Model;
using GalmevanClient.NinjectModules.MessengeMVVM;
using GalmevanClient.View.Interfaces;
using BrideTix.ClientModel;

namespace GalmevanClient.ViewModel
{
    /// <summary>
    /// Базовый класс moduleView, имеющая кнопку закрыть
    /// </summary>
    public class NotifyViewModelBase : ViewModelBase
    {
        protected RelayCommand<IClosable> _sendDataCommand;
        public RelayCommand<IClosable> SendDataCommand => _sendDataCommand;
        /// <summary>
        /// Only derived classes set this. It stays false unless one of them does.
        /// </summary>
        protected bool _success;
        /// <summary>
        /// Создаёт новый базового класса moduleView
        /// </summary>
        public NotifyViewModelBase()
        {
            _sendDataCommand = new RelayCommand<IClosable>(SendData);
        }

        /// <summary>
        /// Метод закрытия окна moduleView, имеющая кнопку закрыть
        /// </summary>
        protected virtual void SendData(IClosable win)
        {

            // Errors is reset on every close so the next display shows no stale message. When win
            // is null only the reset happens.
            Errors = new ErrorMessage(null, false);
            if (win != null) win.Close();
        }

        protected ErrorMessage _error = new ErrorMessage(null, false);
        public ErrorMessage Errors
        {
            get { return _error; }
            set
            {
                // Assigning the same value again raises no PropertyChanged.
                if (_error == value) return;
                _error = value;
                RaisePropertyChanged("Errors");
            }
        }
        /// <summary>
        /// результат выполнения команды. Истина в случае успешного выполнения
        /// </summary>
        public bool Success => _success;
    }
}
