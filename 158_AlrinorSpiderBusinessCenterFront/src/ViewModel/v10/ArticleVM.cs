/*
 * Carries one article as plain settable properties: status, lifetime, quota settings, region
 * restriction and pricing text. No logic or validation attributes are applied.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    public sealed class ArticleVM
    {
        public Int32 Id { get; set; }
        public ArticleStatusVM Status { get; set; }
        public ArticleLifetimeVM Lifetime { get; set; }
        public String Name { get; set; }
        public String Number { get; set; }
        public String Description { get; set; }
        public Boolean AutoSubscription { get; set; }
        public Boolean QuotaOverRun { get; set; }
        /// <summary>
        /// QuotaLimit is Int64, matching the Limit and Remaining fields of the v11 SubscriptionVM.
        /// </summary>
        public Int64 QuotaLimit { get; set; }
        public QuotaCodeVM QuotaCode { get; set; }
        public ArticleRegionRestrictionVM RestrictionType { get; set; }
        public Int32 RegionsPerSubscription { get; set; }
        /// <summary>
        /// Region ids default to null when never assigned.
        /// </summary>
        public Int32[] Regions { get; set; }
        public String Pricing { get; set; }
    }
}
