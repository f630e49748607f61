// Stands in for the ChildrenOfType extension of Telerik UI for WPF: finds the descendants of a type in the visual tree.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    public static partial class ParentOfTypeExtensions
    {
        /// <summary>
        /// Walks down the visual tree, depth first, and returns every descendant that is a <typeparamref name="T"/>.
        /// </summary>
        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element)
            where T : DependencyObject
        {
            if (element == null)
            {
                yield break;
            }

            var count = element is Visual ? VisualTreeHelper.GetChildrenCount(element) : 0;
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is T match)
                {
                    yield return match;
                }

                foreach (var descendant in child.ChildrenOfType<T>())
                {
                    yield return descendant;
                }
            }
        }
    }
}
