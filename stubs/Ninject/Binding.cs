// Заглушка Ninject: написана по вызовам проекта, не исходный код Ninject.
using System;
using System.Collections.Generic;
using Ninject.Parameters;

namespace Ninject
{
    /// <summary>
    /// Привязка типа службы к реализации, с областью жизни и аргументами конструктора
    /// </summary>
    public class Binding
    {
        private readonly List<ConstructorArgument> _arguments = new List<ConstructorArgument>();

        public Binding(Type service)
        {
            Service = service;
            Implementation = service;
        }

        #region Properties

        public Type Service { get; }

        public Type Implementation { get; private set; }

        public bool IsSingleton { get; private set; }

        public List<ConstructorArgument> Arguments => _arguments;

        #endregion

        #region Syntax

        public Binding To<TImplementation>()
        {
            Implementation = typeof(TImplementation);
            return this;
        }

        public Binding ToSelf()
        {
            Implementation = Service;
            return this;
        }

        public Binding InSingletonScope()
        {
            IsSingleton = true;
            return this;
        }

        public Binding InTransientScope()
        {
            IsSingleton = false;
            return this;
        }

        public Binding WithConstructorArgument(string name, object value)
        {
            _arguments.Add(new ConstructorArgument(name, value));
            return this;
        }

        #endregion
    }
}
