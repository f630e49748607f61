namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    /// <summary>
    /// Data template keys of the inspector's scan and imaging nodes (ScanningTreeBuilder, ImagingTreeBuilder).
    /// </summary>
    internal static class Strings
    {
        public const string DensePointCloud = "DensePointCloud";
        public const string DigitalSurface = "DigitalSurface";
        public const string Scans = "Scans";
    }
}
