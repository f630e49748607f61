using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Besides the Required channel, a dealer also holds its users and groups and the companies it
    /// sold to.
    /// </summary>
    public class Dealer : IEntity
    {
        /// <summary>
        /// All three lists start empty, so adding to them needs no null check.
        /// </summary>
        public Dealer()
        {
            UserGroups = new List<UserGroup>();
            Users = new List<User>();
            SoldToCompanies = new List<Company>();
        }

        public int Id { get; set; }

        [Required]
        [StringLength(128)]
        public string Name { get; set; }

        [StringLength(256)]
        public string Description { get; set; }

        /// <summary>
        /// The navigation property and DistributionChannelId below describe the same link, so keep
        /// them consistent.
        /// </summary>
        [Required]
        public DistributionChannel DistributionChannel { get; set; }
        public IList<Company> SoldToCompanies { get; set; }

        /// <summary>
        /// The mail address that is to be shown when communicating
        /// with a dealer
        /// </summary>
        [StringLength(65)]
        public string Mail { get; set; }

        /// <summary>
        /// The hotline that is to be shown when communicating with a 
        /// dealer
        /// </summary>
        [StringLength(256)]
        public string Hotline { get; set; }

        [NotForWcf]
        public int DistributionChannelId { get; set; }

        /// <summary>
        /// Lists of users and usergroups associated
        /// with the dealer. Does not need to be sent to the requester
        /// since it already knows data about its dealer
        /// </summary>
        [NotForWcf]
        public IList<User> Users { get; set; }
        [NotForWcf]
        public IList<UserGroup> UserGroups { get; set; }

        /// <summary>
        /// These counts are stored values. Nothing here derives them from Users or SoldToCompanies,
        /// so whoever builds the dealer must fill them in.
        /// </summary>
        public int MembersCount { get; set; }
        public int SubscriptionsCount { get; set; }
    }
}
