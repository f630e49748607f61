namespace Alrinor.Sprout.Windows.Components.Geospatial;

/// <summary>
/// The geospatial namespace holds the map providers and map sources used by the map components.
/// </summary>
internal class NamespaceDoc
{
}
