using v9 = Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9;
using System;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    /// <summary>
    /// ViewModel to create subscription
    /// </summary>
    public sealed class CreateSubscriptionVM
    {
        /// <summary>
        /// Gets or sets the user ID
        /// </summary>
        [Required]
        public int UserId { get; set; }

        /// <summary>
        /// Gets or sets the article ID
        /// </summary>
        [Required]
        public int ArticleId { get; set; }

        /// <summary>
        /// Gets or sets the subscription's status at creation
        /// </summary>
        [Required]
        public v9.CreateSubscriptionStatusVM Status { get; set; }

        /// <summary>
        /// Gets or sets the expiry date
        /// </summary>
        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// Gets or sets the region ids for this subscription
        /// </summary>
        public int[] Regions { get; set; }
    }
}
