/*
 * Client copy of a video complex's current condition, filled from a /state reply by ModelConvert.
 */
namespace BrideTix.ClientModel
{
    public class VideoComplexState
    {
        public int Id { get; set; }
        /// <summary>
        /// These true defaults and ShootingMode 1 only remain on objects built directly, as
        /// ComplexController.GetAll does; states converted from the server take every field from
        /// the reply.
        /// </summary>
        public bool HeaterOk { get; set; } = true;
        public bool TemperatureNormal { get; set; } = true;
        public bool ControllerConnection { get; set; } = true;
        public bool CameraConnection { get; set; } = true;
        public bool Heater { get; set; } = true;
        public bool GlassHeater { get; set; } = true;
        public int ShootingMode { get; set; } = 1;
        public bool Light { get; set; } = true;
        public bool PowerSuply { get; set; } = true;
        public int Temperature { get; set; }
    }
}
