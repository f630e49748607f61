/*
 * Records a remaining quota value for an order at a creation time, optionally tied to a region.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public class InstallationQuotaHistory : IEntity
    {
        public int Id { get; set; }
        public int? RegionId { get; set; }
        public int OrderId { get; set; }
        /// <summary>
        /// Nullable, so a history row can carry no quota value.
        /// </summary>
        public long? RemainingQuota { get; set; }
        public DateTime CreatedDate { get; set; }
        public Order Order { get; set; }
        public Region Region { get; set; }
    }
}
