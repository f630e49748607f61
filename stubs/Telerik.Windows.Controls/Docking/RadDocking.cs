// Stands in for Telerik.Windows.Controls.RadDocking: the docking host that holds split containers and panes; the stand-in lays out nothing, it keeps the tree and the panes' attached settings.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Controls.Docking;

namespace Telerik.Windows.Controls
{
    [ContentProperty("Items")]
    public class RadDocking : ItemsControl
    {
        public static readonly DependencyProperty SerializationTagProperty =
            DependencyProperty.RegisterAttached("SerializationTag", typeof(string), typeof(RadDocking), new PropertyMetadata(null));

        public static readonly DependencyProperty FloatingLocationProperty =
            DependencyProperty.RegisterAttached("FloatingLocation", typeof(Point), typeof(RadDocking), new PropertyMetadata(default(Point)));

        public static readonly DependencyProperty FloatingSizeProperty =
            DependencyProperty.RegisterAttached("FloatingSize", typeof(Size), typeof(RadDocking), new PropertyMetadata(default(Size)));

        public RadPane ActivePane { get; set; }

        /// <summary>
        /// The content of the document area, usually a split container.
        /// </summary>
        public object DocumentHost { get; set; }

        public DefaultGeneratedItemsFactory GeneratedItemsFactory { get; set; } = new DefaultGeneratedItemsFactory();

        /// <summary>
        /// Every pane of the host: in its split containers and in the document area.
        /// </summary>
        public IEnumerable<RadPane> Panes => this.Items.OfType<object>().Concat(new[] { this.DocumentHost }).SelectMany(PanesOf);

        public static string GetSerializationTag(DependencyObject element) => (string)element.GetValue(SerializationTagProperty);

        public static void SetSerializationTag(DependencyObject element, string value) => element.SetValue(SerializationTagProperty, value);

        public static Point GetFloatingLocation(DependencyObject element) => (Point)element.GetValue(FloatingLocationProperty);

        public static void SetFloatingLocation(DependencyObject element, Point value) => element.SetValue(FloatingLocationProperty, value);

        public static Size GetFloatingSize(DependencyObject element) => (Size)element.GetValue(FloatingSizeProperty);

        public static void SetFloatingSize(DependencyObject element, Size value) => element.SetValue(FloatingSizeProperty, value);

        private static IEnumerable<RadPane> PanesOf(object item)
        {
            if (item is RadPane pane)
            {
                return new[] { pane };
            }

            return item is ItemsControl container ? container.Items.OfType<object>().SelectMany(PanesOf) : Enumerable.Empty<RadPane>();
        }
    }
}
