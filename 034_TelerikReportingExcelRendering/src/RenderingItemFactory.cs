namespace Telerik.Reporting.ExcelRendering
{
    using Telerik.Reporting.Processing;
    using Telerik.Reporting.Processing.Common;

    /// <summary>
    /// Represents rendering item factory class that is responsible for preparing
    /// the IRenderingObjects for additional processing and the final render which brings the output.
    /// </summary>
    internal static partial class RenderingItemFactory
    {
        /// <summary>
        /// An element counts as visible only when both its width and its height are greater than
        /// zero, using rounded float comparison.
        /// </summary>
        private static bool ItemVisible(LayoutElement item)
        {
            return RoundedFloat.GreaterThan(item.Measurements.Width, 0.0) &&
                RoundedFloat.GreaterThan(item.Measurements.Height, 0.0);
        }

    }
}
