/*
 * Runs one request: HTTPCreater collects path, method and parameters, HTTPSender sends them, and
 * the reply text is checked for a server error envelope before it is returned for the caller to
 * parse again. Controllers get a new instance per call from NetworkFactory.
 */
using Newtonsoft.Json;
using BrideTix.ServerModel;

namespace BrideTix.util.Net
{
    public class NetworkProvider
    {
        private HTTPCreater hTTPCreater;
        private HTTPSender hTTPSender;

        public NetworkProvider(string defoultURL, int port,int timeout)
        {
            hTTPCreater = new HTTPCreater(defoultURL,port);
            hTTPSender = new HTTPSender(timeout);
        }

        public string URL
        {
            get
            {
                return hTTPCreater.URL;
            }

            set
            {
                hTTPCreater.URL = value;
            }
        }

        public string Method
        {
            get
            {
                return hTTPCreater.Method;
            }

            set
            {
                hTTPCreater.Method = value;
            }
        }

        public void AddParametr(string param, string value)
        {
            hTTPCreater.AddParametr(param, value);
        }

        public string SendMessage()
        {
            string result = string.Empty;

            try
            {
                // Transport failures such as a timeout surface here as WebException and are not
                // caught.
                result = hTTPSender.SendMessage(hTTPCreater.getResultURL(), hTTPCreater.GetParam(), hTTPCreater.Method);

                if (result == null)
                {
                    throw new ServerException("неопределенная ошибка");
                }

                // Any JSON object deserializes, with a missing IsSuccess read as false and missing
                // Errors as null; an array reply raises JsonSerializationException, which the
                // catch swallows, so list replies pass through unchecked.
                var answer = JsonConvert.DeserializeObject<ServerMessageFromServer>(result);

                // Both conditions are needed: a data object with no Errors key passes, and only a
                // failed reply that lists errors throws.
                if (!answer.IsSuccess && answer.Errors != null)
                {
                    throw new ServerException(answer.Errors);
                }

            }
            catch(JsonSerializationException)
            {
            }
            // ServerException and any other exception type are not caught, so they reach the
            // caller.
            return result;
        }
    }
}
