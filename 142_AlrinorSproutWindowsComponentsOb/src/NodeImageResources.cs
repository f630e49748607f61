namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    /// <summary>
    /// Data template keys of the comparison map tab's reference nodes (ComparisonMapsTreeBuilder): one per kind of referenced object.
    /// </summary>
    internal static class NodeImageResources
    {
        public const string Area = "Area";
        public const string Line = "Line";
        public const string Scan = "Scan";
        public const string ScanInGroup = "ScanInGroup";
        public const string Surface = "Surface";
        public const string TechnicalPoints = "TechnicalPoints";
        public const string TransformationGroup = "TransformationGroup";
    }
}
