/*
 * Packs a residuals-per-satellite dictionary and a reference satellite into one parameter object,
 * either directly or through the shared Converter. Converter's Convert maps a value array onto the
 * constructors: one value uses the dictionary alone, and two values add an explicit reference
 * satellite.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Windows;

    public sealed class CalculateDoubleDifferencesParameters
    {
        /// <summary>
        /// Wraps Convert in a one-way converter; Converter reads Value in its static initializer,
        /// so one instance is created and shared.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        public CalculateDoubleDifferencesParameters(Dictionary<GNSSSatelliteId, List<GNSSResidual>> residuals)
        {
            if (residuals == null)
            {
                throw new ArgumentNullException(nameof(residuals));
            }

            this.Residuals = residuals;
            // The last key in the dictionary's enumeration order becomes the reference; an empty
            // dictionary makes Last throw InvalidOperationException.
            this.ReferenceSatellite = residuals.Keys.Last();
        }

        public CalculateDoubleDifferencesParameters(Dictionary<GNSSSatelliteId, List<GNSSResidual>> residuals, GNSSSatelliteId referenceSatellite)
        {
            if (residuals == null)
            {
                throw new ArgumentNullException(nameof(residuals));
            }

            this.Residuals = residuals;
            this.ReferenceSatellite = referenceSatellite;
        }

        public static object Converter { get; } = ConverterField.Value;

        public GNSSSatelliteId ReferenceSatellite { get; set; }

        public Dictionary<GNSSSatelliteId, List<GNSSResidual>> Residuals { get; set; }

        private static object Convert(object[] values)
        {
            Dictionary<GNSSSatelliteId, List<GNSSResidual>> residuals = null;
            if (values.Length != 0)
            {
                residuals = values[0] as Dictionary<GNSSSatelliteId, List<GNSSResidual>>;                
            }

            // An empty array, or a first value that is not the residuals dictionary, yields null
            // rather than an exception.
            if (residuals == null)
            {
                return null;
            }

            if (values.Length == 1)
            {
                return new CalculateDoubleDifferencesParameters(residuals);
            }

            if (values.Length == 2 && values[1] is GNSSSatelliteId)
            {
                return new CalculateDoubleDifferencesParameters(residuals, (GNSSSatelliteId)values[1]);
            }

            // Three or more values, or a second value that is not a satellite id, also yield null.
            return null;
        }
    }
}
