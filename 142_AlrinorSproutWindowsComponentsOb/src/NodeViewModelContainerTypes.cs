namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    /// <summary>
    /// Data template keys of the line and time-series result nodes (LineTreeBuilder, TimeSeriesPointTreeBuilder).
    /// </summary>
    internal static class NodeViewModelContainerTypes
    {
        public const string LineNode = "LineNode";
        public const string TimeSeriesPointResultNode = "TimeSeriesPointResultNode";
    }
}
