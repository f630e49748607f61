/*
 * Models an elliptical arc in 3D. It is built either from start, center and end points or from a
 * center, a start angle and a sector angle, and both forms also take a major-axis vector and a
 * minor radius. Both constructors normalize the normal and derive the minor axis as normal × major
 * axis scaled to the minor radius, then fill in whichever of the angles or endpoints were not
 * given. The stored angles are geometric, measured from the major axis about the normal. Length,
 * point and tangent queries convert them to parametric angles, integrate the ellipse arc length
 * numerically and root-find to turn a length back into an angle. The sampled points, the evaluator
 * and the per-dimension lengths are cached lazily and dropped by ClearCache on every Transform and
 * ReConstruct.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Evaluators;
using Alrinor.Sprout.Math;
using MathNet.Numerics;
using MathNet.Numerics.Integration;

namespace Alrinor.Sprout.Geometry.Shapes
{
	[Serializable]
	public partial class EllipticalArc : PlaneCurve
	{
		/// <summary>
		/// Records which constructor built the arc; GetReversed, GetConstructionVertices,
		/// RemovePoint and ReConstruct each branch on it to rebuild or alter the arc from the same
		/// kind of inputs.
		/// </summary>
		private enum ConstructionInfo : byte
		{
			StartCenterEndMajorAxisMinorRadius,
			CenterMajorAxisStartAngleSectorAngleMinorRadius
		}

		/// <summary>
		/// Readonly, so Transform changes the center by transforming the point object itself rather
		/// than by replacing the reference.
		/// </summary>
		[DataMember(Name = "c")]
		private readonly IPoint3 center;

		[DataMember(Name = "ci")]
		private readonly ConstructionInfo constructionInfo;

		/// <summary>
		/// Lengths cached per DimensionKind. The dictionary is created on the first GetLength call
		/// and also after deserialization, because the field is not serialized. ClearCache empties
		/// it but keeps the instance.
		/// </summary>
		[NonSerialized] private ConcurrentDictionary<DimensionKind, double> ellipticalArcLength;

		/// <summary>
		/// Given by the caller in the point-based constructor; computed by FromAngles in the
		/// angle-based one.
		/// </summary>
		[DataMember(Name = "e")] private IPoint3 end;

		/// <summary>
		/// Carries both the direction of the major axis and, as its length, the major radius.
		/// </summary>
		[DataMember(Name = "r0")] private Vector3D majorAxis;

		/// <summary>
		/// Never passed in: it is derived as normal × majorAxis, lengthened to the minor radius.
		/// Its length is the minor radius that ReConstruct reuses.
		/// </summary>
		[DataMember(Name = "r1")] private Vector3D minorAxis;

		[DataMember(Name = "n")] private Vector3D normal;

		/// <summary>
		/// Sampled polyline of the arc, filled by EvaluateLazy and used for bounding boxes,
		/// vertices and line segments.
		/// </summary>
		[NonSerialized] private List<IPoint3> points;

		[DataMember(Name = "sa")] private double sectorAngle;

		[DataMember(Name = "s")] private IPoint3 start;

		/// <summary>
		/// Geometric angle of the start point from the major axis about the normal, not the
		/// parametric ellipse angle; ParametricStartAngle converts it.
		/// </summary>
		[DataMember(Name = "a0")] private double startAngle;

		/// <summary>
		/// Published once through Interlocked in GetShapeEvaluator and reset by ClearCache.
		/// </summary>
		[NonSerialized] private IShapeEvaluator shapeEvaluator;

		/// <summary>
		/// Point-based form. The angles are derived from the points, so if the major axis is zero
		/// or minorRadius ≤ 0 they stay 0 and the minor axis stays zero.
		/// </summary>
		public EllipticalArc(Vector3D normal, IPoint3 start, IPoint3 center, IPoint3 end,
			Vector3D majorAxis, double minorRadius, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
		{
			if (start == null) throw new ArgumentNullException(nameof(start));
			if (center == null) throw new ArgumentNullException(nameof(center));
			if (end == null) throw new ArgumentNullException(nameof(end));

			// The normal is stored at unit length because angle measurement assumes it.
			Vector3D.Normalize(ref normal, out this.normal);

			this.start = start;
			this.center = center;
			this.end = end;
			this.majorAxis = majorAxis;

			constructionInfo = ConstructionInfo.StartCenterEndMajorAxisMinorRadius;
			// Must run after normal and majorAxis are assigned, since it crosses them to build the
			// minor axis.
			FromStartCenterEnd(minorRadius);
		}

		/// <summary>
		/// Angle-based form: the start and end points are computed from the center, the axes and
		/// the angles rather than given.
		/// </summary>
		public EllipticalArc(Vector3D normal, IPoint3 center,
			Vector3D majorAxis, double minorRadius, double startAngle, double sectorAngle, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
		{
			if (Vector3D.Zero.Equals(normal))
				throw new ArgumentException(ExceptionMessages.ValidationExceptionMessage_OnlyNonZeroVectorsAreAllowed_s_, nameof(normal));

			if (center == null) throw new ArgumentNullException(nameof(center));

			Vector3D.Normalize(ref normal, out this.normal);

			this.center = center;
			this.majorAxis = majorAxis;
			this.startAngle = MathUtil.WrapAngle(startAngle);
			this.sectorAngle = MathUtil.WrapAngleTwoPi(sectorAngle);

			constructionInfo = ConstructionInfo.CenterMajorAxisStartAngleSectorAngleMinorRadius;
			// On a zero major axis or a non-positive minor radius, FromAngles collapses start and
			// end onto the center.
			FromAngles(minorRadius);
		}

		public IPoint3 Center => center;

		public IPoint3 End => end;

		/// <summary>
		/// Geometric end angle; GetReversed uses it as the start angle of the reversed arc.
		/// </summary>
		public double EndAngle => StartAngle + sectorAngle;

		public Vector3D MajorAxis => majorAxis;

		/// <summary>
		/// Recomputed from the axis vector on every access, so it follows Transform without a
		/// separate field.
		/// </summary>
		public double MajorRadius => majorAxis.Length();

		public Vector3D MinorAxis => minorAxis;

		public double MinorRadius => minorAxis.Length();

		public override Vector3D Normal => normal;

		public double SectorAngle => sectorAngle;

		public IPoint3 Start => start;

		public double StartAngle => startAngle;

		/// <summary>
		/// The box is grown from the sampled polyline vertices, not from the exact ellipse
		/// extremes.
		/// </summary>
		public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
		{
			EvaluateLazy();
			existingBoundingBox.Merge(points);
		}

		public override IPoint3 GetEndPoint()
		{
			return end;
		}

		public override double GetLength()
		{
			return GetLength(DimensionKind.XYH);
		}

		/// <summary>
		/// Each dimension kind is computed once and cached. XYZ and XYH integrate the true ellipse
		/// length. XY does so only when the arc is flat in XY (Dimension is XY, or the normal is
		/// parallel to Z within 1e-12); otherwise it sums the projected polyline segments. Unknown
		/// kinds yield NaN, which is cached too.
		/// </summary>
		public override double GetLength(DimensionKind dimensionKind)
		{
			return
				LazyInitializer.EnsureInitialized(ref ellipticalArcLength,
					() => new ConcurrentDictionary<DimensionKind, double>())
				.GetOrAdd(dimensionKind, dk =>
				{
					switch (dk)
					{
						case DimensionKind.XY:
						{
							var normal = Normal;
							var unitZ = Vector3D.UnitZ;
							if (Dimension == DimensionKind.XY ||
							    Vector3D.AreParallel(ref normal, ref unitZ, 1e-12))
							{
								var parametricStartAngle = ParametricStartAngle();
								return CalculateLength(parametricStartAngle,
									parametricStartAngle + ParametricSectorAngle(), MajorRadius, MinorRadius);
							}

							// For a tilted arc the XY length is that of its projection,
							// approximated by the sampled segments.
							return GetLineSegments().Sum(lineSegment => lineSegment.GetLength(dk));
						}
						case DimensionKind.XYZ:
						case DimensionKind.XYH:
						{
							var parametricStartAngle = ParametricStartAngle();
							return CalculateLength(parametricStartAngle, parametricStartAngle + ParametricSectorAngle(),
								MajorRadius, MinorRadius);
						}
						default:
							return double.NaN;
					}
				});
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

		/// <summary>
		/// A non-null point from the boundary helper is returned as is. Otherwise the length is
		/// inverted to a parametric angle by root-finding, and the evaluator is sampled at that
		/// angle.
		/// </summary>
		public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind)
		{
			var point = ShapeUtils.GetBoundaryPointAtLength(this, length, dimensionKind);
			if (point != null) return point;

			// NaN radii would make the integral and root search meaningless, so null is returned
			// before either runs.
			if (double.IsNaN(MinorRadius) || double.IsNaN(MajorRadius))
				return null;

			var angle = CalculateSectorAngle(length, ParametricStartAngle(), ParametricSectorAngle(), MajorRadius, MinorRadius);
			if(double.IsNaN(angle))
				return null;

			switch (dimensionKind)
			{
				case DimensionKind.XY:
				{
					var normal = Normal;
					var unitZ = Vector3D.UnitZ;
					if (Dimension == DimensionKind.XY || Vector3D.AreParallel(ref normal, ref unitZ, 1e-12))
						return ShapeUtils.GetPointAtLength(GetShapeEvaluator(), angle);

					// For a tilted arc measured in XY, the length runs along the projected
					// polyline, so the root-found angle is not used here.
					return ShapeUtils.GetPointAtLength(GetLineSegments(), length, dimensionKind);
				}
				case DimensionKind.XYH:
				case DimensionKind.XYZ:
				{
					return ShapeUtils.GetPointAtLength(GetShapeEvaluator(), angle);
				}
			}

			return null;
		}

		/// <summary>
		/// Same dispatch as above, but it also fills the tangent. Kinds other than XY, XYH and XYZ
		/// return the boundary helper's point and the tangent it set.
		/// </summary>
		public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind, out Vector3D tangent)
		{
			var point = ShapeUtils.GetBoundaryPointAtLength(this, length, dimensionKind, out tangent);
			if (point != null) return point;

			switch (dimensionKind)
			{
				case DimensionKind.XY:
				{
					double angle;
					var normal = Normal;
					var unitZ = Vector3D.UnitZ;
					if (Dimension == DimensionKind.XY || Vector3D.AreParallel(ref normal, ref unitZ, 1e-12))
					{
						// Uses the overload that takes the sign of the parametric sector instead
						// of the sector itself, so the search runs in the arc's direction from the
						// start angle.
						angle = CalculateSectorAngle(length, ParametricStartAngle(), MajorRadius, MinorRadius, System.Math.Sign(ParametricSectorAngle()));
						point = ShapeUtils.GetPointAtLength(GetShapeEvaluator(), angle);
						tangent = GetTangentAtAngle(angle);
					}
					else
					{
						point = ShapeUtils.GetPointAtLength(GetLineSegments(), length, dimensionKind, out tangent);
					}

					break;
				}
				case DimensionKind.XYH:
				case DimensionKind.XYZ:
				{
					var angle = CalculateSectorAngle(length, ParametricStartAngle(), ParametricSectorAngle(), MajorRadius, MinorRadius);
					point = ShapeUtils.GetPointAtLength(GetShapeEvaluator(), angle);
					tangent = GetTangentAtAngle(angle);
					break;
				}
			}

			return point;
		}

		public override IPoint3 GetStartPoint()
		{
			return start;
		}

		public override Vector3D GetTangentAtLength(double length)
		{
			return GetTangentAtLength(length, DimensionKind.XYH);
		}

		/// <summary>
		/// The boundary helper answers first; a non-NaN tangent from it means the length fell on an
		/// end of the arc.
		/// </summary>
		public override Vector3D GetTangentAtLength(double length, DimensionKind dimensionKind)
		{
			var tangent = ShapeUtils.GetBoundaryTangentAtLength(this, length, dimensionKind);
			if (!tangent.IsNaN)
				return tangent;

			switch (dimensionKind)
			{
				case DimensionKind.XY:
				{
					var normal = Normal;
					var unitZ = Vector3D.UnitZ;
					if (Dimension == DimensionKind.XY || Vector3D.AreParallel(ref normal, ref unitZ, 1e-12))
					{
						var angle = CalculateSectorAngle(length, ParametricStartAngle(), MajorRadius, MinorRadius, System.Math.Sign(ParametricSectorAngle()));
						return GetTangentAtAngle(angle);
					}

					return ShapeUtils.GetTangentAtLength(GetLineSegments(), length, dimensionKind);
				}
				case DimensionKind.XYH:
				case DimensionKind.XYZ:
				{
					var angle = CalculateSectorAngle(length, ParametricStartAngle(), MajorRadius, MinorRadius, System.Math.Sign(ParametricSectorAngle()));
					return GetTangentAtAngle(angle);
				}
			}

			return Vector3D.NaN;
		}

		/// <summary>
		/// Tangent at the stored start point, worked out from its angle about the center.
		/// </summary>
		public override Vector3D GetTangentIn()
		{
			return GetTangentAtPoint(start);
		}

		public override Vector3D GetTangentOut()
		{
			return GetTangentAtPoint(end);
		}

		/// <summary>
		/// A point-based arc is reversed by swapping start and end and flipping the normal. An
		/// angle-based arc keeps its normal, starts at EndAngle and negates the sector, which the
		/// constructor then wraps.
		/// </summary>
		public override ICurve GetReversed()
		{
			switch (constructionInfo)
			{
				case ConstructionInfo.StartCenterEndMajorAxisMinorRadius:
					return new EllipticalArc(Vector3D.Zero - normal, end, center, start, majorAxis, MinorRadius, Dimension);
				case ConstructionInfo.CenterMajorAxisStartAngleSectorAngleMinorRadius:
					return new EllipticalArc(normal, center, majorAxis, MinorRadius, EndAngle, -sectorAngle, Dimension);
			}

			return null;
		}

		public override IEnumerable<IPoint3> GetVertices()
		{
			EvaluateLazy();
			return points;
		}

		/// <summary>
		/// Yields start, center and end for point-based arcs and only the center for angle-based
		/// ones. RemovePoint tests membership against this list.
		/// </summary>
		public override IEnumerable<IPoint3> GetConstructionVertices()
		{
			switch (constructionInfo)
			{
				case ConstructionInfo.StartCenterEndMajorAxisMinorRadius:
					yield return start;
					yield return center;
					yield return end;
					break;
				case ConstructionInfo.CenterMajorAxisStartAngleSectorAngleMinorRadius:
					yield return center;
					break;
			}
		}

		/// <summary>
		/// A null point, or one that is not a construction vertex, leaves the arc unchanged.
		/// Removing start returns the end point, removing end returns the start point, removing
		/// both returns null, and removing the center of a point-based arc leaves the chord
		/// start–end. Removing the center of an angle-based arc returns null.
		/// </summary>
		public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
		{
			if (point == null) return this;

			if (equalityComparer == null)
				throw new ArgumentNullException(nameof(equalityComparer));

			if (!GetConstructionVertices().Contains(point, equalityComparer)) return this;

			switch (constructionInfo)
			{
				case ConstructionInfo.StartCenterEndMajorAxisMinorRadius:
					var alterStart = equalityComparer.Equals(start, point);
					var alterCentre = equalityComparer.Equals(center, point);
					var alterEnd = equalityComparer.Equals(end, point);

					if (alterStart && alterEnd)
						return null;
					if(alterStart)
						return end;
					if(alterEnd)
						return start;
					if (alterCentre)
						return new LineSegment(start, end);
					break;
				case ConstructionInfo.CenterMajorAxisStartAngleSectorAngleMinorRadius:
					return null;
			}

			return null;
		}

		/// <summary>
		/// Proceeds only when context is null or its Add returns true. The points are transformed
		/// in place and the axes as direction vectors, then both angles are measured again from the
		/// moved points.
		/// </summary>
		public override void Transform(ref Matrix4D transform, TransformationContext context)
		{
			if (context == null || context.Add(this))
			{
				ClearCache();

				if (start != null && center != null && end != null)
				{
					((IShape) start).Transform(ref transform, context);
					((IShape) center).Transform(ref transform, context);
					((IShape) end).Transform(ref transform, context);

					Vector3D.TransformNormal(ref majorAxis, ref transform, out majorAxis);
					Vector3D.TransformNormal(ref minorAxis, ref transform, out minorAxis);
					Vector3D.TransformNormal(ref normal, ref transform, out normal);

					// The transform may scale, but angle measurement expects a unit normal.
					normal.Normalize();

					var sVector = Point3.ToVector3(start);
					var cVector = Point3.ToVector3(center);
					var eVector = Point3.ToVector3(end);

					Vector3D.Subtract(ref sVector, ref cVector, out var sNormalized);
					Vector3D.Subtract(ref eVector, ref cVector, out var eNormalized);

					// Angles are recomputed rather than carried over, because a transform such as
					// non-uniform scaling changes the angle between the major axis and each
					// endpoint.
					startAngle = Vector3D.AngleBetweenNaNAware(majorAxis, sNormalized, normal);
					sectorAngle = ToSectorAngle(startAngle, Vector3D.AngleBetweenNaNAware(majorAxis, eNormalized, normal));
				}
			}
		}

		/// <summary>
		/// Same steps as the matrix overload. Each step can fail and returns false at once, so the
		/// cache is already cleared and earlier parts may already be transformed by then.
		/// </summary>
		public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
		{
			if (context == null || context.Add(this))
			{
				ClearCache();

				if (start != null && center != null && end != null)
				{
					if (!((IShape) start).Transform(shapeTransform, context)) return false;
					if (!((IShape) center).Transform(shapeTransform, context)) return false;
					if (!((IShape) end).Transform(shapeTransform, context)) return false;

					if (!shapeTransform.TransformNormal(this, ref majorAxis)) return false;
					if (!shapeTransform.TransformNormal(this, ref minorAxis)) return false;
					if (!shapeTransform.TransformNormal(this, ref normal)) return false;

					normal.Normalize();

					var sVector = Point3.ToVector3(start);
					var cVector = Point3.ToVector3(center);
					var eVector = Point3.ToVector3(end);

					Vector3D.Subtract(ref sVector, ref cVector, out var sNormalized);
					Vector3D.Subtract(ref eVector, ref cVector, out var eNormalized);

					startAngle = Vector3D.AngleBetweenNaNAware(majorAxis, sNormalized, normal);
					sectorAngle = ToSectorAngle(startAngle, Vector3D.AngleBetweenNaNAware(majorAxis, eNormalized, normal));
				}
			}

			return true;
		}

		/// <summary>
		/// Rebuilds the derived data from the construction inputs, reusing the current minor-axis
		/// length as the minor radius, so the minor axis is re-derived perpendicular to the current
		/// normal and major axis. Unknown construction kinds return false.
		/// </summary>
		public override bool ReConstruct()
		{
			switch (constructionInfo)
			{
				case ConstructionInfo.StartCenterEndMajorAxisMinorRadius:
					if (start != null && center != null && end != null)
					{
						FromStartCenterEnd(minorAxis.Length());
					}

					ClearCache();
					return true;
				case ConstructionInfo.CenterMajorAxisStartAngleSectorAngleMinorRadius:
					if (center != null)
					{
						FromAngles(minorAxis.Length());
					}

					ClearCache();
					return true;
				default:
					return false;
			}
		}

		internal double ParametricEndAngle()
		{
			return ToParametricAngle(startAngle + sectorAngle);
		}

		internal double ParametricSectorAngle()
		{
			return ToSectorAngle(ParametricStartAngle(), ParametricEndAngle());
		}

		internal double ParametricStartAngle()
		{
			return ToParametricAngle(startAngle);
		}

		protected internal override Shape Accept(ShapeVisitor visitor)
		{
			return visitor.VisitEllipticalArc(this);
		}

		/// <summary>
		/// Ellipse arc length: for x = a·cos t, y = b·sin t the speed is b·√(1 − m·sin²t) with m =
		/// (b² − a²)/b². For a circle (a = b), m = 0 and the length is r·|to − from|. For a = 2, b
		/// = 1, m = −3 and the integrand at t = π/2 is 2 = a. Abs makes the direction of
		/// integration irrelevant.
		/// </summary>
		private static double CalculateLength(double fromAngle, double toAngle, double majorRadius, double minorRadius)
		{
			var numerator = minorRadius * minorRadius;
			var m = (numerator - majorRadius * majorRadius) / numerator;

			return minorRadius * System.Math.Abs(DoubleExponentialTransformation.Integrate(t =>
			{
				var sin = System.Math.Sin(t);
				return System.Math.Sqrt(1 - m * sin * sin);
			}, fromAngle, toAngle, 1e-8));
		}

		/// <summary>
		/// Finds the parametric angle l at which the length from the start reaches the requested
		/// length, searching the sector with its bounds put in ascending order. Example: a unit
		/// circle with start 0 and sector π, asked for length π/2, gives l = π/2.
		/// </summary>
		private static double CalculateSectorAngle(double length, double parametricStartAngle,
			double parametricSectorAngle, double majorRadius, double minorRadius)
		{
			var lowerBound = parametricStartAngle;
			var upperBound = lowerBound + parametricSectorAngle;

			return FindRoots.OfFunction(l => CalculateLength(lowerBound, l, majorRadius, minorRadius) - length
				, lowerBound < upperBound ? lowerBound : upperBound, upperBound > lowerBound ? upperBound : lowerBound);
		}

		/// <summary>
		/// If end exceeds start, 2π is taken off end first, so the raw difference is never positive
		/// for angles within 2π of each other. Example: start 0.5, end 1.0 gives 1.0 − 2π − 0.5 ≈
		/// −5.783 before wrapping.
		/// </summary>
		private static double ToSectorAngle(double startAngle, double endAngle)
		{
			if (startAngle < endAngle)
				endAngle -= (2 * System.Math.PI);

			return MathUtil.WrapAngleTwoPi(endAngle - startAngle);
		}

		/// <summary>
		/// Drops the points, the evaluator and the cached lengths so that nothing computed for the
		/// old geometry is reused after a change.
		/// </summary>
		private void ClearCache()
		{
			points = null;
			shapeEvaluator = null;

			if (ellipticalArcLength != null)
				ellipticalArcLength.Clear();
		}

		/// <summary>
		/// Runs under SyncRoot so that concurrent callers fill the list once. With a zero axis
		/// there is no ellipse to sample, and the polyline is just start and end.
		/// </summary>
		private void EvaluateLazy()
		{
			lock (SyncRoot)
			{
				if (points == null)
				{
					if (!majorAxis.Equals(Vector3D.Zero) && !minorAxis.Equals(Vector3D.Zero))
					{
						var evaluator = GetShapeEvaluator();
						points = new List<IPoint3>(evaluator.PointCount);
						evaluator.Evaluate(points);
					}
					else
					{
						points = new List<IPoint3>(2) {start, end};
					}
				}
			}
		}

		/// <summary>
		/// Derives the minor axis, wraps the angles again (this method is also reached from
		/// ReConstruct) and places start and end on the ellipse. Degenerate axes collapse both
		/// endpoints onto the center.
		/// </summary>
		private void FromAngles(double minorRadius)
		{
			if (!majorAxis.Equals(Vector3D.Zero) && minorRadius > 0)
			{
				Vector3D.Cross(ref normal, ref majorAxis, out minorAxis);
				Vector3D.Lengthen(ref minorAxis, minorRadius, out minorAxis);

				if (!minorAxis.Equals(Vector3D.Zero))
				{
					startAngle = MathUtil.WrapAngle(startAngle);
					sectorAngle = MathUtil.WrapAngleTwoPi(sectorAngle);

					Point3.ToVector3(center, out var cVector);

					// The evaluator takes parametric angles, so the geometric angles are converted
					// first; the resulting point then lies at the stored geometric angle.
					ArcEvaluator.EvaluateAtAngle(ref cVector, ref majorAxis, ref minorAxis, ParametricStartAngle(),
						out var sVector);

					ArcEvaluator.EvaluateAtAngle(ref cVector, ref majorAxis, ref minorAxis, ParametricEndAngle(),
						out var eVector);

					start = new Point3(sVector);
					end = new Point3(eVector);
					return;
				}
			}

			start = end = center;
		}

		/// <summary>
		/// Same minor-axis derivation as FromAngles, but the angles are measured from the given
		/// points. On degenerate input the angles keep their current values.
		/// </summary>
		private void FromStartCenterEnd(double minorRadius)
		{
			if (!majorAxis.Equals(Vector3D.Zero) && minorRadius > 0)
			{
				Vector3D.Cross(ref normal, ref majorAxis, out minorAxis);
				Vector3D.Lengthen(ref minorAxis, minorRadius, out minorAxis);

				if (!minorAxis.Equals(Vector3D.Zero))
				{
					var sVector = Point3.ToVector3(start);
					var cVector = Point3.ToVector3(center);
					var eVector = Point3.ToVector3(end);

					Vector3D.Subtract(ref sVector, ref cVector, out var sNormalized);
					Vector3D.Subtract(ref eVector, ref cVector, out var eNormalized);

					startAngle = Vector3D.AngleBetweenNaNAware(majorAxis, sNormalized, normal);
					sectorAngle = ToSectorAngle(startAngle, Vector3D.AngleBetweenNaNAware(majorAxis, eNormalized, normal));
				}
			}
		}

		/// <summary>
		/// The provider is called on every call; its result is stored only when no evaluator is
		/// held yet, so concurrent callers all get the same instance.
		/// </summary>
		private IShapeEvaluator GetShapeEvaluator()
		{
			Interlocked.CompareExchange(ref shapeEvaluator, ShapeEvaluatorProvider.GetEvaluator(this), null);
			return shapeEvaluator;
		}
		
		/// <summary>
		/// Points with a NaN Z are treated as lying at Z = 0. The tangent is majorAxis·sin t −
		/// minorAxis·cos t at the point's parametric angle t. At t = 0 this is −minorAxis, the same
		/// direction that radius × normal gives there.
		/// </summary>
		private Vector3D GetTangentAtPoint(IPoint3 point)
		{
			var vector = Point3.ToVector3(point) - Point3.ToVector3(center);

			if (double.IsNaN(vector.Z))
				vector.Z = 0;

			// Radius × normal is perpendicular to the radius. It is used only when an axis is zero;
			// otherwise the ellipse derivative gives the tangent in the same sense.
			Vector3D.Cross(ref vector, ref normal, out var tangent);
			if (majorAxis.Equals(Vector3D.Zero) || minorAxis.Equals(Vector3D.Zero))
				return tangent;

			var t = ToParametricAngle(Vector3D.AngleBetweenNaNAware(majorAxis, vector, normal));
			var sinT = System.Math.Sin(t);
			var cosT = System.Math.Cos(t);
			tangent = new Vector3D(majorAxis.X * sinT - minorAxis.X * cosT,
				majorAxis.Y * sinT - minorAxis.Y * cosT,
				majorAxis.Z * sinT - minorAxis.Z * cosT);
			Vector3D.Normalize(ref tangent, out tangent);
			return tangent;
		}

		/// <summary>
		/// t is a parametric angle. Example: at t = 0, nx = 0 and ny = 1, so the vector is
		/// minorAxis / b, the unit minor direction. Dividing by each radius turns the axis vectors
		/// into unit directions.
		/// </summary>
		private Vector3D GetTangentAtAngle(double t)
		{
			var sinT = System.Math.Sin(t);
			var cosT = System.Math.Cos(t);
			var sinTPow2 = sinT * sinT;
			var cosTPow2 = cosT * cosT;

			var pow2MajorAxisRadius = MajorRadius * MajorRadius;
			var length = System.Math.Sqrt(MinorRadius * MinorRadius * cosTPow2 + pow2MajorAxisRadius * sinTPow2);

			// This is the derivative (−a·sin t, b·cos t) of the parametric ellipse, divided by its
			// magnitude and mapped onto the arc's major and minor axes.
			var nx = -(MajorRadius * sinT) / length;
			var ny = (MinorRadius * cosT) / length;

			var nu = nx / MajorRadius;
			var nv = ny / MinorRadius;
			var vec = new Vector3D(nu * majorAxis.X + nv * minorAxis.X,
				nu * majorAxis.Y + nv * minorAxis.Y,
				nu * majorAxis.Z + nv * minorAxis.Z);

			Vector3D.Normalize(ref vec, out vec);
			return vec;
		}

		/// <summary>
		/// Converts a geometric angle θ to the parametric angle t through tan t = (a/b)·tan θ, then
		/// restores the quadrant from the signs of cos θ and sin θ. Example: a = 2, b = 1, θ = π/4
		/// gives tan t = 2 and t ≈ 1.107. When a = b, t equals θ.
		/// </summary>
		private double ToParametricAngle(double angle)
		{
			var aRadius = majorAxis.Length();
			var bRadius = minorAxis.Length();

			var cosA = System.Math.Cos(angle);
			var sinA = System.Math.Sin(angle);
			var parametricAngleTan = sinA / cosA * aRadius / bRadius;
			var cosT = 1d / System.Math.Sqrt(1 + parametricAngleTan * parametricAngleTan);
			var sinT = System.Math.Abs(parametricAngleTan * cosT);

			if (cosA < 0)
				cosT *= -1;
			if (sinA < 0)
				sinT *= -1;

			return System.Math.Atan2(sinT, cosT);
		}
	}
}
