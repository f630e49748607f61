using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
  public partial class CmView
  {
    /// <summary>
    /// Picks the visible point of the block that the camera shows within the aperture (in
    /// pixels) of the window position and deeper than minDepth, nearest to the camera; it
    /// replaces the record's pick only when nearer. Returns whether this block gave the pick.
    /// </summary>
    bool PickPoint(CmPointBlock blk, int x, int y, int aperture, double minDepth, CmPickRecord pickRec)
    {
      CmTransform toScreen = _Camera.GetTransformToScreen();
      Point3D eye = _Camera.Position;
      Vector3D viewDir = _Camera.ViewDir;
      double best = pickRec.HasPick ? (pickRec.PickPoint - eye).Dot(viewDir) : double.MaxValue;
      bool[] visibles = blk.Visibles;
      int found = -1;
      for (int i = 0; i < blk.LoadSize; i++)
      {
        if (visibles != null && !visibles[i]) continue;
        Point3D point = blk.GetPoint(i);
        double depth = (point - eye).Dot(viewDir);
        if (depth <= minDepth || depth >= best) continue;
        Point3D pixel = toScreen * point;
        if (System.Math.Abs(pixel.X - x) > aperture || System.Math.Abs(pixel.Y - y) > aperture) continue;
        best = depth;
        found = i;
      }
      if (found < 0) return false;
      blk.SetPick(found, pickRec);
      return true;
    }
  }
}
