/*
 * Response shapes for regions: a wrapper holding an array, and one region with id, name,
 * description and geometry held as an untyped GeoJSON object.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    public sealed class RegionsVM
    {
        public RegionVM[] Regions { get; set; }
    }

    public sealed class RegionVM
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public object GeometryGeoJson { get; set; }
    }
}
