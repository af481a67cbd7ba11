using GalmevanClient.View.Interfaces;

namespace GalriTor.Tests
{
    /// <summary>
    /// Окно, которое только запоминает, что его закрыли
    /// </summary>
    public class FakeWindow : IClosable
    {
        /// <summary>
        /// Only Close sets this. Tests read it to see that a command closed the window.
        /// </summary>
        public bool Closed { get; private set; }

        public void Close()
        {
            Closed = true;
        }
    }
}
