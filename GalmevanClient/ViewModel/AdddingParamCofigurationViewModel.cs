using System;
using System.Collections.Generic;

using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using GalmevanClient.BindingClass_s;
using GalmevanClient.DI;
using GalmevanClient.Model;
using GalmevanClient.Model.Interfaces;
using GalmevanClient.NinjectModules.MessengeMVVM;
using GalmevanClient.Validatons;
using GalmevanClient.View.Interfaces;



namespace GalmevanClient.ViewModel
{
    /// <summary>
    /// модель представления окна с добавлением конфигурации подключения к серверу
    /// </summary>
    public class AdddingParamCofigurationViewModel : CommandViewModelBaseBase
    {
        /// <summary>
        /// класс сериализации и десериализации файла конфигурации
        /// </summary>
        private readonly LoaderConfiguration _loaderConfiguration;

        /// <summary>
        /// ip-адрес сервера
        /// </summary>
        private string _url;

        /// <summary>
        /// порт подключения
        /// </summary>
        private string _port;

        /// <summary>
        /// таймаут подключения
        /// </summary>
        private string _timeOut;


        /// <summary>
        /// команда записи данных в файл конфигурации
        /// </summary>
        private RelayCommand<IClosable> _writeDataCommand;

        /// <summary>
        /// Экземпляр класса модели представления окна с добавлением конфигурации подключения к серверу.
        /// </summary>
        public AdddingParamCofigurationViewModel(IExecuterCommand executerCommand, ViewModel parentViewModel, LoaderConfiguration loaderConfiguration)
            : base(executerCommand, parentViewModel)
        {
            // The fields start from the loaded connection. Port and TimeOut are kept as text so
            // the boxes can hold any input until WriteData parses it.
            _loaderConfiguration = loaderConfiguration;
            var dataConnection = _loaderConfiguration.DataConnection;
            _url = dataConnection.IP;
            _port = dataConnection.Port.ToString();
            _timeOut = dataConnection.TimeOut.ToString();

            _writeDataCommand = new RelayCommand<IClosable>(WriteData);
        }

        /// <summary>
        /// Свойство, представляющее ip-адрес сервера.
        /// </summary>
        public string URL
        {
            get => _url;
            set
            {
                if (value == _url) return;
                _url = value;
                RaisePropertyChanged("URL");
            }
        }

        /// <summary>
        /// Свойство, представляющее порт подключения.
        /// </summary>
        public string Port
        {
            get => _port;
            set
            {
                if (value == _port) return;
                _port = value;
                RaisePropertyChanged("Port");
            }
        }

        /// <summary>
        /// Свойство, представляющее таймаут подключения.
        /// </summary>
        public string TimeOut
        {
            get
            { return _timeOut; }
            set
            {
                if (value == _timeOut) return;
                _timeOut = value;
                RaisePropertyChanged("TimeOut");
            }
        }

        /// <summary>
        /// Свойство, представляющее команду записи данных в файл конфигурации.
        /// </summary>
        public RelayCommand<IClosable> WriteDataCommand => _writeDataCommand;
        /// <summary>
        /// Метод записи данных в файл конфигурации.
        /// </summary>
        private void WriteData(IClosable win)
        {
            try
            {
                // Both values must parse and be above zero, or the else branch sets Errors and
                // nothing is written. For example, Port "0" or "80a" is rejected. Only positivity
                // is checked, so any positive int passes.
                bool port = int.TryParse(_port, out var intPort);
                bool timeOut = int.TryParse(_timeOut, out var numTimeOut);

                // проверка на значения null или 0
                if (_url != string.Empty & port && timeOut && intPort > 0 && numTimeOut > 0)
                {
                    // The IP format is checked only after the numeric checks pass. A bad IP is
                    // reported through a ResultView dialog rather than through Errors.
                    if (_url.ValidateIp())
                    {
                        // The file is written before SendData and the restart request. If Write
                        // throws, the window is not handed on and no restart view is requested.
                        _loaderConfiguration.Write(_url, intPort, numTimeOut);
                        SendData(win);
                        // сообщение для перезапуска приложения
                        Messenger.Default.Send(new CreateChildViewMessange(null, ViewKinds.RestartConfirmationView));
                    }
                    else
                    {
                        var errorMessage = new ErrorMessage(new List<string>() { "Неверно введён IP!" }, false);
                        Messenger.Default.Send(new CreateChildViewMessange(null, ViewKinds.ResultView, errorMessage)); 
                    }
                }
                else
                {
                    var listErrorMessage = new List<string>() { "Некорректно введенны параметры!" };
                    Errors = new ErrorMessage(listErrorMessage,true);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above ends here and is shown through Errors.
                var listErrorMessage = new List<string>() { ex.Message };
                Errors = new ErrorMessage(listErrorMessage, true);
            }
        }
    }
}
