namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <summary>
    /// Mode of the adjustment.
    /// </summary>
    public enum AdjustmentMode
    {
        /// <summary>
        /// Normal mode (normal usage).
        /// </summary>
        Adjust,

        /// <summary>
        /// Observation design (no coordinates, only heights).
        /// </summary>
        Design
    }
}
