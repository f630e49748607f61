/*
 * Input for creating a subscription for a user and an article. The status type comes from the v9
 * namespace.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    public sealed class CreateSubscriptionVM
    {
        [Required]
        public Int32 UserId { get; set; }
        [Required]
        public Int32 ArticleId { get; set; }
        [Required]
        public CreateSubscriptionStatusVM Status { get; set; }
        /// <summary>
        /// A null ExpiryDate means no expiry date was given.
        /// </summary>
        public Nullable<DateTime> ExpiryDate { get; set; }
        public Int32[] Regions { get; set; }
    }
}
