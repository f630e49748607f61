using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x0200003D RID: 61
	public interface IGeoidFieldFile
	{
		// 340000D6 RID: 214
		// (get) Token: 0x06000216 RID: 534
		bool ApplyOnLocalSide { get; }

		// 340000D7 RID: 215
		// (get) Token: 0x0600021D RID: 541
		int Columns { get; }

		// 340000D8 RID: 216
		// (get) Token: 0x0600021E RID: 542
		DateTime Created { get; }

		// 340000D9 RID: 217
		// (get) Token: 0x0600021F RID: 543
		string Description { get; }

		// 340000DA RID: 218
		// (get) Token: 0x06000220 RID: 544
		IEllipsoid Ellipsoid { get; }

		// 340000DE RID: 222
		// (get) Token: 0x06000224 RID: 548
		bool HasHeightScale { get; }

		// 340000DF RID: 223
		// (get) Token: 0x06000225 RID: 549
		GeoidInterpolationKind InterpolationKind { get; }

		// 340000E0 RID: 224
		// (get) Token: 0x06000226 RID: 550
		Vector2D NorthEastCorner { get; }

		// 340000E2 RID: 226
		// (get) Token: 0x06000228 RID: 552
		int Rows { get; }

		// 340000E3 RID: 227
		// (get) Token: 0x06000229 RID: 553
		Vector2D SouthWestCorner { get; }

		// 340000E4 RID: 228
		// (get) Token: 0x0600022A RID: 553
		double SpacingEastWest { get; }

		// 340000E5 RID: 229
		// (get) Token: 0x0600022B RID: 555
		double SpacingNorthSouth { get; }

		// 340000E6 RID: 230
		// (get) Token: 0x0600022C RID: 556
		CoordinateSystemKind SystemKind { get; }

		// Token: 0x0600022D RID: 557
		double CalculateUndulation(bool isOrthoHeight, double x, double y, double z);
	}
}
