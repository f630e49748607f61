using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x02000039 RID: 57
	public interface ICoordinateTransformationResult
	{
		// Token: 0x340000B6 RID: 182
		// (get) Token: 0x060001ED RID: 493
		double Easting { get; }

		// Token: 0x340000B7 RID: 183
		// (get) Token: 0x060001F4 RID: 500
		double CartesianX { get; }

		// Token: 0x340000B8 RID: 184
		// (get) Token: 0x060001F5 RID: 501
		double CartesianY { get; }

		// Token: 0x340000B9 RID: 185
		// (get) Token: 0x060001F6 RID: 502
		double CartesianZ { get; }

		// Token: 0x340000C0 RID: 192
		// (get) Token: 0x060001FD RID: 509
		bool IsConvertibleToWGS84 { get; }

		// Token: 0x340000C6 RID: 198
		// (get) Token: 0x06000203 RID: 515
		double Latitude { get; }

		// Token: 0x340000C7 RID: 199
		// (get) Token: 0x06000204 RID: 516
		IPosition LocalCartesianPosition { get; }

		// Token: 0x340000C8 RID: 200
		// (get) Token: 0x06000205 RID: 517
		IPosition LocalEllipsoidalPosition { get; }

		// Token: 0x340000C9 RID: 201
		// (get) Token: 0x06000206 RID: 518
		IPosition LocalGridPosition { get; }

		// Token: 0x340000CA RID: 202
		// (get) Token: 0x06000207 RID: 519
		double Longitude { get; }

		// Token: 0x340000CB RID: 203
		// (get) Token: 0x06000208 RID: 520
		double Northing { get; }

		// Token: 0x340000CD RID: 205
		// (get) Token: 0x0600020A RID: 522
		IPosition WGS84CartesianPosition { get; }

		// Token: 0x340000CE RID: 206
		// (get) Token: 0x0600020B RID: 523
		double WGS84CartesianX { get; }

		// Token: 0x340000CF RID: 207
		// (get) Token: 0x0600020C RID: 524
		double WGS84CartesianY { get; }

		// Token: 0x340000D0 RID: 208
		// (get) Token: 0x0600020D RID: 525
		double WGS84CartesianZ { get; }

		// Token: 0x340000B5 RID: 181
		// (get) Token: 0x060001EC RID: 492
		double EllipsoidalHeight { get; }

		// Token: 0x340000BD RID: 189
		// (get) Token: 0x060001FA RID: 506
		double GeoidSeparation { get; }

		// Token: 0x340000C2 RID: 194
		// (get) Token: 0x0600020F RID: 527
		double OrthometricHeight { get; }

		// Token: 0x340000C5 RID: 197
		// (get) Token: 0x06000202 RID: 514
		double OrthometricOrEllipsoidalHeight { get; }

		// Token: 0x340000D2 RID: 210
		// (get) Token: 0x0600020F RID: 527
		double WGS84EllipsoidalHeight { get; }

		// Token: 0x340000D3 RID: 211
		// (get) Token: 0x06000210 RID: 528
		IPosition WGS84EllipsoidalPosition { get; }

		// Token: 0x340000D4 RID: 212
		// (get) Token: 0x06000211 RID: 529
		double WGS84Latitude { get; }

		// Token: 0x340000D5 RID: 213
		// (get) Token: 0x06000212 RID: 530
		double WGS84Longitude { get; }

		// Token: 0x06000213 RID: 531
		IPosition ToCRS(ICoordinateReferenceSystem crs);
	}
}
