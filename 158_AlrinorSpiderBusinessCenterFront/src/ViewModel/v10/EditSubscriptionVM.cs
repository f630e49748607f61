/*
 * Carries edits to a subscription: expiry date, renew flag and region ids.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    public sealed class EditSubscriptionVM
    {
        /// <summary>
        /// This is not nullable, so an unset value stays DateTime.MinValue.
        /// </summary>
        public DateTime ExpiryDate { get; set; }
        [Required]
        public Boolean IsRenew { get; set; }
        public Int32[] Regions { get; set; }
    }
}
