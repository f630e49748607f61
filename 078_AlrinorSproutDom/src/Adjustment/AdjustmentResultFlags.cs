using System;

namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <summary>
    /// Traverse and special adjustment result flags.
    /// </summary>
    [Flags]
    public enum AdjustmentResultFlags
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,

        /// <summary>
        /// The measured span has been stored as survey point.
        /// </summary>
        Stored = 1 << 0,

        /// <summary>
        /// Traverse computation method: Least squares.
        /// </summary>
        TraverseMethodLeastSquares = 1 << 1,

        // Names that 118 (Alrinor.Sprout.Operations.Adjustment) uses: the result that is the latest of its kind.
        Latest = 1 << 2,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        IsNetworkInconsistencyAnalysis = 1 << 3
    }
}
