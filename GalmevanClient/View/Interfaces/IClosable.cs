/*
 * Lets code close a view through a single Close method without depending on the window type.
 */
namespace GalmevanClient.View.Interfaces
{
    public interface IClosable
    {
        void Close();
        
    }
}
