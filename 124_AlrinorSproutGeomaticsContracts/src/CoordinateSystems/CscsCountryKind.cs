namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x0200002F RID: 47
	public enum CscsCountryKind
	{
		// Token: 0x04000066 RID: 102
		Undefined,
		// Token: 0x04000067 RID: 103
		UK,
		// Token: 0x04000068 RID: 104
		France,
		// Token: 0x04000069 RID: 105
		Holland,
		// Token: 0x0400006A RID: 106
		Canada,
		// Token: 0x0400006B RID: 107
		Denmark,
		// Token: 0x0400006C RID: 108
		NewZealand,
		// Token: 0x0400006D RID: 109
		NADCON,
		// Token: 0x0400006E RID: 110
		GenericAscii,
		// Token: 0x0400006F RID: 111
		Switzerland,
		// The end marker that 067 (Alrinor.Sprout.Dom.Extended) compares against.
		MaxValue,
		// Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
		Multinational
	}
}
