/*
 * Request body for creating a subscription for a user and article; ExpiryDate may be left null and
 * Regions may be omitted.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    public sealed class CreateSubscriptionVM
    {
        [Required]
        public int UserId { get; set; }

        [Required]
        public int ArticleId { get; set; }

        [Required]
        public CreateSubscriptionStatusVM Status { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public int[] Regions { get; set; }
    }
}
