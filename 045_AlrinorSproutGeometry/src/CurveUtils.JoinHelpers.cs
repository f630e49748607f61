/*
 * Helpers for joining curves end to end. AreJoinable decides from endpoint distance and tangents
 * whether two curves may be connected, and MergeCurves builds the joined result: a strip when
 * segments and strips meet, otherwise a polyline. ForwardVerticalIteratorTo advances a curve
 * enumerator, measuring position by end-point X. The nested comparer matches keyed curve pairs by
 * their curve alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geometry.Triangulation;
using Alrinor.Sprout.Geometry.Triangulation.Delaunay;
using Alrinor.Sprout.Geometry.Triangulation.Sets;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using NLog;

namespace Alrinor.Sprout.Geometry
{
	/// <summary>
	/// Collection of methods for Curve operations.
	/// </summary>
	public static partial class CurveUtils
	{
		#region Methods

		internal static void Swap<T>(ref T lhs, ref T rhs)
		{
			var tmp = lhs;
			lhs = rhs;
			rhs = tmp;
		}

		private static void ForwardVerticalIteratorTo(
			IEnumerator<ICurve> enumerator,
			double startDistanceAlong,
			double distanceAlongTo,
			ref bool hasCurve,
			ref ICurve curve,
			ref double distanceAlong,
			ref double distanceAlongPredecessor,
			bool advance,
			double minimalHorizontalLength)
		{
			// The target is start plus offset, and the selector makes each curve's end X the
			// measure of how far along it reaches.
			ForwardIteratorTo(
				enumerator,
				startDistanceAlong + distanceAlongTo,
				ref hasCurve,
				ref curve,
				ref distanceAlong,
				ref distanceAlongPredecessor,
				minimalHorizontalLength,
				advance,
				(c, d) => c.GetEndPoint().GetX());

			// Once forwarding is done, the predecessor value becomes the current curve's start X.
			// It is left untouched when no curve remains.
			if (curve != null)
				distanceAlongPredecessor = curve.GetStartPoint().GetX();
		}

		/// <summary>
		/// Yields K only for a Parabola and null for any other curve.
		/// </summary>
		private static double? ParameterK(this ICurve curve) =>
			(curve as Parabola)?.K;

		/// <summary>
		/// distanceSquared is the gap between the curves. At or above maxClosureError both touching
		/// points are kept. Below it, c1's first point is dropped as a duplicate: a gap of 0.0001
		/// against 0.001 skips it.
		/// </summary>
		private static ICurve MergeCurves(ICurve c0, ICurve c1, double distanceSquared, double maxClosureError)
		{
			if (c0 is LineSegmentStrip strip0 && c1 is LineSegmentStrip strip1)
			{
				// Cloning keeps the input strip unchanged.
				var merged = CloneFactoryExtensions.Clone(strip0);
				merged.AddRange(distanceSquared >= maxClosureError
					? (IEnumerable<IPoint3>)strip1.Points
					: ((IEnumerable<IPoint3>)strip1.Points).Skip(1));
				return merged;
			}

			if (c0 is LineSegmentStrip strip && c1 is LineSegment segment)
			{
				var merged = CloneFactoryExtensions.Clone(strip);
				if (distanceSquared >= maxClosureError)
					merged.Add(segment.GetStartPoint());
				merged.Add(segment.GetEndPoint());
				return merged;
			}

			var first = c0 as LineSegment;
			if (first != null && c1 is LineSegmentStrip)
			{
				var merged = (LineSegmentStrip)CloneFactoryExtensions.Clone(c1);
				if (distanceSquared >= maxClosureError)
					merged.Insert(0, first.GetEndPoint());
				merged.Insert(0, first.GetStartPoint());
				return merged;
			}

			if (first != null && c1 is LineSegment second)
			{
				if (distanceSquared >= maxClosureError)
				{
					return new LineSegmentStrip(first.Dimension)
					{
						first.GetStartPoint(),
						first.GetEndPoint(),
						second.GetStartPoint(),
						second.GetEndPoint()
					};
				}

				return new LineSegmentStrip(first.Dimension)
				{
					first.GetStartPoint(),
					first.GetEndPoint(),
					second.GetEndPoint()
				};
			}

			// Any other pairing lands here. A Polyline c0 is extended in place, while any other c0
			// is first wrapped in a new XYZ polyline.
			var polyline = c0 as Polyline;
			if (polyline == null)
			{
				polyline = new Polyline(DimensionKind.XYZ);
				polyline.Add(c0);
			}
			polyline.Add(c1);
			return polyline;
		}

		private static bool AreJoinable(
			double maxDistanceSquared,
			IPoint3 p0,
			Vector3D t0,
			IPoint3 p1,
			Vector3D t1,
			out double distanceSquared,
			double maxClosureError,
			double maxDeflectionAngle)
		{
			// The gap must be strictly below maxDistanceSquared. Within maxClosureError the join
			// holds whatever the tangents are.
			if ((distanceSquared = Point3.DistanceSquared(p0, p1)) < maxDistanceSquared)
			{
				if (distanceSquared < maxClosureError)
					return true;

				// The tangent test runs only for a positive angle, and NaN or zero tangents fail
				// it.
				if (maxDeflectionAngle > double.Epsilon)
				{
					var zero = Vector3D.Zero;
					if (!t0.IsPartialNaN && !t0.AlmostEqualNaNAware(ref zero)
						&& !t1.IsPartialNaN && !t1.AlmostEqualNaNAware(ref zero))
					{
						// Negating t1 means tangents pointing opposite ways at the join pass the
						// parallel test within maxDeflectionAngle.
						t1 = -t1;
						if (Vector3D.AreStrictParallel(ref t0, ref t1, maxDeflectionAngle))
							return true;
					}
				}
			}

			return false;
		}

		#region IEqualityComparers

		/// <summary>
		/// The int value is ignored, so pairs sharing an equal curve collide as duplicates.
		/// </summary>
		private sealed class SymmetricCurveComparer : IEqualityComparer<KeyValuePair<ICurve, int>>
		{
			private static readonly Lazy<SymmetricCurveComparer> InstanceField
				= new Lazy<SymmetricCurveComparer>();

			public static SymmetricCurveComparer Instance => InstanceField.Value;

			public bool Equals(KeyValuePair<ICurve, int> x, KeyValuePair<ICurve, int> y)
				=> global::Alrinor.Sprout.Geometry.SymmetricCurveComparer.Instance.Equals(x.Key, y.Key);

			public int GetHashCode(KeyValuePair<ICurve, int> obj)
				=> global::Alrinor.Sprout.Geometry.SymmetricCurveComparer.Instance.GetHashCode(obj.Key);
		}

		#endregion IEqualityComparers

		#endregion Methods
	}
}
