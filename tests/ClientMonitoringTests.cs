using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using GalaSoft.MvvmLight.Threading;
using GalmevanClient.BindingClass_s;
using GalmevanClient.Model.Interfaces;
using Ninject;
using Xunit;

namespace GalriTor.Tests
{
    /// <summary>
    /// Наблюдение за комплексами: DataService из ядра опрашивает заглушку сервера
    /// </summary>
    public class ClientMonitoringTests : IDisposable
    {
        private readonly TestServer _server = new TestServer();
        private readonly KernelBase _kernel;
        private readonly IDataService _dataService;
        private readonly ConcurrentQueue<bool> _connectStates = new ConcurrentQueue<bool>();
        private readonly ConcurrentQueue<WarningObject> _warnings = new ConcurrentQueue<WarningObject>();

        public ClientMonitoringTests()
        {
            // Records the current thread's dispatcher before the data service is created, since
            // the UI helper uses that dispatcher to run or queue actions.
            DispatcherHelper.Initialize();
            _kernel = _server.Kernel();
            _dataService = _kernel.TryGet<IDataService>();
            // Refresh signals are ignored; the handler only gives the event a subscriber.
            _dataService.SignalRefreshUI += target => { };
            // Connection changes are raised from the polling thread, so each new value goes into a
            // concurrent queue that the test thread reads.
            _dataService.OnConnectChanged += () => _connectStates.Enqueue(_dataService.IsConnect.Value);
            _dataService.SignalGetWarnings += () =>
            {
                // New warnings are copied out and then cleared, so the service's list does not
                // keep the ones already collected.
                _dataService.NewWarnings.ForEach(_warnings.Enqueue);
                _dataService.NewWarnings.Clear();
            };
        }

        public void Dispose()
        {
            // опрос останавливается, начатый круг успевает закончиться
            _dataService.StopUpdate();
            Thread.Sleep(300);
            // The server goes away only after the current polling round has had time to finish.
            _server.Dispose();
        }

        /// <summary>
        /// Checks the condition every 50 ms and gives up after 10 seconds, returning false so the
        /// Assert.True around it fails instead of hanging.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(10))
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }

        [Fact]
        public void LoadsComplexesAndPollsServer()
        {
            // These lists are already filled when the data service is resolved, so they are
            // checked without waiting.
            Assert.Equal(new[] { "Северный въезд", "Склад" }, _dataService.ObservableObjects.Select(o => o.Name));
            Assert.Equal(new[] { 1, 2, 3 }, _dataService.Complexs.Select(c => c.Info.Id));
            // Complex 2 has ModelId 2 in the seed and the others have 1, so the model follows the
            // ModelId.
            Assert.Equal(new[] { VideoComplex.Model1, VideoComplex.Model2, VideoComplex.Model1 }, _dataService.Complexs.Select(c => c.Model));
            Assert.Equal(new[] { 1, 2, 3 }, _kernel.TryGet<ICache>().All());

            // IsConnect becomes true only after a poll has reached the server, so the test waits
            // for that change first.
            Assert.True(WaitFor(() => _connectStates.Contains(true)));
            Assert.True(_dataService.IsConnect.Value);

            // окно привязано к Info.CameraIp и Info.ControllerIp: оповещение называет эти свойства
            var changed = new List<string>();
            var info = _dataService.Complexs[0].Info;
            info.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            info.CameraIp = "10.0.1.13";
            info.ControllerIp = "10.0.1.23";
            // The change events name the properties the window is bound to, in the order they were
            // set.
            Assert.Equal(new[] { "CameraIp", "ControllerIp" }, changed);
        }

        [Fact]
        public void WarnsWhenComplexStopsWorking()
        {
            Assert.True(WaitFor(() => _dataService.IsConnect.Value));
            var gate = _dataService.ObservableObjects.Single(o => o.Id == 1);
            Assert.True(gate.IsCorrect);

            // States[0] is the state of complex 1. The server reads its file on every request, so
            // the next poll sees the camera as disconnected.
            _server.Edit(data => data["States"][0]["cameraConnection"] = false);

            Assert.True(WaitFor(() => _warnings.Any(w => w.Complex == "Ворота")));
            var warning = _warnings.Single(w => w.Complex == "Ворота");
            Assert.Equal("Северный въезд", warning.Object);
            Assert.Equal("нет соединения с камерой", warning.Cause);
            // The object that holds the failing complex is marked incorrect together with the
            // warning.
            Assert.False(gate.IsCorrect);

            _server.Edit(data => data["States"][0]["cameraConnection"] = true);

            // Once the camera is back, a later poll marks the object correct again.
            Assert.True(WaitFor(() => gate.IsCorrect));
        }

        [Fact]
        public void EmptiesListsWhenServerIsGone()
        {
            Assert.True(WaitFor(() => _dataService.IsConnect.Value));

            // With the server gone, the next poll fails, and the service reports the lost
            // connection and clears its lists.
            _server.Dispose();

            Assert.True(WaitFor(() => _connectStates.Contains(false)));
            Assert.False(_dataService.IsConnect.Value);
            Assert.Empty(_dataService.ObservableObjects);
            Assert.Empty(_dataService.Complexs);
        }
    }
}
