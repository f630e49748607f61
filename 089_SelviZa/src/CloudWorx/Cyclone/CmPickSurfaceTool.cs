using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// Picks the point of the cloud surface that a view shows at a window position: the front-most
  /// point within the aperture, with the surface normal there taken from its nearest neighbours
  /// (the direction in which they spread least), turned towards the camera.
  /// </summary>
  public class CmPickSurfaceTool
  {
    private const int Neighbours = 12;

    public CmPickSurfaceTool(CmView view, int x, int y, int aperture)
    {
      var record = new CmPickRecord();
      if (!view.PickPoint(x, y, aperture, record))
        return;
      CmPointBlock block = view.OwnerProject.PointBlocks.At(record.BlockIndex);
      record.Normal = EstimateNormal(block, record.PickPoint, view.Camera.ViewDir);
      PickResult = record;
    }

    /// <summary>
    /// The picked point, or null when nothing was hit.
    /// </summary>
    public CmPickRecord PickResult { get; private set; }

    private static Vector3D EstimateNormal(CmPointBlock block, Point3D center, Vector3D viewDir)
    {
      var nearest = new List<KeyValuePair<double, Point3D>>();
      bool[] visibles = block.Visibles;
      for (int i = 0; i < block.LoadSize; i++)
      {
        if (visibles != null && !visibles[i]) continue;
        Point3D p = block.GetPoint(i);
        nearest.Add(new KeyValuePair<double, Point3D>((p - center).Length, p));
      }
      nearest.Sort((a, b) => a.Key.CompareTo(b.Key));
      int n = System.Math.Min(Neighbours, nearest.Count);
      if (n < 3)
        return -viewDir;
      double[] c = new double[9];
      for (int k = 0; k < n; k++)
      {
        Vector3D d = nearest[k].Value - center;
        double[] v = { d.X, d.Y, d.Z };
        for (int i = 0; i < 3; i++)
          for (int j = 0; j < 3; j++)
            c[3 * i + j] += v[i] * v[j];
      }
      Vector3D normal = new Matrix3x3(c).LeastEigenvector.UnitVector();
      return normal.Dot(viewDir) > 0 ? -normal : normal;
    }
  }
}
