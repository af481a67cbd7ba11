/*
 * Runs a real MonitoringServer in-process on a free loopback port, fed from a temporary JSON data
 * file seeded from a fixed sample, and hands out either a direct client or a full kernel aimed at
 * it. Edit lets a test change the data file between calls, and Dispose stops the server and
 * deletes the file. Test parallelization is switched off for the whole assembly because the
 * network settings, data lists and default messenger are shared by the process.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using BrideTix;
using GalmevanClient.DI;
using GalmevanClient.NinjectModules;
using GalmevanServer;
using Newtonsoft.Json.Linq;
using Ninject;
using Xunit;

// настройки NetworkFactory, списки DataService и Messenger.Default общие для всего процесса: тесты идут по одному
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalriTor.Tests
{
    /// <summary>
    /// Заглушка сервера, запущенная в процессе тестов на свободном порту со своим файлом данных
    /// </summary>
    public sealed class TestServer : IDisposable
    {
        /// <summary>
        /// Two objects, three complexes of models 1 and 2 with one state each, and four logs: three
        /// for complex 1, two of them with the same message, and one for complex 3.
        /// </summary>
        private const string Data = @"{
  'Objects': [ { 'Id': 1, 'Name': 'Северный въезд' }, { 'Id': 2, 'Name': 'Склад' } ],
  'Complexes': [
    { 'id': 1, 'Name': 'Ворота', 'cameraIp': '10.0.1.11', 'controllerIp': '10.0.1.21', 'objectParentId': 1, 'ModelId': 1, 'controllerGateway': '10.0.1.1', 'controllerNetMask': '255.255.255.0' },
    { 'id': 2, 'Name': 'Шлагбаум', 'cameraIp': '10.0.1.12', 'controllerIp': '10.0.1.22', 'objectParentId': 1, 'ModelId': 2, 'controllerGateway': '10.0.1.1', 'controllerNetMask': '255.255.0.0' },
    { 'id': 3, 'Name': 'Рампа', 'cameraIp': '10.0.2.11', 'controllerIp': '10.0.2.21', 'objectParentId': 2, 'ModelId': 1, 'controllerGateway': '10.0.2.1', 'controllerNetMask': '255.255.255.0' } ],
  'States': [
    { 'videoComplexId': 1, 'controllerConnection': true, 'cameraConnection': true, 'heater': true, 'glassHeater': false, 'cameraMode': 0, 'light': true, 'powerSuply': true, 'temperature': 18, 'isTemperatureNormal': true, 'isHeaterNormal': true },
    { 'videoComplexId': 2, 'controllerConnection': false, 'cameraConnection': true, 'heater': false, 'glassHeater': true, 'cameraMode': 2, 'light': false, 'powerSuply': false, 'temperature': 21, 'isTemperatureNormal': false, 'isHeaterNormal': false },
    { 'videoComplexId': 3, 'controllerConnection': true, 'cameraConnection': false, 'heater': true, 'glassHeater': true, 'cameraMode': 1, 'light': true, 'powerSuply': true, 'temperature': -4, 'isTemperatureNormal': true, 'isHeaterNormal': true } ],
  'Logs': [
    { 'videoComplexId': 1, 'observableObjectName': 'Северный въезд', 'videoComplexName': 'Ворота', 'message': 'Камера перезагружена', 'date': '2026-12-01T09:15:00' },
    { 'videoComplexId': 1, 'observableObjectName': 'Северный въезд', 'videoComplexName': 'Ворота', 'message': 'Запущена очистка стекла', 'date': '2026-12-02T14:40:00' },
    { 'videoComplexId': 1, 'observableObjectName': 'Северный въезд', 'videoComplexName': 'Ворота', 'message': 'Камера перезагружена', 'date': '2026-12-03T08:00:00' },
    { 'videoComplexId': 3, 'observableObjectName': 'Склад', 'videoComplexName': 'Рампа', 'message': 'Нет соединения с камерой', 'date': '2026-12-02T03:05:00' } ]
}";

        private readonly MonitoringServer _server;

        public TestServer()
        {
            // GetTempFileName creates an empty, uniquely named file, which is then overwritten
            // with the sample.
            DataFile = Path.GetTempFileName();
            // The sample uses single quotes, which Json.NET accepts; parsing and writing it back
            // stores standard double-quoted JSON.
            File.WriteAllText(DataFile, JObject.Parse(Data).ToString());
            Port = FreePort();
            _server = new MonitoringServer(Port, DataFile);
            _server.Start();
        }

        public int Port { get; }

        public string DataFile { get; }

        public ServerInteractionGalmevan Client()
        {
            // Client timeout 2000, the same as the kernel's connection settings.
            return new ServerInteractionGalmevan("127.0.0.1", Port, 2000);
        }

        /// <summary>Ядро программы, как его собирает ViewModelLocator, с адресом этой заглушки</summary>
        public KernelBase Kernel()
        {
            KernelBase kernel = new StandardKernel(new NinjectSettings { InjectNonPublic = true });
            // Same modules as the real locator, only the data connection points at this stub.
            kernel.Load(new RealModule(), new ConfigurationModul(new DataConnection("127.0.0.1", Port, 2000)));
            return kernel;
        }

        /// <summary>Правит файл данных, как это сделал бы человек</summary>
        public void Edit(Action<JObject> change)
        {
            // The whole file is parsed, changed in memory and written back formatted, so an edit
            // to any section goes through this one path.
            var data = JObject.Parse(File.ReadAllText(DataFile));
            change(data);
            File.WriteAllText(DataFile, data.ToString());
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port; the listener is stopped right away so the
            // port is released for the server.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // The server is stopped before its data file is deleted.
            _server.Stop();
            File.Delete(DataFile);
        }
    }
}
