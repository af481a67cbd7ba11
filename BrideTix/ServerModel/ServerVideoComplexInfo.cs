/*
 * JSON shape of one /complex reply entry; Json.NET matches keys to these names ignoring case, and
 * ModelConvert renames objectParentId and controllerNetMask on the client side.
 */
using System;

namespace BrideTix.ServerModel
{
    public class ServerVideoComplexInfo
    {
        public string Name { get; set; }
        public String cameraIp { get; set; }
        public String controllerIp { get; set; }
        public int id { get; set; }
        public int ModelId { get; set; }
        public int objectParentId { get; set; }
        public string controllerGateway { get; set; }
        public string controllerNetMask { get; set; }
    }
}
