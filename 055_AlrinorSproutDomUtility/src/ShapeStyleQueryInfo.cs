using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;

namespace Alrinor.Sprout.Dom.Utility
{
  /// <summary>
  /// A value type, so a copy taken from a nullable field carries its own source values, and
  /// changing that copy leaves the stored one untouched.
  /// </summary>
  public struct ShapeStyleQueryInfo
  {
    /// <summary>
    /// tells the feature this style belongs to.
    /// </summary>
    public readonly IFeature Feature;

    /// <summary>
    /// tells from which part (Feature, Code or CodeGroup) of the shape the style value comes from.
    /// </summary>
    public FeatureStyleSource CodeGroupStyleSource;

    /// <summary>
    /// tells from which part (Feature, Code or CodeGroup) of the shape the style value comes from.
    /// </summary>
    public FeatureStyleSource CodeStyleSource;

    /// <summary>
    /// tells from which part (Feature, Code or CodeGroup) of the shape the style value comes from.
    /// </summary>
    public FeatureStyleSource FeatureStyleSource;

    /// <summary>
    /// The code info of the feature.
    /// </summary>
    private readonly CodeInfo codeInfo;

    /// <summary>
    /// contructor.
    /// </summary>
    /// <param name="feature">The feature the style belongs to.</param>
    /// <param name="codeInfo">The code info of the feature.</param>
    internal ShapeStyleQueryInfo( IFeature feature, CodeInfo codeInfo )
    {
      // All fields must be set because a struct constructor has to assign every field before it
      // returns.
      this.Feature = feature;
      this.codeInfo = codeInfo;
      // Each source starts at the enum's zero value; IsStylePicked compares against NotPicked, so
      // these defaults only count as not picked if NotPicked is that zero value.
      this.CodeGroupStyleSource = default(FeatureStyleSource);
      this.CodeStyleSource = default(FeatureStyleSource);
      this.FeatureStyleSource = default(FeatureStyleSource);
    }

    /// <summary>
    /// The layer style of the code group.
    /// </summary>
    public IShapeStyle CodeGroupLayerStyle
    {
      get
      {
        // This always returns null, and so do the other style getters below, whatever feature or
        // code info was given.
        return null;
      }
    }

    /// <summary>
    /// The style of the code group.
    /// </summary>
    public IShapeStyle CodeGroupStyle
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// The layer style of the code.
    /// </summary>
    public IShapeStyle CodeLayerStyle
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// The style of the code.
    /// </summary>
    public IShapeStyle CodeStyle
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// The layer style of the feature.
    /// </summary>
    public IShapeStyle FeatureLayerStyle
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// The style of the feature.
    /// </summary>
    public IShapeStyle FeatureStyle
    {
      get
      {
        return null;
      }
    }
  }
}
