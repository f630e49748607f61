namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <summary>
    /// Kind of the error or warning message.
    /// </summary>
    public enum AdjustmentErrorKind
    {
        /// <summary>
        /// Undefined message type.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Major adjustment error.
        /// </summary>
        Error,

        /// <summary>
        /// Non-fatal warning during the adjustment.
        /// </summary>
        Warning,

        /// <summary>
        /// Problems in the adjustment configuration.
        /// </summary>
        Configuration,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Critical = 1
    }
}
