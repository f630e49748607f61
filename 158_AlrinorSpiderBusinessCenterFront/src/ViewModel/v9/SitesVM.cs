using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// Sites ViewModel
    /// </summary>
    public sealed class SitesVM
    {
        /// <summary>
        /// Gets or sets the sites.
        /// </summary>
        public SiteVM[] Sites { get; set; }
    }
}
