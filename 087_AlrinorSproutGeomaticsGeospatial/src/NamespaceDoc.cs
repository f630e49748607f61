namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// Classes designed to enable geospatial processing.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
