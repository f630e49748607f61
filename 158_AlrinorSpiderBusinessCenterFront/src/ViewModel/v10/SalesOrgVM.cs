/*
 * Response shapes for sales organizations: a wrapper holding an array, and one organization with
 * the same six fields as SalesOrgDTO.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    public sealed class SalesOrgsVM
    {
        public SalesOrgVM[] SalesOrgs { get; set; }
    }

    public sealed class SalesOrgVM
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string CompanyName { get; set; }

        public string Mail { get; set; }

        public string Hotline { get; set; }
    }
}
