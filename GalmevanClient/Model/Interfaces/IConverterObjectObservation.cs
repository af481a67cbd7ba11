/*
 * Converts observed-object descriptions between the BrideTix server model and the client's
 * ObservableObjectInfo in both directions, for a single item or for a whole list.
 */
using GalmevanClient.BindingClass_s;

using System.Collections.Generic;

namespace GalmevanClient.Model.Interfaces
{
    public interface IConverterObjectObservation
    {
        ObservableObjectInfo ConvertFromServer(BrideTix.ClientModel.ObservableObjectInfo objectInfo);

        List<ObservableObjectInfo> ConvertFromServerList(List<BrideTix.ClientModel.ObservableObjectInfo> objectInfos);

        BrideTix.ClientModel.ObservableObjectInfo ConvertToServer(ObservableObjectInfo objectInfo);

        List<BrideTix.ClientModel.ObservableObjectInfo> ConvertToServerList(List<ObservableObjectInfo> objectInfos);
    }
}
