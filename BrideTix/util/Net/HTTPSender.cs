/*
 * Performs the transfer through a WebClientWithTimeout set to UTF-8 and returns the reply body as
 * text.
 */
using Newtonsoft.Json;
using BrideTix.ServerModel;
using System.Text;

namespace BrideTix.util.Net
{
    class HTTPSender
    {
        private WebClientWithTimeout _client;

        public HTTPSender(int timeout)
        {   
            _client = new WebClientWithTimeout(timeout);
            _client.Encoding = Encoding.UTF8;
        }

        public string SendMessage(string URL, string Param, string Method) {

            if (Method == "GET")
            {
                // GET puts the parameter text after ?, leaving an empty query when there are no
                // parameters.
                return _client.DownloadString(URL + "?" + Param);
            }
            else
            {
                // Any other method uploads the parameter text as the body under that method name.
                return _client.UploadString(URL, Method, Param);
            }
        }
    }
}
