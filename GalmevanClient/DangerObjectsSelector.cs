/*
 * Style selector that gives items whose ObservableObjectInfo reports IsCorrect the notInDanger
 * style, and all other items inDanger.
 */
using System.Windows;
using System.Windows.Controls;
using GalmevanClient.BindingClass_s;

namespace GalmevanClient
{
    class DangerObjectsSelector : StyleSelector
    {
        public Style inDanger { get; set; }
        public Style notInDanger { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            // The direct cast throws InvalidCastException for items of any other type.
            var observableObjectInfo = (ObservableObjectInfo)item;
            return observableObjectInfo.IsCorrect ? notInDanger : inDanger;
        }
    }
}
