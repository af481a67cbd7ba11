// Заглушка Ninject: написана по вызовам проекта, не исходный код Ninject.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ninject.Modules;

namespace Ninject
{
    /// <summary>
    /// Ядро: хранит привязки модулей и создаёт объекты с их зависимостями
    /// </summary>
    public abstract class KernelBase
    {
        private readonly NinjectSettings _settings;
        private readonly Dictionary<Type, Binding> _bindings = new Dictionary<Type, Binding>();
        private readonly Dictionary<Binding, object> _singletons = new Dictionary<Binding, object>();
        private readonly object _sync = new object();

        protected KernelBase(NinjectSettings settings)
        {
            _settings = settings;
        }

        /// <summary>Загружает привязки модулей</summary>
        public void Load(params NinjectModule[] modules)
        {
            foreach (var module in modules)
            {
                module.Load();
                // In this stub a later binding for the same service replaces the earlier one,
                // whereas Ninject keeps every binding and Get reports the ambiguity.
                foreach (var binding in module.Bindings)
                    _bindings[binding.Service] = binding;
            }
        }

        /// <summary>Возвращает объект типа T или null, если тип не разрешается</summary>
        public T TryGet<T>()
        {
            return CanResolve(typeof(T)) ? (T)Resolve(typeof(T)) : default(T);
        }

        #region Activation

        // тип разрешается, если он привязан или это конкретный класс (кроме строки), создаваемый как есть
        private bool CanResolve(Type type)
        {
            return _bindings.ContainsKey(type) || (type.IsClass && !type.IsAbstract && type != typeof(string));
        }

        private object Resolve(Type type)
        {
            lock (_sync)
            {
                Binding binding;
                if (!_bindings.TryGetValue(type, out binding))
                    binding = new Binding(type);

                object instance;
                if (_singletons.TryGetValue(binding, out instance))
                    return instance;

                instance = Create(binding);
                if (binding.IsSingleton)
                    _singletons[binding] = instance;
                return instance;
            }
        }

        /// <summary>
        /// Unlike Ninject, whose constructor scorer ranks constructors marked with the Inject
        /// attribute first, this stub ignores that attribute and chooses only by how many
        /// parameters it can supply.
        /// </summary>
        private object Create(Binding binding)
        {
            // конструктор с наибольшим числом параметров, которые все можно передать
            var constructor = binding.Implementation.GetConstructors()
                .Where(c => c.GetParameters().All(p => CanSupply(binding, p)))
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault();
            if (constructor == null)
                throw new InvalidOperationException("Нет подходящего конструктора для " + binding.Implementation);

            var instance = constructor.Invoke(constructor.GetParameters().Select(p => Supply(binding, p)).ToArray());

            var flags = BindingFlags.Instance | BindingFlags.Public | (_settings.InjectNonPublic ? BindingFlags.NonPublic : 0);
            foreach (var property in binding.Implementation.GetProperties(flags).Where(p => p.IsDefined(typeof(InjectAttribute), true)))
                property.SetValue(instance, Resolve(property.PropertyType), null);

            (instance as IInitializable)?.Initialize();
            return instance;
        }

        private bool CanSupply(Binding binding, ParameterInfo parameter)
        {
            return binding.Arguments.Any(a => a.Name == parameter.Name) || CanResolve(parameter.ParameterType);
        }

        private object Supply(Binding binding, ParameterInfo parameter)
        {
            var argument = binding.Arguments.FirstOrDefault(a => a.Name == parameter.Name);
            return argument != null ? argument.Value : Resolve(parameter.ParameterType);
        }

        #endregion
    }
}
