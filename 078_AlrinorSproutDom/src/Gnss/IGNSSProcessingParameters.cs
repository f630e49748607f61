namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GNSSProcessingParameters"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSProcessingParametersMetadata))]
    public interface IGNSSProcessingParameters : IMetadataProvider, IEquatable<IGNSSProcessingParameters>
    {
        string AntennaCalibrationAgency { get; set; }

        AntennaCorrectionKind AntennaCalibrationCorrectionKind { get; set; }

        SatelliteSystem SatelliteSystem { get; set; }

        double CutOffAngle { get; set; }

        EphemerisKind EphemerisKind { get; set; }

        SolutionKind SolutionKind { get; set; }

        PositionKind PositionKind { get; set; }

        bool UseXRTK { get; set; }

        bool UseDopplerInPosition { get; set; }

        FrequencyBand FrequencyBand { get; set; }

        FrequencyBand FrequencyBandIonoFree { get; set; }

        double FixAmbiguitesUpTo { get; set; }

        TimeSpan MinDurationForFloatSolution { get; set; }

        IonosphericModel IonosphericModel { get; set; }

        TroposphericModel TroposphericModel { get; set; }

        int ObservationSamplingRateMsec { get; set; }

        int OutputSamplingRateMsec { get; set; }

        bool CalculateDopValues { get; set; }

        bool CalculateAzimuthElevation { get; set; }

        bool CalculateResiduals { get; set; }

        bool CalculateStaticAsKinematic { get; set; }

        InterpolationKind PreciseInterpolation { get; set; }

        int DegreeOfPreciseApprox { get; set; }

        int DegreeOfPositionPolynom { get; set; }

        int DegreeOfBroadcastClockPolynom { get; set; }

        int DegreeOfPreciseClockPolynom { get; set; }

        TimeSpan ValidityTimePositionPolynom { get; set; }

        TimeSpan ValidityTimeBroadcastClockPolynom { get; set; }

        TimeSpan ValidityTimePreciseClockPolynom { get; set; }

        ComputedIonoModelMode ComputedIonoModelMode { get; set; }

        int IonoSamplingRateMsec { get; set; }

        int DegreeOfDevHourAngle { get; set; }

        int DegreeOfDevLat { get; set; }

        int DegreeOfDevMixedCoeff { get; set; }

        double HeightOfSingleLayer { get; set; }

        TimeSpan ValidityTimeOfIonoModel { get; set; }

        double PercentageOfValidityExpands { get; set; }

        double MinPercentageToAcceptAmbiguity { get; set; }

        TimeSpan MinDurationForSingleFrequencyFix { get; set; }

        TimeSpan MinTimeForFloatPreProcessingRun { get; set; }

        double MinPercentageOfIndependentAmbiguitySet { get; set; }

        bool IncreaseAmbiguityReliability { get; set; }

        double MinDistanceForIonoFree { get; set; }

        CycleSlipDetection CycleSlipDetection { get; set; }

        DOPKind DOPLimit { get; set; }

        double DOPLimitStatic { get; set; }

        double DOPLimitKinematic { get; set; }

        TimeSpan MinTimeForCommonData { get; set; }

        double MaxBaselineLength { get; set; }

        AutoProcessingMode AutoProcessingMode { get; set; }

        CoordinateSeedingStrategy CoordinateSeedingStrategy { get; set; }

        bool UseSession { get; set; }

        bool UseFloatSolutionAsReference { get; set; }

        bool RecomputeAlreadyComputedBaselines { get; set; }

        bool ComputeBaselinesBetweenControlPoints { get; set; }

        ISet<GNSSSatelliteId> DisabledSatellites { get; }

        GNSSKernelResultsFlags ResultFlags { get; set; }

        CoordinateSystems.Transformations.IHelmert3D PZ90 { get; set; }

    } // IGNSSProcessingParameters
}
