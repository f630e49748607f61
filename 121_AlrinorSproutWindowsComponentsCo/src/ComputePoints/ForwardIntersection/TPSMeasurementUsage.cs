namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ForwardIntersection
{
    /// <summary>
    /// Defines the measurement usage of the tps - while the tps measures multiple station by station
    /// </summary>
    public enum TPSMeasurementUsage
    {
        None        = 0,
        Position    = 1,
        Height      = 2,
        /// <summary>
        /// The value 3 equals Position | Height, though the enum carries no Flags attribute.
        /// </summary>
        PositionAndHeight = 3
    }
}
