/*
 * Triangulates a planar polygon by ear clipping, and offers static helpers that estimate its unit
 * normal and test convexity against a given normal. Triangulate keeps a working list of unclipped
 * vertex indices and scans consecutive triples. TriangleArea classifies each triple and caches its
 * edges, normal and squared length in fields. IsPointInside then reads those fields, so the inside
 * test is only valid right after TriangleArea ran on the same triple. Faces land in Triangles as
 * triples of original point indices.
 */
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.GeomFacet
{
  class CwFacetPolygonTool
  {
    private readonly List<int> _Indices = new List<int>();
    /// <summary>
    /// AllocIndex does not clear this list, so repeated Triangulate calls append to it.
    /// </summary>
    private readonly List<int> _Triangles = new List<int>();
    public IList<int> Triangles { get { return _Triangles; } }

    private const int Convex = 1;
    private const int Degenerate = 0;
    private const int Concave = -1;
    
    private Vector3D mE0,mE1;
    private Vector3D mNormal;
    private double mAera2;

    /// <summary>
    /// Triples never wrap past the end of the list, and a pass that clips or drops nothing ends the
    /// loop. Example: a square 0,1,2,3 wound along normal gives face 0,1,2 and removes position 1.
    /// It then gives face 0,2,3 and returns 2.
    /// </summary>
    public int Triangulate(IList<Point3D> points, Vector3D normal, int nCount)
    {
      int nFace = 0;
      int nVertex = nCount;
      AllocIndex(nCount);
      bool notDone = true;
      while (nVertex >= 3 && notDone)
      {
        notDone = false;
        int i = 0;
        int j = 1;
        int k = 2;
        
        while (k<nVertex)
        {
          int s = TriangleArea(points, _Indices[i], _Indices[j], _Indices[k],normal);
          switch (s)
          {
            case Convex: //do not need alloc
              // Only vertices outside the i..k window are tested; a hit slides the window forward
              // instead of clipping.
              if(IsAnyPointInside(points, i,j,k,nVertex))
              {
                i = j;
                j = k;
                ++k;
              }
              else // the triangle does not contain any other points
              {
                ++nFace;
                AddFace(points, _Indices[i], _Indices[j], _Indices[k]);
                nVertex = RemoveVertex(j,nVertex);
                notDone = true;
              }
              break;
            case Concave:
              i = j;
              j = k;
              ++k;
              break;
            // A near-zero-area triple drops its middle vertex without emitting a face.
            case Degenerate:
              nVertex = RemoveVertex(j,nVertex);
              notDone = true;
              break;
          }
        }
      }
      return nFace;
    }
    
    public static Vector3D ComputeNormal(IList<Point3D> points, int nPoints)
    {
    // find the point with highest convexity
      Vector3D edge = points[1]-points[0]; 
      double d = edge.Dot(edge);
      int k = 1;
      for (int i = 2; i < nPoints; i++ )
      {
        double dt;
        Vector3D e = points[i] - points[0];
        if ((dt = e.Dot(edge)) > d)
        {
          d = dt;
          k = i;
        }
      }
      // k is at least 1, so h never goes negative; w wraps to 0 when k is the last point.
      int h = (k-1)%nPoints;
      int w = (k+1)%nPoints;
      Vector3D n = points[k] - points[h];
      n = n.Cross(points[w]-points[h]);
      return n.UnitVector();
    }
    
    public static bool IsConvex(IList<Point3D> points, int nPoints, Vector3D normal)
    {
      Vector3D e1 = points[0]-points[nPoints-1];
      for(int i=0; i<nPoints; ++i)
      {
        int j = (i+1) % nPoints;
        Vector3D e0 = points[j] - points[i];
  
        Vector3D n = e1.Cross(e0);
        double d = n.Dot(normal);
        // A turn against the normal beyond the tolerance marks a reflex vertex; collinear turns
        // pass.
        if (d < -Tolerances.Epsilon)
        {
          return false;
        }
  
        e1 = e0;
      }
      return true;
    }
    
    private int RemoveVertex(int j, int nVertex)
    {
      _Indices.RemoveAt(j);
      return nVertex - 1;
    }

    private bool IsAnyPointInside(IList<Point3D> points, int i, int j, int k, int nVertex)
    {
      int q = _Indices[k];
      for(int t=0; t<nVertex; ++t)
      {
        if((t<i || t>k) && IsPointInside(points[_Indices[t]],points[q]))
        {
          return true;
        }
      }
      return false;
    }
    
    private bool IsPointInside(Point3D point, Point3D q2)
    {
      Vector3D p = point-q2;
      Vector3D c = p.Cross(mE1);
      double s = mNormal.Dot(c);
      if(s <= 0)
      {
        return false;
      }
  
      c = mE0.Cross(p);
      double t = mNormal.Dot(c);
      if(t <= 0)
      {
        return false;
      }
  
      // s and t scale with the normal's length just as mAera2 does. Requiring both to be positive
      // and their sum to stay below mAera2 keeps points on an edge outside.
      return (mAera2-s-t) > 0;
    }
    
    private int TriangleArea(IList<Point3D> points, int i, int j, int k, Vector3D normal)
    {
      mE0 = points[i] - points[k];
      mE1 = points[j] - points[k];
      mNormal = mE0.Cross(mE1);
      mAera2 = mNormal.LengthSquared;
      if (mAera2 > -Tolerances.Epsilon && 
          mAera2 < Tolerances.Epsilon)
      {
        return Degenerate;
      }
  
      return mNormal.Dot(normal) < 0 ? Concave : Convex;
    }
    
    private void AddFace(IList<Point3D> points, int i, int j, int k)
    {
      _Triangles.Add(i);
			_Triangles.Add(j);
			_Triangles.Add(k);
    }

    private void AllocIndex(int nCount)
    {
	    _Indices.Clear();
      _Indices.Capacity = nCount;
	    for (int i = 0; i < nCount; ++i)
	    {
		    _Indices.Add(i);
	    }
    }
  }
}
