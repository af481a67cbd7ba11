/*
 * A message carrying two flags: whether to open the pop-up notification and whether to open the
 * client.
 */
namespace GalmevanClient.NinjectModules.MessengeMVVM
{
    public class ShowPopUpNotification
    {
        public bool OpenPopUp;
        public bool OpenClient;

        public ShowPopUpNotification(bool openPopUp, bool openClient)
        {
            OpenPopUp = openPopUp;
            OpenClient = openClient;
        }
    }
}
