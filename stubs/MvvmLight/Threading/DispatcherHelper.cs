// Заглушка MVVM Light: написана по вызовам проекта, не исходный код MVVM Light.
using System;
using System.Windows.Threading;

namespace GalaSoft.MvvmLight.Threading
{
    /// <summary>
    /// Выполнение действий в потоке пользовательского интерфейса
    /// </summary>
    public static class DispatcherHelper
    {
        public static Dispatcher UIDispatcher { get; private set; }

        /// <summary>Запоминает диспетчер текущего (UI) потока</summary>
        public static void Initialize()
        {
            UIDispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>В UI-потоке выполняет действие сразу, иначе ставит его в очередь UI-потока</summary>
        public static void CheckBeginInvokeOnUI(Action action)
        {
            if (UIDispatcher.CheckAccess())
                action();
            else
                UIDispatcher.BeginInvoke(DispatcherPriority.Normal, action);
        }
    }
}
