/*
 * Style selector that gives VideoComplex items for which IsWorking returns true the notInDanger
 * style, and all others inDanger.
 */
using System.Windows;
using System.Windows.Controls;
using GalmevanClient.BindingClass_s;


namespace GalmevanClient
{
    class DangerSelector : StyleSelector
    {
        public Style inDanger { get; set; }
        public Style notInDanger { get; set; }
        public override Style SelectStyle(object item, DependencyObject container)
        {
            // The direct cast throws InvalidCastException for items that are not VideoComplex.
            var complex = (VideoComplex)item;
            if (complex.IsWorking())
                return notInDanger;
            else
            {
                return inDanger;
            }
        }
    }
}
