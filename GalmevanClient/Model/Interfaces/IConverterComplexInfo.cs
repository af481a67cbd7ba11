/*
 * Converts complex descriptions between the BrideTix server model and the client's bindable
 * VideoComplexInfo in both directions, for a single item or for a whole list.
 */
using GalmevanClient.BindingClass_s;

using System.Collections.Generic;

namespace GalmevanClient.Model.Interfaces
{
    public interface IConverterComplexInfo
    {
        VideoComplexInfo ConvertFromServer(BrideTix.ClientModel.VideoComplexInfo complexInfo);

        List<VideoComplexInfo> ConvertFromServerList(List<BrideTix.ClientModel.VideoComplexInfo> complexInfos);

        BrideTix.ClientModel.VideoComplexInfo ConvertToServer(VideoComplexInfo complexInfo);

        List<BrideTix.ClientModel.VideoComplexInfo> ConvertToServerList(List<VideoComplexInfo> complexInfos);
    }
}
