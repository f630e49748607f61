// Stands in for Telerik.Windows.Controls.RadToolTipService of Telerik UI for WPF: an element's tooltip (content, template, placement
// and offsets), kept on a WPF ToolTip.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public static class RadToolTipService
    {
        public static void SetToolTipContent(FrameworkElement element, object content)
        {
            GetToolTip(element).Content = content;
        }

        public static void SetToolTipContentTemplate(FrameworkElement element, DataTemplate template)
        {
            GetToolTip(element).ContentTemplate = template;
        }

        public static void SetPlacement(FrameworkElement element, PlacementMode placement)
        {
            GetToolTip(element).Placement = placement;
        }

        public static void SetHorizontalOffset(FrameworkElement element, double offset)
        {
            GetToolTip(element).HorizontalOffset = offset;
        }

        public static void SetVerticalOffset(FrameworkElement element, double offset)
        {
            GetToolTip(element).VerticalOffset = offset;
        }

        /// <summary>
        /// Settings go onto a plain WPF ToolTip in the element's ToolTip property, unlike Telerik's
        /// service, which shows a RadToolTip.
        /// </summary>
        private static ToolTip GetToolTip(FrameworkElement element)
        {
            if (!(element.ToolTip is ToolTip toolTip))
            {
                toolTip = new ToolTip();
                element.ToolTip = toolTip;
            }

            return toolTip;
        }
    }
}
