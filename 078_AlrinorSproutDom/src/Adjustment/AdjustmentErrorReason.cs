namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <summary>
    /// Reason of the adjustment error or warning message.
    /// </summary>
    public enum AdjustmentErrorReason
    {
        /// <summary>
        /// Undefined message type.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// No known latitude.
        /// </summary>
        UnknownLatitude,

        /// <summary>
        /// No known longitude.
        /// </summary>
        UnknownLongitude,

        /// <summary>
        /// No known height.
        /// </summary>
        UnknownHeight,

        /// <summary>
        /// Orientation unknown.
        /// </summary>
        UnknownOrientation,

        /// <summary>
        /// E deflection unknown.
        /// </summary>
        UnknownDeflectionE,

        /// <summary>
        /// N deflection unknown.
        /// </summary>
        UnknownDeflectionN,

        /// <summary>
        /// Scale factor unknown.
        /// </summary>
        UnknownScaleFactor,

        /// <summary>
        /// Azimuth offset unknown.
        /// </summary>
        UnknownAzimuthOffset,

        /// <summary>
        /// Vert. refraction unknown.
        /// </summary>
        UnknownVertRefraction,

        /// <summary>
        /// Additional trafo unknown.
        /// </summary>
        UnknownAdditionalTrafo,

        /// <summary>
        /// Local trafo unknown.
        /// </summary>
        UnknownLocalTrafo,

        /// <summary>
        /// Earth radius unknown.
        /// </summary>
        UnknownRadius,

        /// <summary>
        /// GPS trafo rotation X unknown.
        /// </summary>
        UnknownGPSTrafoRotationX,

        /// <summary>
        /// GPS trafo rotation Y unknown.
        /// </summary>
        UnknownGPSTrafoRotationY,

        /// <summary>
        /// GPS trafo rotation Z unknown.
        /// </summary>
        UnknownGPSTrafoRotationZ,

        /// <summary>
        /// GPS trafo scale factor unknown.
        /// </summary>
        UnknownGPSTrafoScaleFactor,

        /// <summary>
        /// GPS trafo translation X unknown.
        /// </summary>
        UnknownGPSTrafoTranslationX,

        /// <summary>
        /// GPS trafo translation Y unknown.
        /// </summary>
        UnknownGPSTrafoTranslationY,

        /// <summary>
        /// GPS trafo translation Z unknown.
        /// </summary>
        UnknownGPSTrafoTranslationZ,

        /// <summary>
        /// Observations with identical stations.
        /// </summary>
        IdenticalStations,

        /// <summary>
        /// Number of known coordinates is less than expected.
        /// </summary>
        NumberOfKnownCoordinatesLessThanExpected,

        /// <summary>
        /// Number of unknowns is zero.
        /// </summary>
        NumberOfUnknownsZero,

        /// <summary>
        /// Too few observations.
        /// </summary>
        NumberOfUnknownsBiggerThanNumberOfObservations,

        /// <summary>
        /// Keeping scale factors fixed does not allow to infer other unknowns.
        /// </summary>
        FixedScaleFactors,

        /// <summary>
        /// Keeping azimuth offsets fixed does not allow to infer other unknowns.
        /// </summary>
        FixedAzimuthOffsets,

        /// <summary>
        /// Unknowns that should be kept fixed do not affect observations.
        /// </summary>
        FixedGPSTransformationParameters,

        /// <summary>
        /// Singular unknown.
        /// </summary>
        SingularUnknown,

        /// <summary>
        /// Singular NormalSystem.
        /// </summary>
        DivergingSolution,

        /// <summary>
        /// Tolerance exceeded.
        /// </summary>
        ToleranceExceeded,

        /// <summary>
        /// Missing observations.
        /// </summary>
        MissingObservations,

        /// <summary>
        /// Contains blocks or areas that do not contain observations.
        /// </summary>
        NotAdjustedFreeObservations,

        /// <summary>
        /// Iteration criterion exceeded.
        /// </summary>
        IterationCriterionExceeded,

        /// <summary>
        /// Not convertible control stations.
        /// </summary>
        InConvertibleControlStations,

        /// <summary>
        /// Not convertible stations.
        /// </summary>
        InConvertibleStations,

        /// <summary>
        /// Computation failed.
        /// </summary>
        ComputationFailed,

        /// <summary>
        /// Ignore GNSS data for local grid, CRS is not WGS84.
        /// </summary>
        IgnoreGnssDataForLocalGrid,

        /// <summary>
        /// Missing at least 1 control point with 1 fixed component.
        /// </summary>
        MissingControlPointFixed1D,

        /// <summary>
        /// Missing at least 1 control point with 2 fixed components.
        /// </summary>
        MissingControlPointsFixed2D,

        /// <summary>
        /// Missing at least 1 control point with 3 fixed components.
        /// </summary>
        MissingControlPointsFixed3D,

        /// <summary>
        /// At least one element is missing.
        /// </summary>
        MissingData,

        /// <summary>
        /// Tps observations must have plane/reduced Tps observations.
        /// </summary>
        MissingTPSReducedMeasurements,

        // Names that 118 (Alrinor.Sprout.Operations.Adjustment) uses.
        StationNotSelected,
        EndPointNotSelected,
        UseOfReducedMeasurement,
        IDA_INVALID_DIMENSION_KIND,
        THE_COORDINATE_SYSTEM_NOT_GRID_FOR_ADVANCE_ANALYSIS,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        BadDistanceObservations = 1,
        BadHeightObservations = 2,
        CoordinatesSingleDatumFixed = 3,
        CoordinatesSinglePointFixed = 4,
        None = 5,
        NotEnoughKnownPoints = 6,
        NumberOfCoordinateResidualsLessThanThree = 7,
        NumberOfCoordinatesAssessmentLessThanExpected = 8,
        NumberOfObservations = 9,
        ToleranceLimitExceeded = 10,
        ZeroRedundancy = 11,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        AffectedByError = 47
    }
}
