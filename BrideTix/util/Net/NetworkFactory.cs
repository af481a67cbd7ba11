/*
 * Keeps the process-wide server address, port and timeout in static fields and hands out a new
 * NetworkProvider built from their current values, so a change affects only providers created
 * afterwards.
 */
using System;

namespace BrideTix.util.Net
{
    public class NetworkFactory
    {
        private static int _port       = 8888;
        private static string _baseURL = "http://localhost";
        private static int _timeout    = 5000;

        public static void SetNetworkParam(string baseURL, int port, int timeout) {

            if (!baseURL.StartsWith("http://") && !baseURL.StartsWith("https://"))
            {
                baseURL = "http://" + baseURL;
            }

            _baseURL = baseURL;
            _port = port;
            _timeout = timeout;
        }

        public static void SetNetworkParam(string baseURL, int port)
        {
            // Keeps whatever timeout is already set.
            SetNetworkParam(baseURL, port, _timeout);
        }

        public static NetworkProvider GetNetworkProvider()
        {
          return new NetworkProvider(_baseURL,_port,_timeout);
        }

    }
}
