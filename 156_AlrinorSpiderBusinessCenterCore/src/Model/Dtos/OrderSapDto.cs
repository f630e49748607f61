/*
 * Carries an order's numbers, text, reference and optional expiry, together with an optional
 * distribution channel, a grace period in days, and cancelled and trial flags.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public sealed class OrderSapDto
    {
        public int Id { get; set; }
        public string OrderNumber { get; set; }
        public string ArticleNumber { get; set; }
        public string OperatingCompanyNumber { get; set; }
        public string SoldToCompanyNumber { get; set; }
        public string Text { get; set; }
        public string Reference { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public int? DistributionChannelId { get; set; }
        public int GracePeriodDays { get; set; }
        public bool IsCancelled { get; set; }
        public bool IsTrial { get; set; }
    }
}
