// Заглушка Ninject: написана по вызовам проекта, не исходный код Ninject.
using System.Collections.Generic;

namespace Ninject.Modules
{
    /// <summary>
    /// Модуль: набор привязок, которые ядро получает при загрузке
    /// </summary>
    public abstract class NinjectModule
    {
        private readonly List<Binding> _bindings = new List<Binding>();

        internal List<Binding> Bindings => _bindings;

        /// <summary>Задаёт привязки модуля</summary>
        public abstract void Load();

        protected Binding Bind<T>()
        {
            var binding = new Binding(typeof(T));
            _bindings.Add(binding);
            return binding;
        }
    }
}
