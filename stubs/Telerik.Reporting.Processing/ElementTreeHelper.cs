// Stand-in for the reporting engine's walks of the processed element tree (Telerik.Reporting.Processing.ElementTreeHelper); plain form, only the members the paging and
// rendering parts in this repository use.
using System.Collections.Generic;

namespace Telerik.Reporting.Processing
{
    public static class ElementTreeHelper
    {
        /// <summary>
        /// The descendants of the element that are of type T, without looking below them.
        /// </summary>
        public static IEnumerable<T> GetFirstDescendantsOfType<T>(VisualElement element) where T : VisualElement
        {
            var container = element as ILayoutElementContainer;
            if (container == null)
            {
                yield break;
            }
            foreach (var child in container.Children)
            {
                if (child is T)
                {
                    yield return (T)(VisualElement)child;
                }
                else
                {
                    foreach (var descendant in GetFirstDescendantsOfType<T>(child))
                    {
                        yield return descendant;
                    }
                }
            }
        }
    }
}
