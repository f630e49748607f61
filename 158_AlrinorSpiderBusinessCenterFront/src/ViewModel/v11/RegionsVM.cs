/*
 * Wraps an array of RegionVM so a list travels as one object.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class RegionsVM
    {
        public RegionVM[] Regions { get; set; }
    }
}
