/*
 * Models a company with a required name and number of at most 128 characters each, plus
 * collections of distribution channels, orders, subscriptions and an optional sold-to dealer link.
 * The constructor gives each collection an empty list.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public class Company : IEntity
    {
        public Company()
        {
            // A new instance can take Add calls without null checks, though the public setters can
            // still replace these lists later.
            this.DistributionChannel = new List<DistributionChannel>();
            OrdersOperational = new List<Order>();
            OrdersSoldTo = new List<Order>();
            SubscriptionsShipTo = new List<Subscription>();
        }

        public int Id { get; set; }
        [Required]
        [StringLength(128)]
        public string Name { get; set; }
        [Required]
        [StringLength(128)]
        public string Number { get; set; }

        [NotForWcf]
        public IList<DistributionChannel> DistributionChannel { get; set; }
        [NotForWcf]
        public IList<Order> OrdersSoldTo { get; set; }
        [NotForWcf]
        public IList<Order> OrdersOperational { get; set; }
        [NotForWcf]
        public IList<Subscription> SubscriptionsShipTo { get; set; }

        /// <summary>
        /// Nullable, so a company may have no sold-to dealer.
        /// </summary>
        [NotForWcf]
        public int? DealerSoldToId { get; set; }
        [NotForWcf]
        public Dealer DealerSoldTo { get; set; }
    }
}
