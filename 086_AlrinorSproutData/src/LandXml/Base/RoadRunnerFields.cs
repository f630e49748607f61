/*
 * Holds the string keys for stringline layers, vertex properties and display attributes, and picks
 * from a list of property names the one that holds a centerline name. The lookup sets are built
 * from the constants above them.
 */
namespace Alrinor.Sprout.Data.LandXml.Base
{
  using System.Collections.Generic;

  internal abstract class RoadRunnerFields
  {
    internal const string Centerline = "centreline";
    internal const string Excluded = "excluded";
    internal const string Name = "name";
    internal const string Sorted = "sorted";
    internal const string StringlineLayer = "RR Stringline Layer";
    internal const string StringlineLayers = "RR Stringline Layers";
    internal const string VertexConnections = "RR Vertex Connections";
    internal const string VertexContinue = "RR Vertex Continue";
    internal const string VertexInterpolate = "RR Vertex Interpolate";
    internal const string VertexLink = "RR Vertex Link";
    internal const string VertexName = "RR Vertex Name";
    internal const string DisplayAttributes = "DisplayAttributes";
    internal const string LineName = "LineName";
    internal const string LineStyle = "LineStyle";
    internal const string LineColor = "LineColor";
    internal const string LineWidth = "LineWidth";
    /// <summary>
    /// A centerline name may sit under either the plain name key or the vertex name key.
    /// </summary>
    internal static readonly HashSet<string> CenterLineNames = new HashSet<string>()
    {
      Name,
      VertexName
    };
    internal static readonly HashSet<string> VertexNames = new HashSet<string>()
    {
      VertexName
    };

    /// <summary>
    /// Returns the first entry, in list order, that is in CenterLineNames, compared
    /// case-sensitively. For example, ["x", "RR Vertex Name", "name"] gives "RR Vertex Name". A
    /// null list, an empty list or a list with no match gives string.Empty.
    /// </summary>
    internal static string GetCenterLineName(IList<string> propertyNames)
    {
      if (propertyNames == null || propertyNames.Count == 0)
        return string.Empty;
      foreach (string propertyName in propertyNames)
      {
        if (CenterLineNames.Contains(propertyName))
          return propertyName;
      }
      return string.Empty;
    }
  }
}
