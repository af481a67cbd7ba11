using GalmevanClient.BindingClass_s;

namespace GalmevanClient.NinjectModules.MessengeMVVM
{
    public class ApplyStyleToLists
    {
        public ListKind ListType { get; }

        /// <summary>
        /// Уведомляет о том что необходимо изменить стиль  
        /// </summary>
        /// <param name="listType"></param>
        public ApplyStyleToLists(ListKind listType)
        {
            ListType = listType;
        }
    }
    /// <summary>
    /// Picks the list whose style an ApplyStyleToLists message asks to change.
    /// </summary>
    public enum ListKind
    {
        ObjectsList,
        ComplexList
    }
}
