/*
 * Wraps an array of SalesOrgVM so a list travels as one object.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class SalesOrgsVM
    {
        public SalesOrgVM[] SalesOrgs { get; set; }
    }
}
