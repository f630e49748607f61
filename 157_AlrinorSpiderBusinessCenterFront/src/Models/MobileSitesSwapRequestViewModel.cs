namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    /// <summary>
    /// Request to swap a mobile site with the target site in the list.
    /// </summary>
    public class MobileSitesSwapRequestViewModel
    {
        /// <summary>
        /// Id of site that should be replaced instead of source one
        /// </summary>
        public byte TargetId { get; set; }

        /// <summary>
        /// Is the source site below the target site in the horizontal list?
        /// </summary>
        public bool IsSourceBelowTarget { get; set; }
    }
}
