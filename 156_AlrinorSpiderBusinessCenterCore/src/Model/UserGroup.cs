using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

    /// <summary>
    /// The user group.
    /// </summary>
    public class UserGroup
    {
        /// <summary>
        /// The user cannot be empty
        /// </summary>
        public const string CannotBeEmpty = "CannotBeEmpty";

        /// <summary>
        /// Error constant
        /// </summary>
        public const string CannotChangeDc = "CannotChangeDc";

        /// <summary>
        /// Error constant
        /// </summary>
        public const string CannotDeleteSubExists = "CannotDeleteSubExists";


        /// <summary>
        /// User group model
        /// </summary>
        public UserGroup()
        {
            // All three collections start empty so that Members and the other navigation lists can
            // be read on a new group without throwing.
            Subscriptions = new List<GroupSubscription>();
            MemberSubscriptions = new List<Subscription>();
            UserMembers = new List<UsersXUserGroups>();
        }
        
        /// <summary>
        /// The id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The name.
        /// </summary>
        [Required]
        [StringLength(256)]
        public string Name { get; set; }

        /// <summary>
        /// The description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The ShowGroupInLiveView option.
        /// </summary>
        public bool ShowGroupInLiveView { get; set; }

        /// <summary>
        /// The member user IDs.
        /// </summary>
        public IList<int> Members
        {
            // Builds a new list of user ids on every read, so adding to or removing from the
            // returned list does not change membership; change UserMembers instead. Throws if
            // UserMembers has been set to null.
            get { return this.UserMembers.Select(x => x.UserId).ToList(); }
        }

        /// <summary>
        /// The group subscriptions.
        /// </summary>
        public IList<GroupSubscriptionViewDto> GroupSubscriptions { get; set; }

        /// <summary>
        /// The dealer id.
        /// </summary>
        public int? DealerId { get; set; }

        /// <summary>
        /// Gets or sets the distribution channel identifier.
        /// </summary>
        [NotForWcf]
        public int? DistributionChannelIdBacking { get; set; }

        /// <summary>
        /// Gets the distribution channel identifier.
        /// </summary>
        public int DistributionChannelId { 
            // Derived value that ignores DistributionChannelIdBacking.
            get
            {
                // The group's own DistributionChannel wins. Otherwise the dealer's channel is
                // used. If DistributionChannel is null, then Dealer and Dealer.DistributionChannel
                // must both be loaded, or this throws a NullReferenceException.
                return this.DistributionChannel?.Id ?? this.Dealer.DistributionChannel.Id;
            }
        }

        /// <summary>
        /// Gets or sets the name of the distribution channel.
        /// </summary>
        public string DistributionChannelName { get; set; }

        /// <summary>
        /// Gets the name of the dealer or empty string if no dealer set.
        /// </summary>
        public string DealerName
        {
            // Read-only value derived from the Dealer navigation property.
            get
            {
                // Returns an empty string, never null, when no dealer is loaded.
                return this.Dealer?.Name ?? "";
            }
        }

        /// <summary>
        /// Gets the is the status is "All".
        /// </summary>
        public bool IsAll => Status == UserGroupStatus.Everyone;

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [NotForWcf]
        public UserGroupStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the dealer.
        /// </summary>
        [NotForWcf]
        public Dealer Dealer { get; set; }

        /// <summary>
        /// Gets or sets the distribution channel.
        /// </summary>
        [NotForWcf]
        public DistributionChannel DistributionChannel { get; set; }

        /// <summary>
        /// Gets or sets the subscriptions.
        /// </summary>
        /// <value>
        /// The subscriptions.
        /// </value>
        [NotForWcf]
        public IList<GroupSubscription> Subscriptions { get; set; }

        /// <summary>
        /// Gets or sets the member subscriptions.
        /// </summary>
        [NotForWcf]
        public IList<Subscription> MemberSubscriptions { get; set; }

        /// <summary>
        /// Gets or sets the user membership.
        /// </summary>
        [NotForWcf]
        public IList<UsersXUserGroups> UserMembers { get; set; }
    }
}
