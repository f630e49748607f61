// Stands in for Telerik.Windows.Controls.RadPropertyGrid of Telerik UI for WPF: shows the property definitions of one item.
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Telerik.Windows.Controls
{
    public class RadPropertyGrid : Control
    {
        public RadPropertyGrid()
        {
            this.PropertyDefinitions = new PropertyDefinitionCollection();
        }

        public bool AutoGeneratePropertyDefinitions { get; set; }

        public GridLength LabelColumnWidth { get; set; }

        /// <summary>The label column's width as laid out; with no layout here, the set width.</summary>
        public GridLength ActualLabelColumnWidth => this.LabelColumnWidth;

        public object ItemsSource { get; set; }

        public PropertyDefinitionCollection PropertyDefinitions { get; }

        public object Item { get; set; }
    }
}
