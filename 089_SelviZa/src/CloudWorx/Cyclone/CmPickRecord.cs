using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Geometry;

namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// The result of a point pick: whether a point was hit, the point with its intensity, color and
  /// normal, and the index and id of the point block it came from.
  /// </summary>
  public class CmPickRecord
  {
    public bool HasPick { get; set; }

    public Point3D PickPoint { get; set; }

    public double Intensity { get; set; }

    public RGBA Color { get; set; }

    public Vector3D Normal { get; set; }

    public int BlockIndex { get; set; } = -1;

    public int BlockId { get; set; } = -1;
  }
}
