using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using BrideTix;
using BrideTix.ClientModel;
using Xunit;

namespace GalriTor.Tests
{
    /// <summary>
    /// Операции BrideTix на заглушке сервера
    /// </summary>
    public class BrideTixTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of this class for every test, so each test gets its own
        /// server and data, and edits made by one test never reach another.
        /// </summary>
        private readonly TestServer _server = new TestServer();
        private readonly ServerInteractionGalmevan _client;

        public BrideTixTests()
        {
            // The client is bound to this instance's server, so every call below goes to the data
            // of this test only.
            _client = _server.Client();
        }

        public void Dispose()
        {
            // xUnit calls Dispose after each test, which shuts that test's server down.
            _server.Dispose();
        }

        #region Objects

        [Fact]
        public void CreateObject()
        {
            // The server picks the new id as the largest existing id plus one: the seed holds 1
            // and 2, so the new object gets 2 + 1 = 3.
            _client.CreateObject("Парковка");

            // Last() works because the server appends new objects to its list and returns the list
            // in stored order.
            var created = _client.GetAllObject().Last();
            Assert.Equal(3, created.Id);
            Assert.Equal("Парковка", created.Name);
        }

        [Fact]
        public void GetAllObject()
        {
            var objects = _client.GetAllObject();

            Assert.Equal(new[] { 1, 2 }, objects.Select(o => o.Id));
            Assert.Equal(new[] { "Северный въезд", "Склад" }, objects.Select(o => o.Name));
        }

        [Fact]
        public void UpdateObjectSetting()
        {
            // Only the name changes on the server; the id selects which object is updated.
            _client.UpdateObjectSetting(new ObservableObjectInfo { Id = 2, Name = "Склад №2" });

            Assert.Equal("Склад №2", _client.GetAllObject().Single(o => o.Id == 2).Name);
        }

        [Fact]
        public void DeleteObjectByID()
        {
            _client.DeleteObjectByID(1);

            Assert.Equal(new[] { 2 }, _client.GetAllObject().Select(o => o.Id));
        }

        #endregion

        #region Complexes

        [Fact]
        public void CreateComplex()
        {
            // ParentId 2 must name an existing object, or the server refuses the request.
            _client.CreateComplex(new VideoComplexInfo { Name = "Новый", CameraIp = "10.0.2.12", ControllerIp = "10.0.2.22", ParentId = 2 });

            // With complexes 1 to 3 seeded, the new one gets id 4. ModelId is 1 because the server
            // sets it to 1 on every create, whatever the client sends.
            var created = _client.GetAllComplex().Last().ComplexInfo;
            Assert.Equal(new object[] { 4, "Новый", "10.0.2.12", "10.0.2.22", 2, 1 },
                new object[] { created.Id, created.Name, created.CameraIp, created.ControllerIp, created.ParentId, created.ModelId });
            // Creating a complex also adds a state for it with the camera connected, so state 4
            // exists right away.
            Assert.True(_client.GetStateById(4).CameraConnection);
        }

        [Fact]
        public void GetAllComplex()
        {
            var complexes = _client.GetAllComplex();

            Assert.Equal(new[] { 1, 2, 3 }, complexes.Select(c => c.ComplexInfo.Id));
            // Index 1 is the second complex in server order, which has id 2 in the seed.
            var second = complexes[1].ComplexInfo;
            Assert.Equal(new object[] { "Шлагбаум", "10.0.1.12", "10.0.1.22", 1, 2, "10.0.1.1", "255.255.0.0" },
                new object[] { second.Name, second.CameraIp, second.ControllerIp, second.ParentId, second.ModelId, second.ControllerGateway, second.ControllerMask });
        }

        [Fact]
        public void UpdateComplexSetting()
        {
            _client.UpdateComplexSetting(3, "Рампа 2");

            // Index 2 is complex 3, since the list keeps the seed order 1, 2, 3.
            Assert.Equal("Рампа 2", _client.GetAllComplex()[2].ComplexInfo.Name);
        }

        [Fact]
        public async Task UpdateComplexSettingSendsJsonWithoutTrailingComma()
        {
            // A separate listener on a free port stands in for the server so the exact bytes the
            // client sends can be checked.
            int port = TestServer.FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // The continuation handles only the first request: it reads the body, replies with a
            // success flag so the client call completes, and hands the body text back.
            var body = listener.GetContextAsync().ContinueWith(task =>
            {
                string text = new StreamReader(task.Result.Request.InputStream).ReadToEnd();
                byte[] answer = Encoding.UTF8.GetBytes("{\"isSuccess\": true}");
                task.Result.Response.OutputStream.Write(answer, 0, answer.Length);
                task.Result.Response.Close();
                return text;
            });

            new ServerInteractionGalmevan("127.0.0.1", port, 2000).UpdateComplexSetting(3, "Рампа 2");
            // The client has already read the reply, so the body task has its text and the
            // listener can stop.
            listener.Stop();

            // The expected body is compared character by character: the id goes as the string "3",
            // and nothing follows the name value but a newline and the closing brace.
            Assert.Equal("{\n\t\"id\": \"3\",\"name\": \"Рампа 2\"\n}", await body);
        }

