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
            var IP = DataConnection.IP;
            var Port = DataConnection.Port;
            var TimeOut= DataConnection.TimeOut;

            Bind<ServerInteractionGalmevan>().ToSelf().InSingletonScope()
                .WithConstructorArgument("URL", IP)
                .WithConstructorArgument("port", Port)
                .WithConstructorArgument("timeOut", TimeOut);
        }

    }
}
