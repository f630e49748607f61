/*
 * Picks a chart axis-label template by parsing the label's content as a double. Values of zero or
 * more get VisibleAxisLabelTemplate and negative values get HiddenAxisLabelTemplate. Items that
 * are not ContentNode, or whose text does not parse, get null.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Charting;

namespace Alrinor.Sprout.Windows.Components.Level.Tools
{
    public class AxisLabelTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HiddenAxisLabelTemplate { get; set; }
        public DataTemplate VisibleAxisLabelTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var axisLabel = item as ContentNode;
            if (axisLabel != null)
            {
                double amv;
                // Parsing uses the current culture; for example "-2" gives -2, which selects the
                // hidden template, while "0" selects the visible one.
                if (!double.TryParse(axisLabel.Content.ToString(), out amv))
                    return null;
                if (amv >= 0)
                    return VisibleAxisLabelTemplate;
                return HiddenAxisLabelTemplate;
            }

            return null;
        }        
    }
}
