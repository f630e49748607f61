using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.Contracts.Adjustment
{
	// Token: 0x0200001F RID: 31
	public interface IAdjustmentCalculation
	{
		// Token: 0x17000076 RID: 118
		// (get) Token: 0x060000E1 RID: 225
		IList<IAdjustmentError> AdjustmentErrors { get; }

		// Token: 0x17000078 RID: 120
		// (get) Token: 0x060000E3 RID: 227
		bool ComputationSuccessful { get; }

		// Token: 0x17000079 RID: 121
		// (get) Token: 0x060000E4 RID: 228
		IAdjustmentData Data { get; }

		// Token: 0x1700007A RID: 122
		// (get) Token: 0x060000E5 RID: 229
		// (set) Token: 0x060000E6 RID: 230
		IAdjustmentParameter Parameter { get; set; }

		// Token: 0x1700007B RID: 123
		// (get) Token: 0x060000E7 RID: 231
		IAdjustmentResult Result { get; }

		// Token: 0x1700007C RID: 124
		// (get) Token: 0x060000E8 RID: 232
		// (set) Token: 0x060000E9 RID: 233
		ITransformationSetProvider TransformationSetProvider { get; set; }

		// Token: 0x060000EA RID: 234
		void ComputeLoops();

		// Token: 0x060000EB RID: 235
		void ComputeNetwork();

		// Token: 0x060000EC RID: 236
		void ComputePreAnalysis();

		// Token: 0x060000ED RID: 237
		void SetTPSLocalGridParameters();
	}
}
