using System;
using System.Collections.Generic;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// A fence in the 2D screen frame of a camera: a polygon given by its vertex coordinates
  /// (x0, y0, x1, y1, ...) or a circle given by its center and radius (fence type 3).
  /// </summary>
  public class CmFenceData
  {
    private const int CircleType = 3;
    private readonly Point2D[] _Vertices;
    private readonly int _Type;
    private readonly double _CenterX;
    private readonly double _CenterY;
    private readonly double _Radius;

    public CmFenceData()
    {
      _Vertices = new Point2D[0];
    }

    public CmFenceData(int numPoints, double[] coordinates, int type)
    {
      _Type = type;
      _Vertices = new Point2D[numPoints];
      for (int i = 0; i < numPoints; ++i)
        _Vertices[i] = new Point2D(coordinates[2 * i], coordinates[2 * i + 1]);
    }

    /// <summary>
    /// A polygon of pixel coordinates.
    /// </summary>
    public CmFenceData(int numPoints, int[] coordinates, int type)
    {
      _Type = type;
      _Vertices = new Point2D[numPoints];
      for (int i = 0; i < numPoints; ++i)
        _Vertices[i] = new Point2D(coordinates[2 * i], coordinates[2 * i + 1]);
    }

    public CmFenceData(double centerX, double centerY, double radius)
    {
      _Type = CircleType;
      _Vertices = new Point2D[0];
      _CenterX = centerX;
      _CenterY = centerY;
      _Radius = radius;
    }

    public CmFenceData(CmFenceData other)
    {
      _Type = other._Type;
      _Vertices = (Point2D[])other._Vertices.Clone();
      _CenterX = other._CenterX;
      _CenterY = other._CenterY;
      _Radius = other._Radius;
    }

    public int FenceType { get { return _Type; } }

    public bool IsCircle { get { return _Type == CircleType; } }

    public double CenterX { get { return _CenterX; } }

    public double CenterY { get { return _CenterY; } }

    public double Radius { get { return _Radius; } }

    /// <summary>
    /// A circle with a radius, or a polygon of three or more vertices.
    /// </summary>
    public bool IsValid
    {
      get { return IsCircle ? _Radius > 0.0 : _Vertices.Length >= 3; }
    }

    /// <summary>
    /// True when every turn along the polygon goes the same way; a circle is convex.
    /// </summary>
    public bool IsConvex
    {
      get
      {
        if (IsCircle) return true;
        int sign = 0;
        int n = _Vertices.Length;
        for (int i = 0; i < n; ++i)
        {
          double turn = Turn(_Vertices[i], _Vertices[(i + 1) % n], _Vertices[(i + 2) % n]);
          if (turn == 0.0) continue;
          int s = turn > 0.0 ? 1 : -1;
          if (sign != 0 && s != sign) return false;
          sign = s;
        }
        return true;
      }
    }

    /// <summary>
    /// Whether the X and Y of the point lie inside the circle or the polygon (even-odd rule).
    /// </summary>
    public bool Contains(Point3D point)
    {
      if (IsCircle)
      {
        double dx = point.X - _CenterX, dy = point.Y - _CenterY;
        return dx * dx + dy * dy <= _Radius * _Radius;
      }
      bool inside = false;
      int n = _Vertices.Length;
      for (int i = 0, j = n - 1; i < n; j = i++)
      {
        Point2D a = _Vertices[i], b = _Vertices[j];
        if ((a.Y > point.Y) != (b.Y > point.Y) &&
            point.X < (b.X - a.X) * (point.Y - a.Y) / (b.Y - a.Y) + a.X)
          inside = !inside;
      }
      return inside;
    }

    public CmBbox2d GetBoundingBox()
    {
      var box = new CmBbox2d();
      if (IsCircle)
      {
        box.Add(new Point2D(_CenterX - _Radius, _CenterY - _Radius));
        box.Add(new Point2D(_CenterX + _Radius, _CenterY + _Radius));
      }
      else
        box.Add(_Vertices.Length, _Vertices);
      return box;
    }

    /// <summary>
    /// The indices of the vertices on the convex hull of the polygon, counter-clockwise.
    /// </summary>
    public void GetConvexPolygonIndices(out IList<int> indices)
    {
      var order = new List<int>();
      for (int i = 0; i < _Vertices.Length; ++i) order.Add(i);
      order.Sort((a, b) => _Vertices[a].X != _Vertices[b].X
        ? _Vertices[a].X.CompareTo(_Vertices[b].X) : _Vertices[a].Y.CompareTo(_Vertices[b].Y));
      var hull = new List<int>();
      for (int pass = 0; pass < 2; ++pass)
      {
        int start = hull.Count;
        foreach (int i in order)
        {
          while (hull.Count >= start + 2 &&
                 Turn(_Vertices[hull[hull.Count - 2]], _Vertices[hull[hull.Count - 1]], _Vertices[i]) <= 0.0)
            hull.RemoveAt(hull.Count - 1);
          hull.Add(i);
        }
        hull.RemoveAt(hull.Count - 1);
        order.Reverse();
      }
      indices = hull;
    }

    private static double Turn(Point2D a, Point2D b, Point2D c)
    {
      return (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
    }
  }
}
