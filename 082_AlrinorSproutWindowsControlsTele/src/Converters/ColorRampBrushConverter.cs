/*
 * Turns a bound ColorRamp into a left-to-right linear gradient brush. An optional color mode and
 * distribution kind can come in as later binding values. Convert reads up to three values, uses
 * defaults for missing or wrongly typed extras, and passes the ramp on as its list of items.
 * CreateBrush then picks one of two stop builders by mode. Each builder copies every normalized
 * item's ARGB color and position into a WPF gradient stop.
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
	[ValueConversion(typeof(ColorRamp), typeof(Brush))]
	public class ColorRampBrushConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// An empty value array, or a first value that is not a ColorRamp, gives null, so the
			// target gets no brush.
			if (values.Length == 0)
			{
				return null;
			}

			var colorRamp = values[0] as ColorRamp;

			if (colorRamp == null)
			{
				return null;
			}

			// Example: values {ramp} gives Default and Continuous; values {ramp, "x", kind}
			// ignores the string and uses Default with the given kind.
			ColorMode colorMode = values.Length > 1 && values[1] is ColorMode ? (ColorMode)values[1] : ColorMode.Default;
			var distributionKind = values.Length > 2 && values[2] is ColorDistributionKind ? (ColorDistributionKind)values[2] : ColorDistributionKind.Continuous;

			return CreateBrush(colorRamp, colorMode, distributionKind);
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		private static GradientStopCollection AddCutFillMapToleranceGradientStops(IReadOnlyList<ColorRampItem> colorRampItems, ColorDistributionKind colorDistributionKind)
		{
			var gradientStopCollection = new GradientStopCollection();
			// The tolerance mode needs at least three ramp items; with null or fewer items the
			// brush gets an empty stop collection.
			if (colorRampItems == null || colorRampItems.Count < 3)
			{
				return gradientStopCollection;
			}

			foreach (var item in ColorRampItem.NormalizeTolerance(colorRampItems, colorDistributionKind))
			{
				var color = item.Color;
				// The library Color is copied channel by channel into a WPF color, and the item
				// position becomes the stop offset.
				gradientStopCollection.Add(new GradientStop(System.Windows.Media.Color.FromArgb(
					color.A, color.R, color.G, color.B), item.Position));
			}

			return gradientStopCollection;
		}

		private static GradientStopCollection AddDefaultGradientStops(IReadOnlyList<ColorRampItem> colorRampItems, ColorDistributionKind colorDistributionKind)
		{
			var gradientStopCollection = new GradientStopCollection();

			foreach (var item in ColorRampItem.Normalize(colorRampItems, colorDistributionKind))
			{
				var color = item.Color;
				gradientStopCollection.Add(new GradientStop(System.Windows.Media.Color.FromArgb(
					color.A, color.R, color.G, color.B), item.Position));
			}

			return gradientStopCollection;
		}

		private static Brush CreateBrush(IReadOnlyList<ColorRampItem> colorRampItems, ColorMode colorMode, ColorDistributionKind colorDistributionKind)
		{
			if (colorRampItems == null)
			{
				throw new ArgumentNullException(nameof(colorRampItems));
			}

			GradientStopCollection gradientStopCollection;

			// Every mode other than CutFillMapTolerance, including Default, uses the normal stops.
			if (colorMode != ColorMode.CutFillMapTolerance)
			{
				gradientStopCollection = AddDefaultGradientStops(colorRampItems, colorDistributionKind);
			}
			else
			{
				gradientStopCollection = AddCutFillMapToleranceGradientStops(colorRampItems, colorDistributionKind);
			}

			// Start and end points at mid-height run the gradient horizontally, from offset 0 on
			// the left to 1 on the right.
			return new LinearGradientBrush(gradientStopCollection) { StartPoint = new Point(0.0, 0.5), EndPoint = new Point(1.0, 0.5) };
		}
	}
}
