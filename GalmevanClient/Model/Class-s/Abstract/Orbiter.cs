/*
 * Abstract base for a wiper controller: subclasses implement a delayed start, and
 * onChangeStateWiper toggles the shared enabled flag and then asks WPF, on the UI thread, to
 * re-evaluate command CanExecute so bound buttons follow the flag.
 */
using System.Windows.Input;
using Ninject;
using GalaSoft.MvvmLight.Threading;

namespace GalmevanClient.Model.Class_s.Abstract
{
    public abstract class Orbiter
    {
        protected bool _enabledStart;
        public abstract void StartWiper(int delaySec);

        public bool IsEnabled 
        { 
            get 
            { 
                return _enabledStart; 
            }
            set 
            {
                if (_enabledStart == value) return;

                _enabledStart = value;
            }
        }
        protected void onChangeStateWiper() 
        {
            IsEnabled = !IsEnabled;
            DispatcherHelper.CheckBeginInvokeOnUI(CommandManager.InvalidateRequerySuggested);
        }
        protected Orbiter()
        {
        }

    }
}
