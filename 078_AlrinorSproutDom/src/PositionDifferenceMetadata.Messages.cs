namespace Alrinor.Sprout.Dom
{
  /// <summary>
  /// The messages of the position differences that cannot be formed; {0} and {1} are coordinate
  /// system kinds.
  /// </summary>
  public sealed partial class PositionDifferenceMetadata
  {
    internal const string Incompatible = "The coordinate systems {0} and {1} are incompatible.";
    internal const string NotReducedCoordinateSystem = "The coordinate system {0} is not a reduced coordinate system.";
    internal const string NotWGS84Cartesian = "The coordinate system {0} is not WGS84 Cartesian.";
  }
}
