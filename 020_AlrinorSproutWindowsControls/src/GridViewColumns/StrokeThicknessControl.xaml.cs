/*
 * Shows a stroke thickness as a rectangle border that widens with Value, with the number written
 * inside while the stroke is thin. Every change to Value runs the static callback, which hands off
 * to the instance, and that updates the label and the border from the new value. The textBlock and
 * rectangle it touches are built by InitializeComponent.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.GridViewColumns
{
    public partial class StrokeThicknessControl
    {
        public static readonly DependencyProperty ValueProperty
            = DependencyProperty.Register("Value", typeof(int?), typeof(StrokeThicknessControl),
                new PropertyMetadata(0, ValuePropertyChanged));

        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Reviewed. Suppression is OK here.")]
        public int? Value
        {
            get => (int?) GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public StrokeThicknessControl()
        {
            InitializeComponent();
        }

        private static void ValuePropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((StrokeThicknessControl) d).OnValuePropertyChanged(e);
        }

        /// <summary>
        /// A null Value leaves the label and the border as they were.
        /// </summary>
        private void OnValuePropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (ValueProperty.Equals(e.Property)
                && Value != null)
            {
                // For example, Value 1 gives 1, Value 2 gives 3 and Value 3 gives 5, so the number
                // shows only for values up to 2.
                var diam = 1 + (Value - 1) * 2;

                // The font is half of the smaller of 15 and the rectangle's height, so a height of
                // 20 gives 7.5.
                textBlock.FontSize = System.Math.Min(15.0, rectangle.Height) / 2;
                textBlock.Text = Value.ToString();
                textBlock.Visibility = diam < 4 ? Visibility.Visible : Visibility.Hidden;

                rectangle.StrokeThickness = Value.GetValueOrDefault();
            }
        }
    }
}
