namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    using System;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;

    /// <summary>
    /// The interface for infrastructure horizontal alignment point definition
    /// </summary>
    public interface IHorizontalInfrastructureData
    {
        /// <summary>
        /// Gets the alignment start distance along.
        /// </summary>
        /// <value>The alignment start distance along.</value>
        double AlignmentStartDistanceAlong { get; }

        /// <summary>
        /// Gets the end azimuth.
        /// </summary>
        /// <value>The end azimuth.</value>
        double EndAzimuth { get; }

        /// <summary>
        /// Gets the end chainage.
        /// </summary>
        /// <value>The end chainage.</value>
        double EndChainage { get; }

        /// <summary>
        /// Gets the end point.
        /// </summary>
        /// <value>The end point.</value>
        IPoint3 EndPoint { get; }

        /// <summary>
        /// Gets the horizontal alignment.
        /// </summary>
        /// <value>The horizontal alignment.</value>
        IHorizontalAlignment HorizontalAlignment { get; }

        /// <summary>
        /// Gets the horizontal alignment segment.
        /// </summary>
        /// <value>The horizontal alignment segment.</value>
        IHorizontalAlignmentSegment HorizontalAlignmentSegment { get; }

        /// <summary>
        /// Gets the kind of the horizontal alignment segment.
        /// </summary>
        /// <value>The kind of the horizontal alignment segment.</value>
        HorizontalAlignmentSegmentKind HorizontalAlignmentSegmentKind { get; }

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>The index.</value>
        int Index { get; }

        /// <summary>
        /// Gets the infrastructure data mediator.
        /// </summary>
        /// <value>The infrastructure data mediator.</value>
        InfrastructureDataMediator InfrastructureDataMediator { get; }

        /// <summary>
        /// Gets the length.
        /// </summary>
        /// <value>The length.</value>
        double Length { get; }

        /// <summary>
        /// Gets the start azimuth.
        /// </summary>
        /// <value>The start azimuth.</value>
        double StartAzimuth { get; }

        /// <summary>
        /// Gets the start chainage.
        /// </summary>
        /// <value>The start chainage.</value>
        double StartChainage { get; }

        /// <summary>
        /// Gets the start point.
        /// </summary>
        /// <value>The start point.</value>
        IPoint3 StartPoint { get; }

        /// <summary>
        /// Gets the continuity components.
        /// </summary>
        /// <param name="endPoint">The end point.</param>
        /// <param name="endAzimuth">The end azimuth.</param>
        void GetContinuityComponents(out IPoint3 endPoint, out double endAzimuth);

        /// <summary>
        /// Refreshes the start distance along.
        /// </summary>
        /// <param name="notify">if set to <c>true</c> [notify].</param>
        void RefreshStartDistanceAlong(bool notify = true);

        /// <summary>
        /// Updates the specified updated start point.
        /// </summary>
        /// <param name="updatedStartPoint">The updated start point.</param>
        /// <param name="updatedAzimuth">The updated azimuth.</param>
        void Update(IPoint3 updatedStartPoint, double updatedAzimuth);

        /// <summary>
        /// Updates the index.
        /// </summary>
        /// <param name="index">The index.</param>
        void UpdateIndex(int index);

        /// <summary>
        /// Updates the start position.
        /// </summary>
        /// <param name="point">The point.</param>
        void UpdateStartPosition(IPoint3 point);
    }

    /// <summary>
    /// The interface for station equation data
    /// </summary>
    public interface IStationEquationData
    {
        /// <summary>
        /// Gets the infrastructure data mediator.
        /// </summary>
        /// <value>The infrastructure data mediator.</value>
        InfrastructureDataMediator InfrastructureDataMediator { get; }

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>The index.</value>
        int Index { get; }

        /// <summary>
        /// Updates the index.
        /// </summary>
        /// <param name="index">The index.</param>
        void UpdateIndex(int index);
    }

    /// <summary>
    /// Interface to encapuslate vertical construction definition data
    /// </summary>
    public interface IVerticalInfrastructureData
    {
        /// <summary>
        /// Gets the infrastructure data mediator.
        /// </summary>
        /// <value>The infrastructure data mediator.</value>
        InfrastructureDataMediator InfrastructureDataMediator { get; }

        /// <summary>
        /// Gets the end chainage.
        /// </summary>
        /// <value>The end chainage.</value>
        double EndChainage { get; }

        /// <summary>
        /// Gets the end height.
        /// </summary>
        /// <value>The end height.</value>
        double EndHeight { get; }

        /// <summary>
        /// Gets the grade in.
        /// </summary>
        /// <value>The grade in.</value>
        double GradeIn { get; }

        /// <summary>
        /// Gets the grade out.
        /// </summary>
        /// <value>The grade out.</value>
        double GradeOut { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has gap ahead.
        /// </summary>
        /// <value><c>true</c> if this instance has gap ahead; otherwise, <c>false</c>.</value>
        bool HasGapAhead { get; set; }

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>The index.</value>
        int Index { get; }

        /// <summary>
        /// Gets the start chainage.
        /// </summary>
        /// <value>The start chainage.</value>
        double StartChainage { get; }

        /// <summary>
        /// Gets the start height.
        /// </summary>
        /// <value>The start height.</value>
        double StartHeight { get; }

        /// <summary>
        /// Gets the vertical alignment segment.
        /// </summary>
        /// <value>The vertical alignment segment.</value>
        IVerticalAlignmentSegment VerticalAlignmentSegment { get; }

        /// <summary>
        /// Gets the kind of the vertical alignment segment.
        /// </summary>
        /// <value>The kind of the vertical alignment segment.</value>
        VerticalAlignmentSegmentKind VerticalAlignmentSegmentKind { get; }

        /// <summary>
        /// Gets the continuity components.
        /// </summary>
        /// <param name="endPoint">The end point.</param>
        /// <param name="gradeOut">The grade out.</param>
        void GetContinuityComponents(out IPoint3 endPoint, out double gradeOut);

        /// <summary>
        /// Refreshes the notifications.
        /// </summary>
        /// <param name="reset">if set to <c>true</c> [reset].</param>
        void RefreshNotifications(bool reset);

        /// <summary>
        /// Updates the specified updated start point.
        /// </summary>
        /// <param name="startPoint">The updated start point.</param>
        /// <param name="gradeIn">The grade in to the start point.</param>
        void Update(IPoint3 startPoint, double gradeIn);

        /// <summary>
        /// Updates the index.
        /// </summary>
        /// <param name="index">The index.</param>
        void UpdateIndex(int index);

        /// <summary>
        /// Updates the start position.
        /// </summary>
        /// <param name="chainage">The chainage.</param>
        /// <param name="height">The height.</param>
        void UpdateStartPosition(double chainage, double height);
    }

    /// <summary>
    /// The enumeration defines the applicable horizontal construction components
    /// </summary>
    [Flags]
    public enum ApplicableHorizontalConstructionComponents : uint
    {
        /// <summary>
        /// Equals 0
        /// </summary>
        None = 0,

        /// <summary>
        /// Start coordinates
        /// </summary>
        StartPosition = 1,

        /// <summary>
        /// End coordinates
        /// </summary>
        EndPosition = 2,

        /// <summary>
        /// Start chainage
        /// </summary>
        StartChainage = 4,

        /// <summary>
        /// End chainage
        /// </summary>
        EndChainage = 8,

        /// <summary>
        /// Start azimuth
        /// </summary>
        StartAzimuth = 16,

        /// <summary>
        /// End azimuth
        /// </summary>
        EndAzimuth = 32,

        /// <summary>
        /// Length
        /// </summary>
        Length = 64,

        /// <summary>
        /// DirectionKind
        /// </summary>
        DirectionKind = 128,

        /// <summary>
        /// Radius
        /// </summary>
        Radius = 256,

        /// <summary>
        /// Radius In
        /// </summary>
        RadiusIn = 512,

        /// <summary>
        /// Radius Out
        /// </summary>
        RadiusOut = 1024,

        /// <summary>
        /// Center Coordinate
        /// </summary>
        CenterPosition = 2048,

        /// <summary>
        /// Parameter
        /// </summary>
        Parameter = 4096,

        /// <summary>
        /// Delta(central) Azimuth
        /// </summary>
        DeltaAzimuth = 8192,

        /// <summary>
        /// Equals (uint)Max value
        /// </summary>
        All = uint.MaxValue
    }

    /// <summary>
    /// The enumeration defines the applicable vertical construction components
    /// </summary>
    [Flags]
    public enum ApplicableVerticalConstructionComponents : uint
    {
        /// <summary>
        /// Equals 0
        /// </summary>
        None = 0,

        /// <summary>
        /// Start chainage
        /// </summary>
        StartChainage = 1,

        /// <summary>
        /// Start height
        /// </summary>
        StartHeight = 2,

        /// <summary>
        /// Horizontal Length
        /// </summary>
        HorizontalLength = 4,

        // The vertical grade in
        GradeIn = 8,

        /// <summary>
        /// The vertical grade out
        /// </summary>
        GradeOut = 16,

        /// <summary>
        /// The vertical curve radius
        /// </summary>
        Radius = 32,

        /// <summary>
        /// The vertical curve kind e.g. sag or crest
        /// </summary>
        Kind = 64,

        /// <summary>
        /// The vertical curve p-parameter.
        /// </summary>
        ParameterP = 128,

        /// <summary>
        /// The vertical curve k-factor.
        /// </summary>
        FactorK = 256,

        /// <summary>
        /// End height
        /// </summary>
        EndHeight = 512,

        /// <summary>
        /// End chainage
        /// </summary>
        EndChainage = 1024,

        /// <summary>
        /// Equals (uint)Max value
        /// </summary>
        All = uint.MaxValue
    }

    /// <summary>
    /// The enumeration to define the horizontal alignemnt segment type
    /// </summary>
    public enum HorizontalAlignmentSegmentKind
    {
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Start point type
        /// </summary>
        Start,

        /// <summary>
        /// Straight line segment
        /// </summary>
        Straight,

        /// <summary>
        /// Curve segment
        /// </summary>
        Curve,

        /// <summary>
        /// ClothoidIn segment
        /// </summary>
        ClothoidIn,

        /// <summary>
        /// ClothoidOut segment
        /// </summary>
        ClothoidOut,

        /// <summary>
        /// Partial clothoid spiral segment
        /// </summary>
        ClothoidPartial,

        /// <summary>
        /// KlomoideIn segment
        /// </summary>
        CubicParabolaIn,

        /// <summary>
        /// KlomoideOut segment
        /// </summary>
        CubicParabolaOut,

        /// <summary>
        /// Partial cubic parabola (kloмоide) segment
        /// </summary>
        CubicParabolaPartial,

        /// <summary>
        /// BlossIn segment
        /// </summary>
        BlossIn,

        /// <summary>
        /// BlossOut segment
        /// </summary>
        BlossOut,

        /// <summary>
        /// Partial bloss spiral segment
        /// </summary>
        BlossPartial,

        /// <summary>
        /// End point type
        /// </summary>
        End,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Invalid = 1,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Line = 2,
        Geobase = 3,
        None = 4,
        Polyline = 5,
        Clothoid = 6,
        CubicParabola = 7,
        CubicSpiral = 8,
        Discontinuity = 9,
        Helix = 10,
        Arc = 11,
        Biquadratic = 12,
        Bloss = 13,
        Cosine = 14,
        EndPoint = 15,
        JapaneseCubic = 16,
        SineHalfWave = 17,
        Sinusoid = 18,

        // Name that 006 (Alrinor.Sprout.Windows.Components.Infrastructure) uses.
        PointOfInterest = 19,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Approach = 20,
        CurveUsingDeltaAndDistances = 21,
        Cusp = 22,
        Parabola = 23,
        Spiral = 24
    }

    /// <summary>
    /// The enumeration to define horizotal segment construction kind
    /// </summary>
    public enum HorizontalSegmentConstructionKind
    {
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Azimuth and Length
        /// </summary>
        AzimuthAndLength,

        /// <summary>
        /// Azimut and end chainage
        /// </summary>
        AzimuthAndEndChainage,

        /// <summary>
        /// End coordinates
        /// </summary>
        EndCoordinates,

        /// <summary>
        /// Radius and Length
        /// </summary>
        RadiusAndLength,

        /// <summary>
        /// Radius and Deflection Angle
        /// </summary>
        RadiusAndDeflectionAngle,

        /// <summary>
        /// Radius and End Chainage
        /// </summary>
        RadiusAndEndChainage,

        /// <summary>
        /// Radius and End Coordinates
        /// </summary>
        RadiusAndEndCoordinates,

        /// <summary>
        /// Radius, Length and End Coordinates
        /// </summary>
        RadiusLengthAndEndCoordinates,

        /// <summary>
        /// Centre point and End Coordinates
        /// </summary>
        CentrePointAndEndCoordinates,

        /// <summary>
        /// Parameter and Length
        /// </summary>
        ParameterAndLength,

        /// <summary>
        /// Parameter and End Chainage
        /// </summary>
        ParameterAndEndChainage,

        /// <summary>
        /// radius and parameter
        /// </summary>
        RadiusAndParameter,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        AlignToAlignment = 1,
        EndChainage = 2,
        FixedPointConnect = 3,
        FreeConnect = 4,
        FreeStartEndNormal = 5,
        FreeStartEndTangential = 6,
        FreeStartNormal = 7,
        FreeStartTangential = 8,
        HelixStartConstantRadius = 9,
        NormalizedParameter = 10,
        ParameterShapingConnect = 11,
        StraightRadialEndNormal = 12,
        TangentialCenters = 13,
        TransitionStartConstantRadius = 14,
        TransitionStartEndConstantRadius = 15,
        UnnormalizedParameter = 16
    }

    /// <summary>
    /// The enumeration defines the vertical segment type
    /// </summary>
    public enum VerticalAlignmentSegmentKind
    {
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Start point type
        /// </summary>
        Start = 1,

        /// <summary>
        /// Straight segment
        /// </summary>
        Straight = 2,

        /// <summary>
        /// Circular curve segment
        /// </summary>
        Curve = 3,

        /// <summary>
        /// Parabola curve segment
        /// </summary>
        Parabola = 4,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        None = 5,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Vbop = 6,
        Circular = 7,
        Parabolic = 8,

        // Name that 006 (Alrinor.Sprout.Windows.Components.Infrastructure) uses.
        CrossSection = 9,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        One = 10,
        Three = 11,
        Two = 12,
        ZeroTangent = 13
    }

    /// <summary>
    /// The enumeration to define the vertical curve direction: either Sag or Crest.
    /// </summary>
    public enum VerticalCurveKind
    {
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined,

        /// <summary>
        /// Vertical curve kind is Crest
        /// </summary>
        Crest,

        /// <summary>
        /// Vertical curve kind is Sag
        /// </summary>
        Sag,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Circular,
        Parabolic
    }

    /// <summary>
    /// The enumeration to define vertical segment construction kind
    /// </summary>
    public enum VerticalSegmentConstructionKind
    {
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined,

        /// <summary>
        /// Length And EndHeight
        /// </summary>
        LengthAndEndHeight,

        /// <summary>
        /// EndChainage And EndHeight
        /// </summary>
        EndChainageAndEndHeight,

        /// <summary>
        /// Length And Grade
        /// </summary>
        LengthAndGrade,

        /// <summary>
        /// EndChainage And Grade
        /// </summary>
        EndChainageAndGrade,

        /// <summary>
        /// Length And Grades
        /// </summary>
        LengthAndGrades,

        /// <summary>
        /// EndChainage And Grades
        /// </summary>
        EndChainageAndGrades,

        /// <summary>
        /// Parameter And EndHeight
        /// </summary>
        ParameterAndEndHeight,

        /// <summary>
        /// Radius And Length
        /// </summary>
        RadiusAndLength,

        /// <summary>
        /// Radius And EndChainage
        /// </summary>
        RadiusAndEndChainage,

        /// <summary>
        /// Radius And Grades
        /// </summary>
        RadiusAndGrades,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        ByGradeInGradeOut,
        ByGradeInLength,
        ByKGradeInGradeOut,
        ByKLength,
        ByPKGradeInGradeOut,
        ByPKLength,
        ByPointGradeInGradeOut,
        ByPointGradeInLength,
        ByRadius,
        ByRadiusLength,
        Unknown
    }

    /// <summary>
    /// The enumeration to define the alignment direction kind
    /// </summary>
    public enum DirectionKind
    {
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined,

        /// <summary>
        /// Left 
        /// </summary>
        Left,

        /// <summary>
        /// Right 
        /// </summary>
        Right,

        // Name that 097 (Alrinor.Sprout.Windows.Components) uses.
        FromAzimuths
    }

    /// <summary>
    /// The enumeration to define the cross section point construction kind
    /// </summary>
    public enum CrossSectionPointConstructionKind
    {
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined,

        /// <summary>
        /// Offsets are defined
        /// </summary>
        Offsets,

        /// <summary>
        /// Horizontal offset and slope are defiend
        /// </summary>
        OffsetAndSlope,

        /// <summary>
        /// Cut fill slope is defined
        /// </summary>
        CutFillSlope,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Bed,
        Body,
        BuildingSite,
        DefinedByGrid,

        // Names that 006 (Alrinor.Sprout.Windows.Components.Infrastructure) uses.
        FromBelow,
        Between
    }

    /// <summary>
    /// The interface for slope staking point definition
    /// </summary>
    public interface ICrossSectionConstructionPointData
    {
        /// <summary>
        /// Gets the absolute horizontal offset.
        /// </summary>
        /// <value>The absolute horizontal offset.</value>
        double AbsoluteHorizontalOffset { get; }

        /// <summary>
        /// Gets the absolute vertical offset.
        /// </summary>
        /// <value>The absolute vertical offset.</value>
        double AbsoluteVerticalOffset { get; }

        /// <summary>
        /// Gets or sets the kind of the construction.
        /// </summary>
        /// <value>The kind of the construction.</value>
        CrossSectionPointConstructionKind ConstructionKind { get; set; }

        /// <summary>
        /// Gets the cross section.
        /// </summary>
        /// <value>The cross section.</value>
        ICrossSection CrossSection { get; }

        /// <summary>
        /// Gets the cross section template.
        /// </summary>
        /// <value>The cross section template.</value>
        ICrossSectionTemplate CrossSectionTemplate { get; }

        /// <summary>
        /// Gets the cross section component template.
        /// </summary>
        /// <value>The cross section component template.</value>
        ICrossSectionComponentTemplate CrossSectionComponentTemplate { get; }

        /// <summary>
        /// Gets the cross section construction point.
        /// </summary>
        /// <value>The cross section construction point.</value>
        ICrossSectionConstructionPoint CrossSectionConstructionPoint { get; }

        /// <summary>
        /// Gets the horizontal offset.
        /// </summary>
        /// <value>The horizontal offset.</value>
        double HorizontalOffset { get; }

        /// <summary>
        /// Gets the index cross section construction point.
        /// </summary>
        /// <value>The index cross section construction point.</value>
        int IndexCrossSectionConstructionPoint { get; }

        /// <summary>
        /// Gets the infrastructure data mediator.
        /// </summary>
        /// <value>The infrastructure data mediator.</value>
        InfrastructureDataMediator InfrastructureDataMediator { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is virtual.
        /// </summary>
        /// <value><c>true</c> if this instance is virtual; otherwise, <c>false</c>.</value>
        bool IsVirtual { get; }

        /// <summary>
        /// Gets or sets the point id.
        /// </summary>
        /// <value>The point id.</value>
        string PointId { get; set; }

        /// <summary>
        /// Gets or sets the predecessor.
        /// </summary>
        /// <value>The predecessor.</value>
        ICrossSectionConstructionPointData Predecessor { get; set; }

        /// <summary>
        /// Gets or sets the reference.
        /// </summary>
        /// <value>The reference.</value>
        ICrossSectionConstructionPointData Reference { get; set; }

        /// <summary>
        /// Gets or sets the sibling.
        /// </summary>
        /// <value>The sibling.</value>
        ICrossSectionConstructionPointData Sibling { get; set; }

        /// <summary>
        /// Gets the slope.
        /// </summary>
        /// <value>The slope.</value>
        double Slope { get; }

        /// <summary>
        /// Gets or sets the successor.
        /// </summary>
        /// <value>The successor.</value>
        ICrossSectionConstructionPointData Successor { get; set; }

        /// <summary>
        /// Gets the vertical offset.
        /// </summary>
        /// <value>The vertical offset.</value>
        double VerticalOffset { get; }

        /// <summary>
        /// Updates the use status.
        /// </summary>
        void UpdateUseStatus();

        /// <summary>
        /// Updates the by reference.
        /// </summary>
        void UpdateByReference();

        /// <summary>
        /// Updates the index.
        /// </summary>
        /// <param name="index">The index to set.</param>
        void UpdateIndex(int index);

        /// <summary>
        /// Updates the public references.
        /// </summary>
        void UpdatePublicReferences();

        /// <summary>
        /// Updates the side slope definition.
        /// </summary>
        void UpdateSideSlopeDefinition();
    }
}
