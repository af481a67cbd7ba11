/*
 * Client copy of a video complex's settings; ModelConvert maps it both ways to
 * ServerVideoComplexInfo, where ParentId becomes objectParentId and ControllerMask becomes
 * controllerNetMask.
 */
using System;

namespace BrideTix.ClientModel
{
    public class VideoComplexInfo
    {
        public string Name { get; set; }
        public String CameraIp { get; set; }
        public String ControllerIp { get; set; }
        public int Id { get; set; }
        public int ParentId { get; set; }
        public int ModelId { get; set; }
        public string ControllerGateway { get; set; }
        public string ControllerMask { get; set; }
    }
}
