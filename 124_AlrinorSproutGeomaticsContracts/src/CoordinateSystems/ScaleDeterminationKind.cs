namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x0200006D RID: 109
	public enum ScaleDeterminationKind
	{
		// Token: 0x04000124 RID: 292
		Undefined,
		// Token: 0x04000125 RID: 293
		KnownPoint,
		// Token: 0x04000126 RID: 294
		KnownHeight,
		// Token: 0x04000127 RID: 295
		CombinedScaleFactor,
		// Token: 0x04000128 RID: 296
		UserEntered,

		// Name that 097 (Alrinor.Sprout.Windows.Components) uses.
		Grid,
		// Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
		ByGroundPoint,
		ByHeight,
		ByLocalHeight,
		ByPoint,
		Direct,
		Empty,
		Fixed,
		Local,
		None,
		NotApplicable,
		PointScale,
		ScaleFactor,
		Specify,
		TwoPoints,
		Unit,
		UserDefined
	}
}
