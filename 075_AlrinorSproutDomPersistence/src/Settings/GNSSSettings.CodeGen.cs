/*
 * Builds the reusable comparison rules for GNSSSettings. One equality builder and one hash builder
 * cover the same ten properties; Equals and GetHashCode in the main class file use them, and
 * GetHashCode seeds the hash with the base class hash. Two further pairs of builders compare only
 * the general group or only the auto-processing group. Each pair checks fields on the settings
 * object first and then fields on its ProcessingParameters. Two non-serialized fields hold lazily
 * built time formats.
 */
namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    public partial class GNSSSettings
    {
        /*
        * Equality and hash code builders
        */

        private static EqualsBuilder<GNSSSettings> EqualsBuilder = new EqualsBuilder<GNSSSettings>()
            .Include(t => t.ProcessingParameters)
            .Include(t => t.TimeFormatPrecision)
            .Include(t => t.ProcessingConfiguration)
            .Include(t => t.StoreFixedResultsImmediately)
            .Include(t => t.StoreResultFilter)
            .Include(t => t.SwitchToResultsAfterProcessing)
            .Include(t => t.ProcessNavigatedTracksAfterImport)
            .Include(t => t.SetAsAutomaticAfterImport)
            .Include(t => t.ProcessingMode)
            .Include(t => t.TimeSystemKind)
            .Compile();

        /// <summary>
        /// Lists exactly the same properties as EqualsBuilder, so two instances that compare equal
        /// also produce the same hash code; a property added to one list must be added to the
        /// other.
        /// </summary>
        private static HashCodeBuilder<GNSSSettings> HashCodeBuilder = new HashCodeBuilder<GNSSSettings>()
            .Include(t => t.ProcessingParameters)
            .Include(t => t.TimeFormatPrecision)
            .Include(t => t.ProcessingConfiguration)
            .Include(t => t.StoreFixedResultsImmediately)
            .Include(t => t.StoreResultFilter)
            .Include(t => t.SwitchToResultsAfterProcessing)
            .Include(t => t.ProcessNavigatedTracksAfterImport)
            .Include(t => t.SetAsAutomaticAfterImport)
            .Include(t => t.ProcessingMode)
            .Include(t => t.TimeSystemKind)
            .Compile();

        /*
        * ReadOnly GeneralSettings and AutoProcessingSettings
        */
        
        private static readonly EqualsBuilder<GNSSSettings> GeneralSettingsEqualsBuilder = new EqualsBuilder<GNSSSettings>()
            .Include(t => t.StoreFixedResultsImmediately)
            .Include(t => t.SwitchToResultsAfterProcessing)
            .Include(t => t.ProcessNavigatedTracksAfterImport)
            .Include(t => t.TimeFormatPrecision)
            .Compile();

        /// <summary>
        /// Parameter fields that belong to the general settings group; CutOffAngle,
        /// FixAmbiguitesUpTo and MinDistanceForIonoFree are compared through IncludeWithPrecision
        /// with 6 instead of plain Include.
        /// </summary>
        private static readonly EqualsBuilder<IGNSSProcessingParameters> GeneralSettingsEqualsGNSSProcessingParameters = new EqualsBuilder<IGNSSProcessingParameters>()
            .Include(t => t.FrequencyBand)
            .Include(t => t.FrequencyBandIonoFree)
            .Include(t => t.SolutionKind)
            .Include(t => t.UseXRTK)
            .IncludeWithPrecision(t => t.CutOffAngle, 6)
            .Include(t => t.SatelliteSystem)
            .Include(t => t.ObservationSamplingRateMsec)
            .Include(t => t.EphemerisKind)
            .Include(t => t.AntennaCalibrationCorrectionKind)
            .Include(t => t.AntennaCalibrationAgency)
            .Include(t => t.PositionKind)
            .IncludeWithPrecision(t => t.FixAmbiguitesUpTo, 6)
            .Include(t => t.TroposphericModel)
            .Include(t => t.IonosphericModel)
            .IncludeWithPrecision(t => t.MinDistanceForIonoFree, 6)
            .Include(t => t.MinDurationForFloatSolution)
            .Compile();

        /// <summary>
        /// The only settings-level field in the auto-processing group; the rest of that group lives
        /// on the processing parameters.
        /// </summary>
        private static readonly EqualsBuilder<GNSSSettings> AutoProcSettingsEqualsBuilder = new EqualsBuilder<GNSSSettings>()
            .Include(t => t.SetAsAutomaticAfterImport)
            .Compile();

        /// <summary>
        /// Parameter fields for the auto-processing group; MaxBaselineLength is the only one
        /// compared through IncludeWithPrecision.
        /// </summary>
        private static readonly EqualsBuilder<IGNSSProcessingParameters> AutoProcSettingsEqualsGNSSProcessingParameters = new EqualsBuilder<IGNSSProcessingParameters>()
            .Include(t => t.MinTimeForCommonData)
            .IncludeWithPrecision(t => t.MaxBaselineLength, 6)
            .Include(t => t.AutoProcessingMode)
            .Include(t => t.CoordinateSeedingStrategy)
            .Include(t => t.UseFloatSolutionAsReference)
            .Include(t => t.RecomputeAlreadyComputedBaselines)
            .Include(t => t.ComputeBaselinesBetweenControlPoints)
            .Include(t => t.UseSession)
            .Compile();

        /// <summary>
        /// Cache built on first read of DateTimeFormat from timeFormatPrecision and timeSystemKind.
        /// Because it is not serialized, a deserialized instance starts with null here and rebuilds
        /// it from the restored fields.
        /// </summary>
        [NonSerialized]
        private Alrinor.Sprout.Math.Units.DateTimeFormat dateTimeFormat;

        /// <summary>
        /// Cache built on first read of TimeSpanFormat from timeFormatPrecision only; it is also
        /// not serialized and is rebuilt after deserialization.
        /// </summary>
        [NonSerialized]
        private Alrinor.Sprout.Math.Units.TimeSpanFormat timeSpanFormat;

        /// <summary>
        ///   Determines if the settings objects are equal for the auto processing relevant settings
        /// </summary>
        public static bool AreAutoProcSettingsEqual(GNSSSettings x, GNSSSettings y)
        {
            // The && short-circuits, so the parameters are compared only when
            // SetAsAutomaticAfterImport matches. The ?. operators pass null parameters along
            // instead of throwing when x or y is null.
            return AutoProcSettingsEqualsBuilder.AreEqual(x, y) && AutoProcSettingsEqualsGNSSProcessingParameters.AreEqual(x?.ProcessingParameters, y?.ProcessingParameters);
        }

        /// <summary>
        ///   Determines if the settings objects are equal for the general settings
        /// </summary>
        public static bool AreGeneralSettingsEqual(GNSSSettings x, GNSSSettings y)
        {
            // ProcessingConfiguration, StoreResultFilter, ProcessingMode and TimeSystemKind are
            // not part of this check, so settings differing only in those count as equal here.
            return GeneralSettingsEqualsBuilder.AreEqual(x, y) && GeneralSettingsEqualsGNSSProcessingParameters.AreEqual(x?.ProcessingParameters, y?.ProcessingParameters);
        }
    }
}
