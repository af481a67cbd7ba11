/*
 * Notification window view model that adds nothing to the inherited close command and Errors;
 * Success starts false.
 */
using GalmevanClient.DI;
using GalmevanClient.Model;
using GalmevanClient.View.Interfaces;

namespace GalmevanClient.ViewModel
{
    /// <summary>
    /// модель-представление окна уведомлений
    /// </summary>
    public class MessageBoxGalmevan: NotifyViewModelBase
    {
        public MessageBoxGalmevan()
        {
            _success = false;
        }
      
    }
}
