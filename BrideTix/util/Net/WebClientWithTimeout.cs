/*
 * WebClient whose requests each get a fixed timeout.
 */
using System;
using System.Net;

namespace BrideTix.util.Net
{
    public class WebClientWithTimeout : WebClient
    {
        private int _timeout;
        public WebClientWithTimeout(int timeOut)
        {
            _timeout = timeOut;
        }
        protected override WebRequest GetWebRequest(Uri address)
        {
            var result = base.GetWebRequest(address);
            // WebRequest.Timeout is in milliseconds, so the default 5000 is five seconds; it
            // applies to each request this client creates.
            result.Timeout = _timeout;
            return result;
        }
    }
}
