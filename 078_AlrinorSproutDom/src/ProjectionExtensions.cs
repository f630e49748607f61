/*
 * Returns a projection's kind as a string, taken from its projection parameters, and gives an
 * empty string when the projection or its parameters are null.
 */
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

namespace Alrinor.Sprout.Dom
{
  public static class ProjectionExtensions
  {
    /// <summary>
    /// 获取投影类型
    /// </summary>
    /// <param name="projection"></param>
    /// <returns></returns>
    public static string Kind(this IProjection projection)
    {
      var projectionParam = projection?.ProjectionParam;
      return projectionParam == null ? string.Empty : projectionParam.Kind();
    }
  }
}
