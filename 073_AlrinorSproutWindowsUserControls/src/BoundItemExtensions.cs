using System.Windows;

namespace Alrinor.Sprout.Windows.UserControls
{
    /// <summary>
    /// Reads the data item that an element shows.
    /// </summary>
    internal static class BoundItemExtensions
    {
        /// <summary>
        /// Gets the element's data context as <typeparamref name="T"/>, or null when it holds another type.
        /// </summary>
        public static T GetBoundItem<T>(this FrameworkElement element)
            where T : class
        {
            return element.DataContext as T;
        }
    }
}
