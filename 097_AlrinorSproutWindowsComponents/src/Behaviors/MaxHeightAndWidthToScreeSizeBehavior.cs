/*
 * Caps the attached element's MaxHeight and MaxWidth so that it fits the smallest connected
 * screen, less a height and a width padding. The cap is worked out on attach, again on Loaded and
 * on every visibility change. Each pass re-reads the screens and the element's display scaling, so
 * the latest pass overwrites earlier values.
 */
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Components.Behaviors
{
    public class MaxHeightAndWidthToScreeSizeBehavior : Behavior<FrameworkElement>
    {
        private double heightPadding;
        private double widthPadding;

        public double HeightPadding
        {
            get { return heightPadding; }
            set { heightPadding = value; }
        }

        public double WidthPadding
        {
            get { return widthPadding; }
            set { widthPadding = value; }
        }

        public MaxHeightAndWidthToScreeSizeBehavior()
        {
            // The setters don't recompute anything, so a padding changed after attaching takes
            // effect only at the next Loaded or visibility change.
            HeightPadding = 75;
            WidthPadding = 125;
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += new RoutedEventHandler(OnLoaded);
            AssociatedObject.IsVisibleChanged += new DependencyPropertyChangedEventHandler(OnIsVisibleChangedChanged);

            // Before the element is in a visual tree it has no presentation source, so the scale
            // stays 1 and raw screen bounds are used until Loaded recomputes.
            SetMaxHeightAndWidth();
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Removing a freshly created delegate works because delegates compare equal by target
            // and method.
            AssociatedObject.Loaded -= new RoutedEventHandler(OnLoaded);
            AssociatedObject.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(OnIsVisibleChangedChanged);
        }

        private void OnIsVisibleChangedChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            SetMaxHeightAndWidth();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetMaxHeightAndWidth();
        }

        private void SetMaxHeightAndWidth()
        {
            // The minima are taken independently and may come from different screens: a 1920x1200
            // screen beside a 2560x1080 one gives 1920 wide by 1080 high.
            var height = System.Windows.Forms.Screen.AllScreens.Min(s => s.Bounds.Height);
            var width = System.Windows.Forms.Screen.AllScreens.Min(s => s.Bounds.Width);
            var scaleX = 1.0;
            var scaleY = 1.0;
            var source = PresentationSource.FromVisual(AssociatedObject);
            if (source != null && source.CompositionTarget != null)
            {
                // TransformFromDevice maps device pixels to device-independent units. At 150
                // percent scaling M11 and M22 are about 0.667, so a 1080-pixel height becomes 720
                // before padding.
                var fromDevice = source.CompositionTarget.TransformFromDevice;
                scaleX = fromDevice.M11;
                scaleY = fromDevice.M22;
            }
            // Padding is subtracted from the bounds converted to device-independent units, e.g. a
            // 1080-high screen at 100 percent scaling with padding 75 gives MaxHeight 1005.
            AssociatedObject.MaxHeight = height * scaleY - HeightPadding;
            AssociatedObject.MaxWidth = width * scaleX - WidthPadding;
        }
    }
}
