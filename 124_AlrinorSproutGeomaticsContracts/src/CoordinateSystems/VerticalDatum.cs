namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x02000103 RID: 259
	public enum VerticalDatum
	{
		// Token: 0x04000265 RID: 613
		Unknown,
		// Token: 0x04000266 RID: 614
		Barometric,
		// Token: 0x04000267 RID: 615
		Depth,
		// Token: 0x04000268 RID: 616
		Ellipsoidal,
		// Token: 0x04000269 RID: 617
		Geoidal,
		// Token: 0x0400026A RID: 618
		Orthometric,
		// Token: 0x0400026B RID: 619
		SeaLevel
	}
}
