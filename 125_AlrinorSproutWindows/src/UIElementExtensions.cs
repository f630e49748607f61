using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Defines the <see cref="UIElementExtensions" />
    /// </summary>
    public static class UIElementExtensions
    {
        /// <summary>
        /// The WrapWithGrid
        /// </summary>
        /// <param name="element">The element<see cref="UIElement"/></param>
        /// <returns>The <see cref="Grid"/></returns>
        public static Grid WrapWithGrid(this UIElement element)
        {
            // The element becomes the grid's only child. WPF throws if the element already has a
            // parent.
            return new Grid
            {
                Children = { element }
            };
        }
    }
}
