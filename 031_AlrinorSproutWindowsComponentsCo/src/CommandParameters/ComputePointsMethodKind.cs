namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Values start at 1, so a default-initialised field of this type (0) matches no named method.
    /// Existing numbers should stay fixed, because code that stores or passes the number would map
    /// it to a different method if they shifted. New methods go after 13.
    /// </summary>
    public enum ComputePointsMethodKind
    {
        /// <summary>
        /// The type representing a 'Intersection from Bearing and Bearing'.
        /// </summary>
        IntersectionBearingAndBearing = 1,

        /// <summary>
        /// The type representing a 'Intersection from Bearing and Distance'.
        /// </summary>
        IntersectionBearingAndDistance = 2,

        /// <summary>
        /// The type representing a 'Intersection from Distance and Distance'.
        /// </summary>
        IntersectionDistanceAndDistance = 3,

        /// <summary>
        /// The type representing a 'Free Traverse'.
        /// </summary>
        Traverse = 4,

        /// <summary>
        /// The type representing a 'Intersection from Measurements'.
        /// </summary>
        IntersectionMeasurements = 5,

        /// <summary>
        /// The type representing a 'Intersection from Points'.
        /// </summary>
        IntersectionPoints = 6,

        /// <summary>
        /// The type representing a 'Line Base Point'.
        /// </summary>
        LineBasePoint = 7,

        /// <summary>
        /// The type representing a 'Line Offset'.
        /// </summary>
        LineOffset = 8,

        /// <summary>
        /// The type representing a 'Line Segmentation'.
        /// </summary>
        LineSegmentation = 9,

        /// <summary>
        /// The type representing a 'Arc Base Point'.
        /// </summary>
        ArcBasePoint = 10,

        /// <summary>
        /// The type representing a 'Arc Offset Point'.
        /// </summary>
        ArcOffsetPoint = 11,

        /// <summary>
        /// The type representing a 'Arc Segmentation'.
        /// </summary>
        ArcSegmentation = 12,

        /// <summary>
        /// The type representing a 'Forward Intersection'.
        /// </summary>
        ForwardIntersection = 13,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        ArbitraryAnglePoint = 14,
        DistanceAngle = 15,
        DistanceDistance = 16,
        DistanceHeadingTransit = 17,
        FreeStation = 18,
        Intersect = 19,
        Line = 20,
        MinMax = 21,
        Observations = 22,
        Parabola = 23,
        ParallelCurve = 24,
        Radial = 25,
        RightAngle = 26,
        Transit = 27,
        // Names that 121 (Alrinor.Sprout.Windows.Components.Cogo) uses.
        Arc = 28,
        BySequence = 29,
        Known = 30,
        KnownReversed = 31,
        ByAzimuth = 32,
        ByLine = 33,
        ByLineReverse = 34,
        AbsoluteBearing = 35,
        IntersectBearings = 36,
        IntersectBearingsDistance = 37,
        IntersectDistances = 38,
        IntersectLineAndCircle = 39,
        IntersectTwoCircles = 40
    }
}
