namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x02000022 RID: 34
	public enum CscsInterpolationKind
	{
		// Token: 0x0400005D RID: 93
		Undefined,
		// Token: 0x0400005E RID: 94
		Bilinear,
		// Token: 0x0400005F RID: 95
		Spline,
		// Token: 0x04000060 RID: 96
		Biquadratic,
		// Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
		Foursquare,
		IDW,
		Linear,
		NaturalNeighbour,
		None
	}
}
