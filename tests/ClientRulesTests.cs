/*
 * Checks the client's pure rules on hand-built complexes: when a complex counts as working for
 * each model, how a warning lists its causes, when a new cause deserves a fresh warning, and IP
 * string validation.
 */
using GalmevanClient.BindingClass_s;
using GalmevanClient.Validatons;
using Xunit;

namespace GalriTor.Tests
{
    /// <summary>
    /// Правила, на которых держатся предупреждения и настройки
    /// </summary>
    public class ClientRulesTests
    {
        /// <summary>
        /// Builds a complex that is healthy apart from the three switchable links, with one model
        /// number passed to both the info and the constructor.
        /// </summary>
        private static VideoComplex Complex(int model, bool camera = true, bool controller = true, bool power = true)
        {
            var state = new VideoComplexState { CameraConnection = camera, ControllerConnection = controller, PowerSuply = power, HeaterOk = true, TemperatureNormal = true };
            return new VideoComplex(new VideoComplexInfo(1, "Ворота", 1, "", "", "", "", model), state, model);
        }

        [Fact]
        public void IsWorkingDependsOnModel()
        {
            Assert.True(Complex(1).IsWorking());
            Assert.False(Complex(1, controller: false).IsWorking());
            // Model 2 still counts as working without controller and power, but not without the
            // camera.
            Assert.True(Complex(2, controller: false, power: false).IsWorking());
            Assert.False(Complex(2, camera: false).IsWorking());
            // Passing a state makes IsWorking judge that state, not the complex's own healthy one.
            Assert.False(Complex(2).IsWorking(Complex(2, camera: false).ComplexState));
        }

        [Fact]
        public void WarningCauseListsFailures()
        {
            Assert.Equal("нет соединения с камерой; пропало питание", new WarningObject("Склад", Complex(1, camera: false, power: false)).Cause);
            // A lost controller on model 2 is no failure, so Cause stays null.
            Assert.Null(new WarningObject("Склад", Complex(2, controller: false)).Cause);
        }

        [Fact]
        public void CheckCausesWarnsOnlyOnNewCause()
        {
            var known = new WarningObject("Склад", Complex(1, camera: false));
            Assert.False(known.CheckCauses(new WarningObject("Склад", Complex(1, camera: false))));

            var worse = new WarningObject("Склад", Complex(1, camera: false, controller: false));
            // Only a cause missing from the known warning returns true, and the newer warning's
            // Cause is cut down to just that new cause.
            Assert.True(known.CheckCauses(worse));
            Assert.Equal("нет соединения с контроллером", worse.Cause);

            var model2 = new WarningObject("Склад", Complex(2, camera: false));
            Assert.False(model2.CheckCauses(new WarningObject("Склад", Complex(2, camera: false, controller: false))));
        }

        [Fact]
        public void ValidateIp()
        {
            Assert.True("10.20.30.40".ValidateIp());
            // A zero first octet, three octets, an octet over 255, letters and null all fail.
            Assert.False("0.20.30.40".ValidateIp());
            Assert.False("10.20.30".ValidateIp());
            Assert.False("10.20.30.256".ValidateIp());
            Assert.False("10.20.30.x".ValidateIp());
            Assert.False(((string)null).ValidateIp());
        }
    }
}
