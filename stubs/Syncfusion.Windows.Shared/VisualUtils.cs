// Stand-in for `Syncfusion.Windows.Shared.VisualUtils`: finding an element's nearest parent of a given type.
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Syncfusion.Windows.Shared
{
    public static class VisualUtils
    {
        /// <summary>
        /// Walks up the visual parents of element to the first one of the given type, or null. The visual parents of
        /// a popup's content end at the popup's own root, so there the walk carries on through the logical parent
        /// (the Popup), as it does wherever an element has no visual parent.
        /// </summary>
        public static DependencyObject FindSomeParent(DependencyObject element, Type type)
        {
            DependencyObject parent = element;
            do
            {
                DependencyObject logicalParent = LogicalTreeHelper.GetParent(parent);
                parent = logicalParent is Popup ? logicalParent : VisualTreeHelper.GetParent(parent) ?? logicalParent;
            }
            while (parent != null && !type.IsInstanceOfType(parent));
            return parent;
        }
    }
}
