// Stands in for Telerik.Windows.Controls.RadDocking: the docking host that holds split containers and panes; the stand-in lays out nothing, it keeps the tree and the panes' attached settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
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

        /// <summary>
        /// Raised for each tagged pane whose state a loaded layout restored.
        /// </summary>
        public event EventHandler<LayoutSerializationEventArgs> ElementLoaded;

        /// <summary>
        /// Raised for each tagged pane before it is written to a layout.
        /// </summary>
        public event EventHandler<LayoutSerializationSavingEventArgs> ElementLayoutSaving;

        /// <summary>
        /// Raised for each element a loaded layout leaves out; the stand-in's layouts leave none out, so it is never raised.
        /// </summary>
        public event EventHandler<LayoutSerializationEventArgs> ElementLayoutCleaning;

        /// <summary>
        /// Writes the tagged panes (tag, hidden state and the properties the saving handlers add) as XML; the stream stays open.
        /// </summary>
        public void SaveLayout(Stream destination, bool raiseEventsIfNoSerializationTag = false)
        {
            var root = new XElement("RadDocking");
            foreach (var pane in this.Panes)
            {
                var tag = GetSerializationTag(pane);
                if (string.IsNullOrEmpty(tag))
                {
                    continue;
                }

                var properties = new Dictionary<string, string> { { "IsHidden", pane.IsHidden.ToString() } };
                var args = new LayoutSerializationSavingEventArgs(pane, tag, properties);
                this.ElementLayoutSaving?.Invoke(this, args);
                if (!args.Cancel)
                {
                    var element = new XElement("RadPane", new XAttribute("SerializationTag", tag));
                    foreach (var property in properties)
                    {
                        element.Add(new XAttribute(property.Key, property.Value ?? string.Empty));
                    }

                    root.Add(element);
                }
            }

            root.Save(destination);
        }

        /// <summary>
        /// Restores the hidden state of the panes a layout written by SaveLayout names, matched by serialization tag.
        /// </summary>
        public void LoadLayout(Stream source)
        {
            var panes = this.Panes.Where(p => !string.IsNullOrEmpty(GetSerializationTag(p))).GroupBy(GetSerializationTag).ToDictionary(g => g.Key, g => g.First());
            foreach (var element in XElement.Load(source).Elements("RadPane"))
            {
                var tag = (string)element.Attribute("SerializationTag");
                if (tag == null || !panes.TryGetValue(tag, out var pane))
                {
                    continue;
                }

                bool isHidden;
                if (bool.TryParse((string)element.Attribute("IsHidden"), out isHidden))
                {
                    pane.IsHidden = isHidden;
                }

                this.ElementLoaded?.Invoke(this, new LayoutSerializationEventArgs(pane, tag));
            }
        }

        /// <summary>
        /// Where the tab strips of the docked pane groups sit; the stand-in only keeps the value.
        /// </summary>
        public Dock TabStripPlacement { get; set; } = Dock.Bottom;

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
