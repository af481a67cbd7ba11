// Заглушка сервера мониторинга: не настоящий сервер, только замена для запуска и проверки клиента.
// Отвечает так, как того ждут контроллеры BrideTix; данные читает из JSON-файла при каждом запросе
// и записывает туда после каждого изменения.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using BrideTix.ServerModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GalmevanServer
{
    /// <summary>
    /// HTTP-заглушка сервера мониторинга видеокомплексов
    /// </summary>
    public class MonitoringServer
    {
        private const string Success = "{\"IsSuccess\":true}";
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _dataFile;

        public MonitoringServer(int port, string dataFile)
        {
            _dataFile = dataFile;
            _listener.Prefixes.Add("http://localhost:" + port + "/");
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        #region Start and stop

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return; // слушатель остановлен
                }
                Reply(context);
            }
        }

        #endregion

        #region Requests

        private void Reply(HttpListenerContext context)
        {
            var request = context.Request;
            string answer;
            try
            {
                string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                JObject param = request.HttpMethod == "POST" ? JObject.Parse(body) : null;
                answer = Answer(request.HttpMethod + " " + request.Url.AbsolutePath, request.QueryString, param);
            }
            catch (Exception refusal)
            {
                answer = JsonConvert.SerializeObject(new { IsSuccess = false, Errors = new[] { refusal.Message } });
            }

            context.Response.StatusCode = answer == null ? 404 : 200;
            byte[] bytes = Encoding.UTF8.GetBytes(answer ?? string.Empty);
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        // ответ на запрос; null - путь неизвестен; исключение - отказ с его сообщением
        private string Answer(string route, NameValueCollection query, JObject param)
        {
            var data = JsonConvert.DeserializeObject<ServerData>(File.ReadAllText(_dataFile));
            switch (route)
            {
                case "GET /object":
                    return JsonConvert.SerializeObject(data.Objects);
                case "POST /object/create":
                    data.Objects.Add(new ServerObservableObjectInfo { Id = NextId(data.Objects.Select(o => o.Id)), Name = (string)param["name"] });
                    break;
                case "POST /object/update":
                    FindObject(data, (string)param["id"]).Name = (string)param["name"];
                    break;
                case "GET /object/remove":
                    data.Objects.Remove(FindObject(data, query["id"]));
                    break;
                case "GET /complex":
                    return JsonConvert.SerializeObject(data.Complexes);
                case "POST /complex/create":
                    var complex = new ServerVideoComplexInfo
                    {
                        id = NextId(data.Complexes.Select(c => c.id)),
                        Name = (string)param["name"],
                        cameraIp = (string)param["cameraIp"],
                        controllerIp = (string)param["controllerIp"],
                        objectParentId = FindObject(data, (string)param["ObjectParentId"]).Id,
                        ModelId = 1
                    };
                    data.Complexes.Add(complex);
                    data.States.Add(new ServerVideoComplexState
                    {
                        videoComplexId = complex.id, controllerConnection = true, cameraConnection = true, heater = true,
                        glassHeater = true, light = true, powerSuply = true, temperature = 20,
                        isTemperatureNormal = true, isHeaterNormal = true
                    });
                    break;
                case "POST /complex/update":
                    FindComplex(data, (string)param["id"]).Name = (string)param["name"];
                    break;
                case "GET /complex/remove":
                    var removed = FindComplex(data, query["id"]);
                    data.Complexes.Remove(removed);
                    data.States.RemoveAll(s => s.videoComplexId == removed.id);
                    break;
                case "POST /complex/setNetParams":
                    var target = FindComplex(data, (string)param["id"]);
                    target.controllerIp = (string)param["ip"];
                    target.controllerNetMask = (string)param["mask"];
                    target.controllerGateway = (string)param["gateway"];
                    break;
                case "GET /state":
                    if (query["id"] == null)
                        return JsonConvert.SerializeObject(data.States);
                    int stateId = FindComplex(data, query["id"]).id;
                    return JsonConvert.SerializeObject(data.States.First(s => s.videoComplexId == stateId));
                case "GET /complex/cameraReload":
                    AddLog(data, FindComplex(data, query["id"]), "Камера перезагружена");
                    break;
                case "GET /complex/screenWiper":
                    AddLog(data, FindComplex(data, query["id"]), "Запущена очистка стекла");
                    break;
                case "GET /log":
                    int logId = FindComplex(data, query["id"]).id;
                    DateTime from = ParseDate(query["date"] ?? query["dateFrom"]);
                    DateTime to = ParseDate(query["date"] ?? query["dateTo"]);
                    return JsonConvert.SerializeObject(data.Logs.Where(l => l.videoComplexId == logId && l.date.Date >= from && l.date.Date <= to));
                default:
                    return null;
            }

            File.WriteAllText(_dataFile, JsonConvert.SerializeObject(data, Formatting.Indented));
            return Success;
        }

        #endregion

        #region Helpers

        private static int NextId(IEnumerable<int> ids)
        {
            return ids.DefaultIfEmpty(0).Max() + 1;
        }

        private static ServerObservableObjectInfo FindObject(ServerData data, string id)
        {
            var found = data.Objects.Find(o => o.Id.ToString() == id);
            if (found == null)
                throw new ArgumentException("Объект наблюдения с id " + id + " не найден!");
            return found;
        }

        private static ServerVideoComplexInfo FindComplex(ServerData data, string id)
        {
            var found = data.Complexes.Find(c => c.id.ToString() == id);
            if (found == null)
                throw new ArgumentException("Видеокомплекс с id " + id + " не найден!");
            return found;
        }

        private static void AddLog(ServerData data, ServerVideoComplexInfo complex, string message)
        {
            data.Logs.Add(new LogEntry
            {
                videoComplexId = complex.id,
                videoComplexName = complex.Name,
                observableObjectName = data.Objects.Find(o => o.Id == complex.objectParentId)?.Name,
                message = message,
                date = DateTime.Now
            });
        }

        private static DateTime ParseDate(string date)
        {
            return DateTime.ParseExact(date, "dd.MM.yyyy", CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
