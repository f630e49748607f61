// Stands in for Telerik's map layers (MapLayer with its attached Location, InformationLayer, VisualizationLayer, VirtualizationLayer):
// item lists shown over the map; nothing is drawn at geographic positions here.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls.Map
{
    public class MapLayer : ItemsControl
    {
        public static readonly DependencyProperty LocationProperty =
            DependencyProperty.RegisterAttached("Location", typeof(Location), typeof(MapLayer), new PropertyMetadata(default(Location)));

        public static Location GetLocation(DependencyObject element)
        {
            return (Location)element.GetValue(LocationProperty);
        }

        public static void SetLocation(DependencyObject element, Location location)
        {
            element.SetValue(LocationProperty, location);
        }
    }

    public class InformationLayer : MapLayer
    {
        /// <summary>Lays an item out again after its location or size changed.</summary>
        public void ArrangeItem(object item)
        {
            (this.ItemContainerGenerator.ContainerFromItem(item) as UIElement ?? item as UIElement)?.InvalidateArrange();
        }
    }

    public class VisualizationLayer : MapLayer
    {
    }

    public class VirtualizationLayer : MapLayer
    {
    }
}
