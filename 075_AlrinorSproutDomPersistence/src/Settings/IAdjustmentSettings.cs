namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for adjustment settings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(AdjustmentSettingsMetadata))]    
    public interface IAdjustmentSettings : IMetadataProvider, IEquatable<IAdjustmentSettings>
    {
        /// <summary>
        /// Property for VisualisationThresholds.
        /// </summary>
        double AbsoluteErrorEllipseVisualisationScaleFactor { get; set; }
        /// <summary>
        /// Property for VisualisationThresholds.
        /// </summary>
        double RelativeErrorEllipseVisualisationScaleFactor { get; set; }
        /// <summary>
        /// Property for VisualisationThresholds.
        /// </summary>
        double ReliabilityBoxVisualisationScaleFactor { get; set; }
        /// <summary>
        /// Property for VisualisationThresholds.
        /// </summary>
        double VisualisationThreshold { get; set; }
        /// <summary>
        /// Property for AbsoluteStandardDeviationDirection.
        /// </summary>
        double AbsoluteStandardDeviationDirection { get; set; }
        /// <summary>
        /// Property for AbsoluteStandardDeviationDistance.
        /// </summary>
        double AbsoluteStandardDeviationDistance { get; set; }
        /// <summary>
        /// Property for AbsoluteStandardDeviationGNSSBaseline.
        /// </summary>
        double AbsoluteStandardDeviationGNSSBaseline { get; set; }
        /// <summary>
        /// Property for AbsoluteStandardDeviationLevelledHeightDifference.
        /// </summary>
        double AbsoluteStandardDeviationLevelledHeightDifference { get; set; }
        /// <summary>
        /// Property for AbsoluteStandardDeviationZenithAngle.
        /// </summary>
        double AbsoluteStandardDeviationZenithAngle { get; set; }
        /// <summary>
        /// Property for AposterioriUsage.
        /// </summary>
        AposterioriUsage AposterioriUsage { get; set; }
        /// <summary>
        /// Property for AprioriGNSS.
        /// </summary>
        double AprioriGNSS { get; set; }

        DimensionKind DimensionKind { get; set; }
        
        /// <summary>
        /// Property for PowerOfTest.
        /// </summary>
        PowerOfTest PowerOfTest { get; set; }
        /// <summary>
        /// Property for GNSSStandardDeviationUsage.
        /// </summary>
        StandardDeviationUsage GNSSStandardDeviationUsage { get; set; }
        /// <summary>
        /// Property for ReferenceCentringError.
        /// </summary>
        double GNSSReferenceCentringError { get; set; }
        /// <summary>
        /// Property for ReferenceHeightError.
        /// </summary>
        double GNSSReferenceHeightError { get; set; }
        /// <summary>
        /// Property for RoverCentringError.
        /// </summary>
        double GNSSRoverCentringError { get; set; }
        /// <summary>
        /// Property for RoverHeightError.
        /// </summary>
        double GNSSRoverHeightError { get; set; }
        /// <summary>
        /// Property for GNSSCentringAndHeightErrorUsage.
        /// </summary>
        CentringAndHeightErrorUsage GNSSCentringAndHeightErrorUsage { get; set; }
        /// <summary>
        /// Property for IterationCriteria.
        /// </summary>
        double IterationCriteria { get; set; }
        /// <summary>
        /// Property for KnownStationStochasticsKind.
        /// </summary>
        KnownStationStochasticsKind KnownStationStochasticsKind { get; set; }

        /// <summary>
        /// Property for LevelOfSignificance.
        /// </summary>
        LevelOfSignificance LevelOfSignificance { get; set; }
        /// <summary>
        /// Confidence level for 1d tests.
        /// </summary>
        LevelOfConfidence1D LevelOfConfidence1D { get; set; }
        /// <summary>
        /// Confidence level for 2d tests.
        /// </summary>
        LevelOfConfidence2D LevelOfConfidence2D { get; set; }

        /// <summary>
        /// Property for MaxIterationCount.
        /// </summary>
        int MaxIterationCount { get; set; }

        /// <summary>
        /// Property for RefractionCoefficientCorrection.
        /// </summary>
        double RefractionCoefficientCorrection { get; set; }
        /// <summary>
        /// Property for RefractionCoefficientCorrectionUsage.
        /// </summary>
        ParameterUsage RefractionCoefficientCorrectionUsage { get; set; }
        /// <summary>
        /// Property for RelativeStandardDeviationDistance.
        /// </summary>
        double RelativeStandardDeviationDistance { get; set; }
        /// <summary>
        /// Property for RelativeStandardDeviationLevelledHeightDifference.
        /// </summary>
        double RelativeStandardDeviationLevelledHeightDifference { get; set; }
        /// <summary>
        /// Property for StandardDeviationLevelMeasurement.
        /// </summary>
        double StandardDeviationLevelMeasurement { get; set; }
        /// <summary>
        /// Property for RelativeStandardDeviationGNSSBaseline.
        /// </summary>
        double RelativeStandardDeviationGNSSBaseline { get; set; }
        /// <summary>
        /// Property for LocalEllipsoidName.
        /// </summary>
        string LocalEllipsoidName { get; set; }
        /// <summary>
        /// Property for LocalEllipsoidSemiMajorAxis.
        /// </summary>
        double SemiMajorAxis { get; set; }
        /// <summary>
        /// Property for LocalEllipsoidFlattening.
        /// </summary>
        double Flattening { get; set; }
        /// <summary>
        /// Property for ShownGeodeticDatum.
        /// </summary>
        GeodeticDatumKind GeodeticDatum { get; set; }
        /// <summary>
        /// Property for ShownCoordinateSystem.
        /// </summary>
        CoordinateSystemKind CoordinateSystem { get; set; }
        /// <summary>
        /// Property for ShownHeightKind.
        /// </summary>
        HeightKind HeightKind { get; set; }
        /// <summary>
        /// Property for RotationX.
        /// </summary>
        double RotationX { get; set; }
        /// <summary>
        /// Property for RotationXUsage.
        /// </summary>
        ParameterUsage RotationXUsage { get; set; }
        /// <summary>
        /// Property for RotationY.
        /// </summary>
        double RotationY { get; set; }
        /// <summary>
        /// Property for RotationYUsage.
        /// </summary>
        ParameterUsage RotationYUsage { get; set; }
        /// <summary>
        /// Property for RotationZ.
        /// </summary>
        double RotationZ { get; set; }
        /// <summary>
        /// Property for RotationZUsage.
        /// </summary>
        ParameterUsage RotationZUsage { get; set; }

        /// <summary>
        /// Property for ScaleFactor.
        /// </summary>
        double ScaleFactor { get; set; }
        /// <summary>
        /// ScaleFactorCorrection.
        /// </summary>
        double ScaleFactorCorrection { get; set; }
        /// <summary>
        /// ScaleFactorCorrectionUsage.
        /// </summary>
        ParameterUsage ScaleFactorCorrectionUsage { get; set; }
        /// <summary>
        /// ScaleFactorUsage.
        /// </summary>
        ParameterUsage ScaleFactorUsage { get; set; }
        /// <summary>
        /// Property for ShiftX.
        /// </summary>
        double ShiftX { get; set; }
        /// <summary>
        /// Property for ShiftXUsage.
        /// </summary>
        ParameterUsage ShiftXUsage { get; set; }
        /// <summary>
        /// Property for ShiftY.
        /// </summary>
        double ShiftY { get; set; }
        /// <summary>
        /// Property for ShiftYUsage.
        /// </summary>
        ParameterUsage ShiftYUsage { get; set; }
        /// <summary>
        /// Property for ShiftZ.
        /// </summary>
        double ShiftZ { get; set; }
        /// <summary>
        /// Property for ShiftZUsage.
        /// </summary>
        ParameterUsage ShiftZUsage { get; set; }

        bool StoreResultsImmediately { get; set; }

        /// <summary>
        /// Property for TPSCentringAndHeightErrorUsage.
        /// </summary>
        CentringAndHeightErrorUsage TPSCentringAndHeightErrorUsage { get; set; }
        /// <summary>
        /// Property for TPSInstrumentSetupCentringError.
        /// </summary>
        double TPSInstrumentSetupCentringError { get; set; }
        /// <summary>
        /// Property for TPSInstrumentSetupHeightError.
        /// </summary>
        double TPSInstrumentSetupHeightError { get; set; }
        /// <summary>
        /// Property for TPSStandardDeviationUsage.
        /// </summary>
        StandardDeviationUsage TPSStandardDeviationUsage { get; set; }
        /// <summary>
        /// Property for TPSTargetCentringError.
        /// </summary>
        double TPSTargetCentringError { get; set; }
        /// <summary>
        /// Property for TPSTargetHeightError.
        /// </summary>
        double TPSTargetHeightError { get; set; }
        /// <summary>
        /// Property for UseTPSReducedMeasurement.
        /// </summary>
        bool UseTPSReducedMeasurement { get; set; }
        /// <summary>
        /// Property for LevelingStandardDeviationUsage.
        /// </summary>
        StandardDeviationUsage LevelStandardDeviationUsage { get; set; }
    }
}
