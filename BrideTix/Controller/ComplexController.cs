/*
 * Wraps the server's complex and state endpoints. Each method asks NetworkFactory for a new
 * NetworkProvider, sets the path and HTTP method, adds string parameters and calls SendMessage,
 * which throws ServerException when the reply lists errors. Replies are parsed with Json.NET into
 * ServerModel types and turned into client types through ModelConvert, and outgoing client types
 * go the other way before their fields are read for sending. No state is kept between calls; the
 * target server is whatever NetworkFactory held when the provider was created.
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
    class ComplexController
    {
        /// <summary>
        /// Lists every complex from GET /complex; the reply must be a JSON array, otherwise
        /// JArray.Parse throws.
        /// </summary>
        public List<VideoComplex> GetAll()
        {
            NetworkProvider networkProvider = NetworkFactory.GetNetworkProvider();
            networkProvider.URL = "/complex";
            networkProvider.Method = "GET";

            List<ServerVideoComplexInfo> resultList = JArray.Parse(networkProvider.SendMessage()).ToObject<List<ServerVideoComplexInfo>>();
            List<VideoComplex> result = new List<VideoComplex>();

            foreach (ServerVideoComplexInfo serverVideoComplexInfo in resultList)
            {
                VideoComplex videoComplex = new VideoComplex();
                videoComplex.ComplexInfo = ModelConvert.convertVideoComplexInfo(serverVideoComplexInfo);
                // State is not fetched here: each entry gets a fresh VideoComplexState with its
                // defaults (all flags true, ShootingMode 1, Id and Temperature 0); real values
                // come from GetVideoComplexStateByID or GetAllVideoComplexState.
                videoComplex.ComplexState = new VideoComplexState();

                result.Add(videoComplex);
            }

            return result;
        }

        /// <summary>
        /// Reads one complex's state from GET /state with the id in the query, e.g. id 7 gives
        /// /state?&amp;id=7, and expects a single JSON object back.
        /// </summary>
        public VideoComplexState GetVideoComplexStateByID(int id)
        {
            NetworkProvider networkProvider = NetworkFactory.GetNetworkProvider();
            networkProvider.URL = "/state";
            networkProvider.Method = "GET";
            networkProvider.AddParametr("id", id.ToString());

            return ModelConvert.convertVideoComplexState(JsonConvert.DeserializeObject<ServerVideoComplexState>(networkProvider.SendMessage()));
        }

        /// <summary>
        /// Uses the same /state path as the single lookup but without an id; here the reply is
        /// parsed as an array, so a single object in reply makes JArray.Parse throw.
        /// </summary>
        public List<VideoComplexState> GetAllVideoComplexState()
        {
            NetworkProvider networkProvider = NetworkFactory.GetNetworkProvider();
            networkProvider.URL = "/state";
            networkProvider.Method = "GET";

            List<ServerVideoComplexState> resultList = JArray.Parse(networkProvider.SendMessage()).ToObject<List<ServerVideoComplexState>>();
            List<VideoComplexState> result = new List<VideoComplexState>();

            foreach (ServerVideoComplexState serverVideoComplexState in resultList)
            {
                result.Add(ModelConvert.convertVideoComplexState(serverVideoComplexState));
            }

            return result;
        }

        /// <summary>
        /// Posts a new complex as a JSON body of four string fields: name, cameraIp, controllerIp
        /// and ObjectParentId. Id, ModelId, ControllerGateway and ControllerMask are not sent.
        /// </summary>
        public void Create(VideoComplexInfo complexInfo)
        {
            NetworkProvider networkProvider = NetworkFactory.GetNetworkProvider();
            // Converting before setting URL does not matter; what matters is that every
            // AddParametr call comes after the URL assignment, which clears the parameter list.
            ServerVideoComplexInfo serverVideoComplexInfo = ModelConvert.convertVideoComplexInfo(complexInfo);
            networkProvider.URL = "/complex/create";
            networkProvider.Method = "POST";
            networkProvider.AddParametr("name", serverVideoComplexInfo.Name);
            networkProvider.AddParametr("cameraIp", serverVideoComplexInfo.cameraIp);
            networkProvider.AddParametr("controllerIp", serverVideoComplexInfo.controllerIp);
            // ParentId reaches here as objectParentId, an int, so a ParentId of 3 goes out as the
            // string "3"; a null name or IP is sent as an empty string.
            networkProvider.AddParametr("ObjectParentId", serverVideoComplexInfo.objectParentId.ToString());
            networkProvider.SendMessage();
        }

        /// <summary>
        /// Renames a complex by posting only id and name, e.g. id 4 and name Gate give the JSON
        /// object {"id": "4","name": "Gate"}.
        /// </summary>
        public void UpDate(int id, String name)
        {
            NetworkProvider networkProvider = NetworkFactory.GetNetworkProvider();
            networkProvider.URL = "/complex/update";
            networkProvider.Method = "POST";
            networkProvider.AddParametr("id", id.ToString());
            networkProvider.AddParametr("name", name);
            networkProvider.SendMessage();
        }

        /// <summary>
        /// Removal is a GET to /complex/remove with the id in the query string; nothing is returned
        /// to the caller.
        /// </summary>
        public void Delete(int id)
        {
            NetworkProvider networkProvider = NetworkFactory.GetNetworkProvider();
            networkProvider.URL = "/complex/remove";
            networkProvider.Method = "GET";
            networkProvider.AddParametr("id", id.ToString());
            networkProvider.SendMessage();
        }

        /// <summary>
        /// Posts id, ip, mask and gateway as JSON strings; networkParam must not be null, and null
        /// fields inside it are sent as empty strings.
        /// </summary>
        public void SetNetworkParam(int id, NetworkParam networkParam)
        {
            NetworkProvider networkProvider = NetworkFactory.GetNetworkProvider();
            networkProvider.URL = "/complex/setNetParams";
            networkProvider.Method = "POST";
            networkProvider.AddParametr("id", id.ToString());
            networkProvider.AddParametr("ip", networkParam.Ip);
            networkProvider.AddParametr("mask", networkParam.Mask);
            networkProvider.AddParametr("gateway", networkParam.Gateway);
            networkProvider.SendMessage();
        }
    }
}
