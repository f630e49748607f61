using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Token: 0x02000041 RID: 65
	public interface IProjectionEvaluator
	{
		// Token: 0x34000111 RID: 273
		// (get) Token: 0x06000247 RID: 583
		IEllipsoid Ellipsoid { get; }

		// Token: 0x3400011A RID: 282
		// (get) Token: 0x06000250 RID: 592
		IProjection Projection { get; }

		// Token: 0x34000112 RID: 274
		// (get) Token: 0x06000248 RID: 584
		bool CanCalculateConvergence { get; }

		// Token: 0x34000115 RID: 277
		// (get) Token: 0x0600024B RID: 587
		bool CanCalculateHeightScaleFactor { get; }

		// Token: 0x34000116 RID: 278
		// (get) Token: 0x0600024C RID: 588
		bool CanCalculatePositionScaleFactor { get; }

		// Token: 0x06000249 RID: 585
		double CalculateConvergence(bool isGrid, double x, double y);

		// Token: 0x0600024C RID: 588
		double CalculateHeightScaleFactor(bool isGrid, double x, double y, double z);

		// Token: 0x0600024D RID: 589
		double CalculateHeightScaleFactor(double latitude, double longitude, double ellipsoidalHeight);

		// Token: 0x0600024F RID: 591
		double CalculatePositionScaleFactor(bool isGrid, double x, double y);

		// Token: 0x06000255 RID: 597
		void ConvertGeodeticToGrid(double latitude, double longitude, out double northing, out double easting);

		// Token: 0x06000259 RID: 601
		void ConvertGridToGeodetic(double northing, double easting, out double latitude, out double longitude);
	}
}
