using System;
using System.Diagnostics.Contracts;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media.Contracts;

namespace Alrinor.Sprout.Dom.Utility
{
  /// <summary>
  /// Provides helper methods to build <see cref="ShapeStyle" /> instances from dom component.
  /// <para>It is recommended that use shape style as the default style shape style provider.</para>
  /// </summary>
  public static class ShapeStyleFactory
  {
    /// <summary>
    /// Gets the default shape style of a <see cref="Feature"/> instance.
    /// </summary>
    /// <param name="feature">The instance of <see cref="Feature"/> to be evaluated.</param>
    /// <returns>
    /// The default <see cref="IShapeStyle"/> instance of the specified <see cref="Alrinor.Sprout.Dom.Features.Feature"/> instance.
    /// Null if no appropriate default shape style be found.
    /// </returns>
    /// <exception cref="ArgumentNullException">feature == null</exception>
    public static IShapeStyle GetDefaultShapeStyle(IFeature feature)
    {
      Contract.Requires<ArgumentNullException>(feature != null);
      var queryResult = new ShapeStyleQueryResult();
      // The caller's own result object is passed into the query info so the worker can hand it
      // back; this overload then discards it.
      var queryInfo = new ShapeStyleQueryInfo(new ShapeStyleQueryPolicy(), feature, new FeatureStylePicker(DefaultStylePreferences.FeatureStyleSourcePriorities), queryResult);
      return GetDefaultShapeStyle(ref queryInfo);
    }

    /// <summary>
    /// Gets the default shape style of a <see cref="Feature"/> instance.
    /// </summary>
    /// <param name="feature">The instance of <see cref="Feature"/> to be evaluated.</param>
    /// <param name="queryResult">The result of shape style query, defines how style is evaluated.</param>
    /// <returns>
    /// The default <see cref="IShapeStyle"/> instance of the specified <see cref="Alrinor.Sprout.Dom.Features.Feature"/> instance.
    /// Null if no appropriate default shape style be found.
    /// </returns>
    public static IShapeStyle GetShapeStyle(IFeature feature, out ShapeStyleQueryResult queryResult)
    {
      // Uses the default picker built from DefaultStylePreferences source priorities; the
      // overloads taking a picker skip this and use the caller's strategy.
      var queryInfo = new ShapeStyleQueryInfo(new ShapeStyleQueryPolicy(), feature, new FeatureStylePicker(DefaultStylePreferences.FeatureStyleSourcePriorities));
      return GetShapeStyle(ref queryInfo, null, out queryResult);
    }

    /// <summary>
    /// Gets the default shape style of a <see cref="Feature"/> instance.
    /// </summary>
    /// <param name="feature">The instance of <see cref="Feature"/> to be evaluated.</param>
    /// <param name="stylePicker">The strategy used to get a certain shape style.</param>
    /// <param name="queryResult">The result of shape style query, defines how style is evaluated.</param>
    /// <returns>
    /// The default <see cref="IShapeStyle"/> instance of the specified <see cref="Alrinor.Sprout.Dom.Features.Feature"/> instance.
    /// Null if no appropriate default shape style be found.
    /// </returns>
    public static IShapeStyle GetShapeStyle(IFeature feature, IFeatureStylePicker stylePicker, out ShapeStyleQueryResult queryResult)
    {
      var queryInfo = new ShapeStyleQueryInfo(new ShapeStyleQueryPolicy(), feature, stylePicker);
      return GetShapeStyle(ref queryInfo, null, out queryResult);
    }

    /// <summary>
    /// Gets the default shape style of a <see cref="Feature"/> instance.
    /// </summary>
    /// <param name="feature">The instance of <see cref="Feature"/> to be evaluated.</param>
    /// <param name="codeId">The series id of the code.</param>
    /// <param name="queryResult">The result of shape style query, defines how style is evaluated.</param>
    /// <returns>
    /// The default <see cref="IShapeStyle"/> instance of the specified <see cref="Alrinor.Sprout.Dom.Features.Feature"/> instance.
    /// Null if no appropriate default shape style be found.
    /// </returns>
    public static IShapeStyle GetShapeStyle(IFeature feature, string codeId, out ShapeStyleQueryResult queryResult)
    {
      var queryInfo = new ShapeStyleQueryInfo(new ShapeStyleQueryPolicy(), feature, new FeatureStylePicker(DefaultStylePreferences.FeatureStyleSourcePriorities));
      return GetShapeStyle(ref queryInfo, codeId, out queryResult);
    }

