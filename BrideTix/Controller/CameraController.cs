/*
 * Sends one-shot commands to a video complex, a camera reset and a screen wiper run, each as a GET
 * with the complex id in the query. Each method takes a fresh NetworkProvider, and SendMessage
 * only checks the reply for a server error before it is discarded.
 */
using BrideTix.util.Net;

namespace BrideTix.Controller
{
    class CameraController
    {
        public void CameraReset(int id)
        {
            NetworkProvider networkProvider = NetworkFactory.GetNetworkProvider();
            // The path is set before AddParametr because setting it clears the parameter list.
            networkProvider.URL = "/complex/cameraReload";
            networkProvider.Method = "GET";
            networkProvider.AddParametr("id", id.ToString());
            networkProvider.SendMessage();
        }

        public void OnScreenWiper(int id)
        {
            NetworkProvider networkProvider = NetworkFactory.GetNetworkProvider();
            networkProvider.URL = "/complex/screenWiper";
            networkProvider.Method = "GET";
            networkProvider.AddParametr("id", id.ToString());
            networkProvider.SendMessage();
        }
    }
}
