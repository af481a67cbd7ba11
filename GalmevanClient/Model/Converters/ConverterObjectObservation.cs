/*
 * Converts observed-object records between the server model and the client ObservableObjectInfo,
 * copying only Id and Name. The client-side IsCorrect flag is not sent, and it starts as true when
 * an object comes from the server.
 */
using System.Collections.Generic;

using GalmevanClient.Model.Interfaces;
using GalmevanClient.BindingClass_s;
using Ninject;

namespace GalmevanClient.Model.Converters
{
    public class ConverterObjectObservation: IConverterObjectObservation
    {
        public ObservableObjectInfo ConvertFromServer(BrideTix.ClientModel.ObservableObjectInfo objectInfo)
        {
            return new ObservableObjectInfo(objectInfo.Id, objectInfo.Name);
        }
        public List<ObservableObjectInfo> ConvertFromServerList(List<BrideTix.ClientModel.ObservableObjectInfo> objectInfos )
        {
            // Sized from Capacity; item order is kept, which matters because DataService compares
            // these lists with SequenceEqual.
            List<ObservableObjectInfo> newList = new List<ObservableObjectInfo>(objectInfos.Capacity);

            foreach (var elem in objectInfos)
            {
                newList.Add(ConvertFromServer(elem));
            }
            return newList;
        }

        /// <summary>
        /// A round trip through ConvertFromServer gives an equal object, since equality uses only
        /// Id and Name.
        /// </summary>
        public BrideTix.ClientModel.ObservableObjectInfo ConvertToServer(ObservableObjectInfo objectInfo)
        {
            return new BrideTix.ClientModel.ObservableObjectInfo() { Id = objectInfo.Id, Name = objectInfo.Name }; 
        }
        public List<BrideTix.ClientModel.ObservableObjectInfo> ConvertToServerList(List<ObservableObjectInfo> objectInfos )
        {
            List<BrideTix.ClientModel.ObservableObjectInfo> newList = new List<BrideTix.ClientModel.ObservableObjectInfo>(objectInfos.Capacity);

            foreach (var elem in objectInfos)
            {
                newList.Add(ConvertToServer(elem));
            }
            return newList;
        }
    }
}
