/*
 * Maps video complex info between the server model and the client model field by field, for single
 * items and for lists. The server's ModelId goes into the client constructor and comes back out of
 * the client's Model property.
 */
using System.Collections.Generic;

using GalmevanClient.BindingClass_s;
using GalmevanClient.Model.Interfaces;
using Ninject;

namespace GalmevanClient.Model.Converters
{
    public class ConverterComplexInfo: IConverterComplexInfo
    {
        public VideoComplexInfo ConvertFromServer(BrideTix.ClientModel.VideoComplexInfo complexInfo)
        {
            return new VideoComplexInfo(complexInfo.Id, complexInfo.Name, complexInfo.ParentId, complexInfo.CameraIp, complexInfo.ControllerIp, complexInfo.ControllerGateway, complexInfo.ControllerMask, complexInfo.ModelId);
        }
        public List<VideoComplexInfo> ConvertFromServerList(List<BrideTix.ClientModel.VideoComplexInfo> complexInfos)
        {
            // Preallocates with the source list's Capacity, not its Count; the output holds one
            // converted item per source item, in the same order.
            List<VideoComplexInfo> newList = new List<VideoComplexInfo>(complexInfos.Capacity);

            foreach (var elem in complexInfos)
            {
                newList.Add(ConvertFromServer(elem));
            }
            return newList;
        }

        public BrideTix.ClientModel.VideoComplexInfo ConvertToServer(VideoComplexInfo complexInfo)
        {
            // Copies all eight fields; a field added to either model has to be mapped here and in
            // ConvertFromServer as well.
            return new BrideTix.ClientModel.VideoComplexInfo() 
            { 
                Id = complexInfo.Id, 
                Name = complexInfo.Name, 
                ParentId = complexInfo.ParentId, 
                CameraIp = complexInfo.CameraIp,
                ControllerIp = complexInfo.ControllerIp,
                ControllerGateway = complexInfo.ControllerGateway,
                ControllerMask = complexInfo.ControllerMask,
                ModelId = complexInfo.Model
            };
        }
        /// <summary>
        /// Inverse of ConvertFromServerList, item by item and in the same order.
        /// </summary>
        public List<BrideTix.ClientModel.VideoComplexInfo> ConvertToServerList(List<VideoComplexInfo> complexInfos)
        {
            List<BrideTix.ClientModel.VideoComplexInfo> newList = new List<BrideTix.ClientModel.VideoComplexInfo>(complexInfos.Capacity);

            foreach (var elem in complexInfos)
            {
                newList.Add(ConvertToServer(elem));
            }
            return newList;
        }
    }
}
