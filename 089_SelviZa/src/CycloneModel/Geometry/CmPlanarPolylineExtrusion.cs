using System;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities;

namespace SelviZa.CycloneModel.Geometry
{
	/// <summary>
	/// Extruded shape: a planar outline (the base patch) swept by Height along ZAxis; Direction is
	/// kept but the geometry below always extrudes along ZAxis.
	/// </summary>
	public class CmPlanarPolylineExtrusion : CmPlanarPatch
	{
		#region Data members
		private double _Height;

		private readonly Vector3D _Direction;
		#endregion

		#region Public accessors

		/// <summary>
		/// The height of the extrusion.
		/// </summary>
		public double Height { get { return _Height; } }
		
		public Vector3D Direction { get { return _Direction; } }

		#endregion

		#region Constructors/Destructors

		public CmPlanarPolylineExtrusion(CmPlanarPolylineExtrusion other)
			:
			base(other)
		{
			_Height = other._Height;
			_Direction = other._Direction;
		}
		
		public CmPlanarPolylineExtrusion(CmPlanarPatch patch, double height, Vector3D direction)
			: base(patch)
		{
			// Height is stored as a magnitude; a negative input does not flip the extrusion side.
			_Height = Math.Abs(height);
			_Direction = direction;
		}
		#endregion

		#region CmPlanarPolylineExtrusion member implementations

		public override void TransformBy(CmTransform transform)
		{
			base.TransformBy(transform);
			double scale = transform.Scale;
			// Only the scale factor applies here; position and orientation are handled by the base
			// class.
			_Height *= scale;
		}

		public override bool SupportClipping()
		{
			return false;
		}

		public override ICmClipping GetClipping()
		{
			CmRectangularBox box;
			if (GetRangeBox(out box))
			{
				return box.GetClipping();
			}

			return null;
		}

		/// <summary>
		/// Returns surface's enscribing bounding box.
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
				// Returns a copy so callers cannot alter the cached box.
				return true; // updated geometry, but not transformed yet
			}
			pBbox = new CmBbox3d();
			int vc = VertexCount;
			var pts = new Point3D[vc * 2];
			// Each outline vertex is duplicated at the far face, so the box spans both faces; with
			// no vertices the box stays empty.
			var zext = _Height * ZAxis;
			for (int i = 0; i < vc; ++i)
			{
				pts[i] = Vertex(i);
				pts[i + vc] = pts[i] + zext;
			}
			pBbox.Set(pts);
			// keep last computed bb to avoid re-calculation
			_BoundingBox = new CmBbox3d(pBbox);
			return true;
		}
		#endregion

		/// <summary>
		/// Approximates the extrusion by its 2D extent box raised to Height, centred at half of
		/// each extent from Origin.
		/// </summary>
		public  bool GetSignedDistanceToSurface_(ref Point3D rPoint, 
			out double rDistance, double distSqrCutoff)
		{
			var extentBox = new CmBbox2d();
			extentBox.Add(VertexCount, Point2DList);

			Vector3D diag
				= new Vector3D(extentBox.Size.X, extentBox.Size.Y, Height);
			Point3D center
				= Origin + diag.X / 2.0 * XAxis + diag.Y / 2.0 * YAxis + diag.Z / 2.0 * ZAxis;

			var extentBoxPatch = new CmRectangularBox(center, Rotation, diag);
			return extentBoxPatch.GetSignedDistanceToSurface(ref rPoint, out rDistance, distSqrCutoff);
		}

		public override bool GetSignedDistanceToSurface(ref Point3D rPoint, out double rDistance, 
			double distSqrCutoff)
		{
			// Find a plane that contains rPoint and the extrusion axis
			Vector3D zAxis = ZAxis;
			// t is the point's height along the axis, clamped to [0, Height] so the test slice
			// lies within the extrusion.
			double t = zAxis.Dot(rPoint - Origin);
			if (t < 0.0)
				t = 0.0;
			else if (t > Height)
				t = Height;
			// Shifts the point back by t, leaving p roughly on the base plane.
			Point3D p = rPoint - t * zAxis;

			// Check whether the point p is inside the polyline
			var plane = new CmPlaneWBasis(Origin, ZAxis, XAxis);
			Point3D pOnPlane = plane.ClosestPointTo(p);
			var pOnPlane2 = plane.Project(pOnPlane);
			bool isInside = false;
			double wn;
			// If the winding number cannot be computed, the point is treated as inside.
			if (!CmGeomUtils.WindingNumber(ref pOnPlane2, Point2DList, out wn))
				isInside = true;
			// A winding number of magnitude 0.5 or more counts as inside; for example, 1 for a
			// point enclosed once counterclockwise.
			if (Math.Abs(wn) >= 0.5)
				isInside = true;
			// Inside, the distance is the offset from the plane; between the ends it is the negated
			// distance to the nearest face, measured below. Outside, it is replaced below.
			rDistance = (pOnPlane - p).Length;
			double h = zAxis.Dot(rPoint - Origin);
			if (!isInside || (h > 0.0 && h < Height))
			{
				double minDist = double.MaxValue;
				int vc = VertexCount;
				Point3D lastVertex = Vertex(0);
				// The segment from the last vertex back to vertex 0 is measured after the loop,
				// unless the last vertex repeats the first.
				for (int i = 1; i < vc; i++)
				{
					Point3D curVertex = Vertex(i);
					// Zero-length segments are skipped, and lastVertex is left unchanged for them.
					if (curVertex == lastVertex)
						continue;

					double dist = CmGeomUtils.GetDistFromPointToLineSegment(ref p, ref lastVertex, ref curVertex);
					if (minDist > dist)
						minDist = dist;

					lastVertex = curVertex;
				}
				Point3D firstVertex = Vertex(0);
				if (vc > 1 && lastVertex != firstVertex)
				{
					double closeDist = CmGeomUtils.GetDistFromPointToLineSegment(ref p, ref lastVertex, ref firstVertex);
					if (minDist > closeDist)
						minDist = closeDist;
				}
				rDistance = isInside ? -Math.Min(Math.Min(h, Height - h), minDist) : minDist;
			}

			return true;
		}

	}
}
