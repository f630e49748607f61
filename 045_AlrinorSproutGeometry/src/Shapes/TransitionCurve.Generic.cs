using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes {
    /// <summary>
    /// Generic class for transition curves.
    /// </summary>
    /// <typeparam name="T">
    /// Type of the transition data.
    /// </typeparam>
    [Serializable]
    public abstract class TransitionCurve<T>: TransitionCurve where T: TransitionCurve.TransitionCurveData, new() {
        /// <summary>
        /// Initializes a new instance of the <see cref="TransitionCurve{T}"/> class. Used for
        /// deserialization purpose.
        /// </summary>
        protected TransitionCurve(DimensionKind dimension): base(dimension) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransitionCurve{T}"/> class.
        /// </summary>
        /// <param name="normal">
        /// The normal of the transition curve. The transition curve is defined on a surface through
        /// effect position, represented by normal.
        /// </param>
        /// <param name="start">
        /// The start point of the transition curve. The start point may be a start reference point
        /// or an origin point.
        /// </param>
        /// <param name="tangentIn">
        /// The tangent at start point.
        /// </param>
        /// <param name="radiusIn">
        /// The radius at start point. <see cref="double.PositiveInfinity"/> indicates a infinity radius.
        /// </param>
        /// <param name="radiusOut">
        /// The radius at end point. <see cref="double.PositiveInfinity"/> indicates a infinity radius.
        /// </param>
        /// <param name="length">
        /// The length of the transition curve.
        /// </param>
        /// <param name="dimension">
        /// The dimension of the transition curve.
        /// </param>
        protected TransitionCurve(Vector3D normal, IPoint3 start, Vector3D tangentIn, double radiusIn,
                                  double radiusOut, double length, DimensionKind dimension = DimensionKind.XYZ): this(dimension) {
            if (normal.Equals(Vector3D.Zero)) {
                throw new ArgumentException(Resources.ZeroVector, nameof(normal));
            }
            if (start == null) {
                throw new ArgumentNullException(Resources.ShapeStart);
            }
            if (length < 0) {
                throw new ArgumentException(Resources.InvalidLength, nameof(length));
            }
            if (tangentIn.Equals(Vector3D.Zero)) {
                throw new ArgumentException(Resources.ZeroVector, nameof(tangentIn));
            }
            this.start = start;

            InitializeFromTangentIn(normal, start, tangentIn, radiusIn, radiusOut, length);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransitionCurve{T}"/> class.
        /// </summary>
        /// <param name="normal">
        /// The normal of the transition curve. The transition curve is defined on a surface through
        /// effect position, represented by normal.
        /// </param>
        /// <param name="start">
        /// The start point of the transition curve. The start point may be a start reference point
        /// or an origin point.
        /// </param>
        /// <param name="end">
        /// The end point of the transition curve.
        /// </param>
        /// <param name="radiusIn">
        /// The radius at start point. <see cref="double.PositiveInfinity"/> indicates a infinity radius.
        /// </param>
        /// <param name="radiusOut">
        /// The radius at end point. <see cref="double.PositiveInfinity"/> indicates a infinity radius.
        /// </param>
        /// <param name="length">
        /// The length of the transition curve.
        /// </param>
        /// <param name="dimension">
        /// The dimension of the transition curve.
        /// </param>
        protected TransitionCurve(Vector3D normal, IPoint3 start, IPoint3 end, double radiusIn, double radiusOut,
                                  double length, DimensionKind dimension = DimensionKind.XYZ): this(dimension) {
            if (normal.Equals(Vector3D.Zero)) {
                throw new ArgumentException(Resources.ZeroVector, nameof(normal));
            }
            if (start == null) {
                throw new ArgumentNullException(Resources.ShapeStart);
            }
            if (end == null) {
                throw new ArgumentNullException(Resources.ShapeEnd);
            }
            if (length < 0) {
                throw new ArgumentException(Resources.InvalidLength, nameof(length));
            }
            this.start = start;
            endField = end;

            InitializeFromStartEndPoint(normal, start, end, radiusIn, radiusOut, length);
        }

        /// <summary>
        /// Gets the end of a shape.
        /// </summary>
        /// <value>The end of a shape.</value>
        public override IPoint3 End {
            get {
                return endField;
            }
        }

        /// <summary>
        /// Gets the flatness of this instance.
        /// </summary>
        /// <value>The flatness.</value>
        /// <remarks>
        /// Flatness is a concept which means the minimum line resolution to display the spiral line
        /// as a smooth curve. It is also the same as the recommended resolution of CountOfLines
        /// parameter of the <see cref="ToPolyline"/> method.
        /// </remarks>
        public double Flatness {
            get {
                if (!IsPartial) {
                    // Flatness is the square root of length times radius. For example, length 100
                    // with radius 400 gives 200. Abs keeps the root real when the signed radius is
                    // negative.
                    return System.Math.Sqrt(System.Math.Abs(Length * dataField.Radius));
                }
                return double.NaN;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the transition curve is clockwise.
        /// </summary>
        /// <value>
        /// <c>true</c> if the transition curve is clockwise; otherwise, <c>false</c>.
        /// </value>
        public override bool IsClockwise {
            get {
                return dataField.IsClockwise;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is exit.
        /// </summary>
        /// <value><c>true</c> if this instance is exit; otherwise, <c>false</c>.</value>
        /// <remarks>
        /// Only valid for a EntryExit transition.
        /// </remarks>
        public override bool IsExit {
            get {
                return dataField.IsExit;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        /// <remarks>
        /// An invalid line shape is constructed with the following rules:
        /// * The length of the line shape is zero.
        /// * The radius of the line shape is zero.
        /// </remarks>
        public override bool IsValid {
            get {
                // A curve with near-zero length or near-zero characteristic radius counts as
                // invalid. Rejected initializations leave both at their defaults.
                return !MathPrecision.AlmostZero(dataField.Length) && !MathPrecision.AlmostZero(dataField.Radius);
            }
        }

        /// <summary>
        /// Gets the length of the transition curve.
        /// </summary>
        /// <value>The length of curve.</value>
        public override double Length {
            get {
                return dataField.Length;
            }
        }

        /// <summary>
        /// Gets the normal of the transition curve.
        /// </summary>
        /// <value>The normal of the transition curve.</value>
        public override Vector3D Normal {
            get {
                return dataField.Normal;
            }
        }

        /// <summary>
        /// Gets the radius at the shape start. Always positive, infinity included. If the shape is
        /// exit, always <see cref="double.PositiveInfinity"/>.
        /// </summary>
        /// <value>The shape radius at its start.</value>
        public override double RadiusIn {
            get {
                // The stored radii are signed to encode the turning side, and this property
                // exposes only the magnitude.
                return System.Math.Abs(dataField.RadiusIn);
            }
        }

        /// <summary>
        /// Gets the radius at the shape end. Always positive, infinity included. If the shape is not
        /// an exit, always <see cref="double.PositiveInfinity"/>.
        /// </summary>
        /// <value>The shape radius at its end.</value>
        public override double RadiusOut {
            get {
                // Same as RadiusIn: the sign of the stored value is dropped.
                return System.Math.Abs(dataField.RadiusOut);
            }
        }

        /// <summary>
        /// Gets the start of a shape. It can be a reference or a non-reference point.
        /// </summary>
        /// <value>The start of a shape.</value>
        public override IPoint3 Start {
            get {
                return start;
            }
        }

        internal T Parameters {
            get {
                return dataField;
            }
        }

        /// <summary>
        /// Gets the vertices used during construction.
        /// </summary>
        /// <returns>The construction vertices.</returns>
        public override IEnumerable<IPoint3> GetConstructionVertices() {
            // The start always comes first. In start-and-end mode the end follows. Other modes
            // yield nothing.
            switch (constructionInfo) {
                case ConstructionInfo.StartTangentIn:
                    yield return start;
                    break;
                case ConstructionInfo.StartEnd:
                    yield return start;
                    yield return End;
                    break;
            }
        }

        /// <summary>
        /// Gets the end point referenced by this shape.
        /// </summary>
        /// <returns>The end reference point, or null if there is no reference to end point by this shape.</returns>
        public override IPoint3 GetEndPoint() {
            return End;
        }

        /// <summary>
        /// Gets the total length of the shape.
        /// </summary>
        /// <returns>The total length of the shape.</returns>
        public override double GetLength() {
            return Length;
        }

        public override double GetLength(DimensionKind dimensionKind) {
            return Length;
        }

        /// <summary>
        /// Gets a point at specified length of the shape.
        /// </summary>
        /// <param name="length">The length.</param>
        /// <returns>The <see cref="IPoint3"/>.</returns>
        public override IPoint3 GetPointAtLength(double length) {
            // The default measures lengths in XYH.
            return GetPointAtLength(length, DimensionKind.XYH);
        }

        public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind) {
            // Requests exactly at the start or end are answered by the shared boundary helper. The
            // curve is evaluated only for inner lengths.
            IPoint3 result = ShapeUtils.GetBoundaryPointAtLength(this, length, dimensionKind);
            if (result != null) {
                return result;
            }
            switch (dimensionKind) {
                case DimensionKind.XY: {
                    Vector3D normal = Normal;
                    Vector3D unitZ = Vector3D.UnitZ;
                    // When a 3D curve does not lie in a horizontal plane, its XY projection is no
                    // longer this curve type. The projection is then measured on line segments.
                    // Otherwise the evaluator is used directly, with 1e-12 as the parallel
                    // tolerance.
                    if ((Dimension != DimensionKind.XY) && !Vector3D.AreParallel(ref normal, ref unitZ, 1e-12)) {
                        return ShapeUtils.GetPointAtLength(GetLineSegments(), length, dimensionKind);
                    } else {
                        return ShapeUtils.GetPointAtLength(GetShapeEvaluator(), length);
                    }
                }
                case DimensionKind.XYH:
                case DimensionKind.XYZ:
                    return ShapeUtils.GetPointAtLength(GetShapeEvaluator(), length);
            }
            // Dimension kinds other than those handled yield null.
            return null;
        }

        public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind, out Vector3D tangent) {
            // This follows the same branching as the overload without a tangent, also filling the
            // tangent. Only the segment path gets its tangent from the segments.
            IPoint3 result = ShapeUtils.GetBoundaryPointAtLength(this, length, dimensionKind, out tangent);
            if (result != null) {
                return result;
            }
            switch (dimensionKind) {
                case DimensionKind.XY: {
                    Vector3D normal = Normal;
                    Vector3D unitZ = Vector3D.UnitZ;
                    if ((Dimension != DimensionKind.XY) && !Vector3D.AreParallel(ref normal, ref unitZ, 1e-12)) {
                        result = ShapeUtils.GetPointAtLength(GetLineSegments(), length, dimensionKind, out tangent);
                    } else {
                        result = ShapeUtils.GetPointAtLength(GetShapeEvaluator(), length);
                        tangent = CalculateTangent(length);
                    }
                    break;
                }
                case DimensionKind.XYH:
                case DimensionKind.XYZ: {
                    result = ShapeUtils.GetPointAtLength(GetShapeEvaluator(), length);
                    tangent = CalculateTangent(length);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the tangent vector at specified length.
        /// </summary>
        /// <param name="length">The length.</param>
        /// <returns>The <see cref="Vector3D"/>.</returns>
        public override Vector3D GetTangentAtLength(double length) {
            // XYH is the default, as for points.
            return GetTangentAtLength(length, DimensionKind.XYH);
        }

        public override Vector3D GetTangentAtLength(double length, DimensionKind dimensionKind) {
            Vector3D result = ShapeUtils.GetBoundaryTangentAtLength(this, length, dimensionKind);
            // A NaN result means the length is not at a boundary, so the tangent is computed.
            if (!result.IsNaN) {
                return result;
            }
            switch (dimensionKind) {
                case DimensionKind.XY: {
                    Vector3D normal = Normal;
                    Vector3D unitZ = Vector3D.UnitZ;
                    if ((Dimension != DimensionKind.XY) && !Vector3D.AreParallel(ref normal, ref unitZ, 1e-12)) {
                        return ShapeUtils.GetTangentAtLength(GetLineSegments(), length, dimensionKind);
                    } else {
                        return CalculateTangent(length);
                    }
                }
                case DimensionKind.XYH:
                case DimensionKind.XYZ: {
                    return CalculateTangent(length);
                }
            }
            // Unsupported dimension kinds yield a NaN vector.
            return Vector3D.NaN;
        }

        /// <summary>
        /// Gets the tangent vector at the start of the shape. If the shape contains no length, the
        /// return value is a NaN vector.
        /// </summary>
        /// <returns>A tangent vector.</returns>
        public override Vector3D GetTangentIn() {
            return dataField.TangentIn;
        }

        /// <summary>
        /// Gets the tangent vector at the end of the shape. If the shape contains no length, the
        /// return value is a NaN vector.
        /// </summary>
        /// <returns>A tangent vector.</returns>
        public override Vector3D GetTangentOut() {
            return dataField.TangentOut;
        }

        /// <summary>
        /// Reconstructs the shape.
        /// </summary>
        /// <returns>
        /// True if this instance has PCP to construct or the shape is reconstructed; otherwise false
        /// </returns>
        public override bool ReConstruct() {
            switch (constructionInfo) {
                case ConstructionInfo.StartTangentIn:
                    // The curve is rebuilt only when the start point has moved by more than 1e-12
                    // from the stored start. Stored tangent, radii and length are kept.
                    if ((start != null) && !Point3.AlmostEqual(start, ref dataField.Start, 1e-12)) {
                        InitializeFromTangentIn(dataField.Normal, start, dataField.TangentIn,
                                                dataField.RadiusIn, dataField.RadiusOut, dataField.Length);
                    }
                    // Clear runs in both modes whether or not a rebuild happened, and the method
                    // reports true.
                    Clear();
                    return true;
                case ConstructionInfo.StartEnd:
                    if ((start != null) && (endField != null)) {
                        // A move of either point past the tolerance triggers a rebuild from the
                        // stored radii and length.
                        if(!Point3.AlmostEqual(start, ref dataField.Start, 1e-12)
                           || !Point3.AlmostEqual(endField, ref dataField.End, 1e-12)) {
                            InitializeFromStartEndPoint(dataField.Normal, start, endField, dataField.RadiusIn,
                                                        dataField.RadiusOut, dataField.Length);
                        }
                    }
                    Clear();
                    return true;
            }
            // An unset construction mode reports false.
            return false;
        }

        /// <summary>
        /// Removes the point from the shape. If there is no point to remove or the point cannot be
        /// removed, the method returns this shape. Otherwise, if this instance of shape contains
        /// only the point, null is returned; if this instance of shape contains more than the point,
        /// the point will be removed and the other part of the shape, possibly a point, will be
        /// returned.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="equalityComparer"></param>
        /// <returns>A shape without the point.</returns>
        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer) {
            // A null point is never part of the shape, so the shape is returned unchanged.
            if (point == null) {
                return this;
            }
            if (equalityComparer == null) {
                throw new ArgumentNullException(nameof(equalityComparer));
            }
            // Only construction vertices can be removed. Any other point leaves the shape as it
            // is.
            if (!GetConstructionVertices().Contains(point, equalityComparer)) {
                return this;
            }
            bool isStartEqual, isEndEqual;
            switch (constructionInfo) {
                case ConstructionInfo.StartTangentIn:
                    // Start-and-tangent mode has the start as its only vertex, so removing it
                    // leaves nothing.
                    return null;
                case ConstructionInfo.StartEnd:
                    isStartEqual = equalityComparer.Equals(start, point);
                    isEndEqual = equalityComparer.Equals(endField, point);
                    // Start and end may both match the comparer. In that case nothing remains.
                    if (isStartEqual && isEndEqual) {
                        return null;
                    }
                    if (isEndEqual) {
                        // Removing one end of a start-and-end curve leaves the other point as the
                        // result.
                        return start;
                    }
                    if (isStartEqual) {
                        return endField;
                    }
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Transforms this shape by first transform, and then fix the transition curve by ensuring
        /// radii and normal remain unchanged.
        /// </summary>
        /// <param name="transform">Transformation to apply.</param>
        /// <param name="context">
        /// Optional <see cref="TransformationContext"/> to keep track of already transformed shapes.
        /// </param>
        /// <remarks>
        /// Convert non-uniform transform to uniform transform, so that result curve is smooth.
        /// </remarks>
        public override void Transform(ref Matrix4D transform, TransformationContext context) {
            // A context that already holds this shape makes Add return false. This skips a second
            // transform of shapes reached through several paths.
            if ((context == null) || context.Add(this)) {
                // Cached data is cleared before the shape changes.
                Clear();

                switch (constructionInfo) {
                    case ConstructionInfo.StartTangentIn:
                        if ((start != null) && !Point3.AlmostEqual(start, ref dataField.Start, 1e-12)) {
                            start.Transform(ref transform, context);
                            // The tangent and normal are transformed as directions, and the normal
                            // is renormalized. The radii and length are then scaled uniformly, so
                            // the result is still a smooth transition curve under a non-uniform
                            // transform.
                            Vector3D.TransformNormal(ref dataField.TangentIn, ref transform, out dataField.TangentIn);
                            Vector3D.TransformNormal(ref dataField.Normal, ref transform, out dataField.Normal);
                            dataField.Normal.Normalize();
                            double scaleFactor, scaleAngle;
                            // The scale factor is measured in the plane of the transformed normal.
                            // For example, a factor of 2 doubles both radii and the length.
                            Vector3D.ScaleAndRotation(ref dataField.Normal, ref transform, out scaleFactor, out scaleAngle);
                            // The curve is rebuilt from the moved start rather than transforming
                            // the stored points, so the end point follows from the scaled
                            // parameters.
                            InitializeFromTangentIn(dataField.Normal, start, dataField.TangentIn,
                                                    dataField.RadiusIn * scaleFactor, dataField.RadiusOut * scaleFactor,
                                                    dataField.Length * scaleFactor);
                        }
                        break;
                    case ConstructionInfo.StartEnd:
                        if ((start != null) && (endField != null)) {
                            if(!Point3.AlmostEqual(start, ref dataField.Start, 1e-12)
                               || !Point3.AlmostEqual(endField, ref dataField.End, 1e-12)) {
                                start.Transform(ref transform, context);
                                endField.Transform(ref transform, context);
                                Vector3D.TransformNormal(ref dataField.Normal, ref transform, out dataField.Normal);
                                dataField.Normal.Normalize();
                                double scaleFactor, scaleAngle;
                                Vector3D.ScaleAndRotation(ref dataField.Normal, ref transform, out scaleFactor, out scaleAngle);
                                // Both construction points are moved, then the curve is refitted
                                // between them with scaled radii and length.
                                InitializeFromStartEndPoint(dataField.Normal, start, endField, dataField.RadiusIn * scaleFactor,
                                                            dataField.RadiusOut * scaleFactor, dataField.Length * scaleFactor);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Transforms this shape by first transform, and then fix the transition curve by ensuring
        /// radii, normal and tangents remain unchanged.
        /// </summary>
        /// <param name="shapeTransform">Transformation to apply.</param>
        /// <param name="context">
        /// Optional <see cref="TransformationContext"/> to keep track of already transformed shapes.
        /// </param>
        /// <returns>True if operation succeeds, otherwise false.</returns>
        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context) {
            if ((context == null) || context.Add(this)) {
                Clear();

                switch (constructionInfo) {
                    case ConstructionInfo.StartTangentIn:
                        if ((start != null) && !Point3.AlmostEqual(start, ref dataField.Start, 1e-12)) {
                            // Any failing step aborts with false. Steps already applied to the
                            // points and vectors are not undone.
                            if (!start.Transform(shapeTransform, context)) {
                                return false;
                            }
                            if (!shapeTransform.TransformNormal(this, ref dataField.TangentIn)) {
                                return false;
                            }
                            if (!shapeTransform.TransformNormal(this, ref dataField.Normal)) {
                                return false;
                            }
                            dataField.Normal.Normalize();
                            double scaleFactor, scaleAngle;
                            if (!Shape.ScaleAndRotation(ref dataField.Normal, shapeTransform, out scaleFactor, out scaleAngle)) {
                                // When no scale can be derived, the size is kept unchanged.
                                scaleFactor = 1;
                            }
                            InitializeFromTangentIn(dataField.Normal, start, dataField.TangentIn, dataField.RadiusIn * scaleFactor,
                                                    dataField.RadiusOut * scaleFactor, dataField.Length * scaleFactor);
                        }
                        break;

                    case ConstructionInfo.StartEnd:
                        if ((start != null) && (endField != null)) {
                            if(!Point3.AlmostEqual(start, ref dataField.Start, 1e-12)
                               || !Point3.AlmostEqual(endField, ref dataField.End, 1e-12)) {
                                if (!start.Transform(shapeTransform, context)) {
                                    return false;
                                }
                                if (!endField.Transform(shapeTransform, context)) {
                                    return false;
                                }
                                if (!shapeTransform.TransformNormal(this, ref dataField.Normal)) {
                                    return false;
                                }
                                dataField.Normal.Normalize();
                                double scaleFactor, scaleAngle;
                                // The size is kept as well when no scale can be derived.
                                if (!Shape.ScaleAndRotation(ref dataField.Normal, shapeTransform, out scaleFactor, out scaleAngle)) {
                                    scaleFactor = 1;
                                }
                                InitializeFromStartEndPoint(dataField.Normal, start, endField, dataField.RadiusIn * scaleFactor,
                                                            dataField.RadiusOut * scaleFactor, dataField.Length * scaleFactor);
                            }
                        }
                        break;
                }
            }
            // True is also returned when the shape was already in the context and nothing was
            // done.
            return true;
        }

        protected abstract double DirectionAtLength(double length);

        protected abstract void Evaluate(double length, out Vector3D pt);

        protected abstract void InitializeData(T curveData);

        /// <summary>
        /// Calculates the tangent vector at specified relative distance.
        /// </summary>
        /// <param name="length">The relative distance.</param>
        protected Vector3D CalculateTangent(double length) {
            // The tangent at a length is TangentIn turned about the normal by the change of
            // direction since the start. At length 0 the angle is DirectionAtLength(0) - D0 = 0,
            // which gives TangentIn back.
            Quaternion4D q = Quaternion4D.CreateFromAxisAngle(dataField.Normal, DirectionAtLength(length) - dataField.D0);
            Vector3D result;
            Vector3D.Transform(ref dataField.TangentIn, ref q, out result);
            return result;
        }

        /// <summary>
        /// Gets the construction information of this instance.
        /// </summary>
        /// <returns>Construction kind</returns>
        protected ConstructionInfo GetConstructionInfo() {
            return constructionInfo;
        }

        /// <summary>
        /// Initialize transition curve from origin.
        /// </summary>
        /// <param name="normal">
        /// Normal of transition curve. Please make sure that it isn't a zero vector.
        /// </param>
        /// <param name="originPoint">The origin of the transition curve.</param>
        /// <param name="tangentInAtOrigin">
        /// A vector that is tangent at origin and is codirectional with tangent at start of the
        /// transition curve. Please note it's different with transition tangent in!
        /// </param>
        /// <param name="radiusIn">
        /// Radius at the start of transition curve. Default value means infinity radius.
        /// </param>
        /// <param name="radiusOut">
        /// Radius at the end of transition curve. Default value means infinity radius.
        /// </param>
        /// <param name="length">Total length of transition curve.</param>
        protected void InitializeFromOrigin(Vector3D normal, IPoint3 originPoint, Vector3D tangentInAtOrigin,
                                            double radiusIn, double radiusOut, double length) {
            // Building from the origin ends as a start-and-tangent construction. The start point
            // is computed here and then passed to InitializeFromTangentIn.
            dataField = new T();

            // check if parameters are ok
            if ((originPoint != null) && !MathPrecision.AlmostZero(length) && !MathPrecision.AlmostZero(radiusOut)
                && !MathPrecision.AlmostEqual(radiusIn, radiusOut)) {
                Vector3D originVector = Point3.ToVector3(originPoint);
                InitializeData(normal, radiusIn, radiusOut, length);
                // The origin tangent is turned by the local direction at length 0 to get the
                // direction at the curve start.
                Quaternion4D q = Quaternion4D.CreateFromAxisAngle(normal, DirectionAtLength(0));
                Vector3D.Transform(ref tangentInAtOrigin, ref q, out dataField.TangentIn);
                dataField.TangentIn.Normalize();

                CalculateRotation();

                Vector3D startPoint;
                Evaluate(0d, out startPoint);
                Vector3D.Transform(ref startPoint, ref dataField.Rotation, out startPoint);
                // For an exit the local offset of the start point is taken the other way from the
                // origin, so it is subtracted instead of added.
                if (IsExit) {
                    Vector3D.Subtract(ref originVector, ref startPoint, out startPoint);
                } else {
                    Vector3D.Add(ref originVector, ref startPoint, out startPoint);
                }
                start = new Point3(startPoint.X, startPoint.Y, startPoint.Z, DimensionKind.XYZ);
                // For an exit the stored tangent points opposite to the travel direction, so it is
                // negated before use as the start tangent.
                InitializeFromTangentIn(normal, start, dataField.IsExit ? Vector3D.Negate(dataField.TangentIn) : dataField.TangentIn,
                                        radiusIn, radiusOut, length);
            } else {
                endField = start;
            }
        }

        /// <summary>
        /// Initializes transition curve from start and end points.
        /// </summary>
        /// <param name="normal">
        /// Normal of transition curve. Please make sure that it isn't a zero vector.
        /// </param>
        /// <param name="startPoint">
        /// Start point of transition curve. For EntryExit, it is a start reference point. For Exit
        /// or Entry, it is a start reference point, origin point or others.
        /// </param>
        /// <param name="endPoint">End point of transition curve.</param>
        /// <param name="radiusIn">
        /// Radius at the start of transition curve. Default value means infinity radius.
        /// </param>
        /// <param name="radiusOut">
        /// Radius at the end of transition curve. Default value means infinity radius.
        /// </param>
        /// <param name="length">Total length of transition curve.</param>
        protected void InitializeFromStartEndPoint(Vector3D normal, IPoint3 startPoint, IPoint3 endPoint,
                                                   double radiusIn, double radiusOut, double length) {
            // Same reset as the other initializers. Coincident start and end points are rejected
            // as well, because no chord direction exists.
            dataField = new T();

            // check if parameters are ok
            if (!Point3.AreEqual(startPoint, endPoint)
                && !MathPrecision.AlmostZero(length) && !MathPrecision.AlmostZero(radiusOut)
                && !MathPrecision.AlmostEqual(radiusIn, radiusOut)) {
                InitializeData(normal, startPoint, radiusIn, radiusOut, length);
                // End must be stored before CalculateTangentIn, which reads it.
                Point3.ToVector3(endPoint, out dataField.End);

                // The order matters. TangentIn feeds the rotation, and the rotation feeds
                // TangentOut. Shift only needs the subclass data.
                CalculateTangentIn();
                CalculateRotation();
                CalculateShift();
                CalculateTangentOut();
            }
            // The mode is recorded even when the parameters were rejected, so ReConstruct and
            // Transform still know which points drive the shape.
            constructionInfo = ConstructionInfo.StartEnd;
        }

        /// <summary>
        /// Initializes transition curve from start point and tangent at start.
        /// </summary>
        /// <param name="normal">
        /// Normal of transition curve. Please make sure that it isn't a zero vector.
        /// </param>
        /// <param name="startPoint">
        /// Start point of transition curve. For EntryExit, it is a start reference point. For Exit
        /// or Entry, it is a start reference point, origin point or others.
        /// </param>
        /// <param name="tangentIn">Tangent at start of transition curve.</param>
        /// <param name="radiusIn">
        /// Radius at the start of transition curve. Default value means infinity radius.
        /// </param>
        /// <param name="radiusOut">
        /// Radius at the end of transition curve. Default value means infinity radius.
        /// </param>
        /// <param name="length">Total length of transition curve.</param>
        protected void InitializeFromTangentIn(Vector3D normal, IPoint3 startPoint, Vector3D tangentIn,
                                               double radiusIn, double radiusOut, double length) {
            // Replacing the data resets every derived value. When the checks below fail, the data
            // stays at its defaults while the construction mode is still recorded.
            dataField = new T();

            // check if parameters are ok
            if ((startPoint != null) && !MathPrecision.AlmostZero(length) && !MathPrecision.AlmostZero(radiusOut)
                && !MathPrecision.AlmostEqual(radiusIn, radiusOut)) {
                InitializeData(normal, startPoint, radiusIn, radiusOut, length);
                dataField.TangentIn = tangentIn;
                dataField.TangentIn.Normalize();

                CalculateRotation();
                CalculateShift();
                CalculateTangentOut();

                // The end point is evaluated in local coordinates and then shifted and rotated. So
                // End follows from Start, TangentIn and the parameters, rather than being given.
                Evaluate(dataField.Length, out dataField.End);
                dataField.ShiftAndTransform(ref dataField.End);
                // The computed end gets a new point object. In this mode the end is derived, not a
                // construction vertex.
                endField = new Point3(dataField.End, DimensionKind.XYZ);
            } else {
                endField = start;
            }
            constructionInfo = ConstructionInfo.StartTangentIn;
        }

        /// <summary>
        /// Builds the rotation from the local curve frame to world space. The order is: local Z
        /// onto the normal, then local X onto the tangent, then a turn by -D0. This sequence lets
        /// the local direction D0 land exactly on TangentIn. It needs Normal and TangentIn to be
        /// set first.
        /// </summary>
        private void CalculateRotation() {
            dataField.Rotation = Quaternion4D.CreateFromVectors(Vector3D.UnitZ, dataField.Normal);
            // The tangent is expressed in the frame whose Z is already the normal. Only its
            // in-plane direction then sets the second rotation. NaN components are cleaned before
            // use.
            Vector3D localTangent = Vector3D
                                    .Transform(dataField.TangentIn, Quaternion4D.Inverse(dataField.Rotation))
                                    .ValueNaNAware();
            // Rotation A: Rotate the normalized local tangent to unit X axis.
            Quaternion4D q = Quaternion4D.CreateFromVectors(Vector3D.UnitX, localTangent);
            // Quaternion products are not commutative. Keep Rotation times A, then times B, or the
            // curve is placed with a wrong heading.
            Quaternion4D.Multiply(ref dataField.Rotation, ref q, out dataField.Rotation);

            // Rotation B: Rotate around global Z axis by -D0.
            q = Quaternion4D.CreateFromAxisAngle(Vector3D.UnitZ, -dataField.D0);

            // Quaternion.Rotation = (Quaternion.Rotation * Rotation A) * Rotation B
            Quaternion4D.Multiply(ref dataField.Rotation, ref q, out dataField.Rotation);
        }

        /// <summary>
        /// Shift is the local point at length 0. ShiftAndTransform removes it before rotating, so
        /// the local start lands on Start even when the local curve does not pass through the local
        /// origin.
        /// </summary>
        private void CalculateShift() {
            Evaluate(0d, out dataField.Shift);
        }

        /// <summary>
        /// Finds TangentIn from the chord when only start and end are known. The chord direction is
        /// turned back by the angle the local chord makes with the start direction D0. It needs
        /// Start, End, Normal and the subclass data to be set already.
        /// </summary>
        private void CalculateTangentIn() {
            Vector3D.Subtract(ref dataField.End, ref dataField.Start, out dataField.TangentIn);
            // Points without a Z coordinate give a NaN Z. It is treated as 0 so the tangent stays
            // usable in the plane.
            if (double.IsNaN(dataField.TangentIn.Z)) {
                // TangentIn without Z.
                dataField.TangentIn.Z = 0;
            }
            // Rotate tangent to the local coordinate system.
            Quaternion4D q = Quaternion4D.CreateFromVectors(dataField.Normal, Vector3D.UnitZ);
            dataField.TangentIn = Vector3D.Transform(dataField.TangentIn, q);
            Vector3D endPoint, startPoint;
            Evaluate(0d, out startPoint);
            Evaluate(dataField.Length, out endPoint);
            Vector3D.Subtract(ref endPoint, ref startPoint, out endPoint);
            // The local chord angle minus D0 is how far the chord turns from the start tangent.
            // Rotating the chord by minus that angle yields the start tangent.
            double rad = System.Math.Atan2(endPoint.Y, endPoint.X) - dataField.D0;
            q = Quaternion4D.CreateFromAxisAngle(Vector3D.UnitZ, -rad);
            Vector3D.Transform(ref dataField.TangentIn, ref q, out dataField.TangentIn);
            Vector3D.Normalize(ref dataField.TangentIn, out dataField.TangentIn);
        }

        /// <summary>
        /// TangentOut is the local direction at the full length, mapped to world space by the same
        /// rotation as the points. Rotation must therefore be computed before this.
        /// </summary>
        private void CalculateTangentOut() {
            double d = DirectionAtLength(dataField.Length);
            dataField.TangentOut = new Vector3D(System.Math.Cos(d), System.Math.Sin(d), 0);
            Vector3D.Transform(ref dataField.TangentOut, ref dataField.Rotation, out dataField.TangentOut);
        }

        private void InitializeData(Vector3D normal, IPoint3 startPoint, double radiusIn, double radiusOut, double length) {
            Point3.ToVector3(startPoint, out dataField.Start);
            InitializeData(normal, radiusIn, radiusOut, length);
        }

        private void InitializeData(Vector3D normal, double radiusIn, double radiusOut, double length) {
            dataField.Normal = normal;
            dataField.Normal.Normalize();
            dataField.RadiusIn = radiusIn;
            // The out radius takes the sign of the in radius, so the sign marks the turning side
            // for the whole curve. If either end is infinite, the value is kept as given. For
            // example, radiusIn -200 with radiusOut 300 stores RadiusOut as -300. radiusIn
            // infinity with radiusOut -300 stays -300.
            dataField.RadiusOut = double.IsInfinity(radiusIn) || double.IsInfinity(radiusOut) || ((radiusIn < 0) == (radiusOut < 0))
                ? radiusOut : -radiusOut;
            // IsExit and IsClockwise are derived from the signed radii stored just above, so these
            // two lines must follow the sign adjustment.
            dataField.IsExit = IsExitTransition(dataField.RadiusIn, dataField.RadiusOut);
            dataField.IsClockwise = IsClockwiseTransition(dataField.RadiusIn, dataField.RadiusOut);
            // Radius is the characteristic radius of the curve. For an exit it is the in radius,
            // otherwise the out radius. IsValid, Flatness and the subclass data all read it.
            dataField.Radius = dataField.IsExit ? dataField.RadiusIn : dataField.RadiusOut;
            dataField.Length = length;
            dataField.Length0 = length;
            dataField.P0 = 0;
            // The subclass fills its own parameters here from the fields set above.
            // DirectionAtLength depends on them, so D0 can only be taken after this call.
            InitializeData(dataField);
            // D0 is the local direction angle at length 0. Tangents and rotations are measured
            // relative to it, so the local start direction maps onto TangentIn.
            dataField.D0 = DirectionAtLength(0);
        }

        #region Fields

        /// <summary>
        /// These serialized names are stored with the data. Renaming them makes previously saved
        /// curves unreadable.
        /// </summary>
        [DataMember(Name = "ci")]
        private ConstructionInfo constructionInfo;
        [DataMember(Name = "s")]
        private IPoint3 start;
        /// <summary>
        /// The derived data is serialized too, so a loaded curve is usable without rebuilding.
        /// </summary>
        [DataMember(Name = "d")]
        private T dataField;
        [DataMember(Name = "e")]
        private IPoint3 endField;

        #endregion
    }
}