        [Fact]
        public void SetNetParams()
        {
            // NetworkParam takes the address, mask and gateway in that order; the server stores
            // them as the controller's IP, mask and gateway.
            _client.SetNetParams(1, new NetworkParam("10.0.9.21", "255.255.0.0", "10.0.9.1"));

            var info = _client.GetAllComplex()[0].ComplexInfo;
            Assert.Equal(new[] { "10.0.9.21", "255.255.0.0", "10.0.9.1" }, new[] { info.ControllerIp, info.ControllerMask, info.ControllerGateway });
        }

        [Fact]
        public void DeleteComplexByID()
        {
            _client.DeleteComplexByID(2);

            Assert.Equal(new[] { 1, 3 }, _client.GetAllComplex().Select(c => c.ComplexInfo.Id));
            // The server also deletes the removed complex's state, so only states 1 and 3 remain.
            Assert.Equal(new[] { 1, 3 }, _client.GetAllState().Select(s => s.Id));
        }

        #endregion

        #region States

        [Fact]
        public void GetAllState()
        {
            var states = _client.GetAllState();

            Assert.Equal(new[] { 1, 2, 3 }, states.Select(s => s.Id));
            Assert.Equal(new[] { true, true, false }, states.Select(s => s.CameraConnection));
            // The seed gives complex 3 a negative temperature, which makes it easy to see that
            // signed values come through.
            Assert.Equal(new[] { 18, 21, -4 }, states.Select(s => s.Temperature));
        }

        [Fact]
        public void GetStateById()
        {
            var state = _client.GetStateById(2);

            // The values are listed in the same order as the properties below; for complex 2 the
            // seed holds mostly false flags and ShootingMode 2.
            Assert.Equal(new object[] { 2, false, true, false, true, 2, false, false, false, false },
                new object[] { state.Id, state.ControllerConnection, state.CameraConnection, state.Heater, state.GlassHeater,
                    state.ShootingMode, state.Light, state.PowerSuply, state.TemperatureNormal, state.HeaterOk });
        }

        #endregion

        #region Commands and log

        [Fact]
        public void ResetCamera()
        {
            // The server logs this command with the current time, so asking for today's entries
            // finds it.
            _client.ResetCamera(3);

            var log = _client.LogRequest(3, DateTime.Today).Single();
            // The object name comes from the complex's parent: complex 3 belongs to object 2, so
            // the entry names that object.
            Assert.Equal(new[] { "Склад", "Рампа", "Камера перезагружена" }, new[] { log.ObjectName, log.ComplexName, log.LogData });
        }

        [Fact]
        public void OnScreenWiper()
        {
            _client.OnScreenWiper(3);

            Assert.Equal("Запущена очистка стекла", _client.LogRequest(3, DateTime.Today).Single().LogData);
        }

        [Fact]
        public void LogRequestByDate()
        {
            // Passing a single day selects the entries of complex 1 whose date falls on that day;
            // the seed holds exactly one there.
            var log = _client.LogRequest(1, new DateTime(2026, 12, 2)).Single();

            Assert.Equal(new object[] { "Северный въезд", "Ворота", "Запущена очистка стекла", new DateTime(2026, 12, 2, 14, 40, 0) },
                new object[] { log.ObjectName, log.ComplexName, log.LogData, log.Date });
        }

        [Fact]
        public void LogRequestBetweenDates()
        {
            // Both ends of the range are inclusive because the server compares whole dates with >=
            // and <=, so entries on the first and on the last day are both returned.
            var logs = _client.LogRequest(1, new DateTime(2026, 12, 1), new DateTime(2026, 12, 2));

            Assert.Equal(new[] { 1, 2 }, logs.Select(l => l.Date.Day));
        }

        #endregion

        #region Errors

        [Fact]
        public void RefusalArrivesAsServerException()
        {
            // Complex 99 does not exist, so the server answers with a failure flag and the
            // exception message in an error list, and the client raises ServerException with that
            // list.
            var refusal = Assert.Throws<ServerException>(() => _client.ResetCamera(99));

            Assert.Equal(new[] { "Видеокомплекс с id 99 не найден!" }, refusal.ErrorList);
        }

        [Fact]
        public void NoServerGivesWebException()
        {
            // Nothing listens on a port that is only known to be free, so the connection fails and
            // the client lets the WebException through.
            var client = new ServerInteractionGalmevan("127.0.0.1", TestServer.FreePort(), 2000);

            Assert.Throws<WebException>(() => client.GetAllObject());
        }

        #endregion
    }
}
