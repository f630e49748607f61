using System;
using System.Windows;

using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Adjustment;
using Alrinor.Sprout.Windows.Properties;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;


namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    internal sealed class AdjustmentObservationsMeasurementViewModel : TPSMeasurementGridViewModel
    {
        /// <summary>
        /// Initializes a new instance of the AdjustmentObservationsMeasurementViewModel class.
        /// </summary>
        /// <param name="measurement">Measurement bound to grid</param>
        /// <param name="spaceFormat">space in the unit</param>
        /// <param name="localizer">to unit translation</param>
        /// <param name="originMeasurement">original measurement in model</param>
        /// <param name="adjustmentMeasurementType">Adjustment Measurement Type</param>
        public AdjustmentObservationsMeasurementViewModel(object measurement, object spaceFormat, object localizer, object originMeasurement, object adjustmentMeasurementType)
            : base(measurement, spaceFormat, localizer)
        {
            // The origin measurement holds the instrument height as a raw number in SI; it is cast
            // to LengthSi so it can be shown in the current length unit.
            InstrumentHeight = ((LengthSi)Convert.ToDouble(((ObservableDictionary)originMeasurement)["InstrumentHeight"]))
                .ToUnitValue(UnitConcept.Length);

            StationName = ((FeatureId)((ObservableDictionary)originMeasurement)["StationId"]).Id;
            // Padding to ten characters with leading zeros makes string order match numeric order
            // for numeric ids, e.g. "7" becomes "0000000007" and sorts before "0000000012". Ids of
            // ten or more characters are left unchanged.
            StationNameSorted = StationName.PadLeft(10, '0');

            // The target id is read the same way as the station id, and the cast fails if either
            // entry is missing or is not a FeatureId.
            TargetPoint = ((FeatureId)((ObservableDictionary)originMeasurement)["TargetPointId"]).Id;
            TargetPointSorted = TargetPoint.PadLeft(10, '0');
        }

        /// <summary>
        /// Gets InstrumentHeight
        /// </summary>
        public double InstrumentHeight { get; }

        /// <summary>
        /// Gets StationName
        /// </summary>
        public string StationName { get; }

        /// <summary>
        /// Gets StationName sorted
        /// </summary>
        public string StationNameSorted { get; }

        /// <summary>
        /// Gets TargetPoint
        /// </summary>
        public string TargetPoint { get; }

        /// <summary>
        /// Gets TargetPoint sorted
        /// </summary>
        public string TargetPointSorted { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the TPS measurement is used
        /// </summary>
        public bool UseTPSMeasurement { get; set; } = true;
    }
}
