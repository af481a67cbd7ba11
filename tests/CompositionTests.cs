using GalmevanClient.BindingClass_s;
using GalmevanClient.DI;
using GalmevanClient.Model.Converters;
using GalmevanClient.Model.Interfaces;
using GalmevanClient.NinjectModules;
using GalmevanClient.View.Interfaces;
using Ninject;
using Xunit;

namespace GalriTor.Tests
{
    /// <summary>
    /// Состав программы, как его собирает ViewModelLocator
    /// </summary>
    public class CompositionTests
    {
        [Fact]
        public void KernelHandsOutServices()
        {
            // Same settings as the program: InjectNonPublic lets non-public [Inject] properties be
            // filled.
            KernelBase kernel = new StandardKernel(new NinjectSettings { InjectNonPublic = true });
            kernel.Load(new RealModule(), new ConfigurationModul(new DataConnection("127.0.0.1", 7070, 5000)));

            // одиночка выдаётся один раз
            var cache = kernel.TryGet<ICache>();
            Assert.Same(cache, kernel.TryGet<ICache>());

            // Shedule получает закрытый кэш, тот же одиночка: орбитер комплекса из кэша остаётся
            var shedule = kernel.TryGet<IShedule>();
            var kept = new VideoComplexInfo(1, 1, 1);
            // The id is put in the cache before cleanup, so the cleanup must keep this orbiter.
            cache.Add(kept.Id);
            shedule.Start(kept);
            shedule.CompareWithActualIdAndDelteNotActual();
            Assert.NotNull(shedule.GetOrbiter(kept));

            // класс без привязки создаётся сам по себе, каждый раз новый; интерфейс без привязки - null
            var converter = kernel.TryGet<ConverterComplex>();
            Assert.NotNull(converter);
            Assert.NotSame(converter, kernel.TryGet<ConverterComplex>());
            // FakeWindow has no binding, so asking for the interface gives null.
            Assert.Null(kernel.TryGet<IClosable>());
        }
    }
}
