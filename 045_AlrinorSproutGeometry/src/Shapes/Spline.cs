/*
 * Models a spline curve as an ordered list of fit points plus an interpolation kind and optional
 * end tangents, which are the only serialized state. The dense polyline, the evaluator and the
 * per-dimension lengths are derived lazily into non-serialized caches, and every change to the fit
 * points or transform calls ClearCache so they are rebuilt on next use. Vertex, bounding-box and
 * segment queries go through EvaluateLazy, while point and tangent at length first let ShapeUtils
 * answer and then use either the evaluator or the line segments, depending on the requested and
 * stored dimension.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Evaluators;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
    [Serializable]
    public partial class Spline : Curve
    {
        /// <summary>
        /// Defining input of the curve; Add keeps adjacent entries distinct, and Transform moves
        /// these point objects in place.
        /// </summary>
        [DataMember(Name = "f")] private readonly List<IPoint3> fitPoints;
        [DataMember(Name = "i")] private readonly InterpolationKind interpolationKind;
        [NonSerialized] private IShape nextShape;

        /// <summary>
        /// Evaluated polyline cache; null means stale, and EvaluateLazy rebuilds it.
        /// </summary>
        [NonSerialized] private List<IPoint3> points;
        [NonSerialized] private IShape previousShape;
        /// <summary>
        /// Evaluator cache, created on demand by GetShapeEvaluator and dropped by ClearCache.
        /// </summary>
        [NonSerialized] private IShapeEvaluator shapeEvaluator;
        /// <summary>
        /// Length cache keyed by dimension, created on the first GetLength call; ClearCache empties
        /// it rather than nulling it.
        /// </summary>
        [NonSerialized] private ConcurrentDictionary<DimensionKind, double> splineLength;
        [DataMember(Name = "ti")] private Vector3D? tangentIn;
        [DataMember(Name = "to")] private Vector3D? tangentOut;

        public Spline(
            InterpolationKind interpolationKind,
            DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            // Starts empty, so GetStartPoint and GetEndPoint throw until a point is added.
            fitPoints = new List<IPoint3>();
            this.interpolationKind = interpolationKind;
        }

        public Spline(
            InterpolationKind interpolationKind,
            IEnumerable<IPoint3> fitPoints,
            DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            this.fitPoints = new List<IPoint3>();
            this.interpolationKind = interpolationKind;
            // A null sequence is tolerated here, unlike in AddRange, which throws.
            if (fitPoints != null)
            {
                // Goes through Add, so adjacent duplicates are dropped: A, A, B is stored as A, B.
                AddRange(fitPoints);
            }
        }

        #region Properties

        public int Capacity
        {
            get => fitPoints.Capacity;
            set
            {
                // Zero or negative values are ignored, leaving the capacity unchanged.
                if (value > 0)
                {
                    fitPoints.Capacity = value;
                }
            }
        }

        public int Count => fitPoints.Count;

        public IEnumerable<IPoint3> FitPoints => fitPoints;

        public InterpolationKind InterpolationKind => interpolationKind;

        public IShape NextShape
        {
            get => nextShape;
            set => nextShape = value;
        }

        public IShape PreviousShape
        {
            get => previousShape;
            set => previousShape = value;
        }

        public Vector3D? TangentIn
        {
            get => tangentIn;
            set => tangentIn = value;
        }

        public Vector3D? TangentOut
        {
            get => tangentOut;
            set => tangentOut = value;
        }

        /// <summary>
        /// With two or fewer fit points EvaluateLazy skips the evaluator and copies the fit points
        /// as the polyline.
        /// </summary>
        protected virtual bool IsDegenerated => fitPoints.Count <= 2;

        #endregion

        #region Operations

        public static Spline Concat(Spline first, Spline second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // Later adds go through AddRange, so if second starts exactly where first ends, that
            // shared point is stored once; the end tangent and next link are taken from second.
            var spline = new Spline(first);
            spline.AddRange(second.FitPoints);
            spline.TangentOut = second.TangentOut;
            spline.NextShape = second.NextShape;

            return spline;
        }

        /// <summary>
        ///     Adds a fit point to the <see cref="Spline" />.
        ///     If the specified point is equal to the last point in the <see cref="Spline" /> then the point is not added.
        /// </summary>
        /// <param name="item">The point to add.</param>
        /// <exception cref="ArgumentNullException" accessor="get">item is a null reference.</exception>
        public void Add(IPoint3 item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // Only the last point is compared, so non-adjacent repeats such as A, B, A are kept;
            // the cache is cleared only when a point is really added.
            if (fitPoints.Count == 0 || !fitPoints.Back().Equals(item))
            {
                fitPoints.Add(item);
                ClearCache();
            }
        }

        public void AddRange(IEnumerable<IPoint3> fitPoints)
        {
            if (fitPoints == null)
            {
                throw new ArgumentNullException("fitPoints");
            }

            this.fitPoints.Grow(fitPoints);
            fitPoints.ForEach(Add);
        }

        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
        {
            EvaluateLazy();
            // Merges the evaluated polyline rather than the fit points, so the box follows the
            // interpolated curve.
            existingBoundingBox.Merge(points);
        }

        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            // Raw fit points, whereas GetVertices returns the evaluated polyline.
            return fitPoints;
        }

        public override IPoint3 GetEndPoint()
        {
            ThrowIfEmpty();
            return fitPoints.Back();
        }

        public override double GetLength()
        {
            return GetLength(DimensionKind.XYH);
        }

        public override double GetLength(DimensionKind dimensionKind)
        {
            // The dictionary is created once via CompareExchange; GetOrAdd sums segment lengths
            // for the dimension and caches the result until ClearCache, e.g. segments of 1.5 and
            // 2.5 give 4.0 and later calls return 4.0 without re-summing.
            return CompareExchange(ref splineLength, () => new ConcurrentDictionary<DimensionKind, double>(), null)
                .GetOrAdd(dimensionKind, dk => GetLineSegments().Sum(lineSegment => lineSegment.GetLength(dk)));
        }

        public override IEnumerable<LineSegment> GetLineSegments()
        {
            EvaluateLazy();
            return LineSegment.Sequence(points, GetDimension());
        }

        public override IPoint3 GetPointAtLength(double length)
        {
            return GetPointAtLength(length, DimensionKind.XYH);
        }

        public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind)
        {
            // ShapeUtils gets the first chance; any non-null point it returns ends the lookup.
            var boundaryPoint = ShapeUtils.GetBoundaryPointAtLength(this, length, dimensionKind);
            if (boundaryPoint != null)
            {
                return boundaryPoint;
            }

            // XY uses the evaluator only when the spline itself is XY; otherwise the length is
            // measured along the line segments in XY. Kinds not listed fall through to null.
            switch (dimensionKind)
            {
                case DimensionKind.XY:
                    if (Dimension == DimensionKind.XY)
                    {
                        return ShapeUtils.GetPointAtLength(GetShapeEvaluator(), length);
                    }
                    return ShapeUtils.GetPointAtLength(GetLineSegments(), length, dimensionKind);

                case DimensionKind.XYH:
                case DimensionKind.XYZ:
                    return ShapeUtils.GetPointAtLength(GetShapeEvaluator(), length);
            }

            return null;
        }

        public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind, out Vector3D tangent)
        {
            // This call also fills tangent; if dimensionKind matches no case below, the result is
            // null and tangent keeps that value.
            var boundaryPoint = ShapeUtils.GetBoundaryPointAtLength(this, length, dimensionKind, out tangent);
            if (boundaryPoint != null)
            {
                return boundaryPoint;
            }

            switch (dimensionKind)
            {
                case DimensionKind.XY:
                    if (Dimension == DimensionKind.XY)
                    {
                        boundaryPoint = ShapeUtils.GetPointAtLength(GetShapeEvaluator(), length);
                        tangent = GetTangentAtLength(GetShapeEvaluator(), length);
                    }
                    else
                    {
                        boundaryPoint = ShapeUtils.GetPointAtLength(GetLineSegments(), length, dimensionKind, out tangent);
                    }
                    break;

                case DimensionKind.XYH:
                case DimensionKind.XYZ:
                    boundaryPoint = ShapeUtils.GetPointAtLength(GetShapeEvaluator(), length);
                    tangent = GetTangentAtLength(GetShapeEvaluator(), length);
                    break;
            }

            return boundaryPoint;
        }

        public override IPoint3 GetStartPoint()
        {
            ThrowIfEmpty();
            return fitPoints.Front();
        }

        public override Vector3D GetTangentAtLength(double length)
        {
            return GetTangentAtLength(length, DimensionKind.XYH);
        }

        public override Vector3D GetTangentAtLength(double length, DimensionKind dimensionKind)
        {
            // A NaN tangent means ShapeUtils gave no answer, so the dimension switch decides.
            var tangent = ShapeUtils.GetBoundaryTangentAtLength(this, length, dimensionKind);
            if (!tangent.IsNaN)
            {
                return tangent;
            }

            switch (dimensionKind)
            {
                case DimensionKind.XY:
                    if (Dimension == DimensionKind.XY)
                    {
                        return GetTangentAtLength(GetShapeEvaluator(), length);
                    }
                    return ShapeUtils.GetTangentAtLength(GetLineSegments(), length, dimensionKind);

                case DimensionKind.XYH:
                case DimensionKind.XYZ:
                    return GetTangentAtLength(GetShapeEvaluator(), length);
            }

            // Dimension kinds not handled above yield NaN.
            return Vector3D.NaN;
        }

        public override Vector3D GetTangentIn()
        {
            if (fitPoints.Count > 0)
            {
                // An explicit TangentIn wins; otherwise the direction of the first chord is used,
                // and with fewer than two points the zero vector.
                if (TangentIn != null)
                {
                    return (Vector3D)TangentIn;
                }
                if (fitPoints.Count > 1)
                {
                    return new LineSegment(fitPoints[0], fitPoints[1], Dimension).GetTangentIn();
                }
            }
            return Vector3D.Zero;
        }

        public override Vector3D GetTangentOut()
        {
            if (fitPoints.Count > 0)
            {
                if (TangentOut != null)
                {
                    return (Vector3D)TangentOut;
                }
                if (fitPoints.Count > 1)
                {
                    // Falls back to the direction of the last chord, from the second-to-last to
                    // the last fit point.
                    return new LineSegment(fitPoints[fitPoints.Count - 2], fitPoints[fitPoints.Count - 1], Dimension).GetTangentOut();
                }
            }

            return Vector3D.Zero;
        }

        public override ICurve GetReversed()
        {
            // Only the fit points in reverse order, the interpolation kind and the dimension carry
            // over to the new spline.
            var reversedFitPoints = FitPoints.Reverse();
            return new Spline(interpolationKind, reversedFitPoints, Dimension);
        }

        public override IEnumerable<IPoint3> GetVertices()
        {
            EvaluateLazy();
            return points;
        }

        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            if (equalityComparer == null)
            {
                throw new ArgumentNullException("equalityComparer");
            }

            if (point == null)
            {
                throw new ArgumentNullException("point");
            }

            // Every fit point the comparer matches is removed, not just the first one.
            var remainingFitPoints = fitPoints.WhereNot(p => equalityComparer.Equals(p, point)).ToList();
            // Returns this when nothing matched, null when all points matched, otherwise a new
            // spline built from the rest.
            if (remainingFitPoints.Count == fitPoints.Count)
            {
                return this;
            }

            if (remainingFitPoints.Count == 0)
            {
                return null;
            }
            return new Spline(interpolationKind, remainingFitPoints, Dimension);
        }

        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            // Work is done only when no context is given or context.Add accepts this spline; the
            // cache is cleared before the fit points move.
            if (context == null || context.Add(this))
            {
                ClearCache();
                foreach (var fitPoint in fitPoints.WhereNotNull())
                {
                    fitPoint.Transform(ref transform, context);
                }
            }
        }

        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            if (context == null || context.Add(this))
            {
                ClearCache();
                foreach (var fitPoint in fitPoints.WhereNotNull())
                {
                    // Stops at the first fit point that reports failure; points already visited
                    // stay transformed.
                    if (!fitPoint.Transform(shapeTransform, context))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        protected internal override Shape Accept(ShapeVisitor visitor)
        {
            return visitor.VisitSpline(this);
        }

        private static Vector3D GetTangentAtLength(IShapeEvaluator shapeEvaluator, double length)
        {
            // Tangents come only from a SplineEvaluator; any other evaluator yields NaN.
            if (!(shapeEvaluator is SplineEvaluator splineEvaluator))
            {
                return Vector3D.NaN;
            }

            splineEvaluator.GetTangent(length, out var tangent);
            return tangent;
        }

        private void ClearCache()
        {
            points = null;
            shapeEvaluator = null;
            // The dictionary instance is kept so that later GetLength calls refill it.
            splineLength?.Clear();
        }

        private void EvaluateLazy()
        {
            // The lock ensures that concurrent callers build the polyline only once.
            lock (SyncRoot)
            {
                if (points == null)
                {
                    if (!IsDegenerated)
                    {
                        try
                        {
                            // The evaluator fills a list presized to its PointCount.
                            var evaluator = GetShapeEvaluator();
                            points = new List<IPoint3>(evaluator.PointCount);
                            evaluator.Evaluate(points);
                        }
                        catch (ArgumentException)
                        {
                            // An ArgumentException from the evaluator leaves an empty polyline, so
                            // vertices and segments are empty and lengths sum to zero.
                            points = new List<IPoint3>();
                        }
                    }
                    else
                    {
                        points = new List<IPoint3>(2);
                        // Degenerate case: the fit points themselves form the polyline.
                        points.AddRange(fitPoints);
                    }
                }
            }
        }

        private IShapeEvaluator GetShapeEvaluator()
        {
            // The evaluator is created only while the field is null, and the same instance is
            // reused until ClearCache.
            return CompareExchange(ref shapeEvaluator, () => ShapeEvaluatorProvider.GetEvaluator(this), null);
        }

        private void ThrowIfEmpty()
        {
            // Guards the start and end point accessors, which read the first and last fit point.
            if (fitPoints.Count < 1)
            {
                throw new InvalidOperationException("Spline: Spline must not be empty.");
            }
        }

        #endregion
    }
}
