namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    /// <summary>
    /// Dealers ViewModel
    /// </summary>
    public sealed class DealersVM
    {
        /// <summary>
        /// Gets or sets the dealers.
        /// </summary>
        public DealerVM[] Dealers { get; set; }
    }
}
