using System;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Services;
using System.Collections;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Repository contract for user accounts, rover logins, subscriptions, user groups, login
    /// statistics and per-credential settings. Most read methods take the requesting user's
    /// credentials so results can be limited to what that user may see.
    /// </summary>
    public interface IUsersRepository
    {
        /// <summary>
        /// The credentials here belong to the requesting user, not to the user being looked up. The
        /// ntripPriority flag defaults to false.
        /// </summary>
        User GetUserByName(string userName, UserCredentials credencials, string language, bool ntripPriority = false);
        /// <summary>
        /// This overload takes no language argument, so no language-specific formatting is
        /// requested. Preferences are loaded only when includePreferences is true.
        /// </summary>
        User GetUserById( int userId , bool includePreferences = false);
        UserMapsResult GetUserMaps(int userId);
        /// <summary>
        /// Both halves of the tuple come from a single credential lookup. The caller must handle
        /// the case where either item is null.
        /// </summary>
        Tuple<UserRoverAuthenticationDto, EnterpriseConsumerRoverAuthenticationDTO> GetRoverAuthenticationDetailsByCredentials(CredentialRoverAuthenticationDto credentials);
        /// <summary>
        /// Gets the user by gpuid for rover authentication.
        /// In case the user is found we authenticate
        /// </summary>
        /// <param name="gpuid1">Unique RoverID</param>
        /// <returns></returns>
        UserRoverAuthenticationDto GetUserByGPUIDForRoverAuthentication(string gpuid1);

        /// <summary>
        /// Gets the user by ip address for rover authentication.
        /// In case the user is found we authenticate
        /// </summary>
        /// <param name="ipAddress">The ip address.</param>
        /// <returns></returns>
        UserRoverAuthenticationDto GetUserByIpAddressForRoverAuthentication(string ipAddress);

        /// <summary>
        /// Gets the user by phone for rover authentication.
        /// </summary>
        /// <param name="phoneNumber">Telephone number of the user</param>
        /// <returns></returns>
        UserRoverAuthenticationDto GetUserByPhoneForRoverAuthentication(string phoneNumber);

        /// <summary>
        /// This returns a plain int rather than a nullable value, so any "not found" value is
        /// defined by the implementation.
        /// </summary>
        int GetUserIdByName(string username);

        /// <summary>
        /// This overload adds a language used for formatting. It differs from the one above only in
        /// that parameter.
        /// </summary>
        User GetUserById(int userId, string language, bool includePreferences = false);

        /// <summary>
        /// Looks the user up by the first GPUID, the unique rover id, and formats the result for
        /// the given language.
        /// </summary>
        User GetUserByGPUID(string gpuid1, string language);

        (int userId, int credentialId)? GetUserByActivationToken(string activationToken);

        /// <summary>
        /// Results are limited to users the supplied credentials are allowed to read.
        /// </summary>
        IList<User> GetUsersByOrder(string orderNumberString, UserCredentials userCredentials, string language);

        /// <summary>
        /// Creates the subscriptions by user name.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="orderNumberStrings">The order number strings.</param>
        /// <param name="createdByUserId">The created by user id.</param>
        /// <param name="credentials">The credential of the requesting user</param>
        /// <param name="companyId">The company id.</param>
        void CreateSubscriptionsByUserName(string userName, IList<string> orderNumberStrings, int createdByUserId,
            UserCredentials credentials, int? companyId = null);

        /// <summary>
        /// Gets the user by email.
        /// </summary>
        /// <param name="email">The email.</param>
        /// <param name="language">The language.</param>
        /// <returns></returns>
        User GetUserByEmail(string email, string language);

        /// <summary>
        /// Returns a list rather than a single user, so more than one account may share an e-mail
        /// address here. The lookup is scoped by the caller's credentials.
        /// </summary>
        IList<User> GetUsersByEmail(UserCredentials userCredentials, string email, string language);

        /// <summary>
        /// exactMatch chooses between exact and partial name matching. With ntripPriority false by
        /// default, callers must opt in explicitly.
        /// </summary>
        IList<User> GetUsersByUserNames(IList<string> userNames, bool exactMatch, UserCredentials credentials,
            string language, bool includePreferences, bool ntripPriority = false);

        /// <summary>
        /// Gets the list of users from the database.
        /// </summary>
        /// <param name="queryDetails">The QueryDetails object which provides filtering, sorting and paging informations.</param>
        /// <param name="userCredentials">The user credentials.</param>
        /// <param name="language">The language to be used when formatting the users.</param>
        /// <param name="ignoreCount">Indicating whether the count of the user result set should NOT be returned. In this case a corresponding null parameter will be returned.</param>
        /// <returns>The MultipleResult instance with the list of user sites and the total number of user sites.</returns>
        MultipleResult<User> GetUsers(QueryDetails queryDetails, UserCredentials userCredentials, string language, bool ignoreCount);

        /// <summary>
        /// Gets the list of users from the database in a fast manner. Checks additionaly the network credentials.
        /// </summary>
        /// <param name="queryDetails">The QueryDetails object which provides filtering, sorting and paging informations.</param>
        /// <param name="userCredentials">The user credentials.</param>
        /// <param name="language">The language to be used when formatting the users.</param>
        /// <returns>The MultipleResult instance with the list of user sites and the total number of user sites.</returns>
        MultipleResult<UserIndexDto> GetUsersFast(QueryDetails queryDetails, UserCredentials userCredentials, string language);

        /// <summary>
        /// ownerId identifies the owner that the migration result is built for.
        /// </summary>
        UserESMigrationResult GetUsersForESMigration(QueryDetails qd, UserCredentials userCredentials, string language, int ownerId);

        /// <summary>
        /// propertyKey must name an existing user property; see GetExistingUserProperties for the
        /// valid keys.
        /// </summary>
        IList<User> GetUsersByProperty(string propertyKey, string propertyValue, bool exactMatch, UserCredentials credentials,
            string language);

        /// <summary>
        /// Preferences are loaded only when includePreferences is true, which keeps bulk loads
        /// lighter by default.
        /// </summary>
        IList<User> GetUsersByIds(UserCredentials userCredentials, IList<int> userIds, string language,bool includePreferences= false);

        /// <summary>
        /// Paging and filtering come from queryDetails, and visibility is limited by
        /// userCredentials.
        /// </summary>
        RoverCredentialQueryResult GetRoverCredentials(QueryDetails queryDetails, UserCredentials userCredentials);

        /// <summary>
        /// Returns the subscriptions that were activated while adding the user. When
        /// isSubscriptionActivationAllowed is false, no activation is requested.
        /// </summary>
        List<ActivatedSubscriptionDetails> AddUser(User user, string activationToken, int createdByUserId, bool isSubscriptionActivationAllowed = true);

        /// <summary>
        /// Returns a name based on userName that is not yet taken, for use before AddUser.
        /// </summary>
        string FindUniqueUserName(string userName);

        /// <summary>
        /// Maps an SSO link to the user name it belongs to.
        /// </summary>
        string GetUserNameBySsoLink(string ssoLink);

        /// <summary>
        /// Do not allow modification of the defaut admin account
        /// </summary>
        /// <param name="user">User whose datas will be modified</param>
        /// <param name="createdByUserId">Id of the user which is trying to modify the target user</param>
        /// <param name="isSubscriptionActivationAllowed"></param>
        /// <param name="canModifyPrivileges">Boolean value indicating whether privileges requested to be modified by requesting user or not</param>
        /// <param name="canModifyRoverSettings">Boolean value indicating whether rover settings requested to be modified by requesting user or not</param>
        /// <param name="canChangeUserName"></param>
        /// <param name="canChangeUserPassword"></param>
        /// <param name="canChangeNtripAndGpuidUserName"></param>
        /// <param name="canChangeNtripAndGpuidPassword"></param>
        /// <returns></returns>
        Tuple<bool, List<ActivatedSubscriptionDetails>> ModifyUser(User user, int createdByUserId, bool isSubscriptionActivationAllowed = true, bool canModifyPrivileges = true, bool canModifyRoverSettings = true, bool canChangeUserName = true, bool canChangeUserPassword = true, bool canChangeNtripAndGpuidUserName = true, bool canChangeNtripAndGpuidPassword = true);

        /// <summary>
        /// Returns the activated user together with any subscriptions activated alongside it. The
        /// language is used to format the returned user.
        /// </summary>
        Tuple<User, List<ActivatedSubscriptionDetails>> ActivateUser(int userId, bool isSubscriptionActivationAllowed, string language);

        /// <summary>
        /// actionByUserId records who performed the deletion.
        /// </summary>
        void DeleteUser(int userId, int actionByUserId);

        /// <summary>
        /// Also removes the user's orders. The bool reports the outcome to the caller.
        /// </summary>
        bool DeleteUserAndOrders(int userId, int actionByUserId);

        /// <summary>
        /// Creates pending automatic subscriptions for the user within the given distribution
        /// channel.
        /// </summary>
        void CreatePendingAutoSubcriptions(int userId, int distributionChannelId, int createdByUserId);

        /// <summary>
        /// Reports usage beyond allowed limits per user, scoped by the caller's credentials.
        /// </summary>
        OverConsumptionResult GetUsersOverConsumption(QueryDetails queryDetails, UserCredentials userCredentials, string language);

        /// <summary>
        /// Returns every user eligible for notifications. No credential filter applies.
        /// </summary>
        IList<User> GetAllUserForNotification(string language);

        /// <summary>
        /// Gets the emails of users with provided roles.
        /// </summary>
        /// <param name="roles">List of user roles to get emails from.</param>
        /// <returns></returns>
        IList<string> GetEmailsOfSpecificRoles(params UserPrivileges[] roles);

        /// <summary>
        /// Adds the user group.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns></returns>
        int AddUserGroup(UserGroupDto group);

        /// <summary>
        /// Modifies the user group.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="language"></param>
        /// <param name="createdByUserId">The created by user id.</param>
        void ModifyUserGroup(UserGroupDto group, string language, int createdByUserId);

        /// <summary>
        /// Deletes the user group.
        /// </summary>
        /// <param name="groupId">The group id.</param>
        /// <param name="deletedBy"></param>
        void DeleteUserGroup(int groupId, int deletedBy);

        /// <summary>
        /// Has no credentials parameter, unlike GetAllUserSubscriptions below, so callers must
        /// check read rights themselves.
        /// </summary>
        IList<Subscription> GetUserSubscriptions(int userId, string language);

        /// <summary>
        /// Same data as GetUserSubscriptions but filtered by the caller's credentials.
        /// </summary>
        IList<Subscription> GetAllUserSubscriptions(int userId, string language, UserCredentials credentials);

        /// <summary>
        /// Only subscriptions that have not expired are returned, filtered by product name and
        /// rover certificate thumbprint.
        /// </summary>
        IList<ProductSubscription> GetNotExpiredUserSubscriptionsForProduct(int userId, string productName, string roverCertificateThumbprint);

        /// <summary>
        /// Resolves a device token to a subscription for the named product that has not expired.
        /// </summary>
        DeviceAuthenticationDto GetNotExpiredUserSubscriptionForDevice(string deviceToken, string productName);

        /// <summary>
        /// Modifies the user subscriptions.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="subscriptions">The subscriptions.</param>
        /// <param name="createdByUserId">The created by user id.</param>
        void ModifyUserSubscriptions(int userId, IList<Subscription> subscriptions, int createdByUserId);

        /// <summary>
        /// Gets the unique user data entry identifier
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="userId">The user id.</param>
        /// <returns></returns>
        string GetUserDataEntryIdByLabelAndUserId(string label, int userId);

        /// <summary>
        /// Keys are property names, and each value describes that property's metadata.
        /// </summary>
        IDictionary<string, PropertyMetadata> GetExistingUserProperties();

        /// <summary>
        /// Multi-order variant of GetUsersByOrder, with the same credential scoping.
        /// </summary>
        IList<User> GetUsersByOrders(IList<string> orderNumbers, UserCredentials userCredentials, string language);

        /// <summary>
        /// includeEveryoneGroup controls whether the catch-all group appears in the result.
        /// </summary>
        MultipleResult<UserGroupMiniDto> GetUserGroupsFast(UserCredentials userCredentials, string language, QueryDetails queryDetails, bool includeEveryoneGroup);

        /// <summary>
        /// Keys are status values as ints; values are user counts per status.
        /// </summary>
        Dictionary<int, int> GetUsersCountbyStatus();

        /// <summary>
        /// Counts user registrations for each month over the last `months` months, keyed by a
        /// string label.
        /// </summary>
        Dictionary<string, int> GetUsersRegistrationCountFromMonths(int months);

        /// <summary>
        /// Keys are authentication kinds; values are counts of rover users that use each one.
        /// </summary>
        Dictionary<string, int> GetRoverUserAuthenticationCounts();

        /// <summary>
        /// Has no credentials, so no access check is applied here.
        /// </summary>
        UserGroup GetUserGroupById(int groupId, string language);

        /// <summary>
        /// Also loads the group's subscriptions, subject to the caller's credentials.
        /// </summary>
        UserGroup GetUserGroupByIdWithGroupSubscriptions(UserCredentials userCredentials, int groupId, string language);

        #region User Group methods
        /// <summary>
        /// Resolves a group name to its id.
        /// </summary>
        int GetUserGroupIdByName(string groupName);

        /// <summary>
        /// Gets the user subscription counts aggregate. This is a special case where the user group result alone is not sufficient. 
        /// We need aggregated subscription count, this will be calculated per order 
        /// and group the respective subscription count by user group. Finally merge the results.
        /// </summary>
        /// <param name="userCredentials">User credentials.</param>
        /// <returns></returns>
        Dictionary<string, int> GetUserSubscriptionCountsAggregate(UserCredentials userCredentials);
        #endregion

        /// <summary>
        /// Get User by its subscription properties
        /// </summary>
        /// <param name="queryDetails">Pagging, sorting, subscription properties filter etc.</param>
        /// <param name="userCredentials">Current user credentials</param>
        /// <param name="language">Used language</param>
        /// <returns>User list when user own subscription is matching query details and user can read it.</returns>
        MultipleResult<User> GetUsersBySubscriptions(QueryDetails queryDetails, UserCredentials userCredentials, string language);
        /// <summary>
        /// Each flag decides whether incognito users of that kind are included.
        /// </summary>
        string[] GetIncognitoUsers(bool includeLiveView, bool includeReporting);

        /// <summary>
        /// Gets the subscription owners by article numbers.
        /// </summary>
        /// <param name="articleNumbers">The article numbers.</param>
        /// <param name="credentials">The credentials.</param>
        /// <param name="language">The language.</param>
        /// <returns></returns>
        IList<Tuple<Order,User,Subscription>> GetSubscriptionOwnersByArticleNumbers(IList<string> articleNumbers, UserCredentials credentials, string language);

        /// <summary>
        /// Update User's preferences.
        /// </summary>
        /// <param name="credentialId"></param>
        /// <param name="preferences"></param>
        void UpdatePreferences(int credentialId, UserPreferenceDto preferences);

        /// <summary>
        /// Check if user name exists
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        bool DoesUserExists(string userName);

        /// <summary>
        /// Check if user name has actually the same gpuid1
        /// </summary>
        /// <param name="gpuId1"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public bool DoesUserExistsWithGPUID1(string gpuId1, string userName);

        /// <summary>
        /// For explanation, see <see cref="DoesUserExistsWithGPUID1(string, string)"/>
        /// </summary>
        /// <param name="credentialId"></param>
        /// <param name="newUserName"></param>
        /// <returns></returns>
        public bool CanChangeUsername(int? credentialId, string newUserName);

        /// <summary>
        /// Returns the updated credential rather than changing it in place. Both successful and
        /// failed attempts are recorded, stamped with the supplied time.
        /// </summary>
        Credential RecordLastLogin(Credential credential, UserPrivileges priv, DateTime now, bool wasSuccessful);
        /// <summary>
        /// Number of login attempts left before the credential becomes locked.
        /// </summary>
        int ComputeRemainingLoginCount(Credential credential);
        /// <summary>
        /// Clears the failed-login counters and returns the updated credential.
        /// </summary>
        Credential ResetBadLoginStats(Credential credential);
        /// <summary>
        /// Users are given as ids. The caller's credentials limit which of them may be changed.
        /// </summary>
        void UnlockUsers(int[] users, UserCredentials userCredentials);
        /// <summary>
        /// currentUserId records who performed the suspension.
        /// </summary>
        void SuspendUsers(int[] users, UserCredentials userCredentials, int currentUserId);

        /// <summary>
        /// Resets the maximum-connection setting for the listed user ids.
        /// </summary>
        void ResetMaxConn(int[] users, UserCredentials userCredentials, int currentUserId);

        /// <summary>
        /// Locking depends on the time passed in, so tests can supply a fixed time.
        /// </summary>
        bool IsCredentialLocked(Credential user, DateTime now);

        /// <summary>
        /// Verifies if a given user has at least one subscription for the provided uniqueProductId.
        /// </summary>
        /// <param name="userId">The user id</param>
        /// <param name="esCredentialId">The credential id checked against ES implicitly assigning subscriptions</param>
        /// <param name="today">The current day</param>
        /// <param name="uniqueProductId"></param>
        HasSubscriptionStatus UserSubscribesToSpecificProductOrAllProducts(int userId, int? esCredentialId, Guid uniqueProductId, DateTime today);        
        /// <summary>
        /// Returns only those names from userNames that the credentials allow. Names not allowed
        /// are dropped, not reported.
        /// </summary>
        string[] FilterUserNamesByCredentails(UserCredentials userCredentials, string[] userNames);
        /// <summary>
        /// Returns all user names visible to the given credentials.
        /// </summary>
        string[] GetUserNamesByCredentials(UserCredentials userCredentials);

        /// <summary>
        /// Refreshes the user subscriptions and permissions contained in the user session
        /// </summary>
        /// <param name="userId">The user id</param>
        /// <param name="esCredentialId">The credential id checked against ES implicitly assigning subscriptions</param>
        UserFromSessionResult GetUserFromSession(int userId, int? esCredentialId);

        /// <summary>
        /// The bool reports whether the GNSS settings were changed.
        /// </summary>
        bool ModifyUserGnss(UserGnss gnss, int userId, UserCredentials userCredentials);
        /// <summary>
        /// Lighter than GetUserById when only the name is needed.
        /// </summary>
        string GetUserNameById(int userId);
        /// <summary>
        /// Collects the e-mail addresses of all operator accounts.
        /// </summary>
        string[] GetAllOperatorEmails();
        /// <summary>
        /// Collects the user data needed for Xpos.
        /// </summary>
        UserInfoForXpos GetUserInfoForXpos(int userId);
        /// <summary>
        /// Counts users for the license check.
        /// </summary>
        int GetUserCountForClm();
        /// <summary>
        /// Returns how many licenses the given users need together.
        /// </summary>
        int GetRequiredLicensesCountByUserIds(int[] userIds);

        /// <summary>
        /// Only the requested preference keys are loaded.
        /// </summary>
        UserPreferenceDto GetPreferences(int credentialId, string[] preferenceKeys);
        /// <summary>
        /// Returns the settings stored under the requested keys for this credential.
        /// </summary>
        IDictionary<string, string> GetUserAppSettings(int credentialId, string[] keys);
        /// <summary>
        /// Stores each key/value pair against the credential.
        /// </summary>
        void SetUserAppSettings(int credentialId, IDictionary<string, string> settings);

        /// <summary>
        /// Returns the subset of the given ids that pass Xpos validation for these credentials.
        /// </summary>
        int[] ValidateXposUsers(int[] users, UserCredentials userCredentials);
        /// <summary>
        /// Try pattern: returns false instead of deleting when the deletion after a claim cannot go
        /// ahead.
        /// </summary>
        bool TryDeleteUserAfterClaimingById(int userId, int actionByUserId);

        /// <summary>
        /// Updates the last-updated time of the credentials belonging to these users in one batch.
        /// </summary>
        void UpdateCredentialLastUpdated(int[] userIds);
    }
}
