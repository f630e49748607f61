/*
 * Stores a polyline as a fixed array of 3D vertices and answers curve queries against it. PointAt
 * maps a parameter in [0, 1] to arc length, using a table of cumulative segment lengths that is
 * built on first use. TransformBy moves the vertices in place and clears that table and the cached
 * bounding box, so both are rebuilt from the new vertices. The distance query returns the unsigned
 * distance to the nearest segment.
 */
using System;
using System.Collections.Generic;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities;

namespace SelviZa.CycloneModel.Geometry
{
	public class CmPolyline3d : CmCurve3d
	{

		#region Data members
		/// <summary>
		/// Owned by this instance: the copy constructor clones the array, so transforming a copy
		/// leaves the source unchanged.
		/// </summary>
		private readonly Point3D[] _Vertices;
		private double _CurveLength;
		/// <summary>
		/// Entry i is the length from vertex 0 to vertex i; null until PointAt builds it.
		/// </summary>
		private double[] _AccumulateCurveLength;
		#endregion

		#region Public accessors
		public Point3D this[int index]
		{
			get { return _Vertices[index]; }
		}
		public int VertexCount
		{
			get { return _Vertices.Length; }
		}
		public IEnumerable<Point3D> VertexList
		{
			get { return _Vertices; }
		}
		#endregion

		#region Constructors/Destructors
		public CmPolyline3d(CmPolyline3d other)
			:
			base(other)
		{
			_Vertices = (Point3D[])other._Vertices.Clone();
		}

		public CmPolyline3d(IList<Point3D> points)
		{
			int vc = points.Count;
			_Vertices = new Point3D[vc];
			for (int i = 0; i < vc; i++)
				_Vertices[i] = points[i];
		}
		#endregion

		public override bool IsClosed
		{
			// Closed only when the first and last vertices compare equal; an empty vertex array
			// throws here.
			get { return _Vertices[0] == _Vertices[VertexCount - 1]; }
		}

		public override Point3D PointAt(double u)
		{
			// The endpoints return directly, without building the length table.
			if (u == 0.0)
				return _Vertices[0];
			else if (u == 1.0)
				return _Vertices[VertexCount - 1];

			if (u < 0.0 || u > 1.0)
				throw new ArgumentException("Curve U value should be in [0, 1] range.");

			// Built once and reused until TransformBy clears it.
			if (_AccumulateCurveLength == null)
			{
				_CurveLength = 0;
				_AccumulateCurveLength = new double[VertexCount];
				_AccumulateCurveLength[0] = 0.0;
				for (int i = 1; i < VertexCount; ++i)
				{
					_CurveLength += (_Vertices[i] - _Vertices[i - 1]).Length;
					_AccumulateCurveLength[i] = _CurveLength;
				}
			}
			double distance = u * _CurveLength;
			int startIdx = 1;
			// Finds the first vertex whose cumulative length reaches the target distance. Example:
			// vertices (0,0,0), (3,0,0), (3,4,0) give the table [0, 3, 7]; u = 0.5 gives distance
			// 3.5, which stops at index 2, so the point is 0.5 along the second segment, (3, 0.5,
			// 0).
			while (distance > _AccumulateCurveLength[startIdx])
				startIdx++;
			double partDistance = distance - _AccumulateCurveLength[startIdx - 1];
			Point3D startPoint = _Vertices[startIdx - 1];
			Point3D endPoint = _Vertices[startIdx];
			return startPoint + partDistance * (endPoint - startPoint).UnitVector();
		}

		protected override Point3D EvalPoint(double param)
		{
			throw new NotSupportedException();
		}

		public override Point3D GetStartPoint()
		{
			return _Vertices[0];
		}

		public override Point3D GetEndPoint()
		{
			return _Vertices[_Vertices.Length - 1];
		}

		public override void TransformBy(CmTransform transform)
		{
			// Transforms vertices in place and drops the length table and cached bounding box.
			for (int i = 0; i < VertexCount; i++)
				_Vertices[i] = transform * _Vertices[i];
			_AccumulateCurveLength = null;
			_BoundingBox = null;
		}

		/// <summary>
		/// Returns curve's enscribing bounding box. Final polyline has no cap.
		/// </summary>
		/// <param name="pBbox">Output bounding box.</param>
		/// <returns>True if operation is successful, otherwise false.</returns>
		public override bool GetBoundingBox(out CmBbox3d pBbox)
		{
			// ------------------------------------------
			// check if computed once and return back 
			// ------------------------------------------
			if (_BoundingBox != null)
			{
				pBbox = new CmBbox3d(_BoundingBox);
				return true; // updated geometry, but not transformed yet
			}
			pBbox = new CmBbox3d();
			pBbox.Set(_Vertices);
			// keep last computed bb to avoid re-calculation
			_BoundingBox = new CmBbox3d(pBbox);
			return true;
		}

		public override bool GetSignedDistanceToSurface(ref Point3D rPoint, out double rDistance, double distSqrCutoff)
		{
			int vc = _Vertices.Length;
			double minDist = double.MaxValue;
			// Measures only the open chain, with no segment from the last vertex back to the
			// first. With fewer than two vertices the loop does not run and the result is
			// double.MaxValue.
			for (int i = 0; i < vc - 1; ++i)
			{
				var p0 = _Vertices[i];
				var p1 = _Vertices[i + 1];
				double dist = CmGeomUtils.GetDistFromPointToLineSegment(ref rPoint, ref p0, ref p1);
				
				if (minDist > dist)
					minDist = dist;
			}
			rDistance = minDist;
			return true;
		}

		
	}
}
