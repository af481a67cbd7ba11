using GalmevanClient.Model.Class_s.Abstract;
using System.Timers;

namespace GalmevanClient.CustomClass_s
{
    /// <summary> Класс , представлющий операции с таймером
    /// <para>Как только таймер заканчивается -  обработка события CamMove</para>
    /// </summary>
    public class CameraOrbiter : Orbiter
    {
        /// <summary>Поле, предсталяющее таймер </summary>
        private Timer _timer;

        /// <summary>Конструктор</summary>
        public CameraOrbiter()
        {
            _enabledStart = true;
            // AutoReset false makes the timer fire once per StartWiper call. The timer stays off
            // until StartWiper starts it.
            _timer = new Timer() { Enabled = false, AutoReset = false };
            _timer.Elapsed += EndTime;
        }

        /// <summary>Метод для начала работы таймера   </summary>
        public override void StartWiper(int delaySec)
        {
            // This converts seconds to milliseconds, so 7 gives 7000. A delay of zero or less
            // makes the Interval setter throw.
            _timer.Interval = delaySec * 1000; // преведение к миллесекундам

            IsEnabled = false;
            _timer.Start();
        }

        /// <summary>Метод описывающий поведение контроллера в конце таймера  </summary>
        private void EndTime(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread, so onChangeStateWiper is called off the UI
            // thread.
            onChangeStateWiper();
        }
    }
}
