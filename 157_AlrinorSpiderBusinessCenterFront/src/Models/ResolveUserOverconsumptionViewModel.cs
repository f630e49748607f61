namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    /// <summary>
    /// Users whose overconsumption is to be resolved.
    /// </summary>
    public class ResolveUserOverconsumptionViewModel
    {
        /// <summary>
        /// Gets or sets the user ids.
        /// </summary>
        /// <value>
        /// The user ids.
        /// </value>
        public int[] UserIds { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether max consumption will be reset.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [should reset max conn]; otherwise, <c>false</c>.
        /// </value>
        public bool ResetMaxConnOnly { get; set; }
  }
}
