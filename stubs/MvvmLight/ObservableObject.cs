// Заглушка MVVM Light: написана по вызовам проекта, не исходный код MVVM Light.
namespace GalaSoft.MvvmLight
{
    /// <summary>
    /// Объект, оповещающий об изменении свойств (через ObservableObject из CommunityToolkit.Mvvm)
    /// </summary>
    public class ObservableObject : CommunityToolkit.Mvvm.ComponentModel.ObservableObject
    {
        protected void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }
    }
}
