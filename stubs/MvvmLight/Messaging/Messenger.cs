// Заглушка MVVM Light: написана по вызовам проекта, не исходный код MVVM Light.
using System;
using CommunityToolkit.Mvvm.Messaging;

namespace GalaSoft.MvvmLight.Messaging
{
    /// <summary>
    /// Обмен сообщениями между частями приложения (через WeakReferenceMessenger из CommunityToolkit.Mvvm)
    /// </summary>
    public class Messenger
    {
        private static readonly Messenger _default = new Messenger();

        public static Messenger Default => _default;

        public void Register<TMessage>(object recipient, Action<TMessage> action) where TMessage : class
        {
            WeakReferenceMessenger.Default.Register<object, TMessage>(recipient, (r, message) => action(message));
        }

        public void Send<TMessage>(TMessage message) where TMessage : class
        {
            WeakReferenceMessenger.Default.Send(message);
        }
    }
}
