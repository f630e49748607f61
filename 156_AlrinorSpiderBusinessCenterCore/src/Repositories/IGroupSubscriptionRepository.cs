using System;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using Alrinor.Spider.BusinessCenter.Core.Services;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Provides methods for working with group subscriptions.
    /// </summary>
    public interface IGroupSubscriptionRepository
    {
        /// <summary>
        /// Adds the group subscription.
        /// </summary>
        /// <param name="groupSubscription">The group subscription to add.</param>
        /// <param name="now">current time</param>
        /// <returns>True if group subscription has been succesfully added</returns>
        Tuple<bool, List<ActivatedSubscriptionDetails>> AddGroupSubscription(GroupSubscriptionAddDto groupSubscription, DateTime now);

        /// <summary>
        /// Select list of group subscriptions.
        /// </summary>
        /// <param name="language">Culture information.</param>
        /// <param name="queryDetails">Query details <see cref="QueryDetails"/>.</param>
        /// <param name="userCredentials">Current users credentials.</param>
        /// <returns>The list of group subscription.</returns>
        IList<GroupSubscriptionViewDto> GetAllGroupSubscriptions(string language, QueryDetails queryDetails, UserCredentials userCredentials);

        /// <summary>
        /// Selects from database all the group subscriptions by group id
        /// </summary>
        /// <param name="groupId">The group identifier.</param>
        /// <param name="language">Language.</param>
        /// <returns>List of all the group subscriptions associated with given group id.</returns>
        IList<GroupSubscriptionOverviewDto> GetAllGroupSubscriptionsByGroupId(int groupId, string language);

        /// <summary>
        /// Select from database group subscription the information associated with specified subscription identifier.
        /// </summary>
        /// <param name="language">Culture information.</param>
        /// <param name="userCredentials">Current users credentials.</param>
        /// <param name="subscriptionId">Subscription identified.</param>
        /// <returns>Either group subscription associated with specified object identifier or null if subscription
        /// with such identifier doesn't exist.</returns>
        GroupSubscriptionViewDto GetGroupSubscriptionBySubscriptionId(string language, UserCredentials userCredentials, string subscriptionId);

        /// <summary>
        /// Select from database group subscription the information associated with specified user group id where servicePackageId is source package id.
        /// </summary>
        /// <param name="language">Culture information.</param>
        /// <param name="userCredentials">Current users credentials.</param>
        /// <param name="userGroupId">Group identifier.</param>
        /// <param name="servicePackageId">Service package identifier.</param>
        /// <returns>Either group subscription associated with specified object identifier or null if subscription
        /// with such identifier doesn't exist.</returns>
        GroupSubscriptionViewDto GetGroupSubscriptionByUserGroupIdAndPackageId(string language, UserCredentials userCredentials, int userGroupId, int servicePackageId);

        /// <summary>
        /// Returns group subscriptions count based on specified query details.
        /// </summary>
        /// <param name="userCredentials">Current users credentials.</param>
        /// <param name="queryDetails">Query details <see cref="QueryDetails"/>.</param>
        /// <returns>Count of group subscriptions.</returns>
        int GetGroupSubscriptionsCount(QueryDetails queryDetails, UserCredentials userCredentials);

        /// <summary>
        /// Updates existing group subscription.
        /// </summary>
        /// <param name="groupSubscription">Group subscription for deal to edit.</param>
        /// <param name="userCredentials">UserId, licenseNumber, name of user, which update group.</param>
        /// <param name="now">current time</param>
        /// <returns><c>true</c> if group subscription has been successfully updated; <c>false</c> in case
        /// user is attempting to update unexisting group subscription.</returns>
        Tuple<bool, List<ActivatedSubscriptionDetails>> UpdateGroupSubscription(GroupSubscriptionEditDto groupSubscription, UserCredentials userCredentials, DateTime now);

        /// <summary>
        /// Loads list of service packages based on group identifier.
        /// </summary>
        /// <param name="groupId">Group id.</param>
        /// <returns>List of packages.</returns>
        IList<int> GetPackageIdsByGroupId(int groupId);

        /// <summary>
        /// Loads list of group identifiers based on service package identifier.
        /// </summary>
        /// <param name="servicePackageId">Service package id.</param>
        /// <param name="user">User.</param>
        /// <returns>List of user group identities.</returns>
        IList<int> GetGroupIdsByPackageId(int servicePackageId, UserCredentials user);

        /// <summary>
        /// Deletes group subscription based on group and service package id. Also deletes corresponding subscriptions
        /// </summary>
        /// <param name="servicePackageId">Service package ID</param>
        /// <param name="groupId">Group ID</param>
        /// <param name="deletedByUserId">Deleted by user ID</param>
        /// <param name="now">Date time</param>
        /// <returns><c>true</c> when deleting group subscription was successful</returns>
        bool DeleteSubscription(int servicePackageId, int groupId, int deletedByUserId, DateTime now);

        /// <summary>
        /// Checks if enterprise package should be added to specified user
        /// </summary>
        /// <param name="userid">Identifier of user to check</param>
        bool ShouldCreateMemberSubscription(int userid);
    }
}
