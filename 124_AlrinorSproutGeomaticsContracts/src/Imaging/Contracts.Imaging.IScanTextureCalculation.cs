using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.Contracts.Imaging
{
  /// <summary>
  /// Calculates image points from scan points.
  /// </summary>
  public interface IScanTextureCalculation
  {
    /// <summary>
    /// Tries to calculate the corresponding pixel for a point position.
    /// </summary>
    /// <param name="position">The position, where a point is set up.</param>
    /// <param name="pixel">The corresponding pixel.</param>
    /// <returns></returns>
    bool TryCalculatePixel(Vector3D position, out Vector2D pixel);

    /// <summary>
    /// Tries to calculate the corresponding pixel for a point position.
    /// </summary>
    /// <param name="position">The position, where a point is set up.</param>
    /// <param name="pixel">The corresponding pixel.</param>
    /// <returns></returns>
    bool TryCalculatePixel(IPoint3 position, out Vector2D pixel);
  }
}
