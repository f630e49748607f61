/*
 * Builds tessellations for a 3D polyline, all tagged with the element's hash as EntityId: an exact
 * line strip through every vertex, a coarse single segment between two bounding-box corners, and a
 * profile line strip. Prepare must run first because the strip and the profile both index the
 * offset-shifted vertex list.
 */
using System.Collections.Generic;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;

namespace SelviZa.CycloneModel.GeomFacet
{
	using LinearAlgebra;

  class CwFacetPolyline3d
  {
    private readonly CmPolyline3d Element;
    private readonly Vector3D Offset;
    private List<Point3D> _Vertexs;
    private List<Vector3DFloat> _Normals;

    private readonly CwTesselationSet _Tesselations;
    public CwTesselationSet Tesselations { get { return _Tesselations; } }

    public CwFacetPolyline3d(CmPolyline3d entity, Vector3D offset)
    {
      Element = entity;
      Offset = offset;
      _Tesselations = new CwTesselationSet();

			Prepare();

      AddSurfaceLod();
      AddProfile();
    }

    private void Prepare()
    {
			_Vertexs = new List<Point3D>(Element.VertexCount);
			foreach (Point3D p in Element.VertexList)
      {
				_Vertexs.Add(p - Offset);
			}

			// Left empty; no later step fills it.
			_Normals = new List<Vector3DFloat>();
		}

		#region Surface Lod

		private void AddSurfaceLod()
		{
			var mesh = new CwTriTesselation(_Vertexs, _Normals);
			mesh.EntityId = Element.GetHashCode();
			mesh.ApproximationError = 0;

			mesh.AddLineStrip(CwLineStrip.CreateLineStrip(0, Element.VertexCount));
			Tesselations.Add(mesh);

			// bounding box
			CmBbox3d box = new CmBbox3d();
			foreach (Point3D p in Element.VertexList)
				box.Add(p);
			// The box is built from unshifted vertices, so Offset is subtracted from the chosen
			// corners below.
			Point3D[] corners = box.Corners;

			Vector3D size = box.Size;
			double maxsize = size.X;
			if (size.Y > maxsize) maxsize = size.Y;
			if (size.Z > maxsize) maxsize = size.Z;

			// Sum of the two smaller extents, used as the coarse level's error; for size (10, 2,
			// 3) this gives 5.
			double nominal = (size.X + size.Y + size.Z) - maxsize;

			Point3D[] ps = new Point3D[2];
			Vector3DFloat[] ns = new Vector3DFloat[2];
			ps[0] = corners[0] - Offset;
			ps[1] = corners[6] - Offset;
			ns[0] = ns[1] = (Vector3DFloat)Vector3D.ZAxis;

			mesh = new CwTriTesselation(ps, ns);
			mesh.EntityId = Element.GetHashCode();
			mesh.ApproximationError = nominal;

			mesh.AddSegment(0, 1);

			Tesselations.Add(mesh);
		}
		#endregion

    #region Profile Lod
    private void AddProfile()
    {
			CwLineTesselation lines = new CwLineTesselation(_Vertexs);

			lines.EntityId = Element.GetHashCode();
			lines.ApproximationError = 0;

			lines.AddLineStrip(CwLineStrip.CreateLineStrip(0, Element.VertexCount));
      Tesselations.Add(lines);
    }

		#endregion
	}
}
