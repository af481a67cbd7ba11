// Заглушка Ninject: написана по вызовам проекта, не исходный код Ninject.
namespace Ninject.Parameters
{
    /// <summary>
    /// Значение параметра конструктора, заданное по имени
    /// </summary>
    public class ConstructorArgument
    {
        public ConstructorArgument(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }
}
