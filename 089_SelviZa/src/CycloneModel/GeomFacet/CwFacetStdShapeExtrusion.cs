/*
 * Facets a straight extrusion of a steel profile, along ZAxis by Height, into a closed surface
 * mesh and a wireframe. Prepare interleaves the profile: vertex i becomes bottom point 2i and top
 * point 2i+1, with cap normals -Z and +Z. AddSurfaceLod reuses those interleaved points for the
 * end caps, indexed through GetQuads, and appends per-side copies with face normals for the walls.
 * AddProfile draws edges straight from the interleaved list.
 */
using System.Collections.Generic;
using SelviZa.CycloneModel.Geometry;

namespace SelviZa.CycloneModel.GeomFacet
{
  using LinearAlgebra;

  class CwFacetStdShapeExtrusion
  {
    private readonly CmStdShapeExtrusion Element;
    private readonly Vector3D Offset;

    private List<Point3D> _Vertexs;
    private List<Vector3DFloat> _Normals;

    private readonly CwTesselationSet _Tesselations;
    public CwTesselationSet Tesselations { get { return _Tesselations; } }

    public CwFacetStdShapeExtrusion(CmStdShapeExtrusion entity, Vector3D offset)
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
      _Vertexs = new List<Point3D>(Element.VertexCount*2);
      _Normals = new List<Vector3DFloat>(Element.VertexCount*2);

      Vector3D ex = Element.Height*Element.ZAxis;
      Vector3D n = Element.ZAxis;
      for(int i=0; i<Element.VertexCount; ++i)
      {
        Point3D p = Element.Vertex(i)-Offset;
        _Vertexs.Add(p);
        _Normals.Add((Vector3DFloat)(-n));
        _Vertexs.Add(p+ex);
        _Normals.Add((Vector3DFloat)n);
      }
    }

    /// <summary>
    /// Each run of four entries lists the profile vertex indices of one quad; the quads together
    /// tile the cross-section for that shape. The default is a single quad over vertices 0 to 3.
    /// </summary>
    private int[] GetQuads()
    {
      switch(Element.SectionType)
      {
      case CmStdShapeExtrusion.SteelShape.WideFlange:
        return new int[]{0,1,2,11,3,4,9,10,5,6,7,8};
      case CmStdShapeExtrusion.SteelShape.Tee:
        return new int[]{0,1,2,7,3,4,5,6};
      case CmStdShapeExtrusion.SteelShape.Channel:
        return new int[]{0,1,2,3,0,3,4,7,4,5,6,7};
      case CmStdShapeExtrusion.SteelShape.RectangularTube:
        return new int[]{0,1,8,5,1,2,7,8,2,3,6,7,3,0,5,6};
      case CmStdShapeExtrusion.SteelShape.Angle:
        return new int[]{0,1,2,5,2,3,4,5};
      default:
        return new int[]{0,1,2,3};
      }
    }

    #region surface lod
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
      // 2V interleaved cap points plus four copies per side wall; V = 4 gives 8 + 16 = 24.
      int npts = Element.VertexCount*6;

      List<Point3D> points = new List<Point3D>(npts);
      List<Vector3DFloat> normals = new List<Vector3DFloat>(npts);

      int i=0, j=0;
      for(; i<Element.VertexCount; ++i, j+=2)
      {
        points.Add(_Vertexs[j]);
        points.Add(_Vertexs[j+1]);
        normals.Add(_Normals[j]);
        normals.Add(_Normals[j+1]);
      }

      for(i=0; i<Element.VertexCount; ++i)
      {
        int k0 = 2*i;
        int k1 = k0+1;
        // The last side wraps back to profile vertex 0 to close the outline.
        int k2 = (i==Element.VertexCount-1) ? 0 : k1+1;
        int k3 = k2+1;

        // The cross product of the bottom edge and the vertical edge gives the wall normal, shared
        // by the wall's four copies so walls shade flat.
        Vector3D n = _Vertexs[k2]-_Vertexs[k0];
        n = n.Cross(_Vertexs[k1]-_Vertexs[k0]);
        Vector3D nn = n.UnitVector();

        AddQuadFace(points, normals, (Vector3DFloat)nn, k0, k2, k3, k1);
      }

      CwTriTesselation mesh = new CwTriTesselation(points, normals);
      mesh.EntityId = Element.GetHashCode();
      mesh.ApproximationError = 0;

      int[] quads = GetQuads();
      for(i=0; i<quads.Length; i+=4)
      {
        CwTriStrip strip = new CwTriStrip(true, 4);
        // The top cap uses odd slots 2q+1 in listed order; the bottom cap below uses even slots in
        // reverse order, so the two caps wind oppositely.
        strip.AddVertex(2*quads[i]+1);
        strip.AddVertex(2*quads[i+1]+1);
        strip.AddVertex(2*quads[i+2]+1);
        strip.AddVertex(2*quads[i+3]+1);
        mesh.AddTriStrip(strip);
      }
      for(j=0; j<quads.Length; j+=4)
      {
        CwTriStrip strip = new CwTriStrip(true, 4);
        strip.AddVertex(2*quads[j+3]);
        strip.AddVertex(2*quads[j+2]);
        strip.AddVertex(2*quads[j+1]);
        strip.AddVertex(2*quads[j]);
        mesh.AddTriStrip(strip);
      }
      int step = 2*Element.VertexCount;
      // Wall quads start at 2V and take four points each; for V = 4, fans start at 8, 12, 16 and
      // 20.
      for(int k=npts-4, l=step; l <= k; l += 4 )
        mesh.AddTriStrip(CwTriStrip.CreateFanStrip(l, l+1, 3));

      Tesselations.Add(mesh);
    }
    #endregion

    #region Profile Lod
    private void AddProfile()
    {
      CwLineTesselation lines = new CwLineTesselation(_Vertexs);

      lines.EntityId = Element.GetHashCode();
      lines.ApproximationError = 0;

      // Stride 2 traces the bottom outline from slot 0 and the top outline from slot 1; the
      // segments below join each bottom point to its top.
      lines.AddLineStrip(CwLineStrip.CreateLineStrip(0, Element.VertexCount, 2));
      lines.AddLineStrip(CwLineStrip.CreateLineStrip(1, Element.VertexCount, 2));

      for(int i = 0; i < Element.VertexCount; ++i)
        lines.AddSegment(new CwLineSegment(2*i, 2*i+1));

      Tesselations.Add(lines);
    }

    #endregion
  }
}
