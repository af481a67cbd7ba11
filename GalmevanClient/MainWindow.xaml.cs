/*
 * Main window that acts on messenger requests. It opens modal child windows for
 * CreateChildViewMessange, re-applies list style selectors for ApplyStyleToLists and toggles a
 * notification popup for ShowPopUpNotification. Closing the window only hides it, so a WinForms
 * tray icon keeps the app reachable, and its menu either reopens the window or really exits. While
 * a modal child is open, the main window is blurred and dimmed and the popup is closed. Afterwards
 * the popup is restored to the state remembered in popupIsOpened.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using GalmevanClient.NinjectModules.MessengeMVVM;
using GalmevanClient.Properties;
using GalmevanClient.View;
using GalmevanClient.ViewModel;
using MenuItem = System.Windows.Forms.MenuItem;

namespace GalmevanClient
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private System.Windows.Forms.NotifyIcon _tray;
        private System.Windows.Forms.ContextMenu _trayContext;
        private MenuItem _closeItem;
        private MenuItem _openItem;
        private System.ComponentModel.IContainer _container;
        public MainWindow()
        {
            // DispatcherHelper.Initialize captures the UI thread's dispatcher, so it must run on
            // that thread before anything uses DispatcherHelper.
            DispatcherHelper.Initialize();
            InitializeComponent();
            Messenger.Default.Register<CreateChildViewMessange>(this, CreateWindow);
            Messenger.Default.Register<ApplyStyleToLists>(this, RefreshLists);
            Messenger.Default.Register<ShowPopUpNotification>(this, ShowPopUp);
            InitializeTray();

            // The popup is anchored at absolute screen coordinates. These are the bottom-right
            // corner of the primary screen's working area, for example (1920, 1040) for a
            // 1920x1040 area above a taskbar.
            popup.Placement = PlacementMode.AbsolutePoint;
            popup.VerticalOffset = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Bottom;
            popup.HorizontalOffset = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Right;
        }

        /// <summary>
        /// The popup state asked for by the last ShowPopUpNotification. Dialog and minimize
        /// handling use it to put the popup back as it was.
        /// </summary>
        private bool popupIsOpened = false;

        
        private void InitializeTray()
        {
            _openItem = new MenuItem();
            // Index sets each item's position in the tray menu: open first, close second.
            _openItem.Index = 0;
            _openItem.Text = "Открыть приложение";
            _openItem.Click += new EventHandler(OpenApplication);

            _closeItem = new MenuItem();
            _closeItem.Index = 1;
            _closeItem.Text = "Закрыть приложение";
            _closeItem.Click += new EventHandler(CloseApplication);

            //assign your context menu to the tray
            _trayContext = new System.Windows.Forms.ContextMenu(new MenuItem[] { _openItem, _closeItem });

            _container = new Container();
            // Passing the container ties the icon's lifetime to it. The icon itself is disposed
            // explicitly before each shutdown below.
            _tray = new System.Windows.Forms.NotifyIcon(_container);

            _tray.Icon = Properties.Resources.synenorLogo;
            _tray.ContextMenu = _trayContext;
            _tray.Text = "Мониторинг комплексов Сорвел";
            _tray.Visible = true;
            _tray.DoubleClick += new EventHandler(OpenApplication);
        }

        /// <summary>
        /// Each view kind closes the popup while its dialog is modal and reopens it afterwards only
        /// if popupIsOpened. An unknown kind throws ArgumentOutOfRangeException.
        /// </summary>
        public void CreateWindow(CreateChildViewMessange msg)
        {
            switch (msg.TypeView)
            {
                case ViewKinds.ResetCameraView:
                    var resultWindow = new OperationResultWindow();
                    popup.IsOpen = false;
                    FocusWindow(resultWindow);
                    popup.IsOpen = popupIsOpened;
                    break;
                case ViewKinds.AddingParamConfigurationView:
                    var addParamWindow = new AddingParamConfiguration();
                    popup.IsOpen = false;
                    FocusWindow(addParamWindow);
                    popup.IsOpen = popupIsOpened;
                    break;
                case ViewKinds.ResultView:
                    var messageBoxGalmevan = new NotifyWindow();
                    (messageBoxGalmevan.DataContext as MessageBoxGalmevan).Errors = msg.ErrorMessage;
                    if (msg.ErrorMessage.Visibility)
                    {
                        popup.IsOpen = false;
                        FocusWindow(messageBoxGalmevan);
                        popup.IsOpen = popupIsOpened;
                    }

                    else
                    {
                        // In the other branch the box belongs to the first open
                        // AddingParamConfiguration window, not to the main window, and no blur is
                        // applied. First throws InvalidOperationException if no such window is
                        // open.
                        messageBoxGalmevan.Owner = Application.Current.Windows.OfType<AddingParamConfiguration>().First();
                        messageBoxGalmevan.ShowDialog();
                    }

                    break;
                case ViewKinds.RestartConfirmationView:
                    var restartWindow = new RestartConfirmationWindow();
                    var dataContext = restartWindow.DataContext as RestartConfirmationViewModel;
                    popup.IsOpen = false;
                    FocusWindow(restartWindow);
                    // Close is read only after the modal dialog has returned. When it is set,
                    // restart.bat is started hidden from the working directory and the application
                    // exits.
                    if (dataContext.Close)
                    {
                        Process proc = new Process();
                        ProcessStartInfo info = new ProcessStartInfo();
                        info.WindowStyle = ProcessWindowStyle.Hidden;
                        info.CreateNoWindow = true;
                        info.FileName = "restart.bat";
                        proc.StartInfo = info;
                        proc.Start();
                        // Disposing the tray icon removes it from the notification area at once,
                        // instead of leaving a stale icon after exit.
                        _tray.Dispose();
                        Application.Current.Shutdown();
                    }

                    popup.IsOpen = popupIsOpened;
                    break;
                case ViewKinds.NotifyAllowanceConfirmationView:
                    var allowanceWindow = new NotifyAllowanceConfirmationWindow();
                    popup.IsOpen = false;
                    FocusWindow(allowanceWindow);
                    popup.IsOpen = popupIsOpened;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Dims the given window to half opacity with a 2-pixel blur; ClearEffect undoes both.
        /// </summary>
        private void ApplyEffect(Window win)
        {
            var objBlur = new BlurEffect();
            objBlur.Radius = 2;
            win.Effect = objBlur;
            win.Opacity = 0.5;
        }

        private void ClearEffect(Window win)
        {
            win.Effect = null;
            win.Opacity = 1;
        }

        /// <summary>
        /// Because ShowDialog blocks until the child closes, ClearEffect runs only after that. The
        /// owner link keeps the child above the main window.
        /// </summary>
        private void FocusWindow(Window win)
        {
            win.Owner = this;
            ApplyEffect(this);
            win.ShowDialog();
            ClearEffect(this);
        }

        /// <summary>
        /// Setting the selector to null and back makes the ListBox run SelectStyle again for every
        /// item. Assigning the same instance alone would raise no property change.
        /// </summary>
        private void RefreshLists(ApplyStyleToLists msg)
        {
            if (msg.ListType == ListKind.ComplexList)
            {
                var oldStyle = ComplexListBox.ItemContainerStyleSelector;
                ComplexListBox.ItemContainerStyleSelector = null;
                ComplexListBox.ItemContainerStyleSelector = oldStyle;
            }

            if (msg.ListType == ListKind.ObjectsList)
            {
                var oldStyle = ObjectsListBox.ItemContainerStyleSelector;
                ObjectsListBox.ItemContainerStyleSelector = null;
                ObjectsListBox.ItemContainerStyleSelector = oldStyle;
            }
        }

        private void ShowPopUp(ShowPopUpNotification msg)
        {
            popupIsOpened = msg.OpenPopUp;

            // The client window is brought forward only when the message closes the popup and asks
            // to open the client. Otherwise only the popup state changes.
            if ((!msg.OpenPopUp) && msg.OpenClient)
            {
                if (!IsVisible)
                {
                    Show();
                    WindowState = WindowState.Maximized;
                }

                if (WindowState == WindowState.Minimized)
                {
                    Activate();
                    WindowState = WindowState.Maximized;
                }

                if (!IsActive)
                {
                    Activate();
                }
            }

            popup.IsOpen = popupIsOpened;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The close is cancelled, and the window hides to the tray. Real exits go through the
            // tray's close item, the restart path or App's error handler.
            e.Cancel = true;
            Hide();
        }
        protected override void OnStateChanged(EventArgs e)
        {
            // When the window is minimized, an open popup is closed and then set back to
            // popupIsOpened. It stays open only if the last notification asked for it.
            if (WindowState == WindowState.Minimized)
            {
                if (popup.IsOpen)
                {
                    popup.IsOpen = false;
                    popup.IsOpen = popupIsOpened;
                }
            }
            
        }

        //event for the tray
        private void OpenApplication(object sender, EventArgs e)
        {
            // Used by both the tray menu's open item and a double-click on the icon.
            Show();
            WindowState = WindowState.Maximized;
        }

        //event for the tray
        private void CloseApplication(object sender, EventArgs e)
        {
            // Disposes the tray icon first so it does not stay in the notification area after
            // shutdown.
            _tray.Dispose();
            Application.Current.Shutdown();
        }
    }
}
