using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.Contracts.Adjustment
{
	// Token: 0x0200001D RID: 29
	public interface IAdjustmentResult
	{
		// Token: 0x17000077 RID: 119
		// (get) Token: 0x060000E0 RID: 224
		AdjustmentKernelResult KernelResult { get; }

		// Token: 0x1700006E RID: 110
		// (get) Token: 0x060000CD RID: 205
		AdjustmentStatistics Statistics { get; }
	}
}
