namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x02000020 RID: 32
	public enum DEMInterpolationKind
	{
		// Token: 0x04000053 RID: 83
		Undefined,
		// Token: 0x04000054 RID: 84
		None,
		// Token: 0x04000055 RID: 85
		Linear2x2,
		// Token: 0x04000056 RID: 86
		GrowingRegion,

		// Names that 127 (Alrinor.Sprout.Interactivity) uses.
		Bicubic,
		SpiralInterpolation,
		// Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
		Linear
	}
}
