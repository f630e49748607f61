/*
 * Request body for editing a subscription; ExpiryDate is non-nullable, so an omitted value binds
 * as DateTime.MinValue.
 */
using System;

using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    public sealed class EditSubscriptionVM
    {
        public DateTime ExpiryDate { get; set; }

        [Required]
        public bool IsRenew { get; set; }

        public int[] Regions { get; set; }

    }
}
