// Stands in for the FindChildByType extension of Telerik UI for WPF: the first descendant of a type in the visual tree.
using System.Linq;
using System.Windows;

namespace Telerik.Windows.Controls
{
    public static partial class ParentOfTypeExtensions
    {
        public static T FindChildByType<T>(this DependencyObject element)
            where T : DependencyObject
        {
            return element.ChildrenOfType<T>().FirstOrDefault();
        }
    }
}
