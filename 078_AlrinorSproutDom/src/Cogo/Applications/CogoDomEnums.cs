using System.CodeDom.Compiler;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using NLog;
using PropertyChanged;
using System.Linq;
using SXM = System.Xml.Linq;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    /// <summary>
    /// Default is 0, so a field that was never assigned reads as Default.
    /// </summary>
    public enum CogoApplicationSource
    {
        /// <summary>
        /// Undefined.
        /// </summary>
        Default,
        /// <summary>
        /// For hidden point GNSS.
        /// </summary>
        GNSSHiddenPoint,

        // Names that 127 (Alrinor.Sprout.Interactivity) uses.
        Results,
        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        Cogo,
        CogoApplication,
        ComputePoints,
        Point,
        // Name that 121 (Alrinor.Sprout.Windows.Components.Cogo) uses.
        COGOHiddenPoint
    }

    /// <summary>
    /// Implicit values follow declaration order, with Undefined as 0 for an unset field. Add new
    /// kinds at the end so stored values keep their meaning.
    /// </summary>
    public enum CogoDistanceKind
    {
        /// <summary>
        /// Not set.
        /// </summary>
        Undefined,
        /// <summary>
        /// Distance to be used for calculation Grid.
        /// </summary>
        Grid,
        /// <summary>
        /// Distance to be used for calculation is ellipsoidal, use WGS84Ellipsoid.
        /// </summary>
        WGS84Ellipsoidal,
        /// <summary>
        /// Distance to be used for calculation is ellipsoidal, use LocalEllipsoid.
        /// </summary>
        LocalEllipsoidal,
        /// <summary>
        /// Distance represents WGS84 ground. Use WGS84Ellipsoid and WGS84Scale for calculation.
        /// </summary>
        WGS84Ground,
        /// <summary>
        /// Distance represents local ground. Use LocalEllipsoid and LocalScale for calculation.
        /// </summary>
        LocalGround,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Horizontal,
        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        Geodetic,
        Ellipsoidal,
        // Name that 121 (Alrinor.Sprout.Windows.Components.Cogo) uses.
        Normal3D,
        Slope,
        Measured
    }
}

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    /// <summary>
    /// The type kind of calculation parameter subclass.
    /// </summary>
    public enum CogoCurveCalculationMethod
    {
        /// <summary>
        /// Not set.
        /// </summary>
        Undefined,
        /// <summary>
        /// The curve calculation method is offset point.
        /// </summary>
        OffsetPoint,
        /// <summary>
        /// The curve calculation method is base point.
        /// </summary>
        BasePoint,
        /// <summary>
        /// The curve calculation method is segmentation.
        /// </summary>
        Segmentation,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        DistanceFromCurve,
        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        DistanceOffset,
        PointToArc,
        OffsetAndDistance,
        ChainageAndOffset,
        LineRadiusAndArcLength,
        Distance
    }

    /// <summary>
    /// The Point1 and Point2 members refer to the two height points of the calculation parameter.
    /// Undefined is 0 and is the value of an unset field.
    /// </summary>
    public enum CogoHeightCalculationKind
    {
        /// <summary>
        /// Undefined.
        /// </summary>
        Undefined,
        /// <summary>
        /// Minimum of the two height values.
        /// </summary>
        Min,
        /// <summary>
        /// Maximum of the two height values.
        /// </summary>
        Max,
        /// <summary>
        /// Average of the tow height values.
        /// </summary>
        Average,
        /// <summary>
        /// Height difference starting from pt1.
        /// </summary>
        UseHeightDifferencePoint1,
        /// <summary>
        /// Height difference starting from pt2.
        /// </summary>
        UseHeightDifferencePoint2,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        MostPrecise,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        HeightDifferenceAndHeightPoints,
        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        OrthometricToOrthometric,
        EllipsoidalToEllipsoidal,
        // Names that 121 (Alrinor.Sprout.Windows.Components.Cogo) uses.
        GivenValue,
        ComputedLocalGridPoint,
        GravimetricHeight,
        GravimetricHeightWithUncertainty,
        OrthometricHeight,
        OrthometricHeightWithUncertainty,
        // Names that 048 (Alrinor.Sprout.Windows.Components.Backstage) uses.
        DoNotUse,
        Manual,
        Lined,
        FirstMeasurement,
        LastMeasurement,
        NivellEleve,
        Botfromtop,
        Hgtfromished,
        Topfrombot
    }

    /// <summary>
    /// Undefined is 0. The remaining members follow declaration order, so reordering them changes
    /// their numbers.
    /// </summary>
    public enum CogoIntersectionMethod
    {
        /// <summary>
        /// Undefined.
        /// </summary>
        Undefined,
        /// <summary>
        /// Intersection Method of bearing and bearing.
        /// </summary>
        BearingAndBearing,
        /// <summary>
        /// Intersection Method of distance and distance.
        /// </summary>
        DistanceAndDistance,
        /// <summary>
        /// Intersection Method of bearing and distance.
        /// </summary>
        BearingAndDistance,
        /// <summary>
        /// Intersection Method of point and point.
        /// </summary>
        Points,
        /// <summary>
        /// Intersection Method of measurement and measurement.
        /// </summary>
        Measurements,
        DistancesElevationAngles,
        FourPoints,
        DirectionDirection,
        DistanceDistance,
        FourPoint,
        BearingPointBearingPoint,
        BearingBearing
    }

    /// <summary>
    /// Undefined is 0, so a parameter that never had a selection set reads as Undefined, not Left.
    /// </summary>
    public enum CogoResultSelectionMethod
    {
        Undefined,
        Left,
        Right,
        // Names that 121 (Alrinor.Sprout.Windows.Components.Cogo) uses.
        InsideClockWise,
        InsideCounterClockWise,
        OutsideClockWise,
        Cogoall,
        Cogoleft,
        Cogoright
    }

    /// <summary>
    /// Undefined is 0. Values are implicit, so new construction kinds belong at the end.
    /// </summary>
    public enum CogoLineSegmentConstructionKind
    {
        Undefined,
        TwoPoints,
        BearingAndDistance,
        Length,
        Chord,
        Line,
        ByPoints
    }

    /// <summary>
    /// Undefined is 0. Members are numbered in declaration order.
    /// </summary>
    public enum CogoCurveSegmentationKind
    {
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined,
        /// <summary>
        /// Fix number of segments
        /// </summary>
        NumberOfSegments,
        /// <summary>
        /// Fix segmentation length
        /// </summary>
        SegmentLength
    }


    /// <summary>
    /// Undefined is 0, so an unset field reads as Undefined. ThreePoints is 1.
    /// </summary>
    public enum CogoArcConstructionKind
    {
        Undefined,
        ThreePoints,
        // Name that 121 (Alrinor.Sprout.Windows.Components.Cogo) uses.
        Trigonometric
    }

    /// <summary>
    /// Undefined is 0, so an unset field reads as Undefined. Bearing is 1 and AngleRight is 2.
    /// </summary>
    public enum CogoTraverseMethod
    {
        Undefined,
        Bearing,
        AngleRight,
        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        Offset,
        Distance,
        Direction,
        Angle_Distance,
        Azimuth_Distance,
        Angle,
        CalculatedPoint
    }
}
