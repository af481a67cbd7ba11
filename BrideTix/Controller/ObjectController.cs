/*
 * Manages observation objects through the /object endpoints: listing, creating, renaming and
 * removing. Each call takes a new NetworkProvider from NetworkFactory, then sets the path and
 * method before adding parameters, because setting the path clears any parameters already added.
 * The list reply is parsed as a JSON array of ServerObservableObjectInfo and mapped to client
 * objects through ModelConvert. The other calls discard the reply after SendMessage has checked it
 * for a server error.
 */
using Newtonsoft.Json.Linq;
using BrideTix.ClientModel;
using BrideTix.ServerModel;
using BrideTix.util.Net;
using System.Collections.Generic;

namespace BrideTix.Controller
{
    class ObjectController
    {
        /// <summary>
        /// An empty array in the reply gives an empty list; a reply that is not an array makes
        /// JArray.Parse throw.
        /// </summary>
        public List<ObservableObjectInfo> GetAll() {

            NetworkProvider networkProvider = NetworkFactory.GetNetworkProvider();
            networkProvider.URL = "/object";
            networkProvider.Method = "GET";

            List<ServerObservableObjectInfo> resultList = JArray.Parse(networkProvider.SendMessage()).ToObject<List<ServerObservableObjectInfo>>();
            List<ObservableObjectInfo> result = new List<ObservableObjectInfo>();

            foreach (ServerObservableObjectInfo serverObservableObjectInfo in resultList)
            {
                result.Add(ModelConvert.convertObservableObjectInfo(serverObservableObjectInfo));
            }

            return result;
        }

        /// <summary>
        /// Posts only the name, as the JSON object {"name": "..."}; a null name is sent as an empty
        /// string.
        /// </summary>
        public void Create(string name)
        {
            NetworkProvider networkProvider = NetworkFactory.GetNetworkProvider();
            networkProvider.URL = "/object/create";
            networkProvider.Method = "POST";
            networkProvider.AddParametr("name", name);
            networkProvider.SendMessage();
        }

        /// <summary>
        /// Goes through the server model only to read back the same Id and Name; objectInfo must
        /// not be null, and the int Id is sent as a string, e.g. 12 becomes "12".
        /// </summary>
        public void UpDate(ObservableObjectInfo objectInfo) {
            NetworkProvider networkProvider = NetworkFactory.GetNetworkProvider();
            ServerObservableObjectInfo serverObservableObjectInfo = ModelConvert.convertObservableObjectInfo(objectInfo);
            networkProvider.URL = "/object/update";
            networkProvider.Method = "POST";
            networkProvider.AddParametr("id", serverObservableObjectInfo.Id.ToString());
            networkProvider.AddParametr("name",serverObservableObjectInfo.Name);
            networkProvider.SendMessage();
        }

        /// <summary>
        /// Deletion uses GET with the id in the query string, e.g. id 5 gives
        /// /object/remove?&amp;id=5.
        /// </summary>
        public void Delete(int id)
        {
            NetworkProvider networkProvider = NetworkFactory.GetNetworkProvider();
            networkProvider.URL = "/object/remove";
            networkProvider.Method = "GET";
            networkProvider.AddParametr("id",id.ToString());
            networkProvider.SendMessage();
        }
    }
}
