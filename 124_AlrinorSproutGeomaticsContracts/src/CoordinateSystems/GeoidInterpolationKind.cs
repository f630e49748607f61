namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x0200003C RID: 60
	public enum GeoidInterpolationKind
	{
		// Token: 0x04000076 RID: 118
		Undefined,
		// Token: 0x04000077 RID: 119
		Bilinear,
		// Token: 0x04000078 RID: 120
		Biquadratic,
		// Token: 0x04000079 RID: 121
		Spline,

		// Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
		NoneOrCubicTensionSpline,
		Unknown,
		Fast,
		High,
		None,
		Precise,
		LinearByTriangulation
	}
}
