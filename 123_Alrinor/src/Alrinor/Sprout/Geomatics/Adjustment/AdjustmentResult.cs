using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Geomatics.Contracts.Adjustment;
using IAdjustmentResult = Alrinor.Sprout.Geomatics.Contracts.Adjustment.IAdjustmentResult;

namespace Alrinor.Sprout.Geomatics.Adjustment
{
    /// <summary>
    /// Adjustment results.
    /// </summary>
    internal sealed class AdjustmentResult : IAdjustmentResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustmentResult" /> class.
        /// </summary>
        public AdjustmentResult()
        {
            // Both members exist from construction, so callers can read KernelResult and
            // Statistics before any computation, unless a setter later assigns null.
            this.KernelResult = new AdjustmentKernelResult();
            this.Statistics = new AdjustmentStatistics();
        }

        /// <summary>
        /// Gets or sets results of the adjustment computation.
        /// </summary>
        public AdjustmentKernelResult KernelResult { get; set; }

        /// <summary>
        /// Gets or sets the underlying network statistics.
        /// </summary>
        public AdjustmentStatistics Statistics { get; set; }
    }
}
