// Stands in for the GetVisualParent extension of Telerik UI for WPF: the nearest ancestor of a type in the visual tree.
using System.Windows;

namespace Telerik.Windows.Controls
{
    public static partial class ParentOfTypeExtensions
    {
        public static T GetVisualParent<T>(this DependencyObject element)
            where T : DependencyObject
        {
            return element.ParentOfType<T>();
        }
    }
}
