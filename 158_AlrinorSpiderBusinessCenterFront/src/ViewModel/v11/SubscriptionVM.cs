/*
 * Describes a stored subscription: owner, article, status, dates, quota limit and remaining
 * amount, quota code and region ids.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class SubscriptionVM
    {
        public Int32 UserId { get; set; }
        public Int32 ArticleId { get; set; }
        public SubscriptionStatusVM Status { get; set; }
        /// <summary>
        /// Each date is nullable, so null means that date is not set.
        /// </summary>
        public Nullable<DateTime> StartDate { get; set; }
        public Nullable<DateTime> ExpiryDate { get; set; }
        public Nullable<DateTime> RenewalDate { get; set; }
        public String Id { get; set; }
        /// <summary>
        /// Limit and Remaining are Int64, like ArticleVM.QuotaLimit.
        /// </summary>
        public Int64 Limit { get; set; }
        public Int64 Remaining { get; set; }
        public QuotaCodeVM QuotaCode { get; set; }
        public Int32[] Regions { get; set; }
    }
}
