// Заглушка Ninject: написана по вызовам проекта, не исходный код Ninject.
namespace Ninject
{
    /// <summary>
    /// Настройки ядра
    /// </summary>
    public class NinjectSettings
    {
        /// <summary>Внедрять ли непубличные свойства, помеченные [Inject]</summary>
        public bool InjectNonPublic { get; set; }
    }
}
