using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;

namespace Alrinor.Sprout.Dom.Utility
{
  public struct ShapeStyleQueryResult
  {
    /// <summary>
    /// tells user what is the active style results were computed for.
    /// </summary>
    public ShapeStyleQueryInfo Default;

    /// <summary>
    /// tells about shading color.
    /// </summary>
    public ShapeStyleQueryInfo? ShadingColor;

    /// <summary>
    /// tells about shading pattern.
    /// </summary>
    public ShapeStyleQueryInfo? ShadingPattern;

    /// <summary>
    /// tells about stroke color.
    /// </summary>
    public ShapeStyleQueryInfo? StrokeColor;

    /// <summary>
    /// tells about stroke pattern.
    /// </summary>
    public ShapeStyleQueryInfo? StrokePattern;

    /// <summary>
    /// tells about stroke thickness.
    /// </summary>
    public ShapeStyleQueryInfo? StrokeThickness;

    /// <summary>
    /// Determines whether a style value was picked from the feature, its code or its code group.
    /// </summary>
    /// <param name="shapeStyleQueryInfo">The style query info to check.</param>
    /// <returns>true if a style value was picked; otherwise, false.</returns>
    public static bool IsStylePicked(ShapeStyleQueryInfo? shapeStyleQueryInfo)
    {
      // A null entry counts as not picked; otherwise any one of the three sources other than
      // NotPicked is enough.
      return (!(shapeStyleQueryInfo == null))
          && (( shapeStyleQueryInfo.Value.FeatureStyleSource != FeatureStyleSource.NotPicked )
          || ( shapeStyleQueryInfo.Value.CodeStyleSource != FeatureStyleSource.NotPicked )
          || ( shapeStyleQueryInfo.Value.CodeGroupStyleSource != FeatureStyleSource.NotPicked ));
    }

    /// <summary>
    /// Determines whether any style value was picked.
    /// </summary>
    /// <returns>true if any is picked; otherwise, false.</returns>
    public bool AnyStylePicked()
    {
      // Default is left out on purpose, so a result holding only the active style reports that
      // nothing was picked.
      return ShapeStyleQueryResult.IsStylePicked(this.StrokeColor)
          || ShapeStyleQueryResult.IsStylePicked(this.StrokePattern)
          || ShapeStyleQueryResult.IsStylePicked(this.StrokeThickness)
          || ShapeStyleQueryResult.IsStylePicked(this.ShadingColor)
          || ShapeStyleQueryResult.IsStylePicked(this.ShadingPattern);
    }
  }
}
