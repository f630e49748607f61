namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Keys of the comparison-map reference properties that hold the points a reference plane was
    /// measured through (a technical point or a position each).
    /// </summary>
    internal static class TargetMeasurementFactoryService
    {
        public const string VisualizationPoint0 = nameof(VisualizationPoint0);
        public const string VisualizationPoint1 = nameof(VisualizationPoint1);
        public const string VisualizationPoint2 = nameof(VisualizationPoint2);
    }
}
