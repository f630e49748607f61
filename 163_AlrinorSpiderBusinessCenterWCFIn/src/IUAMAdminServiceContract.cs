using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.IO;
using System.Xml.Serialization;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Xpos;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// SessionMode.Allowed lets this contract run over bindings with or without a transport
    /// session. Nearly every operation still takes an explicit sessionToken, so sign-in state
    /// travels in that token rather than in the WCF channel session.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Allowed)]
    [SbcFaults]
    public interface IUAMAdminServiceContract
    {

        #region General
        /// <summary>
        /// Interface for checking the validity of the session token.
        /// </summary>
        /// <param name="sessionToken">The session token which should be checked.</param>
        /// <returns>True if the session token is valid.</returns>
        [OperationContract]
        bool VerifySessionTokenValidity(string sessionToken);

        /// <summary>
        /// Interface for checking the expiration of the session token.
        /// </summary>
        /// <param name="sessionToken">The session token which should be expiration checked.</param>
        /// <returns>True (if the session token is in valid state), 
        /// False (if the token expired and there is a new user logged in with the same credential), Null (if the token expired)</returns>
        [OperationContract]
        bool? VerifySessionTokenExpiration(string sessionToken);
        #endregion

        #region User

        /// <summary>
        /// Inteface for obtaining all users which match the given filter.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="queryDetails">Settings for searching, sorting and efficienty.</param>
        /// <param name="ignoreCount">If set to true, CountOfMatchingItems property is not filled (efficiency).</param>
        /// <returns>
        /// A list of users matching the filter.
        /// </returns>
        [OperationContract]
        MultipleResult<WcfUser> GetUsers(string sessionToken, WcfQueryDetails queryDetails, bool ignoreCount);

        /// <summary>
        /// Interface for obtaining all users with the given names.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="names">The users names.</param>
        /// <returns>
        /// A list with the users matching the names.
        /// </returns>
        [OperationContract]
        IList<WcfUser> GetUsersByNames(string sessionToken, string[] names);

        /// <summary>
        /// Interface for obtaining all users with the given email address.
        /// The MobileRegister method use the reference of this method, so if any changes, also need to change the reference in that method.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="email">The email address of the user.</param>
        /// <returns>
        /// A list with the users matching the email address.
        /// </returns>
        [OperationContract]
        IList<WcfUser> GetUsersByEmail(string sessionToken, string email);

        /// <summary>
        /// Gets the specific record by the username. If the user doesn't exists returns null. Callable only as a operator.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="userName">Name of the user.</param>
        /// <returns>The matching user object</returns>
        [OperationContract]
        WcfUser GetUserByName(string sessionToken, string userName);

        /// <summary>
        /// Inteface for obtaining all users which match the given filter.
        /// In difference to the method GetUsers, this method provides all basic user information, but with less SQL queries.
        /// So if you need less information per user this is faster.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="queryDetails">Settings for searching, sorting and efficienty.</param>
        /// <returns>A list of users matching the filter.</returns>
        [OperationContract]
        MultipleResult<UserIndexDto> GetUsersFast(string sessionToken, WcfQueryDetails queryDetails);

        /// <summary>
        /// Gets eTrakkerUsersDto with CanBeMigrated property also
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="queryDetails">The query details.</param>
        /// <param name="ownerId">User ownerId.</param>
        [OperationContract]
        UserESMigrationResult GetUsersForESMigration(string sessionToken, WcfQueryDetails queryDetails, int ownerId);

        /// <summary>
        /// Gets all available products for migration
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="queryDetails">Query string values both for SSI xml and SBC indexdb</param>
        /// <param name="hostnameOld">Old network server hostname</param>
        /// <param name="hostnameNew">New network server hostname</param>
        [OperationContract]
        ProductMigrateCandidateResult GetMigrationProducts(string sessionToken, WcfQueryDetails queryDetails, string hostnameOld, string hostnameNew);

        /// <summary>
        /// Migrates all products from one network server to another
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="hostnameOld">The old hostname.</param>
        /// <param name="hostnameNew">The new hostname.</param>
        [OperationContract]
        void MigrateProducts(string sessionToken, string hostnameOld, string hostnameNew);

        /// <summary>
        /// Gets the hostnames of the network servers for the specific user.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Host names of network servers</returns>
        [OperationContract]
        string[] GetNetworkServerHostNames(string sessionToken);

        /// <summary>
        /// Gets the rover credential info for AC
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="queryDetails">The query details.</param>
        /// <returns>A list of rover credential info for AC</returns>
        [OperationContract]
        RoverCredentialQueryResult GetRoverCredentials(string sessionToken, WcfQueryDetails queryDetails);

        /// <summary>
        /// Get The users with over consumption
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="queryDetails">The query details.</param>
        /// <returns>A list of credential info</returns>
        [OperationContract]
        OverConsumptionResult GetUsersOverConsumption(string sessionToken, WcfQueryDetails queryDetails);

        /// <summary>
        /// Gets a list of users given their IDs
        /// </summary>
        /// <param name="sessionToken">the session token</param>
        /// <param name="userIds">list of user IDs</param>
        /// <returns>A list with the users matching the IDs; null if any of them fail to be retrieved</returns>
        [OperationContract]
        IList<WcfUser> GetUsersByIds(string sessionToken, List<int> userIds);

        /// <summary>
        /// Interface for obtaining enterpise consumer by owner id and services package id
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="ownerId">ESDK ownerId</param>
        /// <param name="servicePackageId">Service package id</param>
        /// <returns> A list of enterprise consumers.</returns>
        [OperationContract]
        EnterpriseConsumersResult GetEnterpriseConsumerByOwnerIdAndPackageId(string sessionToken, int ownerId, int servicePackageId);

        /// <summary>
        /// Interface for create an enterprise consumer
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="consumer">EnterpriseConsumer object</param>
        /// <returns>Newly generated credentialId</returns>
        [OperationContract]
        int AddEnterpriseConsumerWithCredentials(string sessionToken, EnterpriseConsumer consumer);

        /// <summary>
        /// Interface for update an enterprise consumer
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="consumer">The enterprise consumer.</param>
        /// <returns>Operation successfully (true)</returns>
        [OperationContract]
        bool UpdateEnterpriseConsumer(string sessionToken, EnterpriseConsumer consumer);

        /// <summary>
        /// Interface for deleting a single enterprise consumer
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="id">Id of the consumer</param>
        /// <returns>Operation successfully (true)</returns>
        [OperationContract]
        bool DeleteEnterpriseConsumer(string sessionToken, int id);

        /// <summary>
        /// Interface for getting an enterprise consumer by a credential id
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="credentialId">Credential id</param>
        /// <returns>EnterpriseConsumer object</returns>
        [OperationContract]
        EnterpriseConsumer GetEnterpriseConsumerWithCredentialId(string sessionToken, int credentialId);


        #endregion

        #region User management.

        /// <summary>
        /// Gets the detailed user record from the database. Operator can get any user in his sales org, webuser can get only himself
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>The detailed user record.</returns>
        [OperationContract]
        WcfUser GetUser(int userId, string sessionToken);

        /// <summary>
        /// Gets map data for users: home map, Gnss verbose map and last connection map. All properties are optional
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>EnstaUserMapResult with all map data</returns>
        [OperationContract]
        UserMapsResult GetUserMaps(int userId, string sessionToken);

        /// <summary>
        /// Used to add(create) a new user. Can be called by a customer and an operator. 
        /// If the new user is no 'operator' (== 'web user'), the DistChannelId and CreatedByUserID property will be overwritten by the current values.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>The ID of the created user.</returns>
        [OperationContract]
        int AddUser(WcfUser user, string sessionToken);

        /// <summary>
        /// Used to register a new user. Typically called through the web frontend by anybody.
        /// The user will be inactive until his token has been used in ActivateUser.
        /// If the passed Organization does not exist or has invalid settings, it is created automatically.
        /// </summary>
        /// <param name="user">The user.</param>
        [OperationContract]
        int RegisterNewUser(WcfUser user);

        /// <summary>
        /// Modifies the specified user, based on his user id. Callable as an web user or as an operator.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="modifiedSubscriptionsList">List with the modified subscriptions. Only the concrete 
        ///  values (AssignDownloadRestictionRegion, AssignDateRestriction, DateRestriction) will be used.</param>
        /// <param name="renewedSubscriptionIdsList">List with the ids of the service packages for which the subscription will be renewed</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void ModifyUser(WcfUser user, IList<SubscriptionEditDto> modifiedSubscriptionsList, IList<string> renewedSubscriptionIdsList, string sessionToken);

        /// <summary>
        /// Modifies single user's properties regarding job management, based on his userId. Web user can modify only own account, 
        /// operator can modify any account in his sales org
        /// </summary>
        /// <param name="userId">ID of the user to modify</param>
        /// <param name="gnss">New values</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>false if operation failed</returns>
        [OperationContract]
        bool ModifyUserGnss(int userId, WcfUserGnss gnss, string sessionToken);


        /// <summary>
        /// Changes the language of the user.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="language">The language symbol.</param>
        [OperationContract]
        void ChangeCurrentLanguage(string sessionToken, string language);

        /// <summary>
        ///  Updates the user preferences.
        /// </summary>
        /// <param name="credentialId">the credential id</param>
        /// <param name="userPreferences">the user preferences to be updated.</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void UpdateUserPreferences(int credentialId, UserPreferenceDto userPreferences, string sessionToken);

        /// <summary>
        /// Modifies the specified user, based on his user id. Callable only as an operator.
        /// However, in this method subscriptions can not be modified. If you want to set the HomeRegion, use here the subscription of service package ISS or RTKNetworks
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void ModifyUserAndNotifyAdmin(WcfUser user, string sessionToken);

        /// <summary>
        /// Queries the database for a user with the given token, activates this user if existent and the token is still valid.
        /// </summary>
        /// <param name="activationToken">The activation token, sent by email after registration earlier.</param>
        /// <returns>Tuple: item1 indicates whether the given token was correct; item2 contains the user's email address</returns>
        [OperationContract]
        Tuple<bool, string> ActivateUser(string activationToken);

        /// <summary>
        /// Deletes the user specified by the given user id. Can be called by web user (only if the userId is his own userId) and by a operator (only if this user is in the same sales
        /// org as the operator.
        /// </summary>
        /// <param name="userId">The user id of the user to be deleting.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>True on success, false on fail (e.g. user not found, or not enough permissions)</returns>
        [OperationContract]
        bool DeleteUser(int userId, string sessionToken);

        /// <summary>
        /// Unlocks users.
        /// </summary>
        /// <param name="users">List of locked users.</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void UnlockUsers(int[] users, string sessionToken);

        /// <summary>
        /// Resolves the overcoonsumption users.
        /// </summary>
        /// <param name="users">The overconsumption users.</param>
        /// <param name="resetMaxConnOnly">Reset only max connections</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void ResolveOverconsumptionUsers(int[] users, bool resetMaxConnOnly, string sessionToken);
        #endregion

        #region Method to login and logout a user.

        /// <summary>
        /// Used to login a user.
        /// </summary>
        /// <param name="login">The login information.</param>
        /// <returns>Data (including SessionToken) identifying the session. The SessionToken needs to be sent as the single parameter in subsequent calls to the webservice</returns>
        [OperationContract]
        UserLoginResultBase Login(UserLogin login);

        /// <summary>
        /// DEPRECATED Method to check, if the session with the given sessionToken for the given username (optional) is still valid. This could be the case if the webservice has been recently restarted
        /// and the caller is persisting the session token on custom basis (for example xpos).
        /// </summary>
        /// <param name="login">Session data to restore. This could be just (and only) the sessionToken property</param>
        /// <returns>Data (including current SessionToken) identifying the session</returns>
        [OperationContract]
        UserLoginResultBase RestoreUserSession(UserLogin login);

        /// <summary>
        /// Used to logout.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void Logout(string sessionToken);
        #endregion

        #region Password request
        /// <summary>
        /// Returns credential rights of the username and checks if user exists or not in general or with the current username. Only available for a logged user
        /// </summary>
        /// <param name="name">The username.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Credential with the possible rights</returns>
        [OperationContract]
        Credential GetCredentialByName(string name, string sessionToken);

        /// <summary>
        /// Sends a mail with the password if the given email or userName is correct and the user is activated.
        /// </summary>
        /// <param name="email">The email to check. Is optional. Will be ignored if userId is given.</param>
        /// <param name="userName">Username to check (optional). Will be ignored if userId is given.</param>
        /// <param name="userId">User ID to check (optional). This is the preffered parameter and has highest priority</param>
        /// <returns>
        /// True if the email and user name are ok. Otherwise false, e.g. if we don't find the email address or the user name does not match.
        /// </returns>
        [OperationContract]
        bool ForgottenPassword(string email, string userName, int? userId);

        /// <summary>
        /// Compares the two passwords, and saves the new password in database if Match..
        /// </summary>
        /// <param name="token">The recover token.</param>
        /// <param name="plainPassword">The plain password.</param>
        [OperationContract]
        PasswordResetResult RecoverPassword(string token, string plainPassword);

        #endregion

        #region User Contactform

        /// <summary>
        /// Interfaces for adding, deleting and modifying the user contact form, for CRUD on the user contact form.
        /// </summary>
        /// <returns>A list of user contact form entries (entry, action and value).</returns>
        [OperationContract]
        IList<UserContactFormEntry> GetUserContactFormEntries();

        /// <summary>
        /// Interface for parse all the user contact form entries.
        /// </summary>
        /// <returns>Parsed user contact form entries</returns>
        [OperationContract]
        IList<UserContactFormEntry> GetUserContactFormEntriesForAdmin(string sessionToken);

        /// <summary>
        /// Interface to add a new user contact form.
        /// </summary>
        /// <param name="entry">The entry object (entry data).</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void AddUserContactFormEntry(UserContactFormEntry entry, string sessionToken);

        /// <summary>
        /// Interface to delete the user contact form specified.
        /// </summary>
        /// <param name="entryId">The entry id to remove from the database.</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void DeleteUserContactFormEntry(int entryId, string sessionToken);

        /// <summary>
        /// Interface to modify the user contact form specified.
        /// </summary>
        /// <param name="entry">The object which contains the modified values for the entry.</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void ModifyUserContactFormEntry(UserContactFormEntry entry, string sessionToken);

        #endregion

        #region UserGroup Management
        /// <summary>
        /// Interface for obtaining the list of user groups depending upon the sales organization.
        /// (Depends upon what sales org of the user is connected with.)  
        /// </summary>
        /// <param name="isEveryoneGrouprequired">Tells whether the Everyone group is required or not.</param>
        /// <returns> A list of user grouops.</returns>
        [OperationContract]
        MultipleResult<UserGroupMini> GetUserGroupsFast(string sessionToken, WcfQueryDetails queryDetails, bool isEveryoneGrouprequired);

        #endregion

        #region device management
        /// <summary>
        /// List of all mobile devices
        /// </summary>
        /// <returns>List of mobile devices</returns>
        [OperationContract]
        IList<Device> GetDevices(string sessionToken, WcfQueryDetails queryDetails, int? distributionChannelId, int filterByDeviceTypeId = -1, int filterByMobileDeviceTypeId = -1);

        /// <summary>
        /// This is the count companion of GetDevices and takes the same filter parameters, so a
        /// paged list and its total use one filter. The -1 defaults are C# optional values only:
        /// WCF metadata does not carry them, so clients generated from the service description must
        /// pass every argument.
        /// </summary>
        [OperationContract]
        int GetDevicesCount(string sessionToken, WcfQueryDetails queryDetails, int? distributionChannelId, int filterByDeviceTypeId = -1, int filterByMobileDeviceTypeId = -1);
        #endregion
        #region audit log management

        /// <summary>
        /// List of audit log entries
        /// </summary>
        [OperationContract]
        AuditLogEntries GetAuditLogEntries(string sessionToken, WcfQueryDetails queryDetails);
        #endregion

        #region phone types management

        /// <summary>
        /// This interface returns the types of currently connected devices with number of connections for each device model.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Types of the currently connected devices with the number of connections for each model.</returns>
        [OperationContract]
        Dictionary<int, int> GetConnectedPhoneTypesCount(string sessionToken);

        /// <summary>
        /// This interface returns the types of currently connected rovers with number of connections for each rover model.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Types of the currently connected rovers with the number of connections for each model.</returns>
        [OperationContract]
        Dictionary<string, int> GetConnectedRoverTypesCount(string sessionToken, int takeTopCount = 0);

        #endregion

        #region UsergroupMangement

        /// <summary>
        /// Adds a new User Group. 
        /// </summary>
        /// <param name="group">Parameter containing group information.</param>
        /// <returns> GroupId of the new user Group saved.</returns>
        [OperationContract]
        int AddUserGroup(UserGroupDto group, string sessionToken);

        /// <summary>
        /// Loads a User Group by id from the database. The product rights, included in the user group, are sorted ascending by the article number. 
        /// </summary>
        /// <param name="groupId">Parameter containing groupId.</param>
        /// <returns>Requested user Group</returns>
        [OperationContract]
        UserGroup GetUserGroupById(int groupId, string sessionToken);

        /// <summary>
        /// Modifies a given User group. 
        /// </summary>
        /// <param name="group">Parameter containing new group information with groupId of the group which needs to be modified.</param>
        [OperationContract]
        void ModifyUserGroup(UserGroupDto group, string sessionToken);

        /// <summary>
        /// Deletes a given user group from the database. 
        /// </summary>
        /// <param name="groupId">Id of user group to be deleted.</param>
        [OperationContract]
        void DeleteUserGroup(int groupId, string sessionToken);

        #endregion

        #region Connection
        /// <summary>
        /// Checks backend statistics database connectivity. 
        /// </summary>
        /// <returns>true if database connectivity works.</returns>
        [OperationContract]
        bool CheckBackendApi(string sessionToken);

        /// <summary>
        /// Checks report api connectivity. 
        /// </summary>
        /// <param name="reportingApi">[Optional] The url to check. If the value is empty the url from the database will be used</param>
        /// <returns>true if the connectivity works.</returns>
        [OperationContract]
        bool CheckReportingApi(string reportingApi, string sessionToken);

        /// <summary>
        /// This returns connections paged and sorted through queryDetails, with inputQuery holding
        /// the report filter.
        /// </summary>
        [OperationContract]
        ConnectionsQueryResult GetConnections(string sessionToken, WcfQueryDetails queryDetails, ReportAggregateInput inputQuery);

        /// <summary>
        /// Unlike GetConnections, this takes no queryDetails, so the search entries follow the
        /// report filter in inputQuery only.
        /// </summary>
        [OperationContract]
        ConnectionSearchEntriesQueryResult GetConnectionSearchEntries(string sessionToken, ReportAggregateInput inputQuery);

        /// <summary>
        /// First call, when streaming connections, representing the BEGIN in the workflow
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="inputQuery">Input query for filtering the connections</param>
        /// <returns>Streaming session guid, user-credential pair information, intiial buffer chunk of connection entries</returns>
        [OperationContract]
        ConnectionsStreamingResult StreamingConnectionsBegin(string sessionToken, ReportAggregateInput inputQuery);

        /// <summary>
        /// GET method, enables web clients to request connections in bufferSize chunks. For large number of connections, it's suggested to not request
        /// everything at once
        /// </summary>
        /// <param name="sessionToken">The session token</param>
        /// <param name="sessionId">Streaming session id (guid) which was allocated in the BeginStreaming webservice call</param>
        /// <param name="bufferSize">The number of connection entries to be requested in one call</param>
        /// <returns>Requested connection entries, flag which indicates if the end of the data has been reached</returns>
        [OperationContract]
        ConnectionsChunkResult StreamingConnectionsGetChunk(string sessionToken, Guid sessionId, int bufferSize);

        /// <summary>
        /// PUT method for cancelling the file-based connection streaming
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="sessionId"></param>
        [OperationContract]
        string StreamingConnectionsCancel(string sessionToken, Guid sessionId);

        /// <summary>
        /// This web method returns a data object containing all information (List, Kpi sections and ChartData) of the detailed connection log report. 
        /// To achieve this the web method gets the data for all supported sections from the backend. The backend provides sql functions for each section. 
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="inputQuery">Input query.</param>
        /// <returns>Data object containing all information (List, Kpi sections and ChartData) of the detailed connection log report</returns>
        [OperationContract]
        GetDetailedConnectionLogReportMainResponse GetGeneralConnectionLogReportMain
            (ReportAggregateInput inputQuery
            ,string sessionToken);

        /// <summary>
        /// This is the KPI-only counterpart of GetGeneralConnectionLogReportMain. It takes the same
        /// inputQuery, and it likewise puts sessionToken last, unlike most operations in this
        /// region.
        /// </summary>
        [OperationContract]
        GetDetailedConnectionLogReportKpisResponse GetGeneralConnectionLogReportKpis
            (ReportAggregateInput inputQuery
            ,string sessionToken);

        /// <summary>
        /// This webmethod provides a detailed connection log xml stream, for a connection
        /// </summary>
        /// <param name="connectionId">Connection id</param>
        /// <param name="sessionToken">Session token value</param>
        /// <returns>Stream containing xml data</returns>
        [OperationContract]
        Stream GetDetailedConnectionLogXml(string connectionId, string sessionToken);
        #endregion

        #region Theme Management

        /// <summary>
        /// Get the specified theme
        /// </summary>
        /// <param name="id">Id of the required theme.</param>
        /// <returns>Theme specified by the id</returns>
        [OperationContract]
        Theme GetTheme(Guid id, string sessionToken);

        /// <summary>
        /// Gets the active theme for the specific distribution channel. If the id is null active default theme will be retrieved.
        /// </summary>
        /// <param name="distributionChannelId">The distribution channel id.</param>
        [OperationContract]
        Theme GetActiveTheme(int? distributionChannelId);

        /// <summary>
        /// Get the list of all the themes for give salesOrg.
        /// </summary>
        /// <param name="distributionChannelId">The distribution channel id.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>List of themes.</returns>
        [OperationContract]
        IList<Theme> GetThemes(int? distributionChannelId = null, string sessionToken = null);

        /// <summary>
        /// Used to add(create) a new theme. Can be called only by an operator. 
        /// If the new theme is no 'operator' (== 'web user'), the DistChannelId and CreatedByUserID property will be overwritten by the current values.
        /// </summary>
        /// <param name="theme">The theme object.</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void AddTheme(Theme theme, string sessionToken);

        /// <summary>
        /// Used to update a theme. Can be called only by an operator. 
        /// </summary>
        /// <param name="theme">The theme object.</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void UpdateTheme(Theme theme, string sessionToken);

        #endregion

        #region Dealer

        /// <summary>
        /// Gets all dealers with query support (searchs)
        /// </summary>
        /// <param name="queryDetails">The query details.</param>
        /// <returns>List of dealers</returns>
        [OperationContract]
        MultipleResult<Dealer> GetDealers(WcfQueryDetails queryDetails, string sessionToken);

        /// <summary>
        /// Gets the IDs and names of all dealers in database.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="distributionChannelId">The distribution channel to filter on.</param>
        /// <returns>Dictionary with all dealerIds as its keys and dealerNames (Number + Name) as its values.</returns>
        [OperationContract]
        IDictionary<int, string> GetDealersDictionary(int? distributionChannelId, string sessionToken);

        /// <summary>
        /// Selects only one dealer by its dealerId.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="dealerId">the dealer ID.</param>
        /// <returns>a dealer object with the selected id.</returns>
        [OperationContract]
        Dealer GetDealerById(int dealerId, string sessionToken);

        /// <summary>
        /// Create a new dealer in database
        /// </summary>
        /// <param name="dealer">the dealer object.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>The id of the new dealer object.</returns>
        [OperationContract]
        int AddDealer(DealerAddDto dealer, string sessionToken);

        /// <summary>
        /// Modify an existing dealer in database
        /// </summary>
        /// <param name="dealer">the dealer object.</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void ModifyDealer(DealerEditDto dealer, string sessionToken);

        /// <summary>
        /// Deletes one dealer by its dealerId.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="dealerId">the dealer ID.</param>
        [OperationContract]
        void DeleteDealer(int dealerId, string sessionToken);
        #endregion

        #region Distribution Channel

        /// <summary>
        /// Get an ordered by name and filtered by logged in user and input query filter list of distribution channels.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="queryDetails">Additional query details.</param>
        /// <returns>List of distribution channels</returns>
        [OperationContract]
        IList<DistributionChannel> GetDistributionChannels(WcfQueryDetails queryDetails, string sessionToken);

        /// <summary>
        /// Get count of distribution channels that match the user and input query filter.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="queryDetails">Additional query details.</param>
        /// <returns>Integer number of the distribution channels matching the filter.</returns>
        [OperationContract]
        int GetDistributionChannelsCount(WcfQueryDetails queryDetails, string sessionToken);

        /// <summary>
        /// Gets the distribution channel by its id from the sales org table. Done only by operator.
        /// </summary>
        /// <param name="distributionChannelId">The distribution channel id.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>The <see cref="DistributionChannel"/> record.</returns>
        [OperationContract]
        DistributionChannel GetDistributionChannelById(int distributionChannelId, string sessionToken);

        /// <summary>
        /// Used to add(create) a new sales organization. Done only by operator.
        /// </summary>
        /// <param name="distributionChannel">The saler organization object.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Id of the new sales organization.</returns>

        [OperationContract]
        int AddDistributionChannel(DistributionChannel distributionChannel, string sessionToken);

        /// <summary>
        /// Used to modify(update) a new sales organization. Done only by operator.
        /// </summary>
        /// <param name="distributionChannel">The sales organization object.</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void ModifyDistributionChannel(DistributionChannel distributionChannel, string sessionToken);

        /// <summary>
        /// Used to delete(remove) existing sales organization. Done only by operator.
        /// </summary>
        /// <param name="distributionChannelId">The ID of the sales organization which will be removed.</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void DeleteDistributionChannel(int distributionChannelId, string sessionToken);

        #endregion

        #region Region Management

        /// <summary>
        /// Gets the region from the database specified by the given id. No polygons included.
        /// </summary>
        /// <param name="id">The region id.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>The <see cref="Region"/> record.</returns>
        [OperationContract]
        Region GetRegion(int id, string sessionToken);

        /// <summary>
        /// Resolves region by its id from the database. Suitable for retrieving regions for the web UI only.
        /// </summary>
        /// <param name="id">The region id.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Requested region without polygons</returns>
        [OperationContract]
        Region GetRegionInMemory(int id, string sessionToken);

        /// <summary>
        /// Gets all the regions from database. In each region all the polygons are also populated 
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>List of <see cref="Region"/> records.</returns>
        [OperationContract]
        IList<Region> GetRegionsWithPolygons(string sessionToken);

        /// <summary>
        /// Gets all the regions from database that have regional restriction. In each region all the polygons are also populated 
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>List of <see cref="Region"/> records.</returns>
        [OperationContract]
        IList<Region> GetRegionsWithRegionalRestriction(string sessionToken);

        /// <summary>
        /// Gets a region from database where its name exists in this sales org. 
        /// </summary>
        /// <param name="regionName">Name ot the region.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns><see cref="Region"/> record.</returns>
        [OperationContract]
        Region GetRegionByName(string regionName, string sessionToken);

        /// <summary>
        /// Gets all the regions from database. Regions with polygons are not included and will be loaded in a separate database roundtrip (lazy-loaded).
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>List of <see cref="Region"/> records.</returns>
        [OperationContract]
        MultipleResult<Region> GetRegions(string sessionToken, WcfQueryDetails queryDetails);

        /// <summary>
        /// Gets all the regions from database. Resolves all regions from memory: includes all polygons, except the polygons of point type
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>List of regions</returns>
        [OperationContract]
        MultipleResult<Region> GetRegionsInMemory(string sessionToken, WcfQueryDetails queryDetails);

        /// <summary>
        /// Gets the regions with polygons by ids.
        /// </summary>
        /// <param name="regionIds">The region id.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>
        /// List of Region objects with requested region IDs
        /// </returns>
        [OperationContract]
        IList<Region> GetRegionsWithPolygonsByIds(int[] regionIds, string sessionToken);

        /// <summary>
        /// Used to add(create) a new region. Can be called only by an operator. 
        /// If the new region is no 'operator' (== 'web user'), the salesOrgId and CreatedByUserID property will be overwritten by the current values.
        /// </summary>
        /// <param name="region">The region object.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Id of the new parent region group or zero on failure.</returns>
        [OperationContract]
        int AddRegion(Region region, string sessionToken);

        /// <summary>
        /// Modifies the specified region. Can be called only by an operator. 
        /// </summary>
        /// <param name="region">The region to be modified.</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void ModifyRegion(Region region, string sessionToken);

        /// <summary>
        /// Used to delete(remove) existing region. Done only by operator.
        /// </summary>
        /// <param name="regionId">The ID of the region which will be removed.</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void DeleteRegion(int regionId, string sessionToken);

        #endregion

        #region Product Management.
        #region Product 
        /// <summary>
        /// The method returns the list of products including polygons. Can be called by a subscriber (only package for him), and by a operator (all of his saleorg)
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>List of products in the database with their polygons and subscriptions.</returns>
        [OperationContract]
        MultipleResult<Product> GetProducts(string sessionToken, WcfQueryDetails queryDetails);

        /// <summary>
        /// Gets product types from provided productIds, usually used to identify the product type of a site (RTK, VRS, FKP)
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Product types serialized as ints in the same order as the productIds</returns>
        [OperationContract]
        IList<ProductType> GetProductTypesFromProducts(string sessionToken, int[] productIds);

        /// <summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Get the specified product</returns>
        [OperationContract]
        Product GetProductById(string sessionToken, int productId, ProductType? onlyThisType = null);

        /// <summary>
        /// Gets product id by serch key productName and networkServer
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>gets product id</returns>
        [OperationContract]
        int? GetProductIdByNameAndHostname(string sessionToken, string productName, string networkServer);

        /// <summary>
        /// Adds the specified product to the database. In the moment this action can be done only by an operator. 
        /// </summary>
        /// <param name="product">The parameter containing the new product information.</param>
        [OperationContract]
        void AddProduct(Product product, string sessionToken);

        /// <summary>
        /// Modifies the given product. In the moment this action can be done only by an operator. Must be name unique in the same product type group.
        /// </summary>
        /// <param name="product">The parameter containing the new product information with the productId of the product which needs to be modified.</param>
        [OperationContract]
        void ModifyProduct(Product product, string sessionToken);


        /// <summary>
        /// Deletes one particular product from the database. Can be done only by an operator, on his sales org
        /// </summary>
        /// <param name="productId">The id of the product which needs to be deleted. </param>
        [OperationContract]
        void DeleteProduct(int productId, string sessionToken);
        #endregion
        #region ServicePackage

        /// <summary>
        /// Gets the service packages with query support
        /// </summary>
        /// <returns>List of service packages</returns>
        [OperationContract]
        MultipleResult<ServicePackageIndexDto> GetServicePackages(string sessionToken, WcfQueryDetails queryDetails);

        /// <summary>
        ///Gets a list of service packages available in the shop for the current server
        /// </summary>
        /// <returns>List of service packages.</returns>
        [OperationContract]
        IList<PublishedServicePackageDto> GetPublishedServicePackagesToShop(string language);

        /// <summary>
        ///Gets a list of central server config available for current server
        /// </summary>
        /// <returns>list of central server config.</returns>
        [OperationContract]
        CentralServerConfig GetCentralServerConfig();

        /// <summary>
        ///Gets a list of service packages available in the shop for the sales organization.
        /// </summary>
        /// <returns>List of service packages.</returns>
        [OperationContract]
        IList<PublishedServicePackageDto> GetPublishedServicePackagesToShopForDC(string sessionToken, int? distributionChannelId, string language);

        /// <summary>
        /// Get the service package by its id. Can be called only by the operator. 
        /// </summary>
        /// <param name="servicePackageId">The product id.</param>
        /// <returns>The service package specified by the id.</returns>
        [OperationContract]
        ServicePackageIndexDto GetServicePackage(int servicePackageId, string sessionToken);

        /// <summary>
        /// Gets service package picture by service package Id.
        /// </summary>
        /// <param name="articleId">The service package Id.</param>
        /// <param name="sessionToken">SessionToken used for sercurity.</param>
        /// <returns><see cref="byte[]"/> - Array of bytes (Picture).</returns>
        [OperationContract]
        byte[] GetPictureByArticleId(int articleId, DateTime ifModifiedSince, string sessionToken);

        /// <summary>
        /// Adds the specified service package (unless a service package with an equal name exists). Only allowed by operators.
        /// </summary>
        /// <param name="servicePackage">The service package information.</param>
        /// <returns>Id of the new created service package on successful creation otherwise 0.</returns>
        [OperationContract]
        int AddServicePackage(ServicePackageCreateDto servicePackage, string sessionToken);

        /// <summary>
        /// Modify the specific service package in database.
        /// </summary>
        /// <param name="servicePackage">The modified service package.</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        [FaultContract(typeof(Dictionary<string, string[]>))]
        void ModifyServicePackage(ServicePackageEditDto servicePackage, string sessionToken);

        /// <summary>
        /// Tells whether a sales organization has any service packages with automatically added users.
        /// It is a service package having an empty user list (=user group with only "Everyone" selected) and a non-manual subscription model.
        /// </summary>
        /// <param name="distributionChannelId">Sales org ID. Null indicates that sales org is not relevant.</param>
        /// <returns>Tells whether a sales organization has any service packages with automatically added users.</returns>
        [OperationContract]
        bool HasAutoSubscriptionPackages(int? distributionChannelId = null);

        /// <summary>
        /// Used to check if any subscriptions exist for a given package id. 
        /// </summary>
        /// <param name="servicePackageId">Is the service package id. </param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>True or false.</returns>
        [OperationContract]
        bool PackageHasAnySubscription(int servicePackageId, string sessionToken);

        /// <summary>
        /// Delete the specific service package in database.
        /// </summary>
        [OperationContract]
        void DeleteServicePackage(int servicePackageId, string sessionToken);

        /// <summary>
        /// Get the subscription info for the given user id and service package id
        /// </summary>
        /// <param name="sessionToken">Session Token</param>
        /// <param name="userId">The user id</param>
        /// <param name="servicePackageId">The service package id</param>
        /// <returns>The subscription of the given user id, and service package id</returns>
        [OperationContract]
        SubscriptionViewDto GetSubscriptionByUserIdAndPackageId(string sessionToken, int userId, int servicePackageId);

        /// <summary>
        /// Get the group subscription info base on user group id and service package id
        /// </summary>
        /// <param name="sessionToken">Session Token</param>
        /// <param name="userGroupId">user group id</param>
        /// <param name="servicePackageId">service package id</param>
        /// <returns>Return the list of group subscriptions based on user group id and service package id</returns>
        [OperationContract]
        GroupSubscriptionViewDto GetGroupSubscriptionByUserGroupIdAndPackageId(string sessionToken, int userGroupId, int servicePackageId);
        #endregion
        #endregion

        #region Spider Products and Site Management
        /// <summary>
        /// Sets the spider products.
        /// </summary>
        /// <param name="servicePassword">The service password of the Spider server.</param>
        /// <param name="serverCode">The unique code of the spider server.</param>
        /// <param name="products">The list of products.</param>
        [OperationContract]
        void SetSpiderProducts(string servicePassword, string serverCode, IList<SpiderProduct> products, string sessionToken);

        /// <summary>
        ///     Prepares the service to receive the operator's Site definitions over multiple method invocations. Backups the
        ///     existing sites and removes them.
        /// </summary>
        /// <param name="servicePassword">Service password for the server.</param>
        /// <param name="serverCode">Unique key of the server.</param>
        [OperationContract]
        void StartSetSpiderProducts(string servicePassword, string serverCode);

        /// <summary>
        ///     Adds a SiteDefinition to the database. Can be called at any time after any number of StartSetSpiderSites calls,
        ///     but before EndSetSpiderSites.
        /// </summary>
        /// <param name="siteDef">The Site Definition item.</param>
        [OperationContract]
        void SetSpiderProduct(string servicePassword, string serverCode, SpiderProduct product, out ServerStatusCode serverStatus);

        /// <summary>
        ///     Commits the potentially multiple calls to SetSpiderSites which have added multiple sites to the database since
        ///     StartSetSpiderSites has been called. Send the 'password' and 'code'
        ///     again for security reasons and because (theoretically) the Central Spider server could meanwhile have changed the
        ///     server (i.e. multiple servers are using this method at the same time).
        /// </summary>
        /// <param name="servicePassword">Service password for the server.</param>
        /// <param name="serverCode">Unique key of the server.</param>
        [OperationContract]
        void EndSetSpiderProducts(string servicePassword, string serverCode);

        /// <summary>
        /// This lists sites filtered and sorted through queryDetails, for the caller identified by
        /// sessionToken.
        /// </summary>
        [OperationContract]
        IList<Site> GetAllSites(WcfQueryDetails queryDetails, string sessionToken);

        /// <summary>
        /// Returns only clusters without any other references (like Site list, SalesOrg list).
        /// Returns all the clusters of all the sales org.
        /// </summary>
        /// <param name="sessionToken"></param>
        [OperationContract]
        IList<Cluster> GetAllClusters(string sessionToken);

        /// <summary>
        /// Gets all sites which are modified after provided <see cref="DateTime"/> (GMT).
        /// </summary>
        /// <param name="ifModifiedSince">The if modified since.</param>
        /// <param name="existingSites">The existing sites.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns><see cref="IList{ModifiedSite}"/> - Collection of modified sites since the provided date.</returns>
        [OperationContract]
        IList<ModifiedSite> GetModifiedSites(DateTime ifModifiedSince, int[] existingSites, string sessionToken);

        /// <summary>
        /// Returns system panel sites, not any customer specific sites.
        /// </summary>
        [OperationContract]
        IList<Site> GetAllSitesForLoginPage();

        /// <summary>
        ///     Prepares the service to receive the operator's Site definitions over multiple method invocations. Backups the
        ///     existing sites and removes them.
        /// </summary>
        /// <param name="servicePassword">Service password for the server.</param>
        /// <param name="serverCode">Unique key of the server.</param>
        [OperationContract]
        void StartSetSpiderSites(string servicePassword, string serverCode);

        /// <summary>
        ///     Adds a SiteDefinition to the database. Can be called at any time after any number of StartSetSpiderSites calls,
        ///     but before EndSetSpiderSites.
        /// </summary>
        /// <param name="site">The Site Definition item.</param>
        [OperationContract]
        void SetSpiderSite(string servicePassword, string serverCode, Site site, out ServerStatusCode serverStatus);

        /// <summary>
        ///     Commits the potentially multiple calls to SetSpiderSites which have added multiple sites to the database since
        ///     StartSetSpiderSites has been called. Send the 'password' and 'code'
        ///     again for security reasons and because (theoretically) the Central Spider server could meanwhile have changed the
        ///     server (i.e. multiple servers are using this method at the same time).
        /// </summary>
        /// <param name="servicePassword">Service password for the server.</param>
        /// <param name="serverCode">Unique key of the server.</param>
        [OperationContract]
        void EndSetSpiderSites(string servicePassword, string serverCode);

        /// <summary>
        ///     Sets the spider clusters.
        /// </summary>
        /// <param name="servicePassword">The service password.</param>
        /// <param name="serverCode">The server code.</param>
        /// <param name="request">The request.</param>
        [OperationContract]
        void SetSpiderClusters(string servicePassword, string serverCode, ClusterSynchronizationRequest request);

        /// <summary>
        /// Adds or updates a single site, as opposed to Start/SetSpiderSites/End methods.
        /// </summary>
        /// <param name="servicePassword"></param>
        /// <param name="serverCode"></param>
        /// <param name="site"></param>
        /// <param name="serverStatus"></param>
        [OperationContract]
        void SetSingleSpiderSite(string servicePassword, string serverCode, Site site, out ServerStatusCode serverStatus);

        /// <summary>
        /// Sets the network server sites state: Operational, Degraded or Maintenance .
        /// </summary>
        /// <param name="servicePassword">The service password.</param>
        /// <param name="serverCode">The server code.</param>
        /// <param name="siteState">The site's state to be set </param>
        /// <param name="serverStatus">The network server status result, after setting the state</param>
        [OperationContract]
        SiteStatusUpdateResult SetSpiderSiteState(string servicePassword, string serverCode, SiteState siteState, out ServerStatusCode serverStatus);

        /// <summary>
        /// Checks the status of the network server.
        /// </summary>
        /// <param name="servicePassword">The service password.</param>
        /// <returns>The allowed registration type for a network server.</returns>
        [OperationContract]
        ServerStatusCode GetServerStatus(string servicePassword);

        /// <summary>
        /// Checks the status of the network server.
        /// </summary>
        /// <param name="servicePassword">The service password.</param>
        /// <param name="frontendUrl">Front End URL</param>
        /// <returns>The allowed registration type for a network server</returns>
        [OperationContract]
        ServerStatusCode GetServerStatusWithFrontendUrl(string servicePassword, out string frontendUrl);

        /// <summary>
        /// Pairs a network server.
        /// 1. checks it's status
        /// 2. checks if the pairing  is already defined for this network server
        /// 3. if not exist, and the server registration is in t
        /// </summary>
        /// <param name="servicePassword"></param>
        /// <param name="pairingRequest"></param>
        [OperationContract]
        ServerStatusCode PairNetworkServer(string servicePassword, NetworkServerPairingRequest pairingRequest, out string frontendUrl);
        #endregion
        #region Configuration Management

        /// <summary>
        /// Gets the configuration from database.
        /// </summary>
        /// <returns>List of configuration entity</returns>
        [OperationContract]
        IList<ConfigurationEntity> GetConfiguration();

        /// <summary>
        /// Gets a dictionary of configuration values as requested by keys.
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <returns>Dictionary of configuration values.</returns>
        [OperationContract]
        IDictionary<string, string> GetConfigurations(string[] keys);

        /// <summary>
        /// Updates the configuration in database.
        /// </summary>
        /// <param name="configuration">List of configuration entity</param>
        /// <param name="sessionToken">Session token</param>
        [OperationContract]
        void UpdateConfiguration(IList<ConfigurationEntity> configuration, string sessionToken);
        #endregion

        #region Language

        /// <summary>
        /// Gets the available language to whitch the cultureNames of frontend languages match
        /// </summary>
        /// <param name="frontendLanguages">the current UI language names</param>
        /// <returns>list of available language names</returns>
        [OperationContract]
        IList<String> GetAvailableLanguages(IList<String> frontendLanguages);

        #endregion

        #region Spider Authorization

        /// <summary>
        /// This is the synchronous form of the authorization call. It shares its operation name
        /// with the Begin/End pair below, so renaming either side breaks the pairing.
        /// </summary>
        [OperationContract]
        SpiderAuthorizationResponse SpiderAuthorized(SpiderAuthorizationRequest authorizationRequest);

        /// <summary>
        /// This is the asynchronous half of SpiderAuthorized. WCF matches the Begin/End pair to the
        /// synchronous operation by name. Both halves must keep the same request type and response
        /// type as the synchronous method, or the contract fails validation when the service or
        /// proxy is built.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginSpiderAuthorized(SpiderAuthorizationRequest authorizationRequest, AsyncCallback callback, object asyncState);

        /// <summary>
        /// This method carries no OperationContract attribute. WCF takes the pairing from the Begin
        /// method's AsyncPattern attribute and requires this method to be named End plus the same
        /// suffix and to take a single IAsyncResult.
        /// </summary>
        SpiderAuthorizationResponse EndSpiderAuthorized(IAsyncResult asyncResult);
        #endregion
        #region CallBack methods
        /// <summary>
        /// Sends the test email.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void SendTestEmail(string sessionToken);

        /// <summary>
        /// Sends email to specific user.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="subject">The subject.</param>
        /// <param name="message">The message.</param>
        /// <param name="isHtml">The Html configuration.</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void SendEmailToUser(int userId, string subject, string message, bool isHtml, string sessionToken);

        /// <summary>
        /// Sends email to operators.
        /// </summary>
        /// <param name="subject">The subject of email..</param>
        /// <param name="message">The message of email.</param>
        /// <param name="attachments">The attachments</param>
        /// <param name="sessionToken">The operator's session token</param>
        [OperationContract]
        void SendEmailToSbcOperators(string subject, string message, IList<EmailAttachment> attachments, string sessionToken);
        #endregion

        #region User Session Management
        /// <summary>
        /// Gets the user from session.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>User from session</returns>
        [OperationContract]
        UserFromSessionResult GetUserFromSession(string sessionToken);


        /// <summary>
        /// Gets a SBC user by session token
        /// </summary>
        /// <param name="sessionToken">Session token</param>
        /// <returns>Sbc login result</returns>
        [OperationContract]
        SbcLoginResult GetSbcUserBySessionToken(string sessionToken);

        /// <summary>
        /// Get User Information for Xpos
        /// </summary>
        /// <param name="userId"></param>
        /// <returns>UserInfoForXpos object result</returns>
        [OperationContract]
        UserInfoForXpos GetUserInfoFoxXpos(int userId);

        #endregion

        #region Reporting

        /// <summary>
        /// Gets the total users count from database excluding super admin.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Total users count.</returns>
        [OperationContract]
        Dictionary<int, int> GetUsersCountbyStatus(string sessionToken);

        /// <summary>
        /// Interface for obtaining the number of total user registration for last 12 months in the current sales organization.
        /// </summary>
        /// <param name="months">The months count.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>The number of registered users for last <paramref name="months"/> months.</returns>
        [OperationContract]
        Dictionary<string, int> GetUsersRegistrationCountFromMonths(int months, string sessionToken);

        /// <summary>
        /// Gets the count value of subscription which are activated in last 7 days.
        /// </summary>
        /// <returns>The count value of subscriptions activated in last 7 days.</returns>
        [OperationContract]
        IDictionary<string, int> GetSubscriptionActivationsCountFromMonths(string sessionToken);

        /// <summary>
        /// Interface for obtaining the distinct rover user authentication counts - separated by rover types - for the last 30 days.
        /// </summary>
        /// <returns>Distinct rover user authentication counts for each rover type for the last 30 days.</returns>
        [OperationContract]
        Dictionary<string, int> GetRoverUserAuthenticationCounts(string sessionToken);

        /// <summary>
        /// Gets the subscriptions count by status in last 7 day.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Subscriptions count by status in last 7 days.</returns>
        [OperationContract]
        Dictionary<string, int> GetSubscriptionsCountByStatus(string sessionToken);

        /// <summary>
        /// Returns Subscriptions belonging to the current sales org
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Subscriptions of the user belongs to the current sales organization</returns>
        [OperationContract]
        IList<SubscriptionOverviewDto> GetMemberSubscriptions(string sessionToken, WcfQueryDetails queryDetails, int userGroupId, int packageId);

        /// <summary>
        /// Gets subscriptions which matches given criteria.
        /// In difference to the method GetSubscriptions, this method provides all basic subscription information for the services packages available for the operator,
        /// but with less SQL queries. So if you need less information per subscription this is faster.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="queryDetails">Query details</param>
        /// <returns>
        /// A list of subscriptions matching the filter.
        /// </returns>
        [OperationContract]
        IList<SubscriptionIndexDto> GetSubscriptionsFast(string sessionToken, WcfQueryDetails queryDetails, int daysToExpire = 0, int daysToRenewal = 0);

        /// <summary>
        /// Fetches subscription for the giver servicePackageId in association with number of user and group subscriptions. Subscription will be of type <see cref="SubscriptionOverviewDto"/>
        /// but with an extra boolean value indicating if it is a user or group subscription and also total number of user/group subscriptions.
        /// In difference to the method GetSubscriptions, this method is optimised to load subscriptions for specific service package.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="servicePackageId">The service package id, the subscriptions will be part of.</param>
        /// <param name="queryDetails">Query details</param>
        /// <returns>A list of subscriptions matching the filter.</returns>
        [OperationContract]
        SubscriptionsQueryResult GetSubscriptionsForArticle(string sessionToken, int servicePackageId, WcfQueryDetails queryDetails, int daysToExpire = 0, int daysToRenewal = 0);

        /// <summary>
        /// Gets the group subscriptions in the current sales org
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Group subscriptions in the current sales org</returns>
        [OperationContract]
        IList<GroupSubscriptionViewDto> GetAllGroupSubscriptions(string sessionToken, WcfQueryDetails queryDetails);

        /// <summary>
        /// Get the user group information including the subscription information for given group id
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="groupId">User group id</param>
        /// <returns>The <see cref="UserGroup"/> specified by given Id</returns>
        [OperationContract]
        UserGroup GetUserGroupByIdWithGroupSubscriptions(int groupId, string sessionToken);

        /// <summary>
        /// Gets the group subscriptions in the current sales org
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Group subscriptions in the current sales org</returns>
        [OperationContract]
        IList<SubscriptionViewDto> GetAllSubscriptionsByUser(string sessionToken, int userId);

        /// <summary>
        /// The method loads number of subscriptions (group and user, optionaly)for a single service package for a single distribution channel
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="servicePackageId">Service package id</param>
        /// <param name="includeGroupSubscriptions">Whether to include not only user subscriptions, but also group member subscriptions</param>
        /// <returns>
        /// The number of subscriptions for the given servicePackageId
        /// </returns>
        [OperationContract]
        int GetMemberSubscriptionsCount(string sessionToken, WcfQueryDetails queryDetails, int userGroupId, int packageId);

        /// <summary>
        /// Gets subscriptions which matches given criteria.
        /// In difference to the method GetSubscriptions, this method loads only the count of basic subscription information for the service packages available for the operator. So if you need less information per subscription this is faster.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="queryDetails">Query details</param>
        /// <returns>Count of subscriptions matching inputQueryDetails</returns>
        [OperationContract]
        int GetSubscriptionsCount(string sessionToken, WcfQueryDetails queryDetails, int daysToExpire = 0, int daysToRenewal = 0);

        /// <summary>
        /// Gets the group subscriptions count in the current sales org
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        int GetGroupSubscriptionsCount(string sessionToken, WcfQueryDetails queryDetails);

        /// <summary>
        /// Adds the user subscription to the package for renewal
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="subscription">The subscription data object.</param>
        /// <returns>The <see cref="bool"/> indicating the success of operation.</returns>
        [OperationContract]
        bool AddSubscriptions(string sessionToken, SubscriptionCreateDto subscription);

        /// <summary>
        /// This method is a single transaction call to create subscriptions.
        /// </summary>
        /// <param name="sessionToken">Session token identifying the user</param>
        /// <param name="servicePackageIds">Service Package IDs for which subscription should be created</param>
        /// <param name="assignedRegionIdsOfPackages">Per-package region restrictions. Key is servicePackageId, value are assigned region ids for that package id
        /// The "key" parameter of the <see cref="Dictionary"/> contains the servicePackageId value 
        /// while the "value" parameter of the dictionary point to a int[] array containing assigned region id restrictions for this subscription
        /// </returns>
        [OperationContract]
        IList<SubscriptionViewDto> CreateSubscriptionsFromShop(string sessionToken, int[] servicePackageIds, int userId, Dictionary<int, int[]> assignedRegionIdsOfPackages);

        /// <summary>
        /// Updates the user subscription to the package for renewal
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="subscription">The subscription.</param>
        /// <param name="existingUserId">The users id owning this subscription.</param>
        /// <param name="isRenew">Flag which indicates if a renewal request has been done.</param>
        /// <returns>The <see cref="bool"/> which indicates whether the update wass complete.</returns>
        [OperationContract]
        bool UpdateSubscriptions(string sessionToken, SubscriptionEditDto subscription, int existingUserId, bool isRenew);

        /// <summary>
        /// Adds or modifies the existing group subscription. Please note that group subscription is tightly bound to a user group.
        /// All subscription values are going to be inherited by all users which are part of a user group. This selection has been made made
        /// for performance and development optimization.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="groupSubscription">The group subscription.</param>
        /// <returns>The <see cref="bool"/> indicating the success of operation.</returns>
        [OperationContract]
        bool UpdateGroupSubscription(string sessionToken, GroupSubscriptionEditDto groupSubscription);

        /// <summary>
        /// Gets the service package ids by user id.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <returns>List of service package id</returns>
        [OperationContract]
        IList<int> GetServicePackageIdsByUserId(int userid, string sessionToken);

        /// <summary>
        /// Gets a distinct list of ServicePackageIDs with Subscriptions, where the subscription owner is in the same saleOrganization as the given dcId
        /// </summary>
        /// <param name="dcId">The distribution channel id.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Ordered list of of ServicePackageIDs, which have at least one subscription</returns>
        [OperationContract]
        IList<int> GetServicePackageIDsBySalesOrg(int dcId, string sessionToken);

        /// <summary>
        /// Gets the user ids by service package id.
        /// Get the list of user ids for a given service package id from UserServicePackages table.
        /// </summary>
        /// <param name="servicePackageId">Id of the servce package.</param>
        /// <param name="sessionToken">A Sessiontoken of an operator (identifies the org).</param>
        /// <returns>
        /// The sales organization id and push domain to connect to.
        /// </returns>
        [OperationContract]
        IList<int> GetUserIdsByServicePackageId(int servicePackageId, string sessionToken);

        /// <summary>
        /// This method returns subscription data object matching the order number provided.
        /// </summary>
        /// <param name="orderNumber">order number given by external shop for referencing subscription post purchase.</param>
        /// <param name="sessionToken">session token identifying the session for this method call.</param>
        /// <returns><see cref="SubscriptionOverviewDto"/> containing the data of the subscription.</returns>
        [OperationContract]
        SubscriptionOverviewDto GetSubscriptionByOrderNumber(string orderNumber, string sessionToken);

        /// <summary>
        /// This method returns subscription view object matching the order number provided.
        /// </summary>
        /// <param name="orderNumber">order number given by external shop for referencing subscription post purchase.</param>
        /// <param name="sessionToken">session token identifying the session for this method call.</param>
        /// <returns><see cref="SubscriptionViewDto"/> containing the data of the subscription.</returns>
        [OperationContract]
        SubscriptionViewDto GetSubscriptionViewByOrderNumber(string orderNumber, string sessionToken);

        /// <summary>
        /// Generates the Spider subscription id.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        string GetSubscriptionId(string sessionToken);

        /// <summary>
        /// Gets usergroup id by providing the usergroup name.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="groupName">The group name.</param>
        /// <returns>User group ID</returns>
        [OperationContract]
        int GetUserGroupIdByName(string groupName, string sessionToken);

        /// <summary>
        /// Generates a dictionary of subscription status (valid, invalid, expired, not activated, blocked) and respective count for this status.For each salesorg.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>A dictionary containing subscription status as its keys and corresponding number of subscriptions for its values.</returns>
        [OperationContract]
        Dictionary<string, int> GetUserSubscriptionCountsAggregate(string sessionToken);

        /// <summary>
        /// Returns users and theri individual subscriptions
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Users with subscriptions</returns>
        [OperationContract]
        MultipleResult<WcfUser> GetUsersBySubscriptions(string sessionToken, WcfQueryDetails queryDetails);
        #endregion
        #region Document Management

        /// <summary>
        /// Gets the document by document type from the database.
        /// </summary>
        /// <param name="documentType">Type of the document.</param>
        /// <returns>The <see cref="Document"/> record.</returns>
        [OperationContract]
        Document GetDocumentByDocumentType(DocumentContentType documentType);

        /// <summary>
        /// Updates the document record in a database from the provided <see cref="Document"/>.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="document">The document</param>
        [OperationContract]
        void UpdateDocument(string sessionToken, Document document);

        /// <summary>
        /// Deletes the document by document type.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="documentType">Type of the document.</param>
        [OperationContract]
        void DeleteDocumentByDocumentType(string sessionToken, DocumentContentType documentType);

        /// <summary>
        /// Adds the document to the database.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="document">The document.</param>
        [OperationContract]
        void AddDocument(string sessionToken, Document document);
        #endregion

        #region  Group Subscriptions

        /// <summary>
        /// Adds/create a new group subscription. Please note that group subscription is tightly bound to a user group.
        /// All subscription values are going to be inherited by all users which are part of a user group. This selection has been made made
        /// for performance and development optimization.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="groupSubscription">The group subscription.</param>
        /// <returns>The <see cref="bool"/> indicating the success of operation.</returns>
        [OperationContract]
        bool AddGroupSubscription(string sessionToken, GroupSubscriptionAddDto groupSubscription);
        #endregion

        #region Diagnostics

        /// <summary>
        /// Gets the subscriptions inconsistency records.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>No of inconsistency record in the database.</returns>
        [OperationContract]
        int GetSubscriptionsInconsistencyRecords(string sessionToken);

        /// <summary>
        /// It fetches a list of service packages for the given user group id on basis of the subscription details of users belonging to the user group.
        /// </summary>
        /// <param name="sessionToken">The session token</param>
        /// <param name="groupId">Id of the group for which the subscriptions have to be determined</param>
        /// <returns>The set of service packages having user subscriptions for the members of the user group</returns>
        [OperationContract]
        IList<int> GetPackageIdsByGroupId(string sessionToken, int groupId);

        /// <summary>
        /// It fetches a list of user group id for the given service package id on basis of the subscription details of users belonging to the user group for the given service package id.
        /// </summary>
        /// <param name="sessionToken">The session token</param>
        /// <param name="servicePackageId">Id of the service package for which the subscription details have to be determined</param>
        /// /// <returns>The set of user group ids with user subscriptions for the given service package id</returns>
        [OperationContract]
        IList<int> GetGroupIdsByPackageId(string sessionToken, int servicePackageId);

        /// <summary>
        /// Gets a list of subscriptions for given group id and user ids.
        /// </summary>
        /// <param name="userGroupId">The user group id.</param>
        /// <param name="userIds">The user ids.</param>
        /// <returns>List of <see cref="SubscriptionOverviewDto"/> matching the criteria.</returns>
        [OperationContract]
        IList<SubscriptionOverviewDto> GetSubscriptionsByGroupIdAndUserIds(int userGroupId, IList<int> userIds,
            string sessionToken);

        /// <summary>
        /// Estimates the number of new subscriptions that will be created for the given group/package combinations, including both group and user subscriptions.
        /// </summary>
        /// <param name="groupId">The group id.</param>
        /// <param name="servicePackageId">The service package id.</param>
        /// <returns>Amount of new subscriptions to be created</returns>
        [OperationContract]
        int EstimatedNewMemberSubscriptions(string sessionToken, int groupId, int servicePackageId);
        #endregion

        #region SystemPanel

        /// <summary>
        /// This method the latest spider license and also byoc license details as a result.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="refresh">Instructs the method to start the license refresh process.</param>
        /// <returns>CLM license information</returns>
        [OperationContract]
        ClmInfoVM GetCLMInfo(bool refresh, string sessionToken);

        /// <summary>
        /// This method gets the release date of the currently installed server.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>release date of currently installed app server.</returns>
        [OperationContract]
        DateTime GetReleaseDate(string sessionToken);

        /// <summary>
        /// This method gets the subscription date of the product BAS.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>subscription date of product BAS.</returns>
        [OperationContract]
        SubscriptionStatusInfo GetSystemPanelSubscriptionInfo(string sessionToken);

        /// <summary>
        /// Checks if the current user has the permission to access SmartNet features
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <returns>True, if the user has SmartNet permission</returns>
        [OperationContract]
        bool IsSmartNetLicenseAvailable(string sessionToken);

        /// <summary>
        /// Checks if the current user has the permission to access LiveView Map
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <returns>True, if the user has LiveView permission</returns>
        [OperationContract]
        bool IsLiveViewLicenseAvailable(string sessionToken);

        #endregion

        #region LiveView

        /// <summary>
        /// Gets the info info 
        /// </summary>
        /// <param name="sessionToken">The session token</param>
        /// <returns>The site infos</returns>
        [OperationContract]
        IList<MobileSiteInfo> MobileGetSites(string sessionToken);

        /// <summary>
        /// Gets the image for the LiveView site
        /// </summary>
        /// <param name="imageId">Id of the site</param>
        /// <returns>The site image with general info, mime type and the image data</returns>
        [OperationContract]
        MobileSiteImage MobileGetImage(int imageId);

        /// <summary>
        /// Register iPhone
        /// </summary>
        /// <param name="model">Model of the registered iPhone</param>
        /// <param name="sessionToken">The session token</param>
        [OperationContract]
        void MobileRegister(MobileRegisterModel model, string sessionToken);

        /// <summary>
        /// Send notification to devices
        /// </summary>
        /// <param name="recipients">Unused</param>
        /// <param name="message">The message to send</param>
        /// <param name="sessionToken">The session token</param>
        /// <returns>ID's of the registered devices notified</returns>
        [OperationContract]
        int[] MobileSendNotification(int[] recipients, string message, string sessionToken);

        /// <summary>
        /// Reads the notification broker's configuration
        /// </summary>
        /// <param name="sessionToken">The session token</param>
        /// <returns>Configuration of the push broker</returns>
        [OperationContract]
        PushBrokerConfiguration MobileReadBrokerConfiguration(string sessionToken);
        #endregion

        #region Mobile Web Sites

        /// <summary>
        /// Gets all available Mobile Web Sites
        /// </summary>
        /// <param name="sessionToken">Session information</param>
        /// <returns>Available Mobile Web Sites</returns>
        [OperationContract]
        MobileSites GetMobileWebSites(WcfQueryDetails queryDetails, string sessionToken);

        /// <summary>
        /// Gets all available Mobile Web Sites
        /// </summary>
        /// <param name="sessionToken">Session information</param>
        /// <returns>Available Mobile Web Sites</returns>
        [OperationContract]
        IList<MobileSiteModel> GetPredefinedMobileWebSites(string sessionToken);

        /// <summary>
        /// Deletes specified Mobile Web Site
        /// </summary>
        /// <param name="siteId">Mobile Web Site identifier</param>
        /// <param name="sessionToken">Session information</param>
        [OperationContract]
        void DeleteMobileWebSite(int siteId, string sessionToken);

        /// <summary>
        /// Saves Mobile Web Site
        /// </summary>
        /// <param name="model">Mobile Web Site</param>
        /// <param name="sessionToken">Session information</param>
        /// <returns>Id of saved Mobile Web Site if everything was valid, otherwise returns 0 - invalid id</returns>
        [OperationContract]
        int SaveMobileWebSite(MobileSiteModel model, string sessionToken);

        /// <summary>
        /// Moves target Mobile Web Site one position down, addressed by siteId Mobile Web Site identifier
        /// </summary>
        /// <param name="siteId">Mobile Web Site identifier</param>
        /// <param name="sessionToken">Session information</param>
        /// <returns>Returns true if successful otherwise false</returns>
        [OperationContract]
        bool MoveMobileWebSite(byte siteId, byte targetId, bool isBelowTarget, string sessionToken);
        #endregion

        #region Real time User Tracking

        /// <summary>
        /// Gets a list of username which are currently logged in to the application.
        /// Used by frontend to show 'Real Time Users'
        /// </summary>
        /// <returns>List of username who are real time logged in users, and not incognito</returns>
        [OperationContract]
        IList<string> GetRealTimeUsers(string sessionToken);

        /// <summary>
        /// Gets a list of username which are currently logged in to the application and are connected to LiveView in incognito mode
        /// Used by frontend to show 'Real Time Users' in incognito mode
        /// </summary>
        /// <returns>List of incognito LiveView users, who have configured their SN with LiveViewServerSN</returns>
        [OperationContract]
        IList<string> GetLiveViewIncognitoUsers(string sessionToken);
        #endregion

        #region System Panel LiveView further methods

        /// <summary>
        /// Checks if the passed token can access the LiveView details. Sets the ThreadContext's FullSessionInfo property.
        ///  Used by the network server
        /// </summary>
        /// <returns>True - if the passed token has access to LiveView data</returns>
        [OperationContract]
        bool CanUpdateSystemPanelLiveViewDetails(string sessionToken);


        /// <summary>
        /// This method sends the notification to the users provided by the id..
        /// </summary>
        /// <param name="recipientsIds">The recipients ids.All Ids would send emails</param>
        /// <param name="emailSubject">Email subject section</param>
        /// <param name="shortMessage">The short message, which will be attached to title.</param>
        /// <param name="longMessage">The body message which is displayed when you click to show details.</param>
        /// <param name="sessionToken">The session token.</param>
        [OperationContract]
        void SendNotification(int[] recipientsIds, string emailSubject, string shortMessage, string longMessage, string sessionToken);

        #endregion

        #region Connection Report

        /// <summary>
        /// This method gets the list of connection report consistant with the filter provided.
        /// </summary>
        /// <param name="sessionToken">The session token</param>
        /// <param name="queryDetails">Query criteria will be applied</param>
        /// <returns>List of connection report.</returns>
        [OperationContract]
        IList<SubscriptionOverviewDto> GetSubscriptionsForConnectionReport(string sessionToken, WcfQueryDetails queryDetails);

        /// <summary>
        /// This method gets the count of connection report consistant with the filter provided. Used for pagination
        /// </summary>
        /// <param name="sessionToken">The session token</param>
        /// <param name="queryDetails">Query criteria will be applied (for obtaining number of records)</param>
        /// <returns>Number of consistant records</returns>
        [OperationContract]
        int GetSubscriptionsCountForConnectionReport(string sessionToken, WcfQueryDetails queryDetails);

        #endregion

        #region Dashboard Method

        /// <summary>
        /// Checks if any User exists with the supplied User name.
        /// </summary>
        /// <param name="userName">The user name.</param>
        /// <returns>True if user with supplied name exists in DB</returns>
        [OperationContract]
        bool DoesUserExists(string userName);

        /// <summary>
        /// Checks if the user with the given user name uses a hardware with the specific GPUID1.
        /// </summary>
        /// <param name="gpuId1">The user GPUID1</param>
        /// <param name="userName">user name</param>
        /// <returns>True, if the user has user with given GPUID 1</returns>
        [OperationContract]
        bool DoesUserExistsWithGPUID1(string gpuId1, string userName);
        /// <summary>
        /// Takes the top most individually subscribed articles for the user sales organization.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="takeCount">The take count.</param>
        /// <returns>Ordered list of the subscribed service package and its subscriber count [tuples]</returns>
        [OperationContract]
        IList<Tuple<string, int>> GetTopMostlySubscribedArticles(string sessionToken, int takeCount);

        /// <summary>
        /// Gets the LiveView permissions for the logged in user and its child users, based on the user's 
        /// XPPrivateCloudFrontend subscription and its config properties
        /// </summary>
        /// <param name="sessionToken">The session token</param>
        /// <returns>LiveView permissions</returns>
        [OperationContract]
        LiveViewPermissions GetLiveViewPermissions(string sessionToken);

        #endregion

        #region Individual Subscription Management

        /// <summary>
        /// Deletes the individual subscription.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="servicePackageId">The service package id.</param>
        /// <returns>True, if the individual subscription is deleted.</returns>
        [OperationContract]
        bool DeleteIndividualSubscription(int servicePackageId, int userId, string sessionToken);

        /// <summary>
        /// Deletes all the subscription for the concrete user.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="userId">The user id.</param>
        /// <returns>True, if the operation is successfull.</returns>
        [OperationContract]
        bool DeleteUserSubscriptions(int userId, string sessionToken);

        /// <summary>
        /// Makes the subscription expire.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="servicePackageId">The service package id.</param>
        /// <returns>True, if the individual subscription is expired.</returns>
        [OperationContract]
        bool ExpireIndividualSubscription(int servicePackageId, int userId, string sessionToken);
        #endregion

        #region Group Subscription Management

        /// <summary>
        /// Deletes the group subscription by given subscription id
        /// </summary>
        /// <param name="subscriptionId">The subscription id</param>
        /// <returns>True, if successful</returns>
        [OperationContract]
        bool DeleteGroupSubscription(string subscriptionId, string sessionToken);

        #endregion

        #region Site Hide From User Interface

        /// <summary>
        /// Update the site with the value "HideFromUserInterface".
        /// </summary>
        /// <param name="sessionToken">The session token</param>
        /// <param name="sitesToUpdate">List of sites.</param>
        /// <returns>True, if the site is updated correctly.</returns>
        /// <exception cref="ERModelValidationException">The site name is invalid</exception>
        [OperationContract]
        bool UpdateSiteHideFromUserInterface(string sessionToken, IList<SiteEditUIDto> sitesToUpdate);

        #endregion

        #region Download Limit

        /// <summary>
        /// Gets a list of days with DownloadLimitConfigurationKpi information, for a certain time period.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns>A collection of KPI of type X for the given date range</returns>
        [OperationContract]
        KpiCollection GetKpis(string sessionToken, DateTime startDate, DateTime endDate);

        #endregion

        /// <summary>
        /// Checks the packages existance of the selected DistributionChannel.If not available, gets the packages which are not in DistributionChannel.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="distributionChannelId">The DistributionChannelId</param>
        /// <param name="packages">Packages list</param>
        /// <returns>Not available packages</returns>
        [OperationContract]
        string CheckPackagesInDc(string sessionToken, int[] packages, int distributionChannelId);

        #region SoldToCompany

        /// <summary>
        /// Gets the Sale to c ompanies.
        /// </summary>
        /// <param name="distributionChannelId">The distribution channel id.</param>
        /// <param name="wcfQueryDetails">The WCF query details.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Sold to companies dto object</returns>
        [OperationContract]
        SoldToCompanyDto GetSoldToCompanies(int distributionChannelId, WcfQueryDetails wcfQueryDetails, string sessionToken);

        #endregion

        #region XPOS Methods
        /// <summary>
        /// Interface for xpos to call ConsumeCounted of a sales org.
        /// </summary>
        /// <param name="featuresCountRequested">The feature count requested</param>
        /// <param name="acceptAsUsedEvenForFailure">flag if DA is used even for failure</param>
        /// <returns>The results of consuming Dos/Da</returns>
        [OperationContract]
        ConsumeSitesResult XposSitesConsumeCounted(int featuresCountRequested, bool acceptAsUsedEvenForFailure, bool doLicenseRefresh);

        /// <summary>
        /// Writes the activity to change the repository path
        /// </summary>
        /// <param name="oldPath"></param>
        /// <param name="newPath"></param>
        /// <param name="ipNumber"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        void XposWriteChangeRepositoryPath(string oldPath, string newPath, string ipNumber, string sessionToken);

        /// <summary>
        /// Writes the activity to change the retention days
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="ipNumber"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        void XposWriteChangeRetentionDays(int oldValue, int newValue, string ipNumber, string sessionToken);

        /// <summary>
        /// Writes retention days change
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        void XposRetentionDaysChange(int oldValue, int newValue, string ipNumber, string retentionType, string sessionToken);

        /// <summary>
        /// Writes the activity to import antennas
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        void XposWriteAntennaImport(string fileName, string sessionToken);

        /// <summary>
        /// Writes coord system file upload activity
        /// </summary>
        /// <param name="noOfRecords"></param>
        /// <param name="fileName"></param>
        /// <param name="ipNumber"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        void XposCoordinateSystemFileUploadLocal(int noOfRecords, string fileName, string ipNumber, string sessionToken);

        /// <summary>
        /// Writes coord system file deleted activity
        /// </summary>
        /// <param name="coordinateSystemName"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        void XposCoordinateSystemDeleted(string coordinateSystemName, string sessionToken);

        /// <summary>
        /// Writes the activity to change the cutoff angle
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        void XposCoordinateComputationCutoffAngle(double oldValue, double newValue, string sessionToken);

        /// <summary>
        /// Writes the activity to change the max uploaded files in bytes
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        void XposCoordinateComputationMaxUploadedFilesSizeInBytes(int oldValue, int newValue, string sessionToken);

        /// <summary>
        /// Writes the activity to change the keep project files
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        void XposCoordinateComputationKeepProjectFiles(bool oldValue, bool newValue, string sessionToken);

        /// <summary>
        /// Writes the activity to change the disable satellite
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        void XposCoordinateComputationDisableSatellite(string oldValue, string newValue, string sessionToken);
        /// <summary>
        /// Writes the activity to change the satellite system
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        void XposCoordinateComputationSatelliteSystem(string oldValue, string newValue, string sessionToken);

        /// <summary>
        /// Starts data consolidation
        /// </summary>
        /// <param name="sessionToken">The sales org valid session token</param>
        /// <param name="consolidationInfo">The consolidation specifications</param>
        /// <returns>FeedbackPackage with calculation results</returns>
        [OperationContract]
        ConsolidationResult ConsolidateData(string sessionToken, ConsolidationInfo consolidationInfo);

        /// <summary>
        /// Used to get the total no. of connections for a username excluding the connections from X-Pro.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="username">the user name.</param>
        /// <returns>int</returns>
        [OperationContract]
        RoverConnectionQueryResponse GetRoverConnectionsForUser(string sessionToken, string username, RoverConnectionQueryRequest request);

        /// <summary>
        /// The method allows SBC clients set a bunch of user-level XPOS-specific configuration values. The method is a PUT request allowing
        /// batch-updating of settings
        /// </summary>
        /// <param name="sessionToken">The session token</param>
        /// <param name="settings">Dictionary of settings to be updated</param>
        [OperationContract]
        void SetUserAppSettings(string sessionToken, IDictionary<string, string> settings);

        /// <summary>
        /// Updates isRequired field for FrontendApiFeature
        /// </summary>
        /// <param name="isRequired">value which is going to be set</param>
        /// <param name="fromResolve">call is form resolve or disable overconsumption</param>
        /// <param name="sessionToken">The session token</param>
        /// <returns>True on succes</returns>
        [OperationContract]
        bool UpdateFrontendApiFeature(bool isRequired, bool fromResolve, string sessionToken);

        /// <summary>
        /// Gets the user-related configuration by calling SBC
        /// </summary>
        /// <param name="sessionToken">REST session token</param>
        /// <param name="keys">String encoded JSON attribute keys</param>
        /// <returns>Dictionary of KeyValuePairs from user-specific XPOS configuration settings</returns>
        [OperationContract]
        IDictionary<string, string> GetUserAppSettings(string sessionToken, string[] keys = null);

        /// <summary>
        /// Used to get the no. of connections summary for a username.
        /// </summary>
        /// <param name="sessionToken">the session token.</param>
        /// <param name="username">The user name</param>
        /// <param name="request">the filters used to query the no. of connections</param>
        /// <returns>RoverConnectionQuerySummaryResponse</returns>
        [OperationContract]
        IEnumerable<RoverConnectionQuerySummaryResponseDay> GetRoverConnectionSummaryForUser(string sessionToken, string username, RoverConnectionQuerySummaryRequest request);

        /// <summary>
        /// Used to get the Rover connection event types
        /// </summary>
        /// <param name="sessionToken">the session token.</param>
        /// <returns>The connection event types</returns>
        [OperationContract]
        IList<RoverConnectionEventType> GetRoverConnectionEventTypes(string sessionToken);

        #endregion

        /// <summary>
        /// Gets the service packages by product id.
        /// </summary>
        /// <param name="productId">The product id.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Service page subscribed by products.</returns>
        [OperationContract]
        ServicePackagesOfProduct GetServicePackagesByProductId(int productId, WcfQueryDetails queryDetails, string sessionToken);

        /// <summary>
        /// Gets the only service packages by product id without ProductServicePackage and Subscriptions (for EDAC)
        /// </summary>
        /// <param name="productId">The product id.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Service packages by products.</returns>
        [OperationContract]
        IList<ServicePackageIndexDto> GetOnlyServicePackagesByProductId(int productId, string sessionToken);

        /// <summary>
        /// Gets the service packages by a list of IDs from SBC
        /// </summary>
        /// <param name="sessionToken">The session token</param>
        /// <param name="packageIds">The packages desired</param>
        /// <returns>List of service packages; no privilleges check is done</returns>
        [OperationContract]
        IList<ServicePackageIndexDto> GetServicePackagesByIds(IList<int> packageIds, string sessionToken);

        /// <summary>
        /// Gets the services package by articleNumber 
        /// </summary>
        /// <param name="articleNumber">The article number.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Requested service package.</returns>
        [OperationContract]
        ServicePackageIndexDto GetServicePackageByArticleNumber(string articleNumber, string sessionToken);

        /// <summary>
        /// Gets the service package by name 
        /// </summary>
        /// <param name="name">Name of the service package.</param>
        /// <param name="sessionToken">The session token.</param>
        /// <returns>Requested service package.</returns>
        [OperationContract]
        ServicePackageIndexDto GetServicePackageByName(string name, string sessionToken);

        /// <summary>
        /// Checks if the current network server is reachable from Business Center.
        /// </summary>
        /// <param name="sessionToken">Session token</param>
        /// <param name="hostname">Hostname of the network server</param>
        /// <returns>Result of the connectivity check</returns>
        [OperationContract]
        XposConnectivityResult CheckXposConnection(string sessionToken, string hostname);

        /// <summary>
        /// Gets the network server's public and private (empty for backward compatibility) hostname (the one set up in system panel) if it has this interface defined in
        /// its Distribution Channel properties
        /// </summary>
        /// <param name="sessionToken">Session token</param>
        /// <returns>Network's public and private autoconfig hostname tuple, in that order</returns>
        [OperationContract]
        (string, string) GetXposPublicAndPrivateAutoconfigHostname(string sessionToken);

        /// <summary>
        /// Gets all server's public URL's (if they have "st" flag that follows the official Central Server compliant
        /// encoding with "flags" URL fragment/hash)
        /// </summary>
        [OperationContract]
        string[] GetXposPublicUrls();

        /// <summary>
        /// Method for getting the sbc logo response to show branding settings on ergonimics frontend
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="companyName"></param>
        /// <param name="useHiRes"></param>
        [OperationContract]
        SbcLogoResult GetSbcLogo(string sessionToken, string companyName, bool useHiRes);

        /// <summary>
        /// Gets details for user
        /// </summary>
        /// <param name="sessionToken"></param>
        [OperationContract]
        XposUserDetails GetXposUserDetails(string sessionToken);

        /// <summary>
        /// Updates the XposFeatures availability
        /// </summary>
        /// <param name="isComputationRequired"></param>
        /// <param name="isRinexRequired"></param>
        /// <param name="isTransformationRequired"></param>
        /// <param name="isVRinexRequired"></param>
        /// <param name="rinexDataAvailabilityChartsAccess"></param>
        /// <param name="enableQCIntegration">True - Resets RinexDataAvailabilityChartsAccess to None, else keeps the value (null, not set is still a value)</param>
        /// <param name="sessionToken">Session token</param>
        [OperationContract]
        UpdateXposFeaturesResult UpdateXposFeatures(bool isComputationRequired, bool isRinexRequired, bool isTransformationRequired, bool isVRinexRequired, 
                                                    RinexDataAvailabilityChartsAccess rinexDataAvailabilityChartsAccess, bool enableQCIntegration, string sessionToken);

        /// <summary>
        /// Disables the Xpos Features
        /// </summary>
        /// <param name="disableComputation"></param>
        /// <param name="disableRinex"></param>
        /// <param name="disableTransformation"></param>
        /// <param name="disableVRinex"></param>
        /// <param name="disableQC"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        UpdateXposFeaturesResult DisableXposFeatures(bool disableComputation, bool disableRinex, bool disableTransformation, bool disableVRinex, bool disableQC, 
                                                     string sessionToken);

        /// <summary>
        /// Resolves the Xpos Features
        /// </summary>
        /// <param name="resolveComputation"></param>
        /// <param name="resolveRinex"></param>
        /// <param name="resolveTransformation"></param>
        /// <param name="resolveVRinex"></param>
        /// <param name="resolveQC"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        UpdateXposFeaturesResult ResolveXposFeatures(bool resolveComputation, bool resolveRinex, bool resolveTransformation, bool resolveVRinex, bool resolveQC,
                                                     string sessionToken);

        /// <summary>
        /// Start the xpos session
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="clientInfo"></param>
        [OperationContract]
        bool StartXposSession(string sessionToken, XposClientInfo clientInfo);

        /// <summary>
        /// Verifies the signed API externally-delivered token validity
        /// </summary>
        /// <param name="sessionToken">Network server session token</param>
        /// <param name="apiToken">API token that came from SNrover via CIDP</param>
        [OperationContract]
        bool VerifyXposApiTokenValidity(string sessionToken, string apiToken);

        #region SystemPanel

        /// <summary>
        /// The caller states whether its own connection is secure. The service gets this only as
        /// this flag.
        /// </summary>
        [OperationContract]
        SystemPanelInfo GetSystemPanelInfo(string sessionToken, bool isSecureConnection);

        /// <summary>
        /// updates the live view license details
        /// </summary>
        /// <param name="statusInfo"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        void UpdateSystemPanelLiveViewDetailsForSite(LiveViewSiteStatusUpdateInfo statusInfo, string sessionToken);

        /// <summary>
        /// Remove the live view license details
        /// </summary>
        /// <param name="statusInfo"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        void RemoveSystemPanelLiveViewDetailsForSite(LiveViewSiteStatusUpdateInfo statusInfo, string sessionToken);

        /// <summary>
        /// updates the live view license details for muliple sites
        /// </summary>
        /// <param name="statusInfo"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        void UpdateSystemPanelLiveViewDetailsForSites(LiveViewSiteStatusUpdateInfo[] statusInfo, string sessionToken);

        #endregion

        /// <summary>
        /// Checks whether the user has permissions to download detailed connection log.
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="id"></param>
        [OperationContract]
        bool HasAccessToDetailedConnectionLogXml(string id, string sessionToken);

        /// <summary>
        /// Renews subscription by user
        /// </summary>
        [OperationContract]
        void RenewSubscriptionByUser(string subscriptionId, string sessionToken);

        /// <summary>
        /// Gets the email address of all the operator users.
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <returns>The email address of all operator users.</returns>
        [OperationContract]
        IList<string> GetAllOperatorEmailAddress(string sessionToken);

        /// <summary>
        /// This method will retrieve list of operator mail address from the database and convert that into the
        /// array of string. It is based on IP wise ACL rules, because DCID is taken from the App.config file of specific server.
        /// </summary>
        /// <returns>Return array of operators email id</returns>
        [OperationContract]
        IList<string> GetAllOperatorEmails(string sessionToken);

        /// <summary>
        /// Xpos-facing method indicating that a coordinate computation has finished
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="requestTime"></param>
        /// <param name="successful"></param>
        [OperationContract]
        bool CoordinateComputationFinished(int userId, DateTime requestTime, bool successful, bool sendNotification);

        /// <summary>
        /// Xpos-facing method indicating that a coordinate transformation has finished 
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="requestTime"></param>
        /// <param name="successful">if False, email is sent to the user to conduct a site calibration</param>
        [OperationContract]
        bool CoordinateTransformationFinished(int userId, DateTime requestTime, bool successful, bool sendNotification);

        /// <summary>
        /// Xpos-facing method indicating that a rinex export has finished 
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="requestTime"></param>
        [OperationContract]
        bool RinexRequestFinished(XposRinexRequestType requestType, int userId, DateTime requestTime, bool successful, bool sendNotification, ulong actualEpochs);

        /// <summary>
        /// Gets the SMTP/LDAP server status and connection information
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="updateSettings"></param>
        [OperationContract]
        ExternalSourceConnStatus GetExternalServerConnectionStatus(string sessionToken, bool updateSettings);

        /// <summary>
        /// Uploads SAP Inconsistency
        /// </summary>
        /// <param name="fileContent"></param>
        [OperationContract]
        SapInconsistencyResult UploadSapInconsistency(string sessionToken, byte[] fileContent);

        /// <summary>
        /// No session token is taken, so this can be called before sign-in.
        /// </summary>
        [OperationContract]
        bool IsFrontendApiEnabled();

        /// <summary>
        /// Get the registered Smart rover connections.
        /// </summary>
        /// <param name="servicePackageId"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        IList<SmartRoverDto> GetSmartRoversForArticle(int servicePackageId, string sessionToken);

        /// <summary>
        /// Update the smart rover connections
        /// </summary>
        /// <param name="servicePackageId"></param>
        /// <param name="smartRoverCertificates"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        bool UpdateSmartRovers(int servicePackageId, List<byte[]> smartRoverCertificates, string sessionToken);



        /// <summary>
        /// Validate the smart rover certificate
        /// </summary>
        /// <param name="certificate"></param>
        [OperationContract]
        SmartRoverCertificateValidationResultDto ValidateSmartRoverCertificate(byte[] certificate, string sessionToken);

        /// <summary>
        /// Changes the credential alias and description of the given credential
        /// </summary>
        /// <param name="user">The credential</param>
        [OperationContract]
        void ModifyCredential(CredentialEditDto user, string sessionToken);

        /// <summary>
        /// This web method return proxy connection id
        /// </summary>
        [OperationContract]
        string GetProxyConnectionId();        
        

        /// <summary>
        /// Migrates users from eTrakker to EnterpriseConsumer (Enterprise Site Map)
        /// </summary>
        /// <param name="users"></param>
        /// <param name="esOwnerId"></param>
        /// <param name="servicePackageId"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        void MigrateUsersToEnterpriseConsumer(int[] users, int esOwnerId, int servicePackageId, string sessionToken);

        /// <summary>
        /// The read takes no session token, while the changes below do.
        /// </summary>
        [OperationContract]
        CustomMenus GetAllCustomMenus(WcfQueryDetails queryDetails);

        /// <summary>
        /// This deletes by menu id. The caller's rights come from sessionToken.
        /// </summary>
        [OperationContract]
        void DeleteCustomMenu(int menuId, string sessionToken);

        /// <summary>
        /// This returns the id of the saved menu.
        /// </summary>
        [OperationContract]
        int SaveCustomMenu(CustomMenuModel model, string sessionToken);

        /// <summary>
        /// isBelowTarget chooses the side of the move. Unlike MoveMobileWebSite, no target id is
        /// passed.
        /// </summary>
        [OperationContract]
        bool MoveCustomMenu(int menuId, bool isBelowTarget, string sessionToken);

        /// <summary>
        /// This loads a single menu by its id for the caller in sessionToken.
        /// </summary>
        [OperationContract]
        CustomMenuInfo GetCustomMenuById(int menuId, string sessionToken);

        /// <summary>
        /// This takes user ids and returns an array of ids.
        /// </summary>
        [OperationContract]
        int[] XposValidateUsers(int[] users, string sessionToken);

        /// <summary>
        /// Validate the native Rover user expiry date
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="sessionToken"></param>
        [OperationContract]
        QuotaInfo XposGetQuotaInfo(int userId, string sessionToken);

        /// <summary>
        /// Claims a single subscription
        /// </summary>
        /// <param name="claimRequest">The claim request from client</param>
        /// <param name="sessionToken">The session token</param>
        /// <returns>Claim result</returns>
        [OperationContract]
        SubscriptionClaimResult ClaimSubscription(SubscriptionClaimRequest claimRequest, string sessionToken);

        /// <summary>
        /// No session token is passed, because this call is what yields a sign-in result for a
        /// single sign-on user.
        /// </summary>
        [OperationContract]
        UserLoginResultOK LoginOrCreateSsoUser(CreateUserFromSsoDTO userInfo);

        /// <summary>
        /// This takes no session token. The tokens to store travel in the DTO.
        /// </summary>
        [OperationContract]
        void UpdateSsoTokens(SsoTokensDto ssoTokensDto);

        /// <summary>
        /// This returns every stored token set and takes no session token.
        /// </summary>
        [OperationContract]
        IList<SsoTokensDto> GetSsoTokens();

        /// <summary>
        /// This reads the single sign-on configuration without a session.
        /// </summary>
        [OperationContract]
        SsoConfiguration GetSsoConfiguration();

        /// <summary>
        /// With no session token, the acting user is passed explicitly as createdByUserId.
        /// </summary>
        [OperationContract]
        void UpdateSsoConfiguration(SsoConfiguration ssoConfiguration, int createdByUserId);

        #region Bulk Action

        /// <summary>
        /// This returns one response per handled item in a list rather than a single success flag,
        /// so a partial outcome can be reported.
        /// </summary>
        [OperationContract]
        IList<BulkActionResponseDto> SubscriptionBulkAction(string sessionToken, BulkActionRequestDto subscriptionBulkActionRequest);

        /// <summary>
        /// Gets the products by credential id.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="queryDetails"> The query details</param>
        /// <returns>List of service page subscribed by products.</returns>
        [OperationContract]
        MultipleResult<Product> GetProductsByCredentialId(WcfQueryDetails queryDetails, string sessionToken);

        #endregion

        /// <summary>
        /// Used to check  whether a region name already exists
        /// </summary>
        /// <param name="sessionToken">session token</param>
        /// <param name="region">region object</param>
        /// <returns>true, if region name exists</returns>
        [OperationContract]
        bool DoesRegionAlreadyExist(string sessionToken, Region region); 
        #region FCS Background processing
        /// <summary>
        /// Method will cancel operations if those operations are in PendingFireAndForget state
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="operationIds"></param>
        [OperationContract]
        bool CancelBackgroundOperations(string sessionToken, Guid [] operationIds);

        #endregion
    }

}
