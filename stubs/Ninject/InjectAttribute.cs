// Заглушка Ninject: написана по вызовам проекта, не исходный код Ninject.
using System;

namespace Ninject
{
    /// <summary>
    /// Помечает свойство, которое ядро заполняет после создания объекта
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class InjectAttribute : Attribute
    {
    }
}
