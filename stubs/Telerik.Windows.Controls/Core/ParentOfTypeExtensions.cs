// Stands in for the ParentOfType extension of Telerik UI for WPF: finds the nearest ancestor of a type in the visual tree.
using System.Windows;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    public static partial class ParentOfTypeExtensions
    {
        /// <summary>
        /// Walks up the visual tree (the logical tree where there is no visual parent) and returns the
        /// first ancestor that is a <typeparamref name="T"/>, or null.
        /// </summary>
        public static T ParentOfType<T>(this DependencyObject element)
            where T : DependencyObject
        {
            if (element == null)
            {
                return null;
            }

            DependencyObject parent = element is Visual ? VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            while (parent != null && !(parent is T))
            {
                parent = parent is Visual ? VisualTreeHelper.GetParent(parent) ?? LogicalTreeHelper.GetParent(parent) : LogicalTreeHelper.GetParent(parent);
            }

            return parent as T;
        }
    }
}
