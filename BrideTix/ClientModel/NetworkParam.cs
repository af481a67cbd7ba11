/*
 * Network settings that ComplexController.SetNetworkParam sends as the ip, mask and gateway fields
 * of one complex.
 */
namespace BrideTix.ClientModel
{
    public class NetworkParam
    {
        public string Ip { get; set; }
        public string Mask { get; set; }
        public string Gateway { get; set; }

        public NetworkParam(string ip,string mask,string gateway) {
            this.Ip = ip;
            this.Mask = mask;
            this.Gateway = gateway;
        }
        public NetworkParam() { }

    }
}
