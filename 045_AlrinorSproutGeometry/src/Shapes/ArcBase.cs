/*
 * Defines an abstract circular arc: subclasses supply the center, radius, start and end points,
 * and a signed sector angle whose sign gives the direction of travel. From these it computes
 * lengths, points and tangents. When the arc is measured in 3D, or it lies in a plane parallel to
 * XY, it uses the formula |angle × radius|. Otherwise it walks a polyline built from the cached
 * vertex list. That vertex list and the shape evaluator are built lazily, left out of
 * serialization, and rebuilt after ClearCache resets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Evaluators;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
	[Serializable]
	public abstract class ArcBase : PlaneCurve
	{
		/// <summary>
		/// Not serialized, so after deserialization it is null and the next EvaluateLazy call
		/// rebuilds it from the current properties.
		/// </summary>
		[NonSerialized]
		private List<IPoint3> points;

		[NonSerialized]
		private IShapeEvaluator shapeEvaluator;

		public abstract IPoint3 Center { get; }

		public abstract IPoint3 End { get; }

		public abstract double Radius { get; }

		/// <summary>
		/// Signed: negative values reverse the direction, as used by IsClockwise, GetTangentAtPoint
		/// and the length-to-parameter conversion.
		/// </summary>
		public abstract double SectorAngle { get; }

		public abstract IPoint3 Start { get; }

		protected ArcBase(DimensionKind dimension)
			: base(dimension)
		{
		}

		/// <summary>
		/// The box grows only to cover the cached vertices, so its fit depends on how densely the
		/// evaluator samples the arc.
		/// </summary>
		public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
		{
			EvaluateLazy();
			existingBoundingBox.Merge((IEnumerable<IPoint3>)points);
		}

		public override IPoint3 GetEndPoint()
		{
			return End;
		}

		public override double GetLength()
		{
			return GetLength(DimensionKind.XYH);
		}

		public override double GetLength(DimensionKind dimensionKind)
		{
			// Projecting an arc onto XY keeps its length only if the arc already lies in a plane
			// parallel to XY (normal within 1E-12 of Z). A tilted arc projects to an ellipse, so
			// its length is summed from the projected segments. Any dimension kind other than XY,
			// XYZ or XYH yields NaN.
			switch (dimensionKind)
			{
				case DimensionKind.XY:
					{
						Vector3D normal = Normal;
						Vector3D z = Vector3D.UnitZ;
						if (Dimension == DimensionKind.XY || Vector3D.AreParallel(ref normal, ref z, 1E-12))
						{
							// Example: sector angle π/2 and radius 2 give π ≈ 3.1416; an angle of
							// -π/2 gives the same value because of the absolute value.
							return CalculateLength(SectorAngle, Radius);
						}
						return GetLineSegments().Sum((LineSegment lineSegment) => lineSegment.GetLength(dimensionKind));
					}
				case DimensionKind.XYZ:
				case DimensionKind.XYH:
					return CalculateLength(SectorAngle, Radius);
				default:
					return double.NaN;
			}
		}

		public override IEnumerable<LineSegment> GetLineSegments()
		{
			EvaluateLazy();
			return LineSegment.Sequence((IEnumerable<IPoint3>)points, GetDimension(), false);
		}

		public override IPoint3 GetPointAtLength(double length)
		{
			return GetPointAtLength(length, DimensionKind.XYH);
		}

		public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind)
		{
			// A non-null result from the boundary lookup is returned without any arc calculation.
			IPoint3 boundaryPointAtLength = ShapeUtils.GetBoundaryPointAtLength(this, length, dimensionKind);
			if (boundaryPointAtLength != null)
			{
				return boundaryPointAtLength;
			}
			if (double.IsNaN(Radius) || double.IsNaN(SectorAngle))
			{
				return null;
			}
			switch (dimensionKind)
			{
				case DimensionKind.XY:
					{
						Vector3D normal = Normal;
						Vector3D z = Vector3D.UnitZ;
						if (Dimension != DimensionKind.XY && !Vector3D.AreParallel(ref normal, ref z, 1E-12))
						{
							return ShapeUtils.GetPointAtLength((IEnumerable<ICurve>)GetLineSegments(), length, dimensionKind);
						}
						// Length divided by radius is the swept angle in radians, signed to follow
						// the sweep. For example, radius 2, length 3 and a negative sector angle
						// give -1.5.
						return ShapeUtils.GetPointAtLength(GetShapeEvaluator(), System.Math.Sign(SectorAngle) * length / Radius);
					}
				case DimensionKind.XYZ:
				case DimensionKind.XYH:
					return ShapeUtils.GetPointAtLength(GetShapeEvaluator(), System.Math.Sign(SectorAngle) * length / Radius);
				default:
					return null;
			}
		}

		public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind, out Vector3D tangent)
		{
			IPoint3 boundaryPointAtLength = ShapeUtils.GetBoundaryPointAtLength(this, length, dimensionKind, out tangent);
			if (boundaryPointAtLength != null)
			{
				return boundaryPointAtLength;
			}
			if (double.IsNaN(Radius) || double.IsNaN(SectorAngle))
			{
				return null;
			}
			switch (dimensionKind)
			{
				case DimensionKind.XY:
					{
						Vector3D normal = Normal;
						Vector3D z = Vector3D.UnitZ;
						// Same planar test as in GetLength. The analytic branch derives the
						// tangent from the computed point, while the polyline branch takes it from
						// the segment hit.
						if (Dimension == DimensionKind.XY || Vector3D.AreParallel(ref normal, ref z, 1E-12))
						{
							boundaryPointAtLength = ShapeUtils.GetPointAtLength(GetShapeEvaluator(), System.Math.Sign(SectorAngle) * length / Radius);
							tangent = GetTangentAtPoint(boundaryPointAtLength);
						}
						else
						{
							boundaryPointAtLength = ShapeUtils.GetPointAtLength((IEnumerable<ICurve>)GetLineSegments(), length, dimensionKind, out tangent);
						}
						break;
					}
				case DimensionKind.XYZ:
				case DimensionKind.XYH:
					boundaryPointAtLength = ShapeUtils.GetPointAtLength(GetShapeEvaluator(), System.Math.Sign(SectorAngle) * length / Radius);
					tangent = GetTangentAtPoint(boundaryPointAtLength);
					break;
			}
			return boundaryPointAtLength;
		}

		public override IPoint3 GetStartPoint()
		{
			return Start;
		}

		public override Vector3D GetTangentAtLength(double length)
		{
			return GetTangentAtLength(length, DimensionKind.XYH);
		}

		public override Vector3D GetTangentAtLength(double length, DimensionKind dimensionKind)
		{
			Vector3D boundaryTangentAtLength = ShapeUtils.GetBoundaryTangentAtLength(this, length, dimensionKind);
			if (!boundaryTangentAtLength.IsNaN)
			{
				return boundaryTangentAtLength;
			}
			switch (dimensionKind)
			{
				case DimensionKind.XY:
					{
						Vector3D normal = Normal;
						Vector3D z = Vector3D.UnitZ;
						// Tilted arcs measured in XY take the tangent from the projected polyline;
						// planar ones evaluate the point first and derive the tangent from it.
						if (Dimension != DimensionKind.XY && !Vector3D.AreParallel(ref normal, ref z, 1E-12))
						{
							return ShapeUtils.GetTangentAtLength(GetLineSegments(), length, dimensionKind);
						}
						return GetTangentAtPoint(GetPointAtLength(length, dimensionKind));
					}
				case DimensionKind.XYZ:
				case DimensionKind.XYH:
					return GetTangentAtPoint(GetPointAtLength(length, dimensionKind));
				default:
					return Vector3D.NaN;
			}
		}

		public override Vector3D GetTangentIn()
		{
			return GetTangentAtPoint(Start);
		}

		public override Vector3D GetTangentOut()
		{
			return GetTangentAtPoint(End);
		}

		public override IEnumerable<IPoint3> GetVertices()
		{
			EvaluateLazy();
			return points;
		}

		/// <summary>
		/// A negative sector angle means clockwise about the arc's own normal. If that normal
		/// points below the XY plane the answer flips, so the result is as seen from +Z. For
		/// example, angle 1 with normal (0,0,-1) returns true. A normal lying in the XY plane (dot
		/// product 0) keeps the answer based on the sign alone.
		/// </summary>
		public bool IsClockwise()
		{
			bool result = SectorAngle < 0.0;
			if (Vector3D.Dot(Normal, Vector3D.UnitZ) < 0.0)
			{
				result = !result;
			}
			return result;
		}

		/// <summary>
		/// Dropping both caches makes the next vertex or evaluator request rebuild them from the
		/// current center, radius and angle.
		/// </summary>
		protected virtual void ClearCache()
		{
			points = null;
			shapeEvaluator = null;
		}

		protected virtual void EvaluateLazy()
		{
			// The lock keeps concurrent callers from filling the list twice or reading it half
			// built.
			lock (SyncRoot)
			{
				if (points == null)
				{
					// A radius that is zero, negative or NaN fails this test, so the arc
					// degenerates to the two-point list Start, End.
					if (Radius > 0.0)
					{
						IShapeEvaluator shapeEvaluator = GetShapeEvaluator();
						// Capacity is preset to the evaluator's reported point count before
						// Evaluate appends into the list.
						points = new List<IPoint3>(shapeEvaluator.PointCount);
						shapeEvaluator.Evaluate(points);
					}
					else
					{
						points = new List<IPoint3>(2) { Start, End };
					}
				}
			}
		}

		protected override DimensionKind DimensionChanging(DimensionKind oldDimension, DimensionKind newDimension)
		{
			// The base class handles the change first. ReConstruct then runs, and the requested
			// dimension is returned unchanged.
			base.DimensionChanging(oldDimension, newDimension);
			ReConstruct();
			return newDimension;
		}

		/// <summary>
		/// Returns NaN for a near-zero angle or radius, so degenerate arcs report no length rather
		/// than zero.
		/// </summary>
		private static double CalculateLength(double sectorAngle, double radius)
		{
			if (!MathPrecision.AlmostZero(sectorAngle) && !MathPrecision.AlmostZero(radius))
			{
				return System.Math.Abs(sectorAngle * radius);
			}
			return double.NaN;
		}

		private Vector3D GetTangentAtPoint(IPoint3 point)
		{
			// A NaN Z (for example from 2D points) is set to 0 so the cross product stays finite.
			Vector3D vector3D = Point3.ToVector3(point) - Point3.ToVector3(Center);
			if (double.IsNaN(vector3D.Z))
			{
				vector3D.Z = 0.0;
			}
			// The radius vector is crossed with -Normal for a positive sweep. Example: center at
			// the origin, point (1,0,0), normal +Z and a positive angle give (0,1,0), the
			// counter-clockwise direction. The result is not normalized; its length is the radius
			// times the normal's length.
			return Vector3D.Cross(vector3D, (SectorAngle < 0.0) ? Normal : (-Normal));
		}

		private IShapeEvaluator GetShapeEvaluator()
		{
			// The factory passes this arc to ShapeEvaluatorProvider.GetEvaluator, and the result
			// is kept in shapeEvaluator, which ClearCache resets to null.
			return this.CompareExchange(ref shapeEvaluator, () => ShapeEvaluatorProvider.GetEvaluator(this), null);
		}
	}
}
