/*
 * Builds successive versions of a shape by adding fit points to a spline; each successful edit
 * returns a new SplineMutator that takes the current one as its previous link and carries the
 * fit-point list of the growing spline. Prepending and appending build a spline from the extended
 * list, then choose a base shape: the previous mutator's shape when that mutator holds non-empty
 * fit points, else this mutator's own shape. A lone spline is replaced outright, a polyline has
 * its first or last spline swapped, and any other case goes to PrependToPrevious or
 * AppendToPrevious. InsertPoint instead edits the spline chosen by InsertionCurveIndex at
 * InsertionIndex and returns Invalid when these cannot be resolved.
 */
namespace Alrinor.Sprout.Geometry.Mutators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Contracts;
    using Shapes;


    /// <summary>
    /// A <see cref="CurveMutator"/> that mutates spline elements within shapes.
    /// </summary>
    public class SplineMutator : CurveMutator
    {
        /// <summary>
        /// Fit points of the spline this mutator grows; when null, the next prepend or append
        /// starts a spline from the one new point.
        /// </summary>
        private readonly ICollection<IPoint3> fitPoints;
        private InterpolationKind interpolationKind;

        /// <summary>
        /// Initializes a new instance of the <see cref="SplineMutator"/> class.
        /// </summary>
        /// <param name="dimension">The dimension of the target.</param>
        public SplineMutator(DimensionKind dimension = DimensionKind.XYZ)
            : this(null, null, dimension)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SplineMutator"/> class.
        /// </summary>
        /// <param name="shape">The target shape.</param>
        /// <param name="previous">The previous mutator in the mutation chain.</param>
        /// <param name="dimension">The dimension the mutations apply to.</param>
        public SplineMutator(IShape shape, ShapeMutator previous, DimensionKind dimension = DimensionKind.XYZ)
            : base(shape, previous, dimension)
        {
            // The interpolation kind passes down a chain of spline mutators; the first in a chain,
            // or one that follows another mutator type, uses Hermite.
            var prev = previous as SplineMutator;
            if (prev == null)
            {
                this.InterpolationKind = InterpolationKind.Hermite;
            }
            else
            {
                this.InterpolationKind = prev.InterpolationKind;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SplineMutator"/> class.
        /// </summary>
        /// <param name="shape">The target shape.</param>
        /// <param name="previous">The previous mutator in the mutation chain.</param>
        /// <param name="fitPoints">The points to use for fitting the spline.</param>
        /// <param name="dimension">The dimension the mutations apply to.</param>
        public SplineMutator(
            IShape shape, ShapeMutator previous, IEnumerable<IPoint3> fitPoints, DimensionKind dimension = DimensionKind.XYZ)
            : this(shape, previous, dimension)
        {
            // The points are copied into a new list; a null sequence makes ToList throw
            // ArgumentNullException.
            this.fitPoints = fitPoints.ToList();
        }

        /// <summary>
        /// Gets or sets the interpolation kind.
        /// </summary>
        public InterpolationKind InterpolationKind
        {
            get
            {
                return this.interpolationKind;
            }

            set
            {
                this.interpolationKind = value;
            }
        }

        /// <inheritdoc cref="ShapeMutator.PrependPoint"/>
        public override ShapeMutator PrependPoint(IPoint3 point)
        {
            // e.g. held [A, B] with point P give [P, A, B].
            ICollection<IPoint3> fitPoints;
            if (this.fitPoints == null)
            {
                fitPoints = new[] { point };
            }
            else
            {
                fitPoints = new[] { point }.Concat(this.fitPoints).ToList();
            }

            var newSpline = new Spline(this.InterpolationKind, fitPoints, this.Dimension);

            IShape previousShape = null;
            // The base shape is the previous one when that spline mutator already holds fit
            // points, because the new spline already carries every accumulated point and replaces
            // the spline in that earlier shape.
            var previousSplineMutator = this.Previous as SplineMutator;
            if (previousSplineMutator != null && previousSplineMutator.fitPoints != null
                    && previousSplineMutator.fitPoints.Any())
            {
                previousShape = previousSplineMutator.Shape;
            }
            else
            {
                previousShape = this.Shape;
            }

            if (previousShape is Spline)
            {
                return new SplineMutator(newSpline, this, fitPoints, this.Dimension);
            }
            else if (previousShape is Polyline && ((Polyline)previousShape).Curves.First() is Spline)
            {
                // e.g. a first spline with fit points [A, B] that differ from the held points
                // becomes [P, A, B] when P is prepended, keeping that spline's own interpolation
                // kind.
                var ownPolyline = this.Shape as Polyline;
                var ownFirstSpline = ownPolyline == null ? null : ownPolyline.Curves.FirstOrDefault() as Spline;
                if (this.fitPoints != null && ownFirstSpline != null && !ownFirstSpline.FitPoints.SequenceEqual(this.fitPoints))
                {
                    // The held fit points belong to another curve, so the first spline of this
                    // shape is extended instead.
                    fitPoints = new[] { point }.Concat(ownFirstSpline.FitPoints).ToList();
                    newSpline = new Spline(ownFirstSpline.InterpolationKind, fitPoints, this.Dimension);
                    previousShape = ownPolyline;
                }

                // The first curve is replaced and the remaining curves keep their order.
                var newCurves = new[] { newSpline }.Concat(((Polyline)previousShape).Curves.Skip(1)).ToList();
                return new SplineMutator(
                    ShapeUtils.GetPolylineOrCurve(newCurves, this.Dimension), this, fitPoints, this.Dimension);
            }
            else
            {
                // Any other base shape, including a polyline that starts with a non-spline curve,
                // goes to PrependToPrevious together with the new spline.
                return new SplineMutator(this.PrependToPrevious(newSpline), this, fitPoints, this.Dimension);
            }
        }

        /// <inheritdoc cref="ShapeMutator.InsertPoint"/>
        public override ShapeMutator InsertPoint(IPoint3 point)
        {
            // Both indices come from base-class properties, and a negative insertion index rejects
            // the edit before the shape is examined.
            var insertionIndex = this.InsertionIndex;
            var insertionCurveIndex = this.InsertionCurveIndex;
            if (insertionIndex < 0)
            {
                return Invalid;
            }

            var spline = this.Shape as Spline;
            if (spline != null)
            {
                // Take and Skip split the fit points at insertionIndex, and an index past the end
                // appends; e.g. [A, B, C] with index 1 and P give [A, P, B, C].
                var pointArray = spline.FitPoints.ToArray();
                var points1 = pointArray.Take(insertionIndex);
                var points2 = pointArray.Skip(insertionIndex);
                var newPair = points1.Concat(new[] { point }).Concat(points2).ToList();
                // The insertion indices are copied unchanged, so a further insert on the result
                // lands at the same position, in front of the point just added.
                return new SplineMutator(new Spline(spline.InterpolationKind, newPair, this.Dimension), this, newPair, this.Dimension)
                {
                    InsertionIndex = this.InsertionIndex,
                    InsertionCurveIndex = this.InsertionCurveIndex
                };
            }

            var polyline = this.Shape as Polyline;
            if (polyline != null)
            {
                // The curve index must name an existing curve of the polyline, and that curve must
                // be a spline; otherwise the result is Invalid.
                if (insertionCurveIndex < 0 || insertionCurveIndex >= polyline.Count)
                {
                    return Invalid;
                }

                var targetSpline = polyline[insertionCurveIndex] as Spline;
                if (targetSpline == null)
                {
                    return Invalid;
                }

                var pointArray = targetSpline.FitPoints.ToArray();
                if (insertionIndex < 0)
                {
                    return Invalid;
                }

                var points1 = pointArray.Take(insertionIndex);
                var points2 = pointArray.Skip(insertionIndex);
                var newPair = points1.Concat(new[] { point }).Concat(points2).ToList();
                var newSpline = new Spline(targetSpline.InterpolationKind, newPair, this.Dimension);
                // Curves before and after the target keep their order, and only the target spline
                // is swapped.
                var newCurves = polyline.Curves.Take(insertionCurveIndex).Concat(new[] { newSpline }).Concat(polyline.Curves.Skip(insertionCurveIndex + 1));

                // The fit points of the last spline are passed, so a later append extends that
                // spline. Without a last spline the new mutator's fitPoints stays null.
                var newCurveList = newCurves.ToList();
                var lastSpline = newCurveList.Last() as Spline;
                var newShape = ShapeUtils.GetPolylineOrCurve(newCurveList, this.Dimension);
                var mutator = lastSpline != null
                    ? new SplineMutator(newShape, this, lastSpline.FitPoints, this.Dimension)
                    : new SplineMutator(newShape, this, this.Dimension);
                mutator.InsertionIndex = this.InsertionIndex;
                mutator.InsertionCurveIndex = this.InsertionCurveIndex;
                return mutator;
            }

            // A shape that is neither a spline nor a polyline cannot take an inserted point.
            return Invalid;
        }

        /// <inheritdoc cref="ShapeMutator.AppendPoint"/>
        public override ShapeMutator AppendPoint(IPoint3 point)
        {
            // e.g. held [A, B] with point P give [A, B, P]; without held points the spline starts
            // from P alone.
            ICollection<IPoint3> fitPoints;
            if (this.fitPoints == null)
            {
                fitPoints = new[] { point };
            }
            else
            {
                fitPoints = this.fitPoints.Concat(new[] { point }).ToList();
            }

            var newSpline = new Spline(this.InterpolationKind, fitPoints, this.Dimension);

            // The base shape is chosen as in PrependPoint.
            IShape previousShape = null;
            var previousSplineMutator = this.Previous as SplineMutator;
            if (previousSplineMutator != null && previousSplineMutator.fitPoints != null
                    && previousSplineMutator.fitPoints.Any())
            {
                previousShape = previousSplineMutator.Shape;
            }
            else
            {
                previousShape = this.Shape;
            }

            if (previousShape is Spline)
            {
                return new SplineMutator(newSpline, this, fitPoints, this.Dimension);
            }
            else if (previousShape is Polyline)
            {
                var lastCurve = ((Polyline)previousShape).Curves.Last();
                var lastSpline = lastCurve as Spline;
                if (lastSpline != null)
                {
                    // TakeWhile keeps the curves before the first one equal to the last spline,
                    // and the new spline follows them; e.g. curves [L, S] become [L, new spline].
                    var newCurves = ((Polyline)previousShape).Curves.TakeWhile(c => c != lastSpline).Concat(new[] { newSpline });
                    return new SplineMutator(
                        ShapeUtils.GetPolylineOrCurve(newCurves.ToList(), this.Dimension), this, fitPoints, this.Dimension);
                }
            }

            // A base shape that is neither a spline nor a polyline ending in a spline goes to
            // AppendToPrevious with the new spline.
            return new SplineMutator(this.AppendToPrevious(newSpline), this, fitPoints, this.Dimension);
        }
    }
}
