/*
 * Builds a Ninject kernel from the saved connection settings and hands out view models resolved
 * from it through properties. Each property read asks the kernel again. Errors while loading the
 * settings or resolving Main or ResultVM are posted to the Messenger as ExceptionMessage. The
 * other properties let the exception reach the caller.
 */
using System;

using Ninject;

using GalaSoft.MvvmLight.Messaging;

using GalmevanClient.DI;
using GalmevanClient.MessengeMVVM;
using GalmevanClient.NinjectModules;


namespace GalmevanClient.ViewModel
{
    /// <summary>
    /// Класс для создания ViewModel
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Ядро Ninject для DI
        /// </summary>
        private KernelBase _kernel;

        /// <summary>
        /// Создает новый ViewModelLocator
        /// </summary>
        public ViewModelLocator()
        {
            // InjectNonPublic lets the kernel inject non-public members as well as public ones.
            var settings = new NinjectSettings { InjectNonPublic = true };

            // The kernel is created outside the try, so it exists even when loading the modules
            // fails. Later resolutions then run without those modules.
            _kernel = new StandardKernel(settings);
            try
            {
                var loaderConfiguration = new LoaderConfiguration();
                var dataConnection = loaderConfiguration.DataConnection;

                // A null IP stops setup before any module is loaded. An empty string passes this
                // check.
                if (dataConnection.IP == null)
                    throw new Exception("Пустой параметр IP");

                var modulConf = new ConfigurationModul(dataConnection);
                // Both modules are loaded together, and the configuration module carries the
                // connection data just read.
                _kernel.Load(new RealModule(), modulConf);
            }
            catch (Exception ex)
            {
                // The exception is posted rather than rethrown, so constructing the locator itself
                // still succeeds.
                Messenger.Default.Send<ExceptionMessage>(new ExceptionMessage(ex));

            }
        }

        #region Properties

        public ViewModel Main
        {
            get
            {
                try
                {
                    // TryGet returns null when it cannot resolve the type. Exceptions raised while
                    // building the object are reported here, and null is returned.
                    return _kernel.TryGet<ViewModel>();
                }
                catch (Exception ex)
                {
                    Messenger.Default.Send<ExceptionMessage>(new ExceptionMessage(ex));
                    return null;
                }
            }
        }

        public ResetCameraResultViewModel ResultVM
        {
            get
            {
                try
                {
                    // Resolving this view model runs the camera reset in its constructor, so each
                    // read of ResultVM performs a reset. Non-ErrorMessage failures from it end up
                    // in this catch.
                    return _kernel.TryGet<ResetCameraResultViewModel>();
                }
                catch (Exception ex)
                {
                    Messenger.Default.Send<ExceptionMessage>(new ExceptionMessage(ex));
                    return null;
                }
            }
        }
        public AdddingParamCofigurationViewModel AddingParamVM
        {
            get
            {
                try
                {
                    return _kernel.TryGet<AdddingParamCofigurationViewModel>();
                }
                catch (Exception ex)
                {
                    // Unlike Main and ResultVM, a failure here is passed on to the caller instead
                    // of posted to the Messenger.
                    throw ex;
                }
            }
        }
        public MessageBoxGalmevan MessageBoxGalmevan
        {
            get
            {
                try
                {
                    return _kernel.TryGet<MessageBoxGalmevan>();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        public RestartConfirmationViewModel RestartConfirmationVM
        {
            get
            {
                try
                {
                    return _kernel.TryGet<RestartConfirmationViewModel>();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        public NotifyAllowanceConfirmationViewModel NotifyAllowanceConfirmationVM
        {
            get
            {
                try
                {
                    return _kernel.TryGet<NotifyAllowanceConfirmationViewModel>();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        #endregion
       
        #region Methods

        public static void Cleanup()
        {
        }

        #endregion

    }
}
