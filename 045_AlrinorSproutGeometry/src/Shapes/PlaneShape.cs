namespace Alrinor.Sprout.Geometry.Shapes
{
  using System;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Math;

  /// <summary>
  /// Base class for planar shapes
  /// </summary>
  [Serializable]
  public abstract class PlaneShape : Shape, IPlaneShape
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="PlaneShape"/> class.
    /// </summary>
    /// <param name="dimension">The dimension.</param>
    protected PlaneShape(DimensionKind dimension)
      : base(dimension)
    {
    }

    /// <summary>
    /// Gets the normal of the Plane.
    /// </summary>
    public abstract Vector3D Normal { get; }

    /// <summary>
    /// Gets the normal of the current plane.
    /// </summary>
    /// <returns>
    /// The <see cref="Vector3D"/>.
    /// </returns>
    public Vector3D GetNormal()
    {
      // This delegates to the abstract Normal property, so each derived shape decides how its
      // plane normal is computed.
      return this.Normal;
    }
  }
}
