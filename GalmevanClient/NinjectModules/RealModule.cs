/*
 * Sets up the application's Ninject bindings. The command executor, data service, wiper schedule,
 * id cache, main view model and all four converters are singletons, so every consumer shares one
 * instance of each. Because ICache is a singleton, the cache that Shedule reads is the same
 * instance handed to any other ICache consumer.
 */
using Ninject.Modules;

using GalmevanClient.CustomClass_s;
using GalmevanClient.DI;
using GalmevanClient.Model.Class_s;
using GalmevanClient.Model.Converters;
using GalmevanClient.Model.Interfaces;
using GalmevanClient.ViewModel;

namespace GalmevanClient.NinjectModules
{
    public class RealModule : NinjectModule
    {
        public override void Load()
        {
            // Model -------------------------------------------------------------------
            Bind<IExecuterCommand>().To<ExecuterCommand>().InSingletonScope();
            Bind<IDataService>().To<DataService>().InSingletonScope();
            Bind<IShedule>().To<Shedule>().InSingletonScope();
            Bind<ICache>().To<CacheIndexComplex>().InSingletonScope();

            Bind<ViewModel.ViewModel>().ToSelf().InSingletonScope();
            // Transient scope, so each resolution builds a new loader that rereads its file on
            // every access.
            Bind<LoaderConfiguration>().ToSelf().InTransientScope();
            // No scope is given, so Ninject's default transient scope applies and each request
            // builds a new instance; the same holds for the next line.
            Bind<MessageBoxGalmevan>().ToSelf();
            Bind<AdddingParamCofigurationViewModel>().ToSelf();
            

            // Converters ---------------------------------------------------------
            Bind<IConverterComplex>().To<ConverterComplex>().InSingletonScope();
            Bind<IConverterObjectObservation>().To<ConverterObjectObservation>().InSingletonScope();
            Bind<IConverterState>().To<ConverterState>().InSingletonScope();
            Bind<IConverterComplexInfo>().To<ConverterComplexInfo>().InSingletonScope();
        }
    }
}
