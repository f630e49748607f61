using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x0200002E RID: 46
	public interface ICscsFieldFile
	{
		// Token: 0x1700019E RID: 414
		// (get) Token: 0x0600016C RID: 364
		CscsCountryKind Country { get; }

		// Token: 0x170001A0 RID: 416
		// (get) Token: 0x0600016E RID: 366
		GeodeticDatumKind DatumKind { get; }

		// Token: 0x170001A3 RID: 419
		// (get) Token: 0x06000171 RID: 369
		CscsModelKind ModelKind { get; }

		// Token: 0x170001A4 RID: 420
		// (get) Token: 0x06000172 RID: 370
		string Name { get; }

		// Token: 0x170001A5 RID: 421
		// (get) Token: 0x06000173 RID: 371
		Vector2D NorthEastCorner { get; }

		// Token: 0x170001A6 RID: 422
		// (get) Token: 0x06000174 RID: 372
		string OriginalFileName { get; }

		// Token: 0x170001B0 RID: 432
		// (get) Token: 0x0600017E RID: 382
		double SpacingEastWest { get; }

		// Token: 0x170001B1 RID: 433
		// (get) Token: 0x0600017F RID: 383
		double SpacingNorthSouth { get; }

		// Token: 0x170001B2 RID: 434
		// (get) Token: 0x06000180 RID: 384
		Vector2D SouthWestCorner { get; }

		// Token: 0x170001B3 RID: 435
		// (get) Token: 0x06000181 RID: 385
		CoordinateSystemKind SystemKind { get; }

		// Token: 0x170001B5 RID: 437
		// (get) Token: 0x0600016B RID: 363
		int Columns { get; }

		// Token: 0x170001B6 RID: 438
		// (get) Token: 0x06000183 RID: 387
		CscsInterpolationKind InterpolationKind { get; }

		// Token: 0x170001B7 RID: 439
		// (get) Token: 0x06000184 RID: 388
		DateTime Created { get; }

		// Token: 0x170001AE RID: 430
		// (get) Token: 0x0600017C RID: 380
		int Rows { get; }
	}
}
