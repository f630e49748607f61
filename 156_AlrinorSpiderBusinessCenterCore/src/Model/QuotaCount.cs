/*
 * Counter for one quota, holding the current count and the count at period start, with the orders
 * that refer to it.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public class QuotaCount
    {
        public QuotaCount()
        {
            // Starts empty so that orders can be attached without a null check.
            this.Order = new List<Order>();
        }

        public int Id { get; set; }

        public long CurrentCount { get; set; }

        public long CountAtPeriodStart { get; set; }

        public int QuotaId { get; set; }

        /// <summary>
        /// Gets or sets Quota.
        /// </summary>
        [Required]
        public Quota Quota { get; set; }

        public IList<Order> Order { get; set; }
    }
}
