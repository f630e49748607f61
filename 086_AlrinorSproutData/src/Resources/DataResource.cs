namespace Alrinor.Sprout.Data.LandXml.Properties
{
    /// <summary>
    /// Plain texts of the data exports (the resource class HeXml19FileExport names). The default coordinate
    /// system name is the one HeXml15FileExport writes in the same place.
    /// </summary>
    internal static class DataResource
    {
        internal static string DefaultTargetCoordinateSystemName => "Default";
    }
}
