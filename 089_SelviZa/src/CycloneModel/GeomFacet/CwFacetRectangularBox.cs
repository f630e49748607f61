/*
 * Facets an oriented rectangular box into a flat-shaded surface, a two-point coarse level, and a
 * wireframe, all in one tessellation set keyed by the element's hash. Prepare copies the eight
 * corners shifted by Offset, and the surface and profile builders index those copies. Corners 0 to
 * 3 form one face and 4 to 7 the opposite face, with corner i joined to i+4.
 */
using System.Collections.Generic;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;

namespace SelviZa.CycloneModel.GeomFacet
{
	using LinearAlgebra;

  class CwFacetRectangularBox
  {
    private readonly CmRectangularBox Element;
    private readonly Vector3D Offset;
    private List<Point3D> _Vertexs;

    private readonly CwTesselationSet _Tesselations;
    public CwTesselationSet Tesselations { get { return _Tesselations; } }

    public CwFacetRectangularBox(CmRectangularBox entity, Vector3D offset)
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
			Point3D[] corners = Element.Corners;
      
			_Vertexs = new List<Point3D>(8);
			for (int i = 0; i < 8; ++i)
      {
				_Vertexs.Add(corners[i] - Offset);
			}
		}

		#region surface lod

		/// <summary>
		/// Each face gets its own four vertex copies carrying the face normal, so shading stays
		/// flat instead of averaging at shared corners.
		/// </summary>
		private void AddQuadFace(ICollection<Point3D> points, ICollection<Vector3DFloat> normals, Vector3DFloat normal, int a, int b, int c, int d)
		{
      points.Add(_Vertexs[a]);
      points.Add(_Vertexs[b]);
      points.Add(_Vertexs[c]);
      points.Add(_Vertexs[d]);

      normals.Add(normal);
      normals.Add(normal);
      normals.Add(normal);
      normals.Add(normal);
		}

    private void AddSurfaceLod()
		{
      // Six faces times four vertices; face f occupies points 4f to 4f+3, which the strip loop
      // below relies on.
      List<Point3D> points = new List<Point3D>(24);
      List<Vector3DFloat> normals = new List<Vector3DFloat>(24);

			// Opposite faces list their corners in opposite rotational order to match their
			// opposite normals.
			AddQuadFace(points, normals, -(Vector3DFloat)Element.ZAxis, 0, 3, 2, 1);
			AddQuadFace(points, normals, (Vector3DFloat)Element.ZAxis, 4, 5, 6, 7);

			AddQuadFace(points, normals, -(Vector3DFloat)Element.XAxis, 0, 4, 7, 3);
			AddQuadFace(points, normals, (Vector3DFloat)Element.XAxis, 1, 2, 6, 5);

			AddQuadFace(points, normals, -(Vector3DFloat)Element.YAxis, 0, 1, 5, 4);
			AddQuadFace(points, normals, (Vector3DFloat)Element.YAxis, 2, 3, 7, 6);

			CwTriTesselation mesh = new CwTriTesselation(points, normals);
      mesh.EntityId = Element.GetHashCode();
      mesh.ApproximationError = 0;

			for (int i = 0; i < 6; ++i)
			  mesh.AddTriStrip(CwTriStrip.CreateFanStrip(i * 4, i * 4 + 1, 3));
      Tesselations.Add(mesh);

			AddMiniSurfaceLod();
    }

    private void AddMiniSurfaceLod()
    {
      Vector3D size = Element.Size;
      double maxsize = size.X;
      if(size.Y > maxsize) maxsize = size.Y;
      if(size.Z > maxsize) maxsize = size.Z;

      // Sum of the two smaller extents; for size 4 x 1 x 2 this is 3.
      double nominal = (size.X + size.Y + size.Z) - maxsize;

      Point3D[] ps = new Point3D[2];
      Vector3DFloat[] ns = new Vector3DFloat[2];
      ps[0] = _Vertexs[0];
      ps[1] = _Vertexs[6];
      ns[0] = ns[1] = (Vector3DFloat)Vector3D.ZAxis;

      CwTriTesselation mesh = new CwTriTesselation(ps, ns);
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

			// Two closed loops for the 0-3 and 4-7 faces plus four connecting segments give the
			// twelve box edges.
			lines.AddLineStrip(new CwLineStrip((new []{ 0, 1, 2, 3, 0 })));
			lines.AddLineStrip(new CwLineStrip((new []{ 4, 5, 6, 7, 4 })));

			lines.AddSegment(0, 4);
			lines.AddSegment(1, 5);
			lines.AddSegment(2, 6);
			lines.AddSegment(3, 7);

      Tesselations.Add(lines);
    }

    #endregion
  }
}
