/*
 * Carries a region's id, name and description, and its geometry as an untyped GeoJSON object.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
	public sealed class RegionVM
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public object GeometryGeoJson { get; set; }
	}
}
