/*
 * Draws a color stop pin: its two bodies take their fill and tooltip from Color and move
 * vertically as CurrentWidth changes. Width changes are collected as a pending delta. That delta
 * is applied once the template parts exist, either right away or when OnApplyTemplate runs.
 * IsFixed, MaxLeft and MaxRight have no change handlers in this class and are only stored.
 */
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Color = Alrinor.Sprout.Media.Color;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Media
{
    /// <summary>
    /// Template parts are looked up by name. The color and width setters return early until the
    /// main and secondary parts have been found.
    /// </summary>
    public class ColorPin : Control
    {
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(Color), typeof(ColorPin), new PropertyMetadata(OnColorChanged));

        public static readonly DependencyProperty CurrentWidthProperty =
            DependencyProperty.Register("CurrentWidth", typeof(double), typeof(ColorPin), new PropertyMetadata(OnWidthChanged));

        public static readonly DependencyProperty IsFixedProperty =
            DependencyProperty.Register("IsFixed", typeof(bool), typeof(ColorPin));

        public static readonly DependencyProperty MaxLeftProperty =
            DependencyProperty.Register("MaxLeft", typeof(double), typeof(ColorPin));

        public static readonly DependencyProperty MaxRightProperty =
            DependencyProperty.Register("MaxRight", typeof(double), typeof(ColorPin));

        /// <summary>
        /// Width change not yet applied to the layout. It builds up while the template parts are
        /// missing and is cleared after SetWidth applies it.
        /// </summary>
        private double deltaWidth;
        private Line indicatorLine;
        private Canvas mainBody;
        private Path mainPin;
        private Canvas secondaryBody;
        private Rectangle secondaryPin;

        static ColorPin()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorPin), new FrameworkPropertyMetadata(typeof(ColorPin)));
            // Default pin width, set once for all instances.
            PresetWidth = 22;
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public double CurrentWidth
        {
            get => (double)GetValue(CurrentWidthProperty);
            set => SetValue(CurrentWidthProperty, value);
        }

        public bool IsFixed
        {
            get => (bool)GetValue(IsFixedProperty);
            set => SetValue(IsFixedProperty, value);
        }

        public double MaxLeft
        {
            get => (double)GetValue(MaxLeftProperty);
            set => SetValue(MaxLeftProperty, value);
        }

        public double MaxRight
        {
            get => (double)GetValue(MaxRightProperty);
            set => SetValue(MaxRightProperty, value);
        }

        /// <summary>
        /// Only the static constructor sets this value.
        /// </summary>
        internal static double PresetWidth { get; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.indicatorLine = (Line)GetTemplateChild("PART_indicatorLine");
            this.secondaryBody = (Canvas)GetTemplateChild("PART_secondaryBody");
            this.mainBody = (Canvas)GetTemplateChild("PART_mainBody");
            this.mainPin = (Path)GetTemplateChild("PART_mainPin");
            this.secondaryPin = (Rectangle)GetTemplateChild("PART_secondaryPin");
            // Applies the color and any width delta that built up before the template existed.
            this.SetColor(this.Color);
            this.SetWidth();
        }

        private static void OnColorChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            var colorPin = source as ColorPin;
            if (e.OldValue == e.NewValue)
            {
                return;
            }

            // The new value is passed on directly. SetColor ignores it until the pin parts exist.
            colorPin.SetColor((Color)e.NewValue);
        }

        private static void OnWidthChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            var colorPin = source as ColorPin;
            if (e.OldValue == e.NewValue)
            {
                return;
            }

            // Adds the difference rather than replacing it, so several changes before the template
            // is applied add up. For example, 22 → 26 → 30 leaves a pending delta of 8.
            colorPin.deltaWidth += (double)e.NewValue - (double)e.OldValue;
            colorPin.SetWidth();
        }

        private void SetColor(Color newColor)
        {
            // Without the template parts nothing is painted. OnApplyTemplate applies the color
            // later.
            if (this.mainPin == null ||
                this.secondaryPin == null)
            {
                return;
            }

            var brush = newColor.ToBrush();
            this.mainPin.Fill = brush;
            this.secondaryPin.Fill = brush;
            // The tooltip reads the Color property, which already holds the new value when the
            // change callback runs.
            this.ToolTip = ColorUtilities.ToColor(this.Color).ToString();
        }

        private void SetWidth()
        {
            if (this.mainBody == null ||
                this.secondaryBody == null)
            {
                return;
            }

            // Both bodies move down by the pending delta relative to their current Canvas.Top, so
            // repeated calls shift them step by step.
            this.mainBody.SetValue(Canvas.TopProperty, (double)this.mainBody.GetValue(Canvas.TopProperty) + this.deltaWidth);
            this.secondaryBody.SetValue(Canvas.TopProperty, (double)this.secondaryBody.GetValue(Canvas.TopProperty) + this.deltaWidth);

            // The indicator line grows by the same delta so that it still reaches the moved
            // bodies.
            this.indicatorLine.Y2 += this.deltaWidth;
            // Clearing the delta keeps the next call from shifting the bodies a second time.
            this.deltaWidth = 0d;
        }
    }
}
