/*
 * Converts complex state between the server model and the client VideoComplexState by copying ten
 * fields, with the server's ShootingMode mapped to ShootingModeId and back. The single-item and
 * list overloads share method names, and list conversion keeps the source order. On every poll,
 * DataService runs each reported state through the single-item server-to-client conversion before
 * comparing it with the stored one.
 */
using System.Collections.Generic;

using GalmevanClient.BindingClass_s;

using GalmevanClient.Model.Interfaces;
using Ninject;

namespace GalmevanClient.Model.Converters
{
    public class ConverterState:IConverterState
    {
        public VideoComplexState ConvertFromServer(BrideTix.ClientModel.VideoComplexState state)
        {
            // Builds a new instance on each call, which DataService then stores as the complex's
            // state.
            return new VideoComplexState() 
            {
                ControllerConnection = state.ControllerConnection,
                CameraConnection = state.CameraConnection,
                Heater = state.Heater,
                GlassHeater = state.GlassHeater,
                Light = state.Light,
                PowerSuply = state.PowerSuply,
                Temperature = state.Temperature,
                TemperatureNormal = state.TemperatureNormal,
                ShootingModeId = state.ShootingMode ,
                HeaterOk = state.HeaterOk
            };
        }
        public List<VideoComplexState> ConvertFromServer(List<BrideTix.ClientModel.VideoComplexState> states)
        {
            // Reuses the source list's Capacity as the initial capacity.
            List<VideoComplexState> newSateList = new List<VideoComplexState>(states.Capacity);

            foreach (var state in states)
            {
                newSateList.Add(ConvertFromServer(state));
            }
            return newSateList;
        }

        public BrideTix.ClientModel.VideoComplexState ConvertToServer(VideoComplexState state)
        {
            // Must mirror ConvertFromServer field for field, including the rename between
            // ShootingModeId and ShootingMode.
            return new BrideTix.ClientModel.VideoComplexState() 
            {
                ControllerConnection = state.ControllerConnection,
                CameraConnection = state.CameraConnection,
                Heater = state.Heater,
                GlassHeater = state.GlassHeater,
                Light = state.Light,
                PowerSuply = state.PowerSuply,
                Temperature = state.Temperature,
                TemperatureNormal = state.TemperatureNormal,
                ShootingMode = state.ShootingModeId ,
                HeaterOk = state.HeaterOk
            };
        }
        public List<BrideTix.ClientModel.VideoComplexState> ConvertToServer(List<VideoComplexState> states)
        {
            List<BrideTix.ClientModel.VideoComplexState> newSateList = new List<BrideTix.ClientModel.VideoComplexState>(states.Capacity);

            foreach (var state in states)
            {
                newSateList.Add(ConvertToServer(state));
            }
            return newSateList;
        }
    }
}
