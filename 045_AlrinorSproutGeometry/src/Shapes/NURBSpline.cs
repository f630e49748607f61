namespace Alrinor.Sprout.Geometry.Shapes
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Serialization;

    using Contracts;
    using Extensions;
    using Math;
    using Evaluators;

    /// <summary>
    /// Defines a NURBS curve
    /// </summary>
    [Serializable()]
    public sealed class NURBSpline : Spline
    {
        /// <summary>
        /// Serialized member names are single letters, so renaming a field is safe but changing a
        /// Name value breaks previously stored data.
        /// </summary>
        [DataMember(Name = "v")]
        private readonly List<IPoint3> controlPoints;

        [DataMember(Name = "o")]
        private readonly int degree;

        [DataMember(Name = "c")]
        private readonly bool isClosed;
        
        [DataMember(Name = "p")]
        private readonly bool isPeriodic;

        [DataMember(Name = "k")]
        private readonly double[] knots;

        [DataMember(Name = "w")]
        private readonly double[] weights;

        /// <summary>
        /// Initializes a new instance of the <see cref="NURBSpline" /> class.
        /// </summary>
        /// <param name="fitPoints">The fit points.</param>
        /// <param name="controlPoints">The control points.</param>
        /// <param name="weights">The weights.</param>
        /// <param name="knots">The knots.</param>
        /// <param name="degree">The degree.</param>
        /// <param name="isClosed">Whether the NURBS is a closed shape</param>
        /// <param name="isPeriodic">Whether the NURBS is a periodic shape</param>
        /// <param name="dimension">The Dimension.</param>
        /// <exception cref="System.ArgumentNullException">controlPoints</exception>
        /// <exception cref="System.ArgumentException">
        /// The degree is negative - degree
        /// or
        /// Weights and control points must have equal length - weights
        /// or
        /// Knots length is wrong for given weights and degree. Must be equal to weights.Count + degree + 1. - knots
        /// </exception>
        public NURBSpline(
            IEnumerable<IPoint3> fitPoints,
            IEnumerable<IPoint3> controlPoints,
            IEnumerable<double> weights,
            IEnumerable<double> knots,
            int degree,
            bool isClosed,
            bool isPeriodic,
            DimensionKind dimension = DimensionKind.XYZ)
            : base(InterpolationKind.NURBS, fitPoints, dimension)
        {
            // The list is created before the null check and owned by this instance, so later
            // changes to the caller's sequence never reach the curve.
            this.controlPoints = new List<IPoint3>();
            
            if (controlPoints == null)
            {
                throw new ArgumentNullException(nameof(controlPoints));
            }
            
            if (degree < 0)
            {
                throw new ArgumentException(
                    string.Format(CultureInfo.InvariantCulture, Resources.NURBSDegreeErrorMessageFormat, degree),
                    nameof(degree));
            }

            // The control points are copied once here; every count check below uses this copy, so
            // a lazy sequence is enumerated only once.
            this.controlPoints.AddRange(controlPoints);

            // Weights and knots stay null when omitted, and every check and property below has to
            // accept a null array.
            if (weights != null)
            {
                this.weights = weights.ToArray();
            }

            if (knots != null)
            {
                this.knots = knots.ToArray();
            }

            this.degree = degree;
            this.isClosed = isClosed;
            this.isPeriodic = isPeriodic;

            // The degree may equal the control point count without failing here. With 3 points,
            // degrees 0 to 3 pass and degree 4 throws.
            if (this.ControlPoints.Count() < degree)
            {
                throw new ArgumentOutOfRangeException(
                    nameof(degree),
                    degree,
                    Resources.NURBSInvalidDegreeErrorMessage);
            }

            // Weights, when given, need exactly one value per control point, so 4 control points
            // need 4 weights.
            if (this.weights != null && this.weights.Length != this.ControlPoints.Count())
            {
                throw new ArgumentException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        Resources.NURBSWeightsAndControlPointsMustBeEqualErrorMessage,
                        this.weights.Length,
                        this.ControlPoints.Count()),
                        nameof(weights));
            }

            // The knot count must be control points plus degree plus one. With 4 control points
            // and degree 3 that is 8 knots.
            if (this.knots != null && this.knots.Length != this.ControlPoints.Count() + this.degree + 1)
            {
                throw new ArgumentException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        Resources.NURBSInvalidKnotCountErrorMessageForGivenControlPointCountDegreeFormat,
                        this.knots.Length,
                        this.ControlPoints.Count(),
                        this.degree),
                    nameof(knots));
            }

            // When fewer than two fit points are given, the end points are derived from the
            // control points so that the base spline always holds at least two points.
            if (this.Count < 2)
            {
                // This runs after all fields are set and validated, because the evaluator reads
                // them from this instance.
                NURBSplineEvaluator.CalculateStartAndEndPoint(this, out Vector3D start, out Vector3D end);

                // With no fit points the start point is added first, then the end point. With one
                // fit point only the end point is appended.
                if (this.Count < 1)
                {
                    this.Add(new Point3(start, DimensionKind.XYZ));
                }

                // A closed curve ends where it starts, so the start point is repeated in place of
                // the computed end.
                this.Add(this.isClosed ? new Point3(start, DimensionKind.XYZ) : new Point3(end, DimensionKind.XYZ));
            }
        }

        /// <summary>
        /// Gets the control points.
        /// </summary>
        /// <value>
        /// The control points.
        /// </value>
        public IEnumerable<IPoint3> ControlPoints => this.controlPoints;

        /// <summary>
        /// Gets the degree.
        /// </summary>
        /// <value>
        /// The degree.
        /// </value>
        public int Degree => this.degree;

        /// <summary>
        /// Gets a value indicating whether this instance is closed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is closed; otherwise, <c>false</c>.
        /// </value>
        public override bool IsClosed => this.isClosed;

        /// <summary>
        /// Gets a value indicating whether this instance is periodic.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is periodic; otherwise, <c>false</c>.
        /// </value>
        public bool IsPeriodic => this.isPeriodic;

        /// <summary>
        /// Gets the knot vector. This is a commonly used term 
        /// for the array of parameter values - knots.
        /// </summary>
        /// <value>
        /// The knot vector.
        /// </value>
        public double[] KnotVector => this.knots;

        /// <summary>
        /// Gets the weights.
        /// </summary>
        /// <value>
        /// The weights.
        /// </value>
        public double[] Weights => this.weights;

        /// <summary>
        /// Gets a value indicating whether this instance is degenerated.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is degenerated; otherwise, <c>false</c>.
        /// </value>
        protected override bool IsDegenerated => !this.controlPoints.Any();

        /// <summary>
        /// Gets a copy of the curve with the opposite direction.
        /// </summary>
        /// <returns>
        /// The copy of the curve with opposite direction.
        /// </returns>
        public override ICurve GetReversed() => new NURBSpline(
            this.FitPoints.Reverse(),
            this.ControlPoints.Reverse(),
            this.weights?.Reverse(),
            this.knots?.Select(k => this.knots[0] + this.knots[this.knots.Length - 1] - k).Reverse(),
            this.degree,
            this.isClosed,
            this.isPeriodic,
            this.Dimension);

        /// <summary>
        /// Transforms the geometry by the specified transform.
        /// </summary>
        /// <param name="transform">The transform.</param>
        /// <param name="context">Transformation context.</param>
        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            // A shape already listed in the context is skipped, so a shared curve is moved only
            // once per transformation.
            if (context == null || !context.TransformedShapes.Contains(this))
            {
                // Adding this shape to the context is left to the base call, and the control
                // points are transformed after it. Null entries in the list are skipped.
                base.Transform(ref transform, context);
                foreach (var point in this.controlPoints.WhereNotNull())
                {
                    point.Transform(ref transform, context);
                }
            }
        }

        /// <summary>
        /// Transforms the geometry by the specified transform.
        /// </summary>
        /// <param name="shapeTransform">The shapeTransform.</param>
        /// <param name="context">Transformation context.</param>
        /// <returns>
        /// Returns true if shape was transformed successfully and all subshapes were traversed.
        /// </returns>
        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            // This follows the same skip rule as the matrix overload: without a context the curve
            // is always transformed.
            if (context == null || !context.TransformedShapes.Contains(this))
            {
                // The first failure stops the traversal and returns false, so control points after
                // a failed point keep their old coordinates.
                if (!base.Transform(shapeTransform, context))
                {
                    return false;
                }

                foreach (var point in this.controlPoints.WhereNotNull())
                {
                    if (!point.Transform(shapeTransform, context))
                    {
                        return false;
                    }
                }
            }

            // A curve skipped because it was already transformed still reports success.
            return true;
        }

        /// <summary>
        /// Internal accepting of the visitor.
        /// </summary>
        /// <param name="visitor">The visitor instance.</param>
        /// <returns>
        /// Returns the visitor related shape.
        /// </returns>
        protected internal override Shape Accept(ShapeVisitor visitor) => visitor.VisitNURBSpline(this);
    }
}
