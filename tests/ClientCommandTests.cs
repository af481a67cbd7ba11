using System;
using System.Linq;
using BrideTix;
using GalmevanClient.BindingClass_s;
using GalmevanClient.Model.Interfaces;
using Ninject;
using Xunit;

namespace GalriTor.Tests
{
    /// <summary>
    /// Команды комплексам: перезагрузка камеры и очистка стекла
    /// </summary>
    public class ClientCommandTests : IDisposable
    {
        private readonly TestServer _server = new TestServer();
        private readonly KernelBase _kernel;
        private readonly IExecuterCommand _executer;

        public ClientCommandTests()
        {
            _kernel = _server.Kernel();
            // The executor comes from the same kernel the other services come from, so everything
            // in this test talks to this instance's server.
            _executer = _kernel.TryGet<IExecuterCommand>();
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        [Fact]
        public void ResetCameraReachesServer()
        {
            // The first constructor argument is the complex id sent to the server, as the 99 case
            // below shows by its error text.
            _executer.ResetCamera(new VideoComplexInfo(3, 2, 1));

            // A client resolved from the same kernel reads the log back to check that the command
            // reached the server.
            Assert.Equal("Камера перезагружена", _kernel.TryGet<ServerInteractionGalmevan>().LogRequest(3, DateTime.Today).Single().LogData);
            Assert.True(_executer.IsConnect.Value);
        }

        [Fact]
        public void ResetCameraRefusalComesBackAsErrorMessage()
        {
            // A server refusal comes out of the executor as ErrorMessage and keeps the server's
            // error list unchanged.
            var error = Assert.Throws<ErrorMessage>(() => _executer.ResetCamera(new VideoComplexInfo(99, 1, 1)));

            Assert.Equal(new[] { "Видеокомплекс с id 99 не найден!" }, error.ErrorList);
        }

        [Fact]
        public void ResetCameraWithoutServer()
        {
            // The server is shut down before the call, so the executor cannot connect.
            _server.Dispose();

            var error = Assert.Throws<ErrorMessage>(() => _executer.ResetCamera(new VideoComplexInfo(3, 2, 1)));

            // A failed connection gives a fixed message rather than the transport error, and
            // IsConnect turns false.
            Assert.Equal(new[] { "Операция не может быть выполнена! Отсуствует связь с сервером!" }, error.ErrorList);
            Assert.False(_executer.IsConnect.Value);
        }

        [Fact]
        public void ScreenWiperReachesServerAndDisablesOrbiter()
        {
            var server = _kernel.TryGet<ServerInteractionGalmevan>();
            var converter = _kernel.TryGet<IConverterComplex>();
            var shedule = _kernel.TryGet<IShedule>();
            // Index 2 of the converted list is complex 3, the same complex the log check below
            // uses.
            var ramp = converter.ConvertFromServerList(server.GetAllComplex())[2].Info;

            // как ViewModel.OnScreenWiper
            _executer.OnScreenWiper(ramp);
            // The order follows the view model: send the command, drop orbiters that are no longer
            // current, then start this complex's orbiter, which leaves it disabled.
            shedule.CompareWithActualIdAndDelteNotActual();
            shedule.Start(ramp);

            Assert.Equal("Запущена очистка стекла", server.LogRequest(3, DateTime.Today).Single().LogData);
            Assert.False(shedule.GetOrbiter(ramp).IsEnabled);

            // комплекс удалён на сервере: при следующей очистке его орбитер отбрасывается
            server.DeleteComplexByID(3);
            // Only the side effect of this conversion matters here: pruning after a fresh
            // conversion no longer counts complex 3 as current, so its orbiter is dropped.
            converter.ConvertFromServerList(server.GetAllComplex());
            shedule.CompareWithActualIdAndDelteNotActual();

            Assert.Null(shedule.GetOrbiter(ramp));
        }
    }
}
