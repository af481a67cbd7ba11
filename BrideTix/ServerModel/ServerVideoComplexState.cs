/*
 * JSON shape of a /state reply; with no initializers, any key absent from the reply stays false or
 * 0, unlike the client defaults.
 */
namespace BrideTix.ServerModel
{
    public class ServerVideoComplexState
    {
        public int videoComplexId { get; set; }
        public bool controllerConnection { get; set; }
        public bool cameraConnection { get; set; }
        public bool heater { get; set; }
        public bool glassHeater { get; set; }
        public int cameraMode { get; set; }
        public bool light { get; set; }
        public bool powerSuply { get; set; }
        public int temperature { get; set; }
        public bool isTemperatureNormal { get; set; }
        public bool isHeaterNormal { get; set; }
    }
}
