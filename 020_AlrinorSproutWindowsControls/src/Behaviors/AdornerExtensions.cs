namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Documents;

    /// <summary>
    /// Adds and removes adorners of an element where the element has an adorner layer; without one
    /// (before the element is in a window) nothing happens.
    /// </summary>
    internal static class AdornerExtensions
    {
        public static bool TryAddAdorner(this UIElement element, Adorner adorner)
        {
            var layer = AdornerLayer.GetAdornerLayer(element);
            if (layer == null)
            {
                return false;
            }

            layer.Add(adorner);
            return true;
        }

        public static bool TryRemoveAdorners<TAdorner>(this UIElement element)
            where TAdorner : Adorner
        {
            var layer = AdornerLayer.GetAdornerLayer(element);
            var adorners = layer?.GetAdorners(element)?.OfType<TAdorner>().ToList();
            if (adorners == null || adorners.Count == 0)
            {
                return false;
            }

            adorners.ForEach(layer.Remove);
            return true;
        }
    }
}
