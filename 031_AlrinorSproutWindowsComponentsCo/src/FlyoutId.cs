/*
 * Holds 53 string identifiers for flyouts, and every value is distinct from all the others. All
 * but one equal their constant's name. A flyout is found only by exact value, so code that
 * registers a flyout and code that opens it must share the same constant. Because these are const
 * fields, each value is compiled into every caller. A changed value therefore reaches a caller
 * only after that caller is rebuilt.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public static class FlyoutId
    {
        public const string AtmosphericPpm = "AtmosphericPpm";

        public const string AveragePoint = "AveragePoint";

        public const string CalculateRotation = "CalculateRotation";

        public const string CalculateScale = "CalculateScale";

        public const string CalculateShift = "CalculateShift";

        public const string CogoForwardIntersection = "CogoForwardIntersection";

        public const string CogoIntersection = "CogoIntersection";

        public const string CogoArcCalculation = "CogoArcCalculation";

        /// <summary>
        /// CogoLineSegment and COGOLineSegmentCalculation are two separate ids. Their values differ
        /// in wording as well as in case, so they stay distinct even under a case-insensitive
        /// comparison.
        /// </summary>
        public const string CogoLineSegment = "CogoLineSegment";

        public const string CogoTraverse = "CogoTraverse";

        public const string COGOLineSegmentCalculation = "COGOLineSegmentCalculation";

        public const string ComparisonMapHistogram = "ComparisonMapHistogram";

        public const string CrossSectionComponents = "CrossSectionComponents";

        public const string CrossSectionTemplate = "CrossSectionTemplate";

        public const string CscsModel = "CscsModel";

        public const string CutFillMapHistogram = "CutFillMapHistogram";

        public const string EditAttributes = "EditAttributes";

        public const string EditColorRamp = "EditColorRamp";

        public const string EditPointAnnotations = "EditPointAnnotations";

        /// <summary>
        /// Ellipsoid, GeoidModel and Projection are plain single-concept ids. Keep every new id
        /// unique, because two constants with the same value would open the same flyout.
        /// </summary>
        public const string Ellipsoid = "Ellipsoid";

        public const string FromPoint = "FromPoint";

        public const string GNSSAntennaFrequencyCalibrationCorrections = "GNSSAntennaFrequencyCalibrationCorrections";

        public const string GNSSAntennaUrlEdit = "GNSSAntennaUrlEdit";

        public const string GNSSDop = "GNSSDop";

        public const string GNSSGlobalRegionalIonoModel = "GNSSGlobalRegionalIonoModel";

        public const string GNSSObservationStatistic = "GNSSObservationStatistic";

        public const string GNSSProcessingError = "GNSSProcessingError";

        public const string GNSSRtkRoverInfo = "GNSSRtkRoverInfo";

        public const string GNSSAntennaHeight = "GNSSAntennaHeight";

        public const string GNSSSvInfo = "GNSSSvInfo";

        public const string GeoidModel = "GeoidModel";

        public const string GeometricPpm = "GeometricPpm";

        public const string ImagePoint = "ImagePoint";

        public const string LevelStaffCorrection = "LevelStaffCorrection";

        public const string LinkedImage = "LinkedImage";

        /// <summary>
        /// Map is the shortest id here. It is still matched by its whole value, so it cannot clash
        /// with CutFillMapHistogram or ComparisonMapHistogram.
        /// </summary>
        public const string Map = "Map";

        public const string RoadElements = "RoadElements";

        public const string MeasurementTarget = "MeasurementTarget";

        public const string OrientationAzimuth = "OrientationAzimuth";

        public const string OrientToObjectTransformationParam = "OrientToObjectTransformationParam";

        public const string PositionSource = "PositionSource";

        public const string Projection = "Projection";

        public const string ReducedMeasurement = "ReducedMeasurement";

        public const string ScanColorMode = "ScanColorMode";

        public const string SelectImage = "SelectImage";

        public const string StationSource = "StationSource";

        public const string TargetPoint = "TargetPoint";

        public const string ToPoint = "ToPoint";

        public const string Transformation = "Transformation";

        public const string TransformationControlPointPairs = "TransformationControlPointPairs";

        public const string SelectCenterline = "SelectCenterline";

        /// <summary>
        /// This value is "ImageCameraCategory", not the constant's name. Any code that compares
        /// against the string literal must use that value, while code that uses this constant gets
        /// it automatically.
        /// </summary>
        public const string ImageCameraCalibrationFlyout = "ImageCameraCategory";

        /// <summary>
        /// Here the value equals the name. It differs from the camera entry above only in its
        /// middle word, so the two stay separate keys.
        /// </summary>
        public const string ImageImageCategory = "ImageImageCategory";
    }
}
