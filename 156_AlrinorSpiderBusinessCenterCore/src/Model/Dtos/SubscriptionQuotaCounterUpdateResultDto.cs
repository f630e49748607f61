namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    /// <summary>
    /// Holds the row counts of a quota counter update
    /// For reporting purpose later
    /// </summary>
    public sealed class SubscriptionQuotaCounterUpdateResultDto
    {
        /// <summary>
        /// the row count of all subscriptions updated
        /// </summary>
        public int SubscriptionUpdatedRowCount { get; set; }

        /// <summary>
        /// the row count of all subscriptions which quota counter exceeds maximum counter
        /// </summary>
        public int SubscriptionExceededRowCount { get; set; }
    }
}
