using System;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Links a user group to a service package under a string GroupSubscriptionId.
    /// </summary>
    public class GroupSubscription
    {
       /// <summary>
       /// To throw exception when startdate is sent and the user is not allowed to activate
       /// </summary>
       public const string UserActivationConflictWithGS = "UserActivationConflictWithGS";

        /// <summary>
        /// To throw exception when user manually wants to delete the master subscription assigned by a Group Subcription
        /// </summary>
        public const string CannotDeleteMSDirectly = "CannotDeleteMSDirectly";

        /// <summary>
        /// GroupId, UserGroupId and the UserGroups navigation property all refer to the group and
        /// must agree.
        /// </summary>
        [NotForWcf]
        public int GroupId { get; set; }

        public int ServicePackageId { get; set; }

        public GroupSubscriptionStatus Status { get; set; }

        public DateTime? CreatedDate { get; set; }

        public DateTime? StartDate { get; set; }

        /// <summary>
        /// This is a string key of up to 50 characters, kept separate from the numeric ids.
        /// </summary>
        [Required]
        [StringLength(50)]
        public string GroupSubscriptionId { get; set; }

        public DateTime? FirstActivationDate { get; set; }

        /// <summary>
        /// This is nullable, while CreatedByUserId below is a plain int. They are set
        /// independently.
        /// </summary>
        [NotForWcf]
        public int? CreatedUserId { get; set; }

        [NotForWcf]
        public User User { get; set; }

        [Required]
        [NotForWcf]
        public UserGroup UserGroups { get; set; }

        [Required]
        [NotForWcf]
        public ServicePackages ServicePackages { get; set; }

        public int CreatedByUserId { get; set; }

        /// <summary>
        /// This is a plain int and reads as 0 until it is assigned.
        /// </summary>
        public int ActivatedByUserId { get; set; }

        public int UserGroupId { get; set; }
    }
}
