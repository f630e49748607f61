using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// User Management Permission manager which has access to data of all users, and can be queried for permissions
    /// </summary>
    public interface IPermissionManager
    {
        /// <summary>
        /// Gets the user credentials.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="reduceAdminToReadOnly">True if admin privileges should be reduced to read only.</param>
        /// <param name="userName">Name of the user or null if not found.</param>
        /// <returns>
        /// The UserCredentials object which contains the users id, name and privileges.
        /// </returns>
        UserCredentials GetUserCredentials(int userId, bool reduceAdminToReadOnly, out string userName);

        /// <summary>
        /// Gets the user credentials without username
        /// </summary>
        /// <param name="userid">the user id</param>
        /// <returns>
        /// The UserCredentials object which contains the users id, name and privileges.
        /// </returns>
        UserCredentials GetUserCredentials(int userid);

        /// <summary>
        /// Checks whether the user can modify the user with information provided
        /// </summary>
        /// <param name="currentUser">The data of current user.</param>
        /// <param name="user">The user data.</param>
        /// <returns>Returns true if current user can modify the user</returns>
        bool CheckCanModifyUser(UserCredentials currentUser, User user);

        /// <summary>
        /// Read check by user id.
        /// </summary>
        bool CheckCanReadUser(UserCredentials currentUser, int userId);

        /// <summary>
        /// Read check by user name.
        /// </summary>
        bool CheckCanReadUser(UserCredentials currentUser, string userName);

        /// <summary>
        /// Checks whether the current user may delete the given user.
        /// </summary>
        bool CheckCanDeleteUser(UserCredentials currentUser, int userId);

        /// <summary>
        /// Only meaningful after CheckCanModifyUser has returned true.
        /// </summary>
        bool CheckCanChangeUserPrivilegesWhenModifyAllowed(UserCredentials currentUser, User user);

        /// <summary>
        /// Read check for a service package based on the user's credentials.
        /// </summary>
        bool CheckCanReadServicePackage(UserCredentials userCredentials, int servicePackageId);

        /// <summary>
        /// Read check for a service package based on a user group.
        /// </summary>
        bool CheckCanReadServicePackage(int userGroupId, int servicePackageId);

        /// <summary>
        /// Checks whether the current user may read the given group.
        /// </summary>
        bool CheckCanReadUserGroup(UserCredentials currentUser, int groupId);

        /// <summary>
        /// Modify check on the DTO form of a group.
        /// </summary>
        bool CheckCanModifyUserGroup(UserCredentials userCredentials, UserGroupDto group);

        /// <summary>
        /// Modify check on the model form of a group.
        /// </summary>
        bool CheckCanModifyUserGroup(UserCredentials userCredentials, UserGroup group);

        /// <summary>
        /// Checks whether the user may access the given distribution channel.
        /// </summary>
        bool CheckCanAccessDistributionChannel(UserCredentials userCredentials, int distributionChannelId);

        /// <summary>
        /// Checks whether the user may access the given dealer.
        /// </summary>
        bool CheckCanAccessDealer(UserCredentials userCredentials, int dealerId);

        /// <summary>
        /// Checks whether a specified user (<paramref name="requestingUserDetails"/>) can transfer ownership of a subscription from
        /// <paramref name="oldOwnerDetails"/> to an user <paramref name="newOwnerDetails"/> depending on their roles.
        /// </summary>
        /// <param name="requestingUserDetails">Requesting user (could be Operator, DA or CU)</param>
        /// <param name="oldOwnerDetails">User who currently holds subscription</param>
        /// <param name="newOwnerDetails">User who requested an ownership transfer</param>
        bool CanClaimSubscriptionForUser(UserCredentials requestingUserDetails, UserCredentials oldOwnerDetails,
            UserCredentials newOwnerDetails);
        
    }
}
