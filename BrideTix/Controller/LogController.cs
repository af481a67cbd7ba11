/*
 * Fetches log entries for one complex from GET /log, either for a single day or for a range, and
 * converts each ServerLog to a client Log through ModelConvert. Both methods build a fresh
 * NetworkProvider, set the path before adding parameters, and expect the reply to be a JSON array.
 * Dates go out as text in day.month.year form with a four-digit year, so any time of day on the
 * passed DateTime is dropped before the request is sent.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BrideTix.ClientModel;
using BrideTix.ServerModel;
using BrideTix.util.Net;
using System;
using System.Collections.Generic;

namespace BrideTix.Controller
{
    class LogController
    {
        public List<Log> GetLogByDate(int complexId, DateTime date)
        {
            NetworkProvider networkProvider = NetworkFactory.GetNetworkProvider();
            networkProvider.URL = "/log";
            networkProvider.Method = "GET";
            networkProvider.AddParametr("id", complexId.ToString());
            // Formatting uses the current culture, whose calendar decides the digits; the dots are
            // literal separators.
            networkProvider.AddParametr("date", date.ToString("dd.MM.yyyy"));

            List<ServerLog> resultList = JArray.Parse(networkProvider.SendMessage()).ToObject<List<ServerLog>>();
            List<Log> result = new List<Log>();

            foreach (ServerLog serverLog in resultList)
            {
                result.Add(ModelConvert.convertLog(serverLog));
            }

            return result;
        }

        /// <summary>
        /// Sends dateFrom and dateTo as separate parameters to the same /log path; this code
        /// neither checks their order nor says whether the ends are included.
        /// </summary>
        public List<Log> GetLogBetweenDate(int complexId, DateTime dateFrom, DateTime dateTo)
        {
            NetworkProvider networkProvider = NetworkFactory.GetNetworkProvider();
            networkProvider.URL = "/log";
            networkProvider.Method = "GET";
            networkProvider.AddParametr("id", complexId.ToString());
            networkProvider.AddParametr("dateFrom", dateFrom.ToString("dd.MM.yyyy"));
            networkProvider.AddParametr("dateTo", dateTo.ToString("dd.MM.yyyy"));

            List<ServerLog> resultList = JArray.Parse(networkProvider.SendMessage()).ToObject<List<ServerLog>>();
            List<Log> result = new List<Log>();

            foreach (ServerLog serverLog in resultList)
            {
                result.Add(ModelConvert.convertLog(serverLog));
            }

            return result;
        }
    }
}
