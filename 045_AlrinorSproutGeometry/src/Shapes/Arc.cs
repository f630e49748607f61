using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Evaluators;
using Alrinor.Sprout.Math;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geometry.Shapes
{
    /// <summary>
    ///     A simple circular arc.
    /// </summary>
    [Serializable]
    public class Arc : ArcBase
    {
        /// <summary>
        ///     The handle for serialization; [B]ulge.
        /// </summary>
        [DataMember(Name = "b")]
        private double bulge;

        /// <summary>
        ///     The handle for serialization; [C]enter [P]oint.
        /// </summary>
        [DataMember(Name = "c")]
        private IPoint3 center;

        /// <summary>
        ///     The construction info 
        /// </summary>
        [DataMember(Name = "ci")]
        private readonly ConstructionInfo constructionInfo;

        /// <summary>
        ///     The handle for serialization; [E]nd [P]oint
        /// </summary>
        [DataMember(Name = "e")]
        private IPoint3 end;

        /// <summary>
        ///     The handle for serialization; [M]id [P]oint
        /// </summary>
        [DataMember(Name = "m")]
        private IPoint3 mid;

        /// <summary>
        ///     The handle for serialization; [N]ormal [V]ector3D.
        /// </summary>
        [DataMember(Name = "n")]
        private Vector3D normal;

        /// <summary>
        ///     The handle for serialization.
        /// </summary>
        [DataMember( Name = "r" )]
        private double radius;

        /// <summary>
        ///     The handle for serialization [Angle].
        /// </summary>
        [DataMember( Name = "sa" )]
        private double sectorAngle;

        /// <summary>
        ///     The handle for serialization [S]tart [P]oint.
        /// </summary>
        [DataMember(Name = "s")]
        private IPoint3 start;

        /// <summary>
        ///     The handle for serialization [Angle].
        /// </summary>
        [DataMember( Name = "a0" )]
        private double startAngle;

        /// <summary>
        ///     Initializes a new instance of the <see cref="Arc"/> class.
        /// </summary>
        /// <param name="start">The start point.</param>
        /// <param name="center">The center point.</param>
        /// <param name="end">The end point.</param>
        /// <param name="clockwise">Clockwise direction.</param>
        /// <param name="dimension">The dimension.</param>
        public Arc( IPoint3 start, IPoint3 center, IPoint3 end, bool clockwise, DimensionKind dimension = DimensionKind.XYZ ) : base( dimension )
        {
            // We need to initialize these manually since we can't rely on Initialize handler being called.
            this.bulge = double.NaN;
            this.startAngle = double.NaN;

            // Set
            if( start == null )
            {
                throw new ArgumentNullException( nameof( start ) );
            }

            if( center == null )
            {
                throw new ArgumentNullException( nameof( center ) );
            }

            if( end == null )
            {
                throw new ArgumentNullException( nameof( end ) );
            }

            this.start = start;
            this.center = center;
            this.end = end;
            this.constructionInfo = clockwise ? ConstructionInfo.StartCenterEndCw : ConstructionInfo.StartCenterEndCcw;

            // directionUnitZ is always true here, so clockwise is judged looking down +Z, whatever
            // way the computed normal points.
            this.FromStartCenterEnd( clockwise, true );
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Arc"/> class.
        /// </summary>
        /// <param name="start">The start point.</param>
        /// <param name="mid">A mid point.</param>
        /// <param name="end">The end point.</param>
        /// <param name="dimension">The dimension.</param>
        public Arc( IPoint3 start, IPoint3 mid, IPoint3 end, DimensionKind dimension = DimensionKind.XYZ ) : base( dimension )
        {
            // We need to initialize these manually since we can't rely on the Unmarshaled handler being called.
            this.bulge = double.NaN;
            this.startAngle = double.NaN;

            // Set
            if( start == null )
            {
                throw new ArgumentNullException( nameof( start ) );
            }

            if( mid == null )
            {
                throw new ArgumentNullException( nameof( mid ) );
            }

            if( end == null )
            {
                throw new ArgumentNullException( nameof( end ) );
            }

            this.start = start;
            this.mid = mid;
            this.end = end;
            this.constructionInfo = ConstructionInfo.StartMidEnd;

            this.FromStartMidEnd( this.mid );
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Arc"/> class.
        /// </summary>
        /// <param name="normal">The normal.</param>
        /// <param name="center">The center.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="startAngle">The start angle.</param>
        /// <param name="sectorAngle">The sector angle.</param>
        /// <param name="dimension">The dimension.</param>
        public Arc( Vector3D normal, IPoint3 center, double radius, double startAngle, double sectorAngle, DimensionKind dimension = DimensionKind.XYZ ) :
            base( dimension )
        {
            // We need to initialize these manually since we can't rely on the Unmarshaled handler being called.
            this.bulge = double.NaN;
            this.startAngle = double.NaN;

            // Set
            if( normal.Equals( Vector3D.Zero ) )
            {
                throw new ArgumentException( Resources.NormalCanNotBeZeroVector, nameof( normal ) );
            }

            if( center == null )
            {
                throw new ArgumentNullException( nameof( center ) );
            }

            // The zero-vector check above must run first, because normalizing a zero vector has no
            // direction.
            Vector3D.Normalize( ref normal, out this.normal );

            this.center = center;
            this.radius = radius;
            // The start angle is wrapped to one turn, and the sector angle to the two-pi range
            // used throughout. Sector angles are signed, and GetReversed passes a negated one back
            // in here.
            this.startAngle = MathUtil.WrapAngle( startAngle );
            this.sectorAngle = MathUtil.WrapAngleTwoPi( sectorAngle );
            this.constructionInfo = ConstructionInfo.CenterRadiusStartAngleSectorAngle;

            this.FromAngles();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Arc"/> class.
        /// </summary>
        /// <param name="normal">The normal.</param>
        /// <param name="start">The start.</param>
        /// <param name="center">The center.</param>
        /// <param name="end">The end.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="sectorAngle">The sector angle.</param>
        /// <param name="dimension">The dimension.</param>
        public Arc( Vector3D normal, IPoint3 start, IPoint3 center, IPoint3 end, double radius, double sectorAngle, DimensionKind dimension = DimensionKind.XYZ ) : base( dimension )
        {
            // We need to initialize these manually since we can't rely on the StreamingContext handler being called.
            this.bulge = double.NaN;
            this.startAngle = double.NaN;

            // Set
            if( normal.Equals( Vector3D.Zero ) )
            {
                throw new ArgumentException( Resources.NormalCanNotBeZeroVector, nameof( normal ) );
            }

            if( start == null )
            {
                throw new ArgumentNullException( nameof( start ) );
            }

            if( center == null )
            {
                throw new ArgumentNullException( nameof( center ) );
            }

            if( end == null )
            {
                throw new ArgumentNullException( nameof( end ) );
            }
            
            Vector3D.Normalize( ref normal, out this.normal );

            this.start = start;
            this.center = center;
            this.end = end;
            this.radius = radius;
            this.sectorAngle = MathUtil.WrapAngleTwoPi( sectorAngle );
            this.constructionInfo = ConstructionInfo.StartCenterEndRadiusSectorAngle;

            // This constructor stores the given values without deriving anything. A non-positive
            // radius collapses start and end onto center, matching the degenerate state used
            // elsewhere.
            if( radius <= 0 )
            {
                this.start = this.end = center;
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Arc"/> class.
        /// </summary>
        /// <param name="normal">The normal.</param>
        /// <param name="start">The start point.</param>
        /// <param name="end">The end point.</param>
        /// <param name="bulge">The bulge.</param>
        /// <param name="dimension">The dimension.</param>
        /// <exception cref="System.ArgumentException">@NormalCanNotBeZeroVector - normal</exception>
        /// <exception cref="System.ArgumentNullException">start - start</exception>
        public Arc( Vector3D normal, IPoint3 start, IPoint3 end, double bulge, DimensionKind dimension = DimensionKind.XYZ ) : base( dimension )
        {
            // We need to initialize these manually since we can't rely on the Unmarshaled handler being called.
            this.bulge = double.NaN;
            this.startAngle = double.NaN;

            // Set
            if( normal.Equals( Vector3D.Zero ) )
            {
                throw new ArgumentException( Resources.NormalCanNotBeZeroVector, nameof( normal ) );
            }

            if( start == null )
            {
                throw new ArgumentNullException( nameof( start ) );
            }

            if( end == null )
            {
                throw new ArgumentNullException( nameof( end ) );
            }

            Vector3D.Normalize( ref normal, out this.normal );

            this.start = start;
            this.end = end;
            this.bulge = bulge;
            this.constructionInfo = ConstructionInfo.StartEndBulge;

            this.FromStartEndBulge();
        }

        /// <summary>
        ///     Gets the center of the underlying circle.
        /// </summary>
        /// <value>The center.</value>
        public override IPoint3 Center
        {
            get
            {
                return this.center;
            }
        }

        /// <summary>
        ///     Gets the <see cref="IPoint3" /> indicating the end of a curve.
        /// </summary>
        /// <value>The end point.</value>
        public override IPoint3 End
        {
            get
            {
                return this.end;
            }
        }

        /// <summary>
        ///     Gets the end angle.
        /// </summary>
        /// <value>The end angle.</value>
        public double EndAngle => this.StartAngle + this.sectorAngle;

        /// <summary>
        ///     Gets the middle point.
        /// </summary>
        /// <value>The mid.</value>
        public IPoint3 Mid
        {
            get
            {
                return this.mid;
            }
        }

        /// <summary>
        ///     Gets the normal vector associated with the spatial coordinates of this point or position.
        /// </summary>
        /// <value>The normal.</value>
        public override Vector3D Normal
        {
            get
            {
                return this.normal;
            }
        }

        /// <summary>
        ///     Gets the radius.
        /// </summary>
        /// <value>The radius.</value>
        public override double Radius
        {
            get
            {
                return this.radius;
            }
        }

        /// <summary>
        ///     Sector angle in respect to the <see cref="Normal" />.
        /// </summary>
        /// <value>The sector angle.</value>
        public override double SectorAngle
        {
            get
            {
                return this.sectorAngle;
            }
        }

        /// <summary>
        ///     Gets the <see cref="IPoint3" /> indicating the start of a curve.
        /// </summary>
        /// <value>The start point.</value>
        public override IPoint3 Start
        {
            get
            {
                return this.start;
            }
        }

        /// <summary>
        ///     Gets the start angle.
        /// </summary>
        /// <value>The start angle.</value>
        public double StartAngle
        {
            get
            {
                if( !double.IsNaN( this.startAngle ) )
                {
                    return this.startAngle;
                }

                // When the angle is not cached, it is measured from the reference axis (UnitX
                // mapped into the normal's frame) to the start vector. The same frame is used by
                // FromAngles, so both agree.
                if( this.start != null && this.center != null )
                {
                    Vector3D end, center;
                    Vector3D angle;

                    Point3.ToVector3( this.center, out center );
                    Point3.ToVector3( this.start, out end );

                    Vector3D referenceVector = Vector3D.Transform( Vector3D.UnitX, Quaternion4D.CreateFromVectors( Vector3D.UnitZ, this.normal ) );

                    Vector3D.Subtract( ref end, ref center, out angle );
                    return Vector3D.AngleBetween( referenceVector, angle, this.normal );
                }

                // Without start or center no angle can be measured, so NaN is returned rather than
                // throwing.
                return double.NaN;
            }
        }

        /// <summary>
        ///     Returns an enumeration (in the order of appearance) of the control point vertices required to construct the
        ///     <see cref="ICurve" />.
        /// </summary>
        /// <returns>An enumeration of the control point vertices.</returns>
        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            switch( this.constructionInfo )
            {
                case ConstructionInfo.StartCenterEndCw:
                case ConstructionInfo.StartCenterEndCcw:
                case ConstructionInfo.StartCenterEndRadiusSectorAngle:
                    yield return this.start;
                    yield return this.center;
                    yield return this.end;
                    break;
                case ConstructionInfo.CenterRadiusStartAngleSectorAngle:
                    // Only the center is a control vertex here. Start and end are derived from the
                    // angles.
                    yield return this.center;
                    break;
                case ConstructionInfo.StartEndBulge:
                    yield return this.start;
                    yield return this.end;
                    break;
                case ConstructionInfo.StartMidEnd:
                    yield return this.start;
                    yield return this.mid;
                    yield return this.end;
                    break;
            }
        }

        /// <summary>
        ///     Gets the reversed.
        /// </summary>
        /// <returns>ICurve.</returns>
        public override ICurve GetReversed()
        {
            switch( this.constructionInfo )
            {
                case ConstructionInfo.StartCenterEndCw:
                    return new Arc( this.end, this.center, this.start, clockwise: false, dimension: this.Dimension );
                case ConstructionInfo.StartCenterEndCcw:
                    return new Arc( this.end, this.center, this.start, clockwise: true, dimension: this.Dimension );
                case ConstructionInfo.StartMidEnd:
                    // The same mid point still lies on the reversed arc, so only the ends swap.
                    return new Arc( this.end, this.mid, this.start, this.Dimension );
                case ConstructionInfo.CenterRadiusStartAngleSectorAngle:
                    // Reversal swaps start and end: it begins at the old end angle and sweeps the
                    // negated sector back to the old start.
                    return new Arc( this.normal, this.center, this.radius, this.EndAngle, -this.sectorAngle, this.Dimension );
                case ConstructionInfo.StartCenterEndRadiusSectorAngle:
                    return new Arc( this.normal, this.end, this.center, this.start, this.radius, -this.sectorAngle, this.Dimension );
                case ConstructionInfo.StartEndBulge:
                    // Negating the bulge keeps the same center side once start and end are
                    // swapped.
                    return new Arc( this.normal, this.end, this.start, -this.bulge, this.Dimension );
                default:
                    return null;
            }
        }

        /// <summary>
        ///     Removes equal control points. The degenerate parts of a shape ought to be repaired when the keyword arguments indicate it.
        /// </summary>
        /// <param name="point">The point to look for.</param>
        /// <param name="equalityComparer">The equality comparer implementation used in determining equality.</param>
        /// <returns>The result.</returns>
        public override IShape RemovePoint( IPoint3 point, IEqualityComparer<IPoint3> equalityComparer )
        {
            if( point == null )
            {
                return this;
            }

            if( equalityComparer == null )
            {
                throw new ArgumentNullException( nameof( equalityComparer ) );
            }

            // Check out our control vertices
            if( !this.GetConstructionVertices().Contains( point, equalityComparer) )
            {
                return this;
            }

            // Modify ourselves or return a new shape
            switch( this.constructionInfo )
            {
                case ConstructionInfo.StartCenterEndCw:
                case ConstructionInfo.StartCenterEndCcw:
                case ConstructionInfo.StartCenterEndRadiusSectorAngle:
                {
                    bool sp = equalityComparer.Equals( this.start, point );
                    bool cp = equalityComparer.Equals( this.center, point );
                    bool ep = equalityComparer.Equals( this.end, point );

                    // When removing a point would leave fewer than two distinct vertices, the
                    // result is the remaining point or null rather than an arc.
                    if( sp && ep )
                    {
                        return null;
                    }

                    if( sp )
                    {
                        return this.end;
                    }

                    if( ep )
                    {
                        return this.start;
                    }

                    // Without its center the arc collapses to the straight chord between start and
                    // end.
                    if( cp )
                    {
                        return new LineSegment( this.start, this.end, this.Dimension );
                    }

                    break;
                }
                case ConstructionInfo.StartEndBulge:
                {
                    bool sp = equalityComparer.Equals( this.start, point );
                    bool ep = equalityComparer.Equals( this.end, point );

                    if( sp && ep )
                    {
                        return null;
                    }

                    if( sp )
                    {
                        return this.end;
                    }

                    if( ep )
                    {
                        return this.start;
                    }

                    break;
                }
                case ConstructionInfo.StartMidEnd:
                {
                    bool sp = equalityComparer.Equals( this.start, point );
                    bool mp = equalityComparer.Equals( this.mid, point );
                    bool ep = equalityComparer.Equals( this.end, point );

                    // When all three points coincide, nothing remains to keep.
                    if( sp && mp && ep )
                    {
                        return null;
                    }

                    if( sp && mp )
                    {
                        return this.end;
                    }

                    if( sp && ep )
                    {
                        return this.mid;
                    }

                    if( mp && ep )
                    {
                        return this.start;
                    }

                    if( mp )
                    {
                        return new LineSegment( this.start, this.end, this.Dimension );
                    }

                    if( ep )
                    {
                        return new LineSegment( this.start, this.mid, this.Dimension );
                    }

                    if( sp )
                    {
                        return new LineSegment( this.mid, this.end, this.Dimension );
                    }

                    break;
                }
            }

            // This is reached only for construction kinds with no removable vertex, such as a
            // center-only arc.
            return null;
        }

        /// <summary>
        ///     Transforms <see cref="Arc" /> by the specified context.
        /// </summary>
        /// <param name="transform">The transform.</param>
        /// <param name="context">The context.</param>
        public override void Transform( ref Matrix4D transform, TransformationContext context )
        {
            // The context records visited shapes, so an arc shared by several parents is
            // transformed only once.
            if( context != null && !context.Add( this ) )
            {
                return;
            }

            this.ClearCache();

            if( this.start != null && this.end != null )
            {
                // Transformed endpoints invalidate the cached angle and bulge. Both are reset to
                // NaN so StartAngle recomputes from the new points.
                this.startAngle = this.bulge = double.NaN;

                if( this.constructionInfo == ConstructionInfo.StartMidEnd )
                {
                    if( this.mid != null )
                    {
                        this.start.Transform( ref transform, context );
                        this.mid.Transform( ref transform, context );
                        this.end.Transform( ref transform, context );

                        // After transforming, the arc is rebuilt from three points. From then on
                        // start, mid and end define it, even for other construction kinds.
                        this.FromStartMidEnd( this.mid );
                    }
                }
                else
                {
                    if( this.center != null )
                    {
                        // The on-arc midpoint must be taken before start and end move, because the
                        // evaluator reads the current center, radius and sector angle. Afterwards
                        // the arc is refitted through three points, which also handles non-uniform
                        // transforms.
                        ArcEvaluator arc = new ArcEvaluator( this );

                        Vector3D on;
                        arc.Evaluate( this.sectorAngle / 2, out on );

                        IPoint3 midPoint = this.center.Clone( on.X, on.Y, on.Z, this.center.GetDimension() );

                        this.start.Transform( ref transform, context );
                        midPoint.Transform( ref transform, context );
                        this.end.Transform( ref transform, context );

                        this.FromStartMidEnd( midPoint );

                        if( this.constructionInfo == ConstructionInfo.StartEndBulge )
                        {
                            this.bulge = -System.Math.Tan( this.sectorAngle / 4 );
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Transforms <see cref="Arc" /> by the specified context.
        /// </summary>
        /// <param name="shapeTransform">The shape transform.</param>
        /// <param name="context">The context.</param>
        /// <returns><b>false</b> if a control point could not be transformed; otherwise <b>true</b>.</returns>
        public override bool Transform( IShapeTransform shapeTransform, TransformationContext context )
        {
            if( context != null && !context.Add( this ) )
            {
                // A shape already visited counts as success, so shared arcs do not fail the whole
                // transformation.
                return true;
            }

            this.ClearCache();

            if( this.start != null && this.end != null )
            {
                this.startAngle = this.bulge = double.NaN;

                if( this.constructionInfo == ConstructionInfo.StartMidEnd )
                {
                    if( this.mid != null )
                    {
                        // Points are transformed one by one. An early false leaves the points
                        // already moved in their new positions, with no refit.
                        if( !this.start.Transform( shapeTransform, context ) )
                        {
                            return false;
                        }

                        if( !this.mid.Transform( shapeTransform, context ) )
                        {
                            return false;
                        }

                        if( !this.end.Transform( shapeTransform, context ) )
                        {
                            return false;
                        }

                        this.FromStartMidEnd( this.mid );
                    }
                }
                else
                {
                    if( this.center != null )
                    {
                        ArcEvaluator arc = new ArcEvaluator( this );

                        Vector3D on;
                        arc.Evaluate( this.sectorAngle / 2, out on );

                        IPoint3 midPoint = this.center.Clone( on.X, on.Y, on.Z, this.center.GetDimension() );

                        if( !this.start.Transform( shapeTransform, context ) )
                        {
                            return false;
                        }

                        if( !midPoint.Transform( shapeTransform, context ) )
                        {
                            return false;
                        }

                        if( !this.end.Transform( shapeTransform, context ) )
                        {
                            return false;
                        }

                        this.FromStartMidEnd( midPoint );

                        if( this.constructionInfo == ConstructionInfo.StartEndBulge )
                        {
                            this.bulge = -System.Math.Tan( this.sectorAngle / 4 );
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        ///     Re-constructs the shape's control points based on the underlying construction method. This method is used after transformations that require
        ///     an update to the instance in providing consistency with the coordinates; i.e. it is not necessarily affine-transform-preserving. Also the
        ///     method is useful if our on-the-wire dataset is modified and we need to synchronize the control points.
        /// </summary>
        /// <returns><b>true</b> if successful</returns>
        public override bool ReConstruct()
        {
            switch( this.constructionInfo )
            {
                case ConstructionInfo.StartCenterEndCw:
                    if( this.start != null && this.center != null && this.end != null )
                    {
                        // The stored kind supplies the direction that the constructor's flag gave,
                        // so a rebuild reproduces the original sense.
                        this.FromStartCenterEnd( clockwise: true, directionUnitZ: true );
                    }

                    this.ClearCache();
                    return true;
                case ConstructionInfo.StartCenterEndCcw:
                    if( this.start != null && this.center != null && this.end != null )
                    {
                        this.FromStartCenterEnd( clockwise: false, directionUnitZ: true );
                    }

                    this.ClearCache();
                    return true;
                case ConstructionInfo.StartMidEnd:
                    if( this.start != null && this.mid != null && this.end != null )
                    {
                        this.FromStartMidEnd( this.mid );
                    }

                    this.ClearCache();
                    return true;
                case ConstructionInfo.CenterRadiusStartAngleSectorAngle:
                    // Rebuilding from angles needs only the center. Radius, start angle and sector
                    // angle are stored values.
                    if( this.center != null )
                    {
                        this.FromAngles();
                    }

                    this.ClearCache();
                    return true;
                case ConstructionInfo.StartEndBulge:
                    if( this.start != null && this.end != null )
                    {
                        this.FromStartEndBulge();
                    }

                    this.ClearCache();
                    return true;
            }

            // Kinds without a rebuild path, such as StartCenterEndRadiusSectorAngle, report
            // success unchanged and do not clear the cache.
            return true;
        }

        /// <summary>
        ///     Obtains information about normal, radius and sector angle from other geometric properties.
        /// </summary>
        /// <param name="dimension">The dimension of the shape in question.</param>
        /// <param name="start">The start.</param>
        /// <param name="center">The center.</param>
        /// <param name="end">The end.</param>
        /// <param name="clockwise">Clockwise.</param>
        /// <param name="directionUnitZ">Whether the direction is judged relative to the unit Z axis.</param>
        /// <param name="normal">The normal.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="sectorAngle">The sector angle.</param>
        internal static void FromStartCenterEnd(DimensionKind dimension, IPoint3 start, IPoint3 center, IPoint3 end, bool clockwise, bool directionUnitZ, out Vector3D normal, out double radius, out double sectorAngle)
        {
            // Get the reference vectors
            Vector3D start3D = Point3.ToVector3( start );
            Vector3D center3D = Point3.ToVector3( center );
            Vector3D end3D = Point3.ToVector3( end );

            // Enforce coplanarity of involved points if the arc is within XYZ
            if( (dimension == DimensionKind.XYZ) && (center.GetDimension() != DimensionKind.XYZ) && (start.GetDimension() != DimensionKind.XY) && (end.GetDimension() != DimensionKind.XY) )
            {
                // Here the center's Z is not trusted, so it is placed halfway between the endpoint
                // heights to keep the three points coplanar.
                center3D.Z = (start3D.Z + end3D.Z)/2;
            }

            //HACKHACK: we need some old behavior here
            if( double.IsNaN( center3D.Z ) )
            {
                center3D.Z = (start3D.Z + end3D.Z)/2;
            }

            // Create major vectors
            Vector3D startVector;
            Vector3D.Subtract( ref start3D, ref center3D, out startVector );

            //HACKHACK: we need some old behavior here
            if( double.IsNaN( startVector.Z ) )
            {
                startVector.Z = 0;
            }

            Vector3D endVector;
            Vector3D.Subtract( ref end3D, ref center3D, out endVector );

            //HACKHACK: we need some old behavior here
            if( double.IsNaN( endVector.Z ) )
            {
                endVector.Z = 0;
            }

            bool isStartEqualToEnd = Point3.AreEqual( start, end );

            // Get the lengths of the vectors
            double startVectorLength = startVector.Length();
            double endVectorLength = endVector.Length();

            // If the lengths are not null and the vectors are not parallel
            if( startVectorLength > 0 && endVectorLength > 0 &&
                (isStartEqualToEnd || !Vector3D.AreStrictParallel( ref startVector, ref endVector, 1e-12 )) )
            {
                // Get the radius as average between the lengths of the vectors
                radius = (startVectorLength + endVectorLength)/2;

                // Get the normal using the cross product
                Vector3D.Cross( ref startVector, ref endVector, out normal );

                // If the cross product is zero vector
                if( normal.Equals( Vector3D.Zero ) )
                {
                    // Check if it points in Z direction, otherwise reverse the normal
                    normal = (Vector3D.AngleBetween( startVector, endVector, Vector3D.UnitZ ) > 0) ? Vector3D.UnitZ : -Vector3D.UnitZ;
                }
                else
                {
                    Vector3D.Normalize(ref normal, out normal);
                }

                // Get the sector angle based on the start, center and end points
                sectorAngle = (isStartEqualToEnd) ? 2*System.Math.PI : Vector3D.AngleBetween( startVector, endVector, normal );

                // If we are forcing a unit Z direction, then we need to check the normal and reverse the direction if it points against unit Z.
                if( directionUnitZ && (Vector3D.Dot( normal, Vector3D.UnitZ ) < 0) )
                {
                    clockwise = !clockwise;
                }

                // If the sector angle should be negative, update it accordingly
                if( clockwise && sectorAngle > 0 && !isStartEqualToEnd )
                {
                    sectorAngle -= 2*System.Math.PI;
                }

                return;
            }

            // Zero-length or strictly parallel non-closed vectors leave the arc undefined. The
            // outputs are set to radius 0 and NaN sector angle and normal, so callers can detect
            // this.
            radius = 0;
            sectorAngle = double.NaN;
            normal = Vector3D.NaN;
        }

        /// <summary>
        ///     Internal handling for visitor method.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        protected internal override Shape Accept( ShapeVisitor visitor )
        {
            return visitor.VisitArc( this );
        }

        /// <summary>
        ///     Updates the internal data based on the angles which construct this instance.
        /// </summary>
        private void FromAngles()
        {
            if( this.radius > 0 )
            {
                Vector3D center;
                Point3.ToVector3( this.center, out center );

                // UnitX is mapped into the plane of the normal to give the zero-angle axis. The
                // cross product below completes a right-handed in-plane basis, so positive angles
                // turn counterclockwise about the normal.
                Vector3D referenceVector = Vector3D.Transform( Vector3D.UnitX, Quaternion4D.CreateFromVectors( Vector3D.UnitZ, this.normal ) );

                Vector3D referenceCross;
                Vector3D.Cross( ref this.normal, ref referenceVector, out referenceCross );

                Vector3D.Lengthen( ref referenceVector, this.radius, out referenceVector );
                Vector3D.Lengthen( ref referenceCross, this.radius, out referenceCross );

                this.start = new Point3( center + System.Math.Cos( this.startAngle ) * referenceVector + System.Math.Sin( this.startAngle ) * referenceCross, DimensionKind.XYZ );

                // This angle is not wrapped, because cos and sin accept any range. Example: start
                // angle 3π/2 plus sector π/2 gives 2π, the same point as 0.
                double end = this.startAngle + this.sectorAngle;

                this.end = new Point3( center + System.Math.Cos( end ) * referenceVector + System.Math.Sin( end ) * referenceCross, DimensionKind.XYZ );
                return;
            }

            // A non-positive radius collapses every point onto the center, and the NaN sector
            // angle marks the arc as degenerate.
            this.sectorAngle = double.NaN;
            this.start = this.mid = this.end = this.center;
        }

        /// <summary>
        ///     Updates the internal data based on the start/center/end points which construct this instance.
        /// </summary>
        /// <param name="clockwise">Direction of the curve.</param>
        /// <param name="directionUnitZ">Whether the direction is judged relative to the unit Z axis.</param>
        private void FromStartCenterEnd( bool clockwise, bool directionUnitZ )
        {
            FromStartCenterEnd( this.Dimension, this.start, this.center, this.end, clockwise, directionUnitZ, out this.normal, out this.radius, out this.sectorAngle );
        }

        /// <summary>
        ///     Updates the internal data based on the bulge; the ratio of the sagitta (the "height of the curve") to half of the chord.
        ///     Its magnitude is limited to 1 (a half circle), and negative bulge values (b &lt; 0) reverse the direction.
        /// </summary>
        private void FromStartEndBulge()
        {
            // A zero bulge would make sg zero and divide by zero in the radius formula, so that
            // case is handled separately.
            if( !MathPrecision.AlmostZero( this.bulge ) )
            {
                Vector3D start, end;
                Point3.ToVector3( this.start, out start );
                Point3.ToVector3( this.end, out end );

                Vector3D chord;
                Vector3D.Subtract( ref end, ref start, out chord );

                double chordLength = chord.Length();
                // The bulge magnitude is clamped to 1, so arcs never exceed a half circle. The
                // sign is read from this.bulge separately below.
                double b = System.Math.Min( System.Math.Abs( this.bulge ), 1.0 );
                double sg = chordLength * 0.5 * b;
                // This is the radius from the sagitta and half chord, r = ((c/2)² + s²) / (2s).
                // Example: chord 2 and bulge 1 give s = 1, so r = (1 + 1) / 2 = 1.
                this.radius = ((chordLength * chordLength * 0.25) + (sg * sg)) * 0.5 / sg;

                // Despite the name, this is the full sector angle: the included angle is
                // 4·atan(b). Example: b = 1 gives 4·atan(1) = π, a half circle, and b = 0.5 gives
                // about 1.855 rad.
                double halfTheta = 4.0 * System.Math.Atan( b );
                // This is the angle between the chord and the start-to-center direction in the
                // isosceles triangle formed by start, end and center, (π − θ)/2. Example: θ = π
                // gives 0, which puts the center on the chord.
                double angleTheta = (System.Math.PI - halfTheta) / 2.0;

                // The chord direction is rescaled to radius length, so rotating it about the
                // normal and adding it to start lands on the center.
                Vector3D.Lengthen( ref chord, this.radius, out chord );

                // The rotation sign follows the bulge sign, so negative bulges place the center on
                // the other side of the chord and produce a positive sector angle.
                var rotation = Quaternion4D.CreateFromAxisAngle( this.normal, (this.bulge < 0 ? angleTheta : -angleTheta) );
                var transformed = Vector3D.Transform( chord, rotation );

                this.center = new Point3( start + transformed, DimensionKind.XYZ );
                this.sectorAngle = (this.bulge < 0) ? halfTheta : -halfTheta;
                return;
            }

            // A near-zero bulge degenerates to a straight span with radius 0 and a NaN sector
            // angle. The center is put at the chord midpoint so it is never left null.
            this.radius = 0;
            this.sectorAngle = double.NaN;
            this.center = new Point3( new Segment3( this.start, this.end ).MidPoint, DimensionKind.XYZ );
        }

        /// <summary>
        ///     Updates the internal data based on the start/mid/end points which construct this instance.
        /// </summary>
        /// <param name="mid">A middle point.</param>
        private void FromStartMidEnd(IPoint3 mid)
        {
            //Are our points almost collinear?
            if( Point3.AreCollinearNaNAware( this.start, mid, this.end, 1e-12 ) )
            {
                this.radius = 0;
                this.sectorAngle = double.NaN;
                this.center = new Point3( new Segment3( this.start, this.end ).MidPoint, DimensionKind.XYZ );
                return;
            }

            // Calculate the center, normal and the radius from the three points. This center could either be in XY or in XYZ.
            //HACKHACK: Use old behavior for points that have XYH dimensionality and align their Z.

            IPoint3 midAlt = mid;
            IPoint3 endAlt = this.end;

            // For XYH arcs, mid and end are lifted to the start's Z, so the circle is fitted in a
            // horizontal plane and heights do not tilt the normal.
            if( this.Dimension == DimensionKind.XYH )
            {
                midAlt = new Point3( mid ) { Z = this.start.GetZ() };
                endAlt = new Point3( this.end ) { Z = this.start.GetZ() };
            }

            Vector3D c;
            CircularEvaluator.CalculateCircleCenter( this.Dimension, this.start, midAlt, endAlt, out c, out this.normal, out this.radius );

            this.center = new Point3( c, DimensionKind.XYZ );

            // Calculate the start and the end angle in relation to the center
            Vector3D startPoint = Point3.ToVector3( this.start );
            // endAlt is used instead of end, so for XYH the end vector lies in the same plane as
            // the fitted circle.
            Vector3D endPoint = Point3.ToVector3( endAlt );

            Vector3D startVector, endVector;
            Vector3D.Subtract( ref startPoint, ref c, out startVector );

            //HACKHACK: we need some old behavior here
            if( double.IsNaN( startVector.Z ) )
            {
                startVector.Z = 0;
            }

            Vector3D.Subtract( ref endPoint, ref c, out endVector );

            //HACKHACK: we need some old behavior here
            if( double.IsNaN( endVector.Z ) )
            {
                endVector.Z = 0;
            }

            this.sectorAngle = Vector3D.AngleBetween( startVector, endVector, this.normal );

            // AngleBetween returns a signed angle, and StartMidEnd arcs are stored in [0, 2π)
            // relative to the fitted normal. Direction is carried by the normal, not by the sign.
            if( this.sectorAngle < 0 )
            {
                // Bring the angle between 0-2PI
                this.sectorAngle += 2 * System.Math.PI;
            }
        }

        /// <summary>
        /// Provides identifiers for arc construction methods. It's purpose is to determine the way the <see cref="Arc.ReConstruct"/> or
        /// <see cref="Arc.GetConstructionVertices"/> methods behave.
        /// </summary>
        private enum ConstructionInfo : byte
        {
            /// <summary>
            /// Corresponds to <see cref="Arc.FromStartCenterEnd(bool, bool)"/>.
            /// </summary>
            StartCenterEndCw = 0,

            /// <summary>
            /// Corresponds to <see cref="Arc.FromStartCenterEnd(bool, bool)"/>.
            /// </summary>
            StartCenterEndCcw,
            
            /// <summary>
            /// Corresponds to <see cref="Arc.FromStartMidEnd"/>.
            /// </summary>
            StartMidEnd,

            /// <summary>
            /// Corresponds to <see cref="Arc.FromAngles"/>.
            /// </summary>
            CenterRadiusStartAngleSectorAngle,

            /// <summary>
            /// Corresponds to construction from start, center, end, radius and sector angle.
            /// </summary>
            StartCenterEndRadiusSectorAngle,

            /// <summary>
            /// Corresponds to <see cref="Arc.FromStartEndBulge"/>.
            /// </summary>
            StartEndBulge
        }
    }
}
