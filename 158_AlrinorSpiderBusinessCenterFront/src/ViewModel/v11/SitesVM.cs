
/*
 * Wraps an array of SiteVM so a list travels as one object.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class SitesVM
    {
        public SiteVM[] Sites { get; set; }
    }
}
