using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// Points that a client asks to be shown highlighted, with their size and color; null points
  /// clear the highlight.
  /// </summary>
  public class CmHilitPoints
  {
    public Point3D[] Points { get; private set; }

    public int PointSize { get; set; } = 1;

    public RGBA Color { get; set; } = RGBA.Yellow;

    public void SetPoints(Point3D[] points)
    {
      Points = points;
    }

    /// <summary>
    /// Takes numPoint points of three consecutive doubles each.
    /// </summary>
    public unsafe void SetPoints(int numPoint, double* points)
    {
      var copy = new Point3D[numPoint];
      for (int i = 0; i < numPoint; ++i)
        copy[i] = new Point3D(points[3 * i], points[3 * i + 1], points[3 * i + 2]);
      Points = copy;
    }
  }
}
