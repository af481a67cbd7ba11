// Заглушка Ninject: написана по вызовам проекта, не исходный код Ninject.
namespace Ninject
{
    /// <summary>
    /// Объект, который ядро инициализирует после создания и внедрения свойств
    /// </summary>
    public interface IInitializable
    {
        void Initialize();
    }
}
