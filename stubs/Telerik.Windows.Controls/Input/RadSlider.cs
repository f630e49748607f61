// Stands in for Telerik.Windows.Controls.RadSlider of Telerik UI for WPF: a WPF slider whose selection range reports its changes and
// which tells when a thumb drag ends.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadSlider : Slider
    {
        static RadSlider()
        {
            SelectionStartProperty.OverrideMetadata(typeof(RadSlider), new FrameworkPropertyMetadata(0.0, (d, e) => ((RadSlider)d).SelectionStartChanged?.Invoke(d, new RoutedPropertyChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue))));
            SelectionEndProperty.OverrideMetadata(typeof(RadSlider), new FrameworkPropertyMetadata(0.0, (d, e) => ((RadSlider)d).SelectionEndChanged?.Invoke(d, new RoutedPropertyChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue))));
        }

        public event RoutedPropertyChangedEventHandler<double> SelectionStartChanged;

        public event RoutedPropertyChangedEventHandler<double> SelectionEndChanged;

        public event Telerik.Windows.RadRoutedEventHandler DragCompleted;

        protected override void OnThumbDragCompleted(DragCompletedEventArgs e)
        {
            base.OnThumbDragCompleted(e);
            this.DragCompleted?.Invoke(this, new RadRoutedEventArgs());
        }
    }
}
