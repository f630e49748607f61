/*
 * Converts a ColorRamp to its display text through ColorRamps.GetTranslation. Any other value,
 * including null, gives null, and converting back throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Alrinor.Sprout.Media;
using Color = Alrinor.Sprout.Media.Color;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Converters
{
	[ValueConversion(typeof(ColorRamp), typeof(string))]
	public class ColorRampLabelConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value is ColorRamp colorRamp ? ColorRamps.GetTranslation(colorRamp) : null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Builds a left-to-right gradient straight from the items' colors and positions, with no
		/// normalization step, unlike ColorRampBrushConverter.
		/// </summary>
		private static Brush CreateBrush(IReadOnlyList<ColorRampItem> colorRampItems)
		{
			if (colorRampItems == null)
			{
				throw new ArgumentNullException(nameof(colorRampItems));
			}

			// Capacity is preset to the item count because one stop is added per item.
			var gradientStopCollection = new GradientStopCollection(colorRampItems.Count);

			foreach (var item in colorRampItems)
			{
				var color = item.Color;
				gradientStopCollection.Add(new GradientStop(System.Windows.Media.Color.FromArgb(
					color.A, color.R, color.G, color.B), item.Position));
			}

			return new LinearGradientBrush(gradientStopCollection) { StartPoint = new Point(0.0, 0.5), EndPoint = new Point(1.0, 0.5) };
		}
	}
}
