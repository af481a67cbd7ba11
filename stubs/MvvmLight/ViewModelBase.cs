// Заглушка MVVM Light: написана по вызовам проекта, не исходный код MVVM Light.
namespace GalaSoft.MvvmLight
{
    /// <summary>
    /// Базовый класс моделей представления
    /// </summary>
    public class ViewModelBase : ObservableObject
    {
    }
}
