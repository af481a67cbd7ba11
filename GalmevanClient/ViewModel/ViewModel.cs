using GalmevanClient.BindingClass_s;
using GalmevanClient.Model;
using GalmevanClient.NinjectModules.MessengeMVVM;
using GalmevanClient.View.Interfaces;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Ninject;
using Ninject.Parameters;
using GalmevanClient.Model.Interfaces;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace GalmevanClient.ViewModel
{
    /// <summary>
    /// This is the main window view model. It tracks the chosen complex, the warning list,
    /// notification permission and connection state.
    /// </summary>
    public class ViewModel : ViewModelBaseGalmevan
    {
        #region fields
        BindingClass_s.VideoComplex _choisedComplex;
        readonly IShedule _shedule;

        private RelayCommand _resetCameraCommand;
        private RelayCommand _onScreenWiperCommand;
        private RelayCommand _changeCommand;
        private RelayCommand<VideoComplex> _choiceComplexCommand;
        private RelayCommand<string> _clearWarnings;
        private RelayCommand _changeNotifyAllowance;

        public readonly string ConnectEstablish = string.Empty;
        public readonly string ConnectNotEstablish = "Соединение с сервером не установлено";


        /// <summary>
        /// Every access to _warningList in this class takes _warningLock.
        /// </summary>
        private List<WarningObject> _warningList = new List<WarningObject>();
        private object _warningLock = new object();
        private bool _allowNotify = true;

        #endregion

        public ViewModel(IDataService dataService, IShedule shedule)
            : base(dataService)
        {
            _shedule = shedule;
            _dataService.OnConnectChanged += OnConnectChanged;

            _resetCameraCommand = new RelayCommand(ResetCamera);
            _onScreenWiperCommand = new RelayCommand(OnScreenWiper, CheckCanExecute);
            _changeCommand = new RelayCommand(ChangeConfiguration);
            _choiceComplexCommand = new RelayCommand<VideoComplex>(ChoiceComplexFunction);
            _clearWarnings = new RelayCommand<string>(ClearWarnings);
            _changeNotifyAllowance = new RelayCommand(ChangeNotifyAllowance);

            _dataService.SignalGetWarnings += GetWarnings;

            // RefreshUI replaces the views bound in the UI, so it is marshalled to the UI thread.
            // SignalGetWarnings is not marshalled, so GetWarnings posts its own UI work.
            _dataService.SignalRefreshUI += target => DispatcherHelper.CheckBeginInvokeOnUI(() => RefreshUI(target));
        }


        #region ViewData Access Property

        public BindingClass_s.VideoComplex ChoisedComplex
        {
            get { return _choisedComplex; }
        }

        public ObservableObjectInfo ChoisedObservableObjectInfo
        {
            get { return _choisedObjectInfo; }
        }

        /// <summary>
        /// This is set by property injection, which can only happen after construction, so it is
        /// not available inside the constructor.
        /// </summary>
        [Inject]
        private IExecuterCommand _executerCommand { get; set; }

        /// <summary>
        /// The other names are raised too because they depend on the chosen complex. A binding to
        /// them updates only through these notifications.
        /// </summary>
        public BindingClass_s.VideoComplex Complex
        {
            get => _choisedComplex;
            set
            {
                if (value == _choisedComplex) return;
                _choisedComplex = value;
                RaisePropertyChanged("Complex");
                RaisePropertyChanged("CameraOrbiter");
                RaisePropertyChanged("VisibilityFirstView");
                RaisePropertyChanged("VisibilitySecondView");
            }
        }

        /// <summary>
        /// Hidden rather than Collapsed, so the layout keeps the space when no complex is chosen.
        /// </summary>
        public Visibility VisibilityFirstView
        {
            get
            {
                if (_choisedComplex == null) return Visibility.Hidden;
                return _choisedComplex.VisibilityFirstView;
            }
        }

        public Visibility VisibilitySecondView
        {
            get
            {
                if (_choisedComplex == null) return Visibility.Hidden;
                return _choisedComplex.VisibilitySecondView;
            }
        }

        public ICollectionView WarningObjects { get; set; }

        public string NetConnection
        {
            get
            {
                if (!_dataService.IsConnect.Value)
                    return ConnectNotEstablish;

                return ConnectEstablish;
            }
        }

        public bool IsConnected => _dataService.IsConnect.Value;

        public bool AllowNotify
        {
            get { return _allowNotify; }
            set
            {
                _allowNotify = value;
                RaisePropertyChanged("AllowNotify");
            }
        }
        #endregion


        #region Commands

        public ICommand OnScreenWiperCommand => _onScreenWiperCommand;

        public ICommand ResetCameraCommand => _resetCameraCommand;

        private void ResetCamera()
        {
            // Without a chosen complex, no reset view is opened.
            if (_choisedComplex == null) return;

            Messenger.Default.Send<CreateChildViewMessange>(new CreateChildViewMessange(null, ViewKinds.ResetCameraView));
        }

        private void OnScreenWiper()
        {
            if (_choisedComplex == null) return;

            // The wiper command goes first, then the schedule drops entries that are no longer
            // actual, then the orbiter for this complex starts.
            _executerCommand.OnScreenWiper(_choisedComplex.Info);
            _shedule.CompareWithActualIdAndDelteNotActual();
            _shedule.Start(_choisedComplex.Info);

        }

        /// <summary>
        /// With no complex chosen this returns true, yet OnScreenWiper then does nothing. Otherwise
        /// the wiper is allowed when there is no orbiter or it is enabled.
        /// </summary>
        private bool CheckCanExecute()
        {
            if (_choisedComplex == null) return true;
            else
                return _shedule.GetOrbiter(_choisedComplex.Info) == null || _shedule.GetOrbiter(_choisedComplex.Info).IsEnabled;
        }
        /// <summary>
        /// акт вызова соответствующей view 
        /// </summary>
        public RelayCommand ChangeConfigurationCommand => _changeCommand;

        private void ChangeConfiguration()
        {
            Messenger.Default.Send<CreateChildViewMessange>(new CreateChildViewMessange(null, ViewKinds.AddingParamConfigurationView));
        }

        public System.Windows.Input.ICommand ChoiceComplexCommand => _choiceComplexCommand;

        public System.Windows.Input.ICommand ClearWarningsCommand => _clearWarnings;

        public System.Windows.Input.ICommand ChangeNotifyAllowanceCommand => _changeNotifyAllowance;
        #endregion

        #region CommandFunctions

        protected override void ChoiceObjectFunction(ObservableObjectInfo parametr)
        {
            // The complex is cleared before the base refilters, so a complex of the previous
            // object does not stay chosen while the filter hides it.
            Complex = null;
            base.ChoiceObjectFunction(parametr);
        }

        private void ChoiceComplexFunction(VideoComplex parametr)
        {
            Complex = parametr;
        }

        private void ClearWarnings(string button)
        {
            lock (_warningLock)
            {
                _warningList?.Clear();
                // After this the view is null, so the Refresh below does nothing until GetWarnings
                // builds the view again.
                WarningObjects = null;
                RaisePropertyChanged("WarningObjects");
                WarningObjects?.Refresh();
                // если кнопка аккордеон закрыть, обнулить все уведомления
                if (button == "OpenButton")
                    DispatcherHelper.CheckBeginInvokeOnUI(() => Messenger.Default.Send<ShowPopUpNotification>(new ShowPopUpNotification(false, true)));
                else DispatcherHelper.CheckBeginInvokeOnUI(() => Messenger.Default.Send<ShowPopUpNotification>(new ShowPopUpNotification(false, false)));
            }
        }
        // переключение разрешения уведомлений
        private void ChangeNotifyAllowance()
        {

            // Turning notifications off goes through a confirmation view and does not change
            // AllowNotify here. Turning them on is immediate.
            if (_allowNotify)
            {
                Messenger.Default.Send<CreateChildViewMessange>(new CreateChildViewMessange(null, ViewKinds.NotifyAllowanceConfirmationView));
            }
            else
                AllowNotify = true;

        }
        #endregion


        /// <summary>
        /// This takes new warnings from the data service into _warningList. While notifications are
        /// off, incoming warnings are dropped, not kept for later.
        /// </summary>
        public void GetWarnings()
        {
            lock (_warningLock)
            {
                // если предупреждения включены
                if (_allowNotify)
                {

                    _warningList.AddRange(_dataService.NewWarnings);
                    // The service list is cleared so that the same warnings are not appended again
                    // on the next signal.
                    _dataService.NewWarnings?.Clear();

                    WarningObjects = null;
                    // GetDefaultView returns the same view for the same list instance. Refresh is
                    // posted to the UI thread and runs after the lock is released.
                    WarningObjects = CollectionViewSource.GetDefaultView(_warningList);
                    DispatcherHelper.CheckBeginInvokeOnUI(() => WarningObjects?.Refresh());
                    RaisePropertyChanged("WarningObjects");
                    // This counts old warnings too, so any call with a non-empty list shows the
                    // popup again even when nothing new arrived.
                    if (_warningList.Count > 0)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() => Messenger.Default.Send<ShowPopUpNotification>(new ShowPopUpNotification(true, false))); // сообщение для графического интерфейса об выводе нового уведомления                              
                    }
                }
                else
                {
                    _dataService.NewWarnings?.Clear();
                    _warningList?.Clear();
                    WarningObjects = null;
                    RaisePropertyChanged("WarningObjects");
                    WarningObjects?.Refresh();
                }
            }
        }
        /// <summary>
        /// обновление словарей при изменении модели
        /// </summary>
        public void RefreshUI(TargetRefresh target)
        {
            switch (target)
            {
                case TargetRefresh.All:
                    {
                        // With no chosen object, FilterComplexs rejects every complex, so the
                        // complex list stays empty until an object is chosen again.
                        _choisedObjectInfo = null;
                        ObservableObjects = CollectionViewSource.GetDefaultView(_dataService.ObservableObjects);
                        ObservableObjects?.Refresh();
                        VideoComplexs = CollectionViewSource.GetDefaultView(_dataService.Complexs);
                        if (VideoComplexs != null) VideoComplexs.Filter = FilterComplexs;
                        VideoComplexs?.Refresh();
                        Complex = null;
                        break;
                    }
                case TargetRefresh.Objects:
                    {
                        _choisedObjectInfo = null;
                        ObservableObjects = null;
                        ObservableObjects = CollectionViewSource.GetDefaultView(_dataService.ObservableObjects);
                        ObservableObjects?.Refresh();
                        if (VideoComplexs != null) VideoComplexs.Filter = FilterComplexs;
                        Complex = null;
                        break;
                    }
                case TargetRefresh.Complexs:
                    {
                        // Here the chosen object is kept and only the complex view and the
                        // selection are reset.
                        VideoComplexs = null;
                        VideoComplexs = CollectionViewSource.GetDefaultView(_dataService.Complexs);
                        if (VideoComplexs != null) VideoComplexs.Filter = FilterComplexs;
                       VideoComplexs?.Refresh();
                        Complex = null;
                        break;
                    }
            }

        }

        /// <summary>
        /// Both properties are read from IsConnect, so both are raised on every change.
        /// </summary>
        private void OnConnectChanged()
        {
            RaisePropertyChanged("NetConnection");
            RaisePropertyChanged("IsConnected");
        }
    }

    
}
