namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// ViewModel of regions
    /// </summary>
    public sealed class RegionsVM
    {
        /// <summary>
        /// Gets or sets the regions
        /// </summary>
        public RegionVM[] Regions { get; set; }
    }
}
