namespace Alrinor.Sprout.Pcl.Operations
{
  /// <summary>
  /// Specifies what happens to points that are outside the culling frustum. 
  /// </summary>
  public enum FrustumKind
  {
    /// <summary>
    /// Drops points lying outside the frustum, keeping those inside.
    /// </summary>
    ExcludeOutside,
    /// <summary>
    /// Drops points lying inside the frustum, keeping those outside.
    /// </summary>
    ExcludeInside,
  }
}
