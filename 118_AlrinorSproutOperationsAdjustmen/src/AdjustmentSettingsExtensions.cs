/*
 * Turns a project's stored adjustment settings into the AdjustmentParameter object that the
 * adjustment run is given. A single extension method reads the IAdjustmentSettings members and
 * fills the parameter's flat values. It also fills four nested groups: coordinate system,
 * terrestrial corrections, standard deviations, and centring and height errors. Nothing is shared
 * between calls, and no call order is needed. Each call builds a new object graph from whatever
 * the settings hold at that moment.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Operations.Adjustment
{
    /// <summary>
    /// The adjustment operations run on the parameters that the project's adjustment settings hold.
    /// </summary>
    internal static class AdjustmentSettingsExtensions
    {
        /// <summary>
        /// This is an extension method on IAdjustmentSettings. If the settings reference is null,
        /// it throws NullReferenceException at the first property read, before any object is
        /// created. The settings reference is not stored in the result. Nothing is validated here,
        /// so out-of-range iteration counts or significance levels pass through unchanged.
        /// </summary>
        internal static AdjustmentParameter CreateAdjustmentParameter(this IAdjustmentSettings settings)
        {
            // Most values travel with a Usage flag. The coordinate and terrestrial groups have one
            // flag per value, and the deviation and centring groups have one per sensor group
            // (TPS, GNSS, level). LocalEllipsoid is the only computed field. When
            // LocalEllipsoidName is null or empty, it stays null and SemiMajorAxis and Flattening
            // are never read. A name such as "Local1" yields a new Ellipsoid with that name and
            // both values. The CRS constructor takes GeodeticDatum, CoordinateSystem and
            // HeightKind in that argument order.
            return new AdjustmentParameter
            {
                KnownStationStochasticsKind = settings.KnownStationStochasticsKind,
                MaxIterationCount = settings.MaxIterationCount,
                IterationCriteria = settings.IterationCriteria,
                DimensionKind = settings.DimensionKind,
                AposterioriUsage = settings.AposterioriUsage,
                AprioriGNSS = settings.AprioriGNSS,
                LevelOfSignificance = settings.LevelOfSignificance,
                PowerOfTest = settings.PowerOfTest,
                CoordinateSystemParameter = new CoordinateSystemParameter
                {
                    CRS = new CoordinateReferenceSystem(settings.GeodeticDatum, settings.CoordinateSystem, settings.HeightKind),
                    LocalEllipsoid = string.IsNullOrEmpty(settings.LocalEllipsoidName) ? null : new Ellipsoid(settings.LocalEllipsoidName) { SemiMajorAxis = settings.SemiMajorAxis, Flattening = settings.Flattening },
                    ShiftX = settings.ShiftX,
                    ShiftXUsage = settings.ShiftXUsage,
                    ShiftY = settings.ShiftY,
                    ShiftYUsage = settings.ShiftYUsage,
                    ShiftZ = settings.ShiftZ,
                    ShiftZUsage = settings.ShiftZUsage,
                    RotationX = settings.RotationX,
                    RotationXUsage = settings.RotationXUsage,
                    RotationY = settings.RotationY,
                    RotationYUsage = settings.RotationYUsage,
                    RotationZ = settings.RotationZ,
                    RotationZUsage = settings.RotationZUsage,
                    ScaleFactor = settings.ScaleFactor,
                    ScaleFactorUsage = settings.ScaleFactorUsage,
                },
                TerrestrialParameter = new TerrestrialParameter
                {
                    UseTPSReducedMeasurement = settings.UseTPSReducedMeasurement,
                    RefractionCoefficientCorrection = settings.RefractionCoefficientCorrection,
                    RefractionCoefficientCorrectionUsage = settings.RefractionCoefficientCorrectionUsage,
                    ScaleFactorCorrection = settings.ScaleFactorCorrection,
                    ScaleFactorCorrectionUsage = settings.ScaleFactorCorrectionUsage,
                },
                StandardDeviation = new StandardDeviation
                {
                    AbsoluteStandardDeviationDirection = settings.AbsoluteStandardDeviationDirection,
                    AbsoluteStandardDeviationDistance = settings.AbsoluteStandardDeviationDistance,
                    RelativeStandardDeviationDistance = settings.RelativeStandardDeviationDistance,
                    AbsoluteStandardDeviationZenithAngle = settings.AbsoluteStandardDeviationZenithAngle,
                    TPSStandardDeviationUsage = settings.TPSStandardDeviationUsage,
                    AbsoluteStandardDeviationGNSSBaseline = settings.AbsoluteStandardDeviationGNSSBaseline,
                    RelativeStandardDeviationGNSSBaseline = settings.RelativeStandardDeviationGNSSBaseline,
                    GNSSStandardDeviationUsage = settings.GNSSStandardDeviationUsage,
                    AbsoluteStandardDeviationLevelledHeightDifference = settings.AbsoluteStandardDeviationLevelledHeightDifference,
                    RelativeStandardDeviationLevelledHeightDifference = settings.RelativeStandardDeviationLevelledHeightDifference,
                    LevelStandardDeviationUsage = settings.LevelStandardDeviationUsage,
                },
                CentringAndHeightError = new CentringAndHeightError
                {
                    TPSInstrumentSetupCentringError = settings.TPSInstrumentSetupCentringError,
                    TPSInstrumentSetupHeightError = settings.TPSInstrumentSetupHeightError,
                    TPSTargetCentringError = settings.TPSTargetCentringError,
                    TPSTargetHeightError = settings.TPSTargetHeightError,
                    TPSCentringAndHeightErrorUsage = settings.TPSCentringAndHeightErrorUsage,
                    GNSSReferenceCentringError = settings.GNSSReferenceCentringError,
                    GNSSReferenceHeightError = settings.GNSSReferenceHeightError,
                    GNSSRoverCentringError = settings.GNSSRoverCentringError,
                    GNSSRoverHeightError = settings.GNSSRoverHeightError,
                    GNSSCentringAndHeightErrorUsage = settings.GNSSCentringAndHeightErrorUsage,
                },
            };
        }
    }
}
