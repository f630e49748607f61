/*
 * Packs four multi-binding values, in a fixed order, into one command parameter object. Only the
 * color mode must be valid; the other three fall back to white or null.
 */
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Windows.Components.Contracts;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows.Components.Scanning
{
    /// <summary>
    /// Color mode command parameter converter
    /// </summary>
    public class ColorModeCommandParameterConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Exactly four values are expected, in the order mode, color, ramp, context; any other
            // count gives null.
            if (values == null || values.Length != 4)
                return null;

            // Without a valid color mode, no parameter is built.
            if (!(values[0] is PointCloudColorMode))
                return null;

            var colorMode = (PointCloudColorMode) values[0];
            // A missing or non-Color value becomes white.
            var strokeColor = (values[1] is Color) ? (Color) values[1] : Color.White;
            // Only a concrete List gives a ramp; any other value leaves it null.
            var colorRamp = values[2] as List<ColorRampItem>;
            // A safe cast: null or any other type gives a null context.
            var documentContext = values[3] as IDocumentContext;

            return new ColorModeCommandParameter
            {
                ColorMode = colorMode,
                StrokeColor = strokeColor,
                ColorRamp = colorRamp,
                DocumentContext = documentContext,
            };

        }

        /// <summary>
        /// Converts back
        /// </summary>        
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
