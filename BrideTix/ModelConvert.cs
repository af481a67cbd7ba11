/*
 * Copies data between the client models and the JSON-shaped server models, with one overload per
 * direction so the argument type picks the conversion. Each method builds a new object and copies
 * fields one by one, renaming where the two sides differ, such as ParentId and objectParentId or
 * ShootingMode and cameraMode. Controllers call the server-to-client overloads after parsing a
 * reply and the client-to-server ones before reading fields to send. No method checks for null, so
 * a null argument throws NullReferenceException.
 */
using BrideTix.ServerModel;
using BrideTix.ClientModel;

namespace BrideTix
{
    public class ModelConvert
    {
        /// <summary>
        /// Only Id and Name exist on either side, so the round trip loses nothing.
        /// </summary>
        public static ServerObservableObjectInfo convertObservableObjectInfo(ObservableObjectInfo observableObjectInfo)
        {
            return new ServerObservableObjectInfo { Id = observableObjectInfo.Id, Name = observableObjectInfo.Name };
        }

        public static ObservableObjectInfo convertObservableObjectInfo(ServerObservableObjectInfo serverObservableObjectInfo)
        {
            return new ObservableObjectInfo { Id = serverObservableObjectInfo.Id, Name = serverObservableObjectInfo.Name };
        }

        /// <summary>
        /// All eight fields are copied, though ComplexController.Create sends only four of them.
        /// </summary>
        public static ServerVideoComplexInfo convertVideoComplexInfo(VideoComplexInfo videoComplexInfo)
        {
            return new ServerVideoComplexInfo
            {
                cameraIp = videoComplexInfo.CameraIp,
                controllerGateway = videoComplexInfo.ControllerGateway,
                controllerIp = videoComplexInfo.ControllerIp,
                controllerNetMask = videoComplexInfo.ControllerMask,
                id = videoComplexInfo.Id,
                Name = videoComplexInfo.Name,
                objectParentId = videoComplexInfo.ParentId,
                ModelId = videoComplexInfo.ModelId
            };
        }

        /// <summary>
        /// Keys missing from the reply arrive as null strings or 0 ints and are copied as they are,
        /// so a complex without objectParentId gets ParentId 0.
        /// </summary>
        public static VideoComplexInfo convertVideoComplexInfo(ServerVideoComplexInfo serverVideoComplexInfo)
        {
            return new VideoComplexInfo
            {
                CameraIp = serverVideoComplexInfo.cameraIp,
                ControllerGateway = serverVideoComplexInfo.controllerGateway,
                ControllerIp = serverVideoComplexInfo.controllerIp,
                ControllerMask = serverVideoComplexInfo.controllerNetMask,
                Id = serverVideoComplexInfo.id,
                Name = serverVideoComplexInfo.Name,
                ParentId = serverVideoComplexInfo.objectParentId,
                ModelId = serverVideoComplexInfo.ModelId
            };
        }

        /// <summary>
        /// HeaterOk maps to isHeaterNormal, TemperatureNormal to isTemperatureNormal, Id to
        /// videoComplexId and ShootingMode to cameraMode; the rest keep their names in lower case.
        /// </summary>
        public static ServerVideoComplexState convertVideoComplexState(VideoComplexState videoComplexState)
        {
            return new ServerVideoComplexState {
                cameraConnection = videoComplexState.CameraConnection,
                controllerConnection = videoComplexState.ControllerConnection,
                glassHeater = videoComplexState.GlassHeater,
                heater = videoComplexState.Heater,
                isHeaterNormal = videoComplexState.HeaterOk,
                light = videoComplexState.Light,
                powerSuply = videoComplexState.PowerSuply,
                temperature = videoComplexState.Temperature,
                isTemperatureNormal = videoComplexState.TemperatureNormal,
                videoComplexId = videoComplexState.Id,
                cameraMode = videoComplexState.ShootingMode
            };
        }

        /// <summary>
        /// Every field is overwritten from the server object, so the client's true defaults do not
        /// survive: a reply without a light key deserializes light as false and yields Light false.
        /// </summary>
        public static VideoComplexState convertVideoComplexState(ServerVideoComplexState serverVideoComplexState)
        {
            return new VideoComplexState
            {
                CameraConnection = serverVideoComplexState.cameraConnection,
                ControllerConnection = serverVideoComplexState.controllerConnection,
                GlassHeater = serverVideoComplexState.glassHeater,
                Heater = serverVideoComplexState.heater,
                HeaterOk = serverVideoComplexState.isHeaterNormal,
                Light = serverVideoComplexState.light,
                PowerSuply = serverVideoComplexState.powerSuply,
                Temperature = serverVideoComplexState.temperature,
                TemperatureNormal = serverVideoComplexState.isTemperatureNormal,
                Id = serverVideoComplexState.videoComplexId,
                ShootingMode = serverVideoComplexState.cameraMode
            };
        }

        /// <summary>
        /// Converts both halves through the overloads above; a null ComplexInfo or ComplexState
        /// throws inside them.
        /// </summary>
        public static ServerVideoComplex convertVideoComplex(VideoComplex videoComplex)
        {
            return new ServerVideoComplex
            {
                ComplexInfo = convertVideoComplexInfo(videoComplex.ComplexInfo),
                ComplexState = convertVideoComplexState(videoComplex.ComplexState)
            };
        }

        /// <summary>
        /// Inverse of the overload above, with the same null behaviour for either half.
        /// </summary>
        public static VideoComplex convertVideoComplex(ServerVideoComplex serverVideoComplex)
        {
            return new VideoComplex
            {
                ComplexInfo = convertVideoComplexInfo(serverVideoComplex.ComplexInfo),
                ComplexState = convertVideoComplexState(serverVideoComplex.ComplexState)
            };
        }

        /// <summary>
        /// LogData maps to message, ObjectName to observableObjectName and ComplexName to
        /// videoComplexName; Date is copied unchanged.
        /// </summary>
        public static ServerLog convertLog(Log log)
        {
            return new ServerLog
            {
                date = log.Date,
                message = log.LogData,
                observableObjectName = log.ObjectName,
                videoComplexName = log.ComplexName
            };
        }

        /// <summary>
        /// Inverse of the overload above, used by LogController on each parsed entry.
        /// </summary>
        public static Log convertLog(ServerLog serverLog)
        {
            return new Log
            {
                Date = serverLog.date,
                LogData = serverLog.message,
                ObjectName = serverLog.observableObjectName,
                ComplexName = serverLog.videoComplexName
            };
        }
    }
}
