/*
 * Bundles a residual dictionary keyed by satellite with a reference satellite, and exposes a
 * static multi-value converter that builds such bundles from an object array. Both constructors
 * reject a null dictionary. The one-argument form takes the last key the dictionary enumerates as
 * the reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public sealed class CalculateTripleDifferencesParameters
    {
        static CalculateTripleDifferencesParameters()
        { 
            // Reading Value straight away builds the converter during type initialization rather
            // than on first use.
            ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));
            Converter = ConverterField.Value;
        }

        public CalculateTripleDifferencesParameters(Dictionary<GNSSSatelliteId, List<GNSSResidual>> residuals)
        {
            if (residuals == null)
                throw new ArgumentNullException("residuals");

            this.Residuals = residuals;
            // Keys.Last() throws InvalidOperationException when the dictionary is empty.
            this.ReferenceSatellite = residuals.Keys.Last();
        }

        public CalculateTripleDifferencesParameters(Dictionary<GNSSSatelliteId, List<GNSSResidual>> residuals, GNSSSatelliteId referenceSatellite)
        {
            if (residuals == null)
                throw new ArgumentNullException("residuals");

            this.Residuals = residuals;
            this.ReferenceSatellite = referenceSatellite;
        }

        public GNSSSatelliteId ReferenceSatellite { get; set; }
        public Dictionary<GNSSSatelliteId, List<GNSSResidual>> Residuals { get; set; }

        public static object Converter { get; }

        private static readonly Lazy<object> ConverterField;

        /// <summary>
        /// Maps [residuals] to an instance with the default reference and [residuals, satelliteId]
        /// to one with an explicit reference. Any other length, a first element of another type, or
        /// a second element that is not a GNSSSatelliteId yields null.
        /// </summary>
        private static object Convert(object[] values)
        {
            if (values.Length == 0)
                return null;

            var residuals = values[0] as Dictionary<GNSSSatelliteId, List<GNSSResidual>>;
            if (residuals == null)
                return null;

            if (values.Length == 1)
                return new CalculateTripleDifferencesParameters(residuals);

            if (values.Length == 2 && values[1] is GNSSSatelliteId)
                return new CalculateTripleDifferencesParameters(residuals, (GNSSSatelliteId) values[1]);

            return null;
        }
    }
}
