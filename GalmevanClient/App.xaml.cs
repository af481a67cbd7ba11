/*
 * Sends every unhandled exception to one handler. It covers exceptions raised in the app domain
 * and ExceptionMessage messages sent over the MVVM Light messenger. The handler asks for an error
 * result view and then shuts the application down. HandlerFromMsg wraps the message's exception in
 * UnhandledExceptionEventArgs so it follows the same path. Startup sets the WPF language from the
 * current culture, and Activate brings the main window forward, maximized.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using GalmevanClient.BindingClass_s;
using GalmevanClient.MessengeMVVM;

namespace GalmevanClient
{
    /// <summary>
    /// Логика взаимодействия для App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            Messenger.Default.Register<ExceptionMessage>(this, HandlerFromMsg);
            AppDomain.CurrentDomain.UnhandledException += MyHandler;
           
        }

        private void HandlerFromMsg(ExceptionMessage param)
        {
            MyHandler(this, new UnhandledExceptionEventArgs(param.Exception, true));
        }

        private void MyHandler(object sender, UnhandledExceptionEventArgs e)
        {
            
            var ex = e.ExceptionObject as Exception;
            // The inner exception's message is used when there is one. If the object is not an
            // Exception, ex is null and the message stays empty.
            ex = ex?.InnerException ?? ex;
          
            
            
            string message = "";
            if (ex != null)
            {
                message = ex.Message;
            }
           
            ErrorMessage errorMessage = new ErrorMessage(new List<string>()
            {
                "Не предвиденная ошибка, приложение будет закрыто!",
                " Проверьте, включен ли сервер.",
                "Сообщение об ошибке: " + message
            }, true);
            // The error window is not created here. It is requested by message, which
            // MainWindow.CreateWindow handles for ResultView.
            Messenger.Default.Send(new NinjectModules.MessengeMVVM.CreateChildViewMessange(null,
                NinjectModules.MessengeMVVM.ViewKinds.ResultView, errorMessage));
            // Messenger.Send delivers synchronously, so if the receiver shows the view modally,
            // Shutdown runs only after that window closes.
            Shutdown();
        }

        private void App_OnStartup(object sender, StartupEventArgs e)
        {
            // Overriding LanguageProperty metadata makes WPF bindings format numbers and dates in
            // the user's culture. Calling OverrideMetadata twice for the same type throws.
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement),
                new FrameworkPropertyMetadata(System.Windows.Markup.XmlLanguage.
                    GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));
        }

        /// <summary>
        /// Shows a hidden window maximized, restores a minimized one, then activates it if it is
        /// not yet active.
        /// </summary>
        public void Activate()
        {
            if (!MainWindow.IsVisible)
            {
                MainWindow.Show();
                MainWindow.WindowState = WindowState.Maximized;
            }

            if (MainWindow.WindowState == WindowState.Minimized)
            {
                MainWindow.Activate();
                MainWindow.WindowState = WindowState.Maximized;
            }

            if (!MainWindow.IsActive)
            {
                MainWindow.Activate();
            }
        }
    }
}
