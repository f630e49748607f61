namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
  /// <summary>
  /// Enumeration of projection types.
  /// </summary>

  public enum Projection
  {
    /// <summary>
    /// Orthometric projection for plane view.
    /// </summary>
    Orthometric,
    /// <summary>
    /// Perspective projection for 3d views.
    /// </summary>
    Perspective
  }
}
