using System;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    /// <summary>
    /// ViewModel to edit subscription
    /// </summary>
    public sealed class EditSubscriptionVM
    {
        /// <summary>
        /// Gets or sets the expiry date
        /// </summary>
        public DateTime ExpiryDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the subscription should be activated again
        /// </summary>
        [Required]
        public bool IsRenew { get; set; }

        /// <summary>
        /// Gets or sets the region ids for this subscription
        /// </summary>
        public int[] Regions { get; set; }
    }
}