    /// <summary>
    /// Gets the default shape style of a <see cref="Feature"/> instance.
    /// </summary>
    /// <param name="feature">The instance of <see cref="Feature"/> to be evaluated.</param>
    /// <param name="codeId">The series id of the code.</param>
    /// <param name="stylePicker">The strategy used to get a certain shape style.</param>
    /// <param name="queryResult">The result of shape style query, defines how style is evaluated.</param>
    /// <returns>
    /// The default <see cref="IShapeStyle"/> instance of the specified <see cref="Alrinor.Sprout.Dom.Features.Feature"/> instance.
    /// Null if no appropriate default shape style be found.
    /// </returns>
    public static IShapeStyle GetShapeStyle(IFeature feature, string codeId, IFeatureStylePicker stylePicker, out ShapeStyleQueryResult queryResult)
    {
      var queryInfo = new ShapeStyleQueryInfo(new ShapeStyleQueryPolicy(), feature, stylePicker);
      return GetShapeStyle(ref queryInfo, codeId, out queryResult);
    }

    /// <summary>
    /// Gets the default shape style of a <see cref="Feature"/> instance.
    /// </summary>
    /// <param name="feature">The instance of <see cref="Feature"/> to be evaluated.</param>
    /// <param name="codeInfo">The code information of this <see cref="Feature"/> instance.</param>
    /// <param name="queryResult">The result of shape style query, defines how style is evaluated.</param>
    /// <returns>
    /// The default <see cref="IShapeStyle"/> instance of the specified <see cref="Alrinor.Sprout.Dom.Features.Feature"/> instance.
    /// Null if no appropriate default shape style be found.
    /// </returns>
    public static IShapeStyle GetShapeStyle(IFeature feature, CodeInfo codeInfo, out ShapeStyleQueryResult queryResult)
    {
      // The supplied code information goes into the query info instead of a code id, so no
      // codeHelper is passed on.
      var queryInfo = new ShapeStyleQueryInfo(new ShapeStyleQueryPolicy(), feature, new FeatureStylePicker(DefaultStylePreferences.FeatureStyleSourcePriorities), codeInfo);
      return GetShapeStyle(ref queryInfo, null, out queryResult);
    }

    /// <summary>
    /// Shared worker behind every public overload; codeHelper is accepted but never read here, so
    /// passing a code id does not change the result of this method.
    /// </summary>
    private static IShapeStyle GetShapeStyle(ref ShapeStyleQueryInfo queryInfo, object codeHelper, out ShapeStyleQueryResult queryResult)
    {
      #region Contracts
      Contract.Requires<ArgumentNullException>(queryInfo.Feature != null);
      #endregion

      // The out result is assigned before any early return, so callers always get the query result
      // object even when the style comes back null.
      queryResult = queryInfo.QueryResult;
      // StyleSource is expected to be null, an IShapeStyle, a boxed ShadingPattern, a boxed Color
      // or an IFeatureStyle; each kind is tested in turn below.
      var style = queryInfo.StyleSource;
      if (style == null)
        return null;

      var shapeStyle = style as IShapeStyle;
      if (shapeStyle != null) return shapeStyle;

      // Order matters: a ready IShapeStyle is returned as is before trying the boxed value types,
      // so a source that is already a shape style is never rebuilt or copied.
      var shadingPattern = style as ShadingPattern?;
      if (shadingPattern != null)
      {
        // Only the pattern is set; the colour keeps the ShapeStyle default.
        var aShapeStyle = new ShapeStyle();
        aShapeStyle.ShadingPattern = (ShadingPattern)shadingPattern;
        return aShapeStyle;
      }

      // Only the colour is set here; the pattern keeps whatever default ShapeStyle gives it.
      var color = style as Color?;
      if (color != null)
      {
        var aShapeStyle = new ShapeStyle();
        aShapeStyle.Color = (Color)color;
        return aShapeStyle;
      }

      // Any source that is none of the four recognised kinds yields null rather than an exception.
      var featureStyle = style as IFeatureStyle;
      if (featureStyle == null)
        return null;

      // A feature style may carry a pattern, a colour, both or neither. With neither, the method
      // returns null even though a style source was found.
      if (featureStyle.ShadingPattern.HasValue)
      {
        var aShapeStyle = new ShapeStyle();
        aShapeStyle.ShadingPattern = (ShadingPattern)featureStyle.ShadingPattern;
        shapeStyle = aShapeStyle;
      }

      if (featureStyle.Color.HasValue)
      {
        if (shapeStyle == null)
        {
          var aShapeStyle = new ShapeStyle();
          aShapeStyle.Color = (Color)featureStyle.Color;
          shapeStyle = aShapeStyle;
        }
        else
          ((ShapeStyle)shapeStyle).Color = (Color)featureStyle.Color;
      }
      return shapeStyle;
    }

    private static IShapeStyle GetDefaultShapeStyle(ref ShapeStyleQueryInfo queryInfo)
    {
      // Repeats the public precondition so the private path states the same rule for the ref
      // struct it receives.
      Contract.Requires<ArgumentNullException>(queryInfo.Feature != null);
      ShapeStyleQueryResult queryResult;
      return GetShapeStyle(ref queryInfo, null, out queryResult);
    }
  }
}
