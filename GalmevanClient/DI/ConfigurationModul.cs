/*
 * Registers ServerInteractionGalmevan with Ninject as one shared instance whose constructor
 * receives the server address, port and timeout. The values are copied from the DataConnection
 * when Load runs, and the argument names must match that constructor's parameter names.
 */
using GalmevanClient.DI;
using Ninject;
using Ninject.Modules;
using BrideTix;

namespace GalmevanClient.DI
{
    public class ConfigurationModul : NinjectModule
    {
        private DataConnection DataConnection;

        public ConfigurationModul(DataConnection data)
        {
            this.DataConnection = data;
        }
        public override void Load()
        {
            Bind<ServerInteractionGalmevan>().ToSelf().InSingletonScope()
                .WithConstructorArgument("URL", DataConnection.IP)
                .WithConstructorArgument("port", DataConnection.Port)
                .WithConstructorArgument("timeOut", DataConnection.TimeOut);
        }

    }
}
