/*
 * Converts complex states between server and client types. The list variants reuse the single-item
 * method names and are selected by overload on the argument type.
 */
using GalmevanClient.BindingClass_s;

using System.Collections.Generic;

namespace GalmevanClient.Model.Interfaces
{
    public interface IConverterState
    {
        VideoComplexState ConvertFromServer(BrideTix.ClientModel.VideoComplexState state);

        List<VideoComplexState> ConvertFromServer(List<BrideTix.ClientModel.VideoComplexState> states);

        BrideTix.ClientModel.VideoComplexState ConvertToServer(VideoComplexState state);

        List<BrideTix.ClientModel.VideoComplexState> ConvertToServer(List<VideoComplexState> states);
    }
}
