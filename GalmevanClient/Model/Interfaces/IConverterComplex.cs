/*
 * Converts video complexes between the BrideTix server model and the client's bindable
 * VideoComplex, either singly in both directions or as a list from the server side only.
 */
using GalmevanClient.BindingClass_s;

using System.Collections.Generic;

namespace GalmevanClient.Model.Interfaces
{
    public interface IConverterComplex
    {
        VideoComplex ConvertFromServer(BrideTix.ClientModel.VideoComplex complexInfo);

        List<VideoComplex> ConvertFromServerList(List<BrideTix.ClientModel.VideoComplex> complexInfos);

        BrideTix.ClientModel.VideoComplex ConvertToServer(VideoComplex complexInfo);
    }
}
