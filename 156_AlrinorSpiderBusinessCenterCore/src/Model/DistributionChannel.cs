using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Channels own dealers, orders, groups, users and package links.
    /// </summary>
    public class DistributionChannel : IEntity
    {
        /// <summary>
        /// Id 0 marks the direct channel. Unset int channel ids also read as 0, so they land here.
        /// </summary>
        public const int Direct = 0;

        /// <summary>
        /// The lists start empty. ServicePackageIds is not set here and stays null until assigned.
        /// </summary>
        public DistributionChannel()
        {
            Dealers = new List<Dealer>();
            Orders = new List<Order>();
            UserGroups = new List<UserGroup>();
            Users = new List<User>();
            ServicePackages = new List<ServicePackagesXDistributionChannels>();
        }

        public int Id { get; set; }

        [Required]
        [StringLength(128)]
        public string Name { get; set; }

        [StringLength(256)]
        public string Description { get; set; }

        /// <summary>
        /// The mail address that is to be shown when communicating
        /// with a distribution channel
        /// </summary>
        [StringLength(65)]
        public string Mail { get; set; }

        /// <summary>
        /// The hotline that is to be shown when communicating with a 
        /// distribution channel
        /// </summary>
        [StringLength(256)]
        public string Hotline { get; set; }

        /// <summary>
        /// This is nullable, so a channel may have no company.
        /// </summary>
        [NotForWcf]
        public int? CompanyId { get; set; }

        public Company Company { get; set; }

        [NotForWcf]
        public IList<Dealer> Dealers { get; set; }

        [NotForWcf]
        public IList<Order> Orders { get; set; }

        [NotForWcf]
        public IList<UserGroup> UserGroups { get; set; }

        [NotForWcf]
        public IList<User> Users { get; set; }

        /// <summary>
        /// This is the mapped link list. ServicePackageIds below is NotMapped, so it is never
        /// persisted and must be filled by hand.
        /// </summary>
        [NotForWcf]
        public IList<ServicePackagesXDistributionChannels> ServicePackages { get; set; }

        /// <summary>
        /// This and SubscriptionsCount are stored values and are not computed from the lists here.
        /// </summary>
        public int MembersCount { get; set; }
        public int SubscriptionsCount { get; set; }

        /// <summary>
        /// Service Package Ids
        /// </summary>
        [NotMapped]
        public IList<int> ServicePackageIds { get; set; }
    }
}
