namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// ViewModel of sales organizations
    /// </summary>
    public sealed class SalesOrgsVM
    {
        /// <summary>
        /// Gets or sets the sales organizations
        /// </summary>
        public SalesOrgVM[] SalesOrgs { get; set; }
    }
}
