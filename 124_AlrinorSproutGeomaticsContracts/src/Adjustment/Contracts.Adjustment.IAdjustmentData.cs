using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.Contracts.Adjustment
{
	// Token: 0x0200001E RID: 30
	public interface IAdjustmentData
	{
		// Token: 0x1700006F RID: 111
		// (get) Token: 0x060000CE RID: 206
		// (set) Token: 0x060000CF RID: 207
		IList<IMeasurement> Measurements { get; set; }

		// Token: 0x17000070 RID: 112
		// (get) Token: 0x060000D0 RID: 208
		// (set) Token: 0x060000D1 RID: 209
		IList<ILevelLineApplication> LevelLines { get; set; }

		// Token: 0x17000071 RID: 113
		// (get) Token: 0x060000D2 RID: 210
		// (set) Token: 0x060000D3 RID: 211
		IList<ITechnicalPoint> Stations { get; set; }
	}
}
