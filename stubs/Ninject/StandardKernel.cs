// Заглушка Ninject: написана по вызовам проекта, не исходный код Ninject.
namespace Ninject
{
    /// <summary>
    /// Ядро с настройками
    /// </summary>
    public class StandardKernel : KernelBase
    {
        public StandardKernel(NinjectSettings settings)
            : base(settings)
        {
        }
    }
}
