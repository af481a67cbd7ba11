/*
 * JSON shape of one /log reply entry; ModelConvert maps it to Log.
 */
using System;

namespace BrideTix.ServerModel
{
    public class ServerLog
    {
        public string observableObjectName { get; set; }
        public string videoComplexName { get; set; }
        public string message { get; set; }
        public DateTime date { get; set; }
    }
}
