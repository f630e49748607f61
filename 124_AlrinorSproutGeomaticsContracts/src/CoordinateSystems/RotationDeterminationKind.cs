namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x0200004F RID: 79
	public enum RotationDeterminationKind
	{
		// Token: 0x04000096 RID: 150
		Undefined,
		// Token: 0x04000097 RID: 151
		WGS84North,
		// Token: 0x04000098 RID: 152
		ConvergenceAngle,
		// Token: 0x04000099 RID: 153
		Points,
		// Token: 0x0400009A RID: 154
		UserEntered,
		// Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
		Azimuths,
		ByTransformationSet,
		ByTwoPoints,
		Coordinate,
		Fixed,
		HorizontalOffsetScale,
		ReferenceAzimuth,
		TwoPoints,
		UserDefined
	}
}
