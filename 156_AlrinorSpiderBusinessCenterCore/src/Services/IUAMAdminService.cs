/*
 * Declares one administration service interface, also inheriting IUAMAdminNotify, covering users,
 * groups, subscriptions, service packages, products, regions, sites, dealers, distribution
 * channels, themes, connection reports, mobile sites and Xpos callbacks. Access data lives only in
 * attributes: ValidateSBCRoles on the interface, an SBCRoles privilege list on each method, and on
 * a few parameters a second list through SBCRolesUserId or SBCRolesCredentialId. Most calls carry
 * the caller's session as a sessionToken string, but it sits first in some signatures and last in
 * others, so callers must check each one. Some calls take no session token and are identified only
 * by other arguments, such as a service password, a login object or an activation token.
 */
using Alrinor.Spider.BusinessCenter.Core.Helpers;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// Privilege data is spread across this interface marker, each method's SBCRoles list and some
    /// parameter-level lists, so changing who may reach a member can mean editing more than one
    /// attribute.
    /// </summary>
    [ValidateSBCRoles]
    public interface IUAMAdminService : IUAMAdminNotify
    {
        #region Authentication

        /// <summary>
        /// Takes only the token string, and its SBCRoles list, like the expiration check below,
        /// names no privilege.
        /// </summary>
        [SBCRoles]
        bool VerifySessionTokenValidity(string sessionToken);

        /// <summary>
        /// The nullable bool has three outcomes, so callers must handle null on its own: it fails
        /// an `== true` test and passes a `!= true` test, and neither test tells it apart from one
        /// of the other results.
        /// </summary>
        [SBCRoles]
        bool? VerifySessionTokenExpiration(string sessionToken);

        #endregion

        #region Users
        /// <summary>
        /// GetUsers, GetUsersByNames, GetUserByName, GetUsersByEmail, GetRoverCredentials,
        /// GetUsersFast and GetUsersByIds all carry this same five-privilege list, so editing one
        /// list without the others gives these reads different callers.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        MultipleResult<User> GetUsers(string sessionToken, QueryDetails queryDetails, bool ignoreCount);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        IList<User> GetUsersByNames(string sessionToken, string[] names);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        User GetUserByName(string sessionToken, string userName);

        /// <summary>
        /// Takes only the SSO DTO, with no session token, and returns UserLoginResultOK instead of
        /// the UserLoginResultBase that Login and RestoreUserSession return.
        /// </summary>
        [SBCRoles]
        UserLoginResultOK LoginOrCreateSsoUser(CreateUserFromSsoDTO userInfo);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        IList<User> GetUsersByEmail(string sessionToken, string email);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        RoverCredentialQueryResult GetRoverCredentials(string sessionToken, QueryDetails queryDetails);

        /// <summary>
        /// Same session-and-query arguments as GetUsers, but rows come back as UserIndexDto inside
        /// MultipleResult rather than full User objects, and there is no ignoreCount flag.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        MultipleResult<UserIndexDto> GetUsersFast(string sessionToken, QueryDetails queryDetails);

        /// <summary>
        /// Leaves out SupportViewer and DealerAdministrator, unlike the neighbouring user reads,
        /// and adds an ownerId; MigrateUsersToEnterpriseConsumer further down carries the same
        /// three-privilege list.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        UserESMigrationResult GetUsersForESMigration(string sessionToken, QueryDetails queryDetails, int ownerId);


        /// <summary>
        /// QueryDetails comes before sessionToken here, the reverse of GetUsers; the two types
        /// differ, so a swapped call fails to compile rather than passing the wrong value.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        OverConsumptionResult GetUsersOverConsumption(QueryDetails queryDetails, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        IList<User> GetUsersByIds(string sessionToken, List<int> userIds);

        /// <summary>
        /// The method list omits User and EnterpriseConsumer, which appear only in the
        /// SBCRolesUserId attribute on userId, so the set of callers for a single user read is
        /// split across two attributes.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        User GetUser([SBCRolesUserId(UserPrivileges.User, UserPrivileges.EnterpriseConsumer)] int userId, string sessionToken);

        /// <summary>
        /// Takes a userId like GetUser, but its SBCRoles list is empty and the userId parameter
        /// carries no attribute of its own.
        /// </summary>
        [SBCRoles]
        UserMapsResult GetUserMaps(int userId, string sessionToken);

        /// <summary>
        /// Argument order is name then token; the three-privilege list matches the region reads
        /// rather than the user reads above.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        Credential GetCredentialByName(string name, string sessionToken);

        /// <summary>
        /// Returns an int and leaves SupportViewer out of its list, so that privilege alone does
        /// not reach this call.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        int AddUser(User user, string sessionToken);

        /// <summary>
        /// Also returns an int like AddUser, but takes only the User, with no session token and no
        /// privilege named.
        /// </summary>
        [SBCRoles]
        int RegisterNewUser(User user);

        /// <summary>
        /// Four privileges sit on the method and SupportViewer and User sit on the user parameter.
        /// Subscription edits travel as SubscriptionEditDto items and renewals as plain strings, in
        /// two separate lists.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        void ModifyUser([SBCRolesUserId(UserPrivileges.SupportViewer, UserPrivileges.User)] User user, IList<SubscriptionEditDto> modifiedSubscriptionsList, IList<string> renewedSubscriptionsList,
            string sessionToken);

        /// <summary>
        /// Token first, then the language string; the SBCRoles list names no privilege.
        /// </summary>
        [SBCRoles]
        void ChangeCurrentLanguage(string sessionToken, string language);

        /// <summary>
        /// Keyed by a credential id, not a user id; SBCRolesCredentialId adds SupportViewer,
        /// DealerAdministrator and User to the three privileges on the method.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        void UpdateUserPreferences([SBCRolesCredentialId(UserPrivileges.SupportViewer, UserPrivileges.DealerAdministrator, UserPrivileges.User)] int credentialId, UserPreferenceDto userPreferences, string sessionToken);

        /// <summary>
        /// Returns a bool and shares the three-privilege method list of UpdateUserPreferences, but
        /// has no parameter-level list.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        bool ModifyUserGnss(int userId, UserGnss gnss, string sessionToken);

        /// <summary>
        /// Token first, then companyName and the useHiRes flag that selects between two picture
        /// resolutions by name.
        /// </summary>
        [SBCRoles]
        SbcLogoResult GetSbcLogo(string sessionToken, string companyName, bool useHiRes);

        /// <summary>
        /// Takes only the token and returns the Xpos user details type; no privilege is named.
        /// </summary>
        [SBCRoles]
        XposUserDetails GetXposUserDetails(string sessionToken);

        /// <summary>
        /// Narrower than ModifyUser at method level, MasterAdmin and Operator only, with the same
        /// SupportViewer and User list on the user parameter and no subscription lists.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.Operator)]
        void ModifyUserAndNotifyAdmin([SBCRolesUserId(UserPrivileges.SupportViewer, UserPrivileges.User)] User user, string sessionToken);

        /// <summary>
        /// DeleteUser reports a bool for one id, while UnlockUsers below takes an int array and
        /// returns nothing, so per-user outcomes are not visible through its return value.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        bool DeleteUser(int userId, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        void UnlockUsers(int[] users, string sessionToken);

        /// <summary>
        /// Unlike UnlockUsers, Operator is not listed; resetMaxConnOnly is the one flag beyond the
        /// id array and token.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator)]
        void ResolveOverconsumptionUsers(int[] users, bool resetMaxConnOnly, string sessionToken);

        /// <summary>
        /// Takes only the activation string; System.Tuple has no element names, so callers read
        /// Item1 for the bool and Item2 for the string.
        /// </summary>
        [SBCRoles]
        Tuple<bool, string> ActivateUser(string activationToken);

        /// <summary>
        /// userId is nullable, so null and 0 are two distinct values a caller can send alongside
        /// email and userName.
        /// </summary>
        [SBCRoles]
        bool ForgottenPassword(string email, string userName, int? userId);

        /// <summary>
        /// Takes its own token string and a password, with no sessionToken parameter and no
        /// privilege named.
        /// </summary>
        [SBCRoles]
        PasswordResetResult RecoverPassword(string token, string plainPassword);

        /// <summary>
        /// Login and RestoreUserSession share the UserLogin input and UserLoginResultBase result;
        /// Login also carries UsedByXpos, which RestoreUserSession does not.
        /// </summary>
        [SBCRoles]
        [UsedByXpos]
        UserLoginResultBase Login(UserLogin login);

        /// <summary>
        /// Same signature as Login, so only the method chosen tells the two requests apart.
        /// </summary>
        [SBCRoles]
        UserLoginResultBase RestoreUserSession(UserLogin login);


        /// <summary>
        /// Takes only the token and returns nothing, so a caller sees no result for an unknown
        /// token through the return type.
        /// </summary>
        [SBCRoles]
        [UsedByXpos]
        void Logout(string sessionToken);

        /// <summary>
        /// The public read takes no token and names no privilege; the admin read and all three
        /// write calls below require MasterAdmin and a token.
        /// </summary>
        [SBCRoles]
        IList<UserContactFormEntry> GetUserContactFormEntries();

        [SBCRoles(UserPrivileges.MasterAdmin)]
        IList<UserContactFormEntry> GetUserContactFormEntriesForAdmin(string sessionToken);

        /// <summary>
        /// Add, delete and modify each take the token last; delete identifies the entry by int id,
        /// the other two by the whole entry object.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin)]
        void AddUserContactFormEntry(UserContactFormEntry entry, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin)]
        void DeleteUserContactFormEntry(int entryId, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin)]
        void ModifyUserContactFormEntry(UserContactFormEntry entry, string sessionToken);

        /// <summary>
        /// Group add, modify and delete share four privileges and leave out SupportViewer; only
        /// AddUserGroup returns a value, an int.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        int AddUserGroup(UserGroupDto group, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        void ModifyUserGroup(UserGroupDto group, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        void DeleteUserGroup(int groupId, string sessionToken);
        #endregion

        #region CentralServerManager

        /// <summary>
        /// Both checks share three privileges and return a bool; CheckReportingApi takes a
        /// reportingApi string, while CheckBackendApi takes only the token.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        bool CheckBackendApi(string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        bool CheckReportingApi(string reportingApi, string sessionToken);

        #endregion

        #region ConnectionInfo

        /// <summary>
        /// Takes QueryDetails and the ReportAggregateInput together, whereas
        /// GetConnectionSearchEntries below takes only the aggregate input.
        /// </summary>
        [SBCRoles]
        ConnectionsQueryResult GetConnections(string sessionToken, QueryDetails queryDetails, ReportAggregateInput inputQuery);

        [SBCRoles]
        ConnectionSearchEntriesQueryResult GetConnectionSearchEntries(string sessionToken, ReportAggregateInput inputQuery);

        /// <summary>
        /// Begin takes the report input and returns ConnectionsStreamingResult; GetChunk and Cancel
        /// then identify the stream by a Guid sessionId that is separate from the string session
        /// token, and both must be sent on every call.
        /// </summary>
        [SBCRoles]
        ConnectionsStreamingResult StreamingConnectionsBegin(string sessionToken, ReportAggregateInput inputQuery);

        /// <summary>
        /// bufferSize is chosen on each chunk call rather than fixed at Begin, so consecutive calls
        /// may ask for different amounts.
        /// </summary>
        [SBCRoles]
        ConnectionsChunkResult StreamingConnectionsGetChunk(string sessionToken, Guid sessionId, int bufferSize);

        /// <summary>
        /// Cancel returns a string rather than a bool or nothing, and takes the same token and Guid
        /// pair as GetChunk.
        /// </summary>
        [SBCRoles]
        string StreamingConnectionsCancel(string sessionToken, Guid sessionId);

        /// <summary>
        /// The Main and Kpis reports take the same two arguments in the same order, input first and
        /// token last, the reverse of GetConnections.
        /// </summary>
        [SBCRoles]
        GetDetailedConnectionLogReportMainResponse GetGeneralConnectionLogReportMain(
            ReportAggregateInput inputQuery,
            string sessionToken);

        [SBCRoles]
        GetDetailedConnectionLogReportKpisResponse GetGeneralConnectionLogReportKpis(
            ReportAggregateInput inputQuery,
            string sessionToken);

        /// <summary>
        /// Returns a Stream, which implements IDisposable. HasAccessToDetailedConnectionLogXml
        /// further down takes a string id and token in the same shape and returns a bool.
        /// </summary>
        [SBCRoles]
        Stream GetDetailedConnectionLogXml(string connectionId, string sessionToken);

        #endregion

        #region Region

        /// <summary>
        /// GetRegion and GetRegionInMemory have identical signatures and privilege lists, so only
        /// the method chosen distinguishes them.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        Region GetRegion(int id, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        Region GetRegionInMemory(int id, string sessionToken);

        /// <summary>
        /// Both polygon and regional-restriction reads take only the token and name no privilege.
        /// </summary>
        [SBCRoles]
        IList<Region> GetRegionsWithPolygons(string sessionToken);

        [SBCRoles]
        IList<Region> GetRegionsWithRegionalRestriction(string sessionToken);

        /// <summary>
        /// GetRegions lists three privileges, while GetRegionsInMemory directly below has the same
        /// signature and an empty SBCRoles list.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        MultipleResult<Region> GetRegions(string sessionToken, QueryDetails queryDetails);

        [SBCRoles]
        MultipleResult<Region> GetRegionsInMemory(string sessionToken, QueryDetails queryDetails);


        /// <summary>
        /// Restricted to MasterAdmin and Operator, leaving out the SupportViewer that GetRegion
        /// allows.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.Operator)]
        Region GetRegionByName(string regionName, string sessionToken);

        /// <summary>
        /// Takes an int array of region ids before the token and names no privilege.
        /// </summary>
        [SBCRoles]
        IList<Region> GetRegionsWithPolygonsByIds(int[] regionIds, string sessionToken);

        /// <summary>
        /// All three region writes allow only MasterAdmin and Operator; AddRegion returns an int,
        /// and DoesRegionAlreadyExist at the end of the interface takes a whole Region with no
        /// privilege named.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.Operator)]
        int AddRegion(Region region, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.Operator)]
        void ModifyRegion(Region region, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.Operator)]
        void DeleteRegion(int regionId, string sessionToken);
        #endregion

        #region Products

        /// <summary>
        /// Five privileges, with the same list on GetProductById below.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        MultipleResult<Product> GetProducts(string sessionToken, QueryDetails queryDetails);
        /// <summary>
        /// onlyThisType is nullable, so a caller can send null as well as any ProductType value.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        Product GetProductById(string sessionToken, int productId, ProductType? onlyThisType);

        /// <summary>
        /// Returns int?, so callers must handle a null result separately from any id.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        int? GetProductIdByNameAndHostname(string sessionToken, string productName, string networkServer);
        /// <summary>
        /// Returns a list of ProductType rather than a map from product id, so the signature does
        /// not tie each returned type to an input id.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        IList<ProductType> GetProductTypesFromProducts(string sessionToken, int[] productIds);
        /// <summary>
        /// Query and migrate both take hostnameOld then hostnameNew; both are strings, so a swapped
        /// pair still compiles and is passed as given.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin)]
        ProductMigrateCandidateResult GetMigrationProducts(string sessionToken, QueryDetails queryDetails, string hostnameOld, string hostnameNew);

        /// <summary>
        /// Returns nothing and, like the query above, allows only MasterAdmin.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin)]
        void MigrateProducts(string sessionToken, string hostnameOld, string hostnameNew);

        /// <summary>
        /// Returns a plain string array of host names; MasterAdmin only.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin)]
        string[] GetNetworkServerHostNames(string sessionToken);

		/// <summary>
		/// Product add, modify and delete are MasterAdmin only, and AddProduct returns nothing,
		/// unlike AddRegion.
		/// </summary>
		[SBCRoles(UserPrivileges.MasterAdmin)]
        void AddProduct(Product product, string sessionToken);


        [SBCRoles(UserPrivileges.MasterAdmin)]
        void ModifyProduct(Product product, string sessionToken);


        [SBCRoles(UserPrivileges.MasterAdmin)]
        void DeleteProduct(int productId, string sessionToken);
        #endregion

        #region ServicePackages

        /// <summary>
        /// Returns ServicePackageIndexDto rows inside MultipleResult under the five-privilege list
        /// used by the user reads.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        MultipleResult<ServicePackageIndexDto> GetServicePackages(string sessionToken, QueryDetails queryDetails);

        /// <summary>
        /// Gets all the published visible packages to Shop
        /// </summary>
        /// <returns>
        /// A list of ProductPackage: every element of the result should have IsVisibleInEcommerce == true 
        /// and CanBePurchased == true. Moreover, if servicePackage.expirationDate is != null then
        /// servicePackage.expirationDate > now.
        /// </returns>
        [SBCRoles]
        IList<PublishedServicePackageDto> GetPublishedServicePackagesToShop(string language);
		
		/// <summary>
		/// Takes no arguments and names no privilege.
		/// </summary>
		[SBCRoles]
        CentralServerConfig GetCentralServerConfig();

        /// <summary>
        /// Unlike the language-only shop read above, this takes a token and a nullable distribution
        /// channel id, so null is a value callers can send.
        /// </summary>
        [SBCRoles]
        IList<PublishedServicePackageDto> GetPublishedServicePackagesToShopForDC(string sessionToken, int? distributionChannelId, string language);

        /// <summary>
        /// Package id first, token last; the SBCRoles list is empty although writes on packages
        /// require MasterAdmin.
        /// </summary>
        [SBCRoles]
        ServicePackageIndexDto GetServicePackage(int servicePackageId, string sessionToken);

        /// <summary>
        /// Add takes a create DTO and returns an int, while Modify takes a separate edit DTO; all
        /// package writes are MasterAdmin only.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin)]
        int AddServicePackage(ServicePackageCreateDto servicePackage, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin)]
        void ModifyServicePackage(ServicePackageEditDto servicePackage, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin)]
        void DeleteServicePackage(int servicePackageId, string sessionToken);

        /// <summary>
        /// MasterAdmin-only bool check on one package id.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin)]
        bool PackageHasAnySubscription(int servicePackageId, string sessionToken);

        /// <summary>
        /// Takes only a nullable channel id, with no session token and no privilege named.
        /// </summary>
        [SBCRoles]
        bool HasAutoSubscriptionPackages(int? distributionChannelId);
        #endregion


        #region Central Server APIs

        /// <summary>
        /// This list form takes both a servicePassword and a sessionToken and requires MasterAdmin,
        /// while the Start, Set and End calls below take only servicePassword and serverCode and
        /// name no privilege.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin)]
        void SetSpiderProducts(string servicePassword, string serverCode, IList<SpiderProduct> products, string sessionToken);

        /// <summary>
        /// Start, SetSpiderProduct and End form a sequence by name; no handle passes between them,
        /// so the only arguments common to all three are servicePassword and serverCode.
        /// </summary>
        [SBCRoles]
        void StartSetSpiderProducts(string servicePassword, string serverCode);

        [SBCRoles]
        void SetSpiderProduct(string servicePassword, string serverCode, SpiderProduct product);

        [SBCRoles]
        void EndSetSpiderProducts(string servicePassword, string serverCode);

        /// <summary>
        /// Clusters arrive in one ClusterSynchronizationRequest, not through a Start, Set, End
        /// sequence like products and sites.
        /// </summary>
        [SBCRoles]
        void SetSpiderClusters(string servicePassword, string serverCode, ClusterSynchronizationRequest clusterSynchronizationRequestRequest);

        /// <summary>
        /// QueryDetails comes before the token; GetAllClusters below instead requires three
        /// privileges.
        /// </summary>
        [SBCRoles]
        IList<Site> GetAllSites(QueryDetails queryDetails, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        IList<Cluster> GetAllClusters(string sessionToken);

        /// <summary>
        /// Takes a DateTime ifModifiedSince and an int array of existing site ids alongside the
        /// token.
        /// </summary>
        [SBCRoles]
        IList<ModifiedSite> GetModifiedSites(DateTime ifModifiedSince, int[] existingSites, string sessionToken);

        /// <summary>
        /// No token and no privilege named.
        /// </summary>
        [SBCRoles]
        IList<Site> GetAllSitesForLoginPage();

        /// <summary>
        /// Same three-call pattern as products, each repeating servicePassword and serverCode;
        /// SetSingleSpiderSite below sends one site in a single call.
        /// </summary>
        [SBCRoles]
        void StartSetSpiderSites(string servicePassword, string serverCode);

        [SBCRoles]
        void SetSpiderSite(string servicePassword, string serverCode, Site site);

        [SBCRoles]
        void EndSetSpiderSites(string servicePassword, string serverCode);

        [SBCRoles]
        void SetSingleSpiderSite(string servicePassword, string serverCode, Site site);

        /// <summary>
        /// The only site call here that returns a result, SiteStatusUpdateResult.
        /// </summary>
        [SBCRoles]
        SiteStatusUpdateResult SetSpiderSiteState(string servicePassword, string serverCode, SiteState siteState);

        /// <summary>
        /// Takes only servicePassword; the variant below adds an out string, which the C# language
        /// requires the implementation to assign before returning normally.
        /// </summary>
        [SBCRoles]
        ServerStatusCode GetServerStatus(string servicePassword);

        [SBCRoles]
        ServerStatusCode GetServerStatusWithFrontendUrl(string servicePassword, out string frontendUrl);
        #endregion

        #region configuration

        /// <summary>
        /// Both configuration reads take no token; UpdateConfiguration requires MasterAdmin and
        /// takes the entity list.
        /// </summary>
        [SBCRoles]
        IList<ConfigurationEntity> GetConfiguration();

        /// <summary>
        /// Keys go in as a string array and values come back as an IDictionary of strings.
        /// </summary>
        [SBCRoles]
        IDictionary<string, string> GetConfigurations(string[] keys);

        [SBCRoles(UserPrivileges.MasterAdmin)]
        void UpdateConfiguration(IList<ConfigurationEntity> configuration, string sessionToken);

        /// <summary>
        /// Takes a list of frontend language strings and no token.
        /// </summary>
        [SBCRoles]
        IList<string> GetAvailableLanguages(IList<string> frontendLanguages);


        #endregion // configuration

        #region email
        /// <summary>
        /// The test mail allows MasterAdmin and Operator, mail to a user adds SupportViewer, and
        /// mail to operators names no privilege.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.Operator)]
        void SendTestEmail(string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        void SendEmailToUser(int userId, EmailContent email, string sessionToken);

        [SBCRoles]
        void SendEmailToSbcOperators(EmailContent email, string sessionToken);
        #endregion // email

        #region Authorization

        /// <summary>
        /// Takes only the request DTO, with no separate session token.
        /// </summary>
        [SBCRoles]
        SBCAuthorizationResponseDto AuthorizedForProduct(SBCAuthorizationRequestDto authorizationRequest);

        /// <summary>
        /// GetUserFromSession, GetSbcUserBySessionToken and GetUserFromSessionForWcfBehaviorOnly
        /// each resolve a token string but return three different types, so callers must pick the
        /// one whose result they need.
        /// </summary>
        [SBCRoles]
        [UsedByXpos]
        UserFromSessionResult GetUserFromSession(string sessionToken);

        [SBCRoles]
        SbcLoginResult GetSbcUserBySessionToken(string sessionToken);

        /// <summary>
        /// Takes a user id and no token; the method name is used as spelled.
        /// </summary>
        [SBCRoles]
        [UsedByXpos]
        UserInfoForXpos GetUserInfoFoxXpos(int userId);

        [SBCRoles]
        SessionInfoForPermissionCheckDto GetUserFromSessionForWcfBehaviorOnly(string sessionToken);


        #endregion //Authorization

        #region Dashboard
        /// <summary>
        /// All four dashboard counts share three privileges; this one is keyed by int, the others
        /// by string.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        Dictionary<int, int> GetUsersCountbyStatus(string sessionToken);

        /// <summary>
        /// Takes a months count; the activations count below takes no such argument and returns
        /// IDictionary rather than Dictionary.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        Dictionary<string, int> GetUsersRegistrationCountFromMonths(int months, string sessionToken);

		[SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        IDictionary<string, int> GetSubscriptionActivationsCountFromMonths(string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        Dictionary<string, int> GetRoverUserAuthenticationCounts(string sessionToken);
		#endregion

		#region Subscriptions

		#region user
		/// <summary>
		/// Here daysToExpire and daysToRenewal are required, while GetSubscriptionsForArticle and
		/// GetSubscriptionsCount default both to 0. C# defaults are compiled into callers, so
		/// changing those values affects only recompiled callers.
		/// </summary>
		[SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        IList<SubscriptionIndexDto> GetSubscriptionsFast(string sessionToken, QueryDetails queryDetails, int daysToExpire, int daysToRenewal);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        SubscriptionsQueryResult GetSubscriptionsForArticle(string sessionToken, int servicePackageId, QueryDetails queryDetails, int daysToExpire = 0, int daysToRenewal = 0);

        /// <summary>
        /// The list and the count below take the same session, query, group and package arguments,
        /// so a count matches a list only when all four are the same.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        IList<SubscriptionOverviewDto> GetMemberSubscriptions(string sessionToken, QueryDetails queryDetails, int userGroupId, int packageId);

        /// <summary>
        /// The userId parameter carries the same User and EnterpriseConsumer list as GetUser.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        IList<SubscriptionViewDto> GetAllSubscriptionsByUser(string sessionToken, [SBCRolesUserId(UserPrivileges.User, UserPrivileges.EnterpriseConsumer)] int userId);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        int GetSubscriptionsCount(string sessionToken, QueryDetails queryDetails, int daysToExpire = 0, int daysToRenewal = 0);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        int GetMemberSubscriptionsCount(string sessionToken, QueryDetails queryDetails, int userGroupId, int packageId);

        /// <summary>
        /// Unlike the member count, takes only the session and QueryDetails.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        int GetGroupSubscriptionsCount(string sessionToken, QueryDetails queryDetails);

        /// <summary>
        /// SBCRolesUserId sits on the create DTO rather than on an int id, adding SupportViewer,
        /// User and DealerAdministrator to the three method-level privileges.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        bool AddSubscriptions(string sessionToken, [SBCRolesUserId(UserPrivileges.SupportViewer, UserPrivileges.User, UserPrivileges.DealerAdministrator)] SubscriptionCreateDto subscription);


		/// <summary>
		/// Names no privilege; the servicePackageIds array and the dictionary keyed by int are
		/// separate arguments, so nothing in the signature forces their ids to match.
		/// </summary>
		[SBCRoles]
        IList<SubscriptionViewDto> CreateSubscriptionsFromShop(string sessionToken, int[] servicePackageIds ,int userId, Dictionary<int, int[]> assignedRegionIdsOfPackages);

		/// <summary>
		/// Individual and group updates share three privileges; the individual form adds
		/// existingUserId and an isRenew flag.
		/// </summary>
		[SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        bool UpdateSubscriptions(string sessionToken, SubscriptionEditDto subscription, int existingUserId, bool isRenew);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        bool UpdateGroupSubscription(string sessionToken, GroupSubscriptionEditDto groupSubscription);

        /// <summary>
        /// The userId attribute lists only User, narrower than the User and EnterpriseConsumer pair
        /// on GetAllSubscriptionsByUser.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        SubscriptionViewDto GetSubscriptionByUserIdAndPackageId(string sessionToken, [SBCRolesUserId(UserPrivileges.User)] int userId, int servicePackageId);

        /// <summary>
        /// User appears on the method list here and on the three consumer writes below, which leave
        /// SupportViewer out.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.SupportViewer, UserPrivileges.User, UserPrivileges.Operator)]
        EnterpriseConsumersResult GetEnterpriseConsumerByOwnerIdAndPackageId(string sessionToken, int ownerId, int servicePackageId);

        /// <summary>
        /// Add returns an int, while Update and Delete return a bool.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.User, UserPrivileges.Operator)]
        int AddEnterpriseConsumerWithCredentials(string sessionToken, EnterpriseConsumer consumer);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.User, UserPrivileges.Operator)]
        bool UpdateEnterpriseConsumer(string sessionToken, EnterpriseConsumer consumer);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.User, UserPrivileges.Operator)]
        bool DeleteEnterpriseConsumer(string sessionToken, int id);

        /// <summary>
        /// Only EnterpriseConsumer is listed, and the lookup is by credential id.
        /// </summary>
        [SBCRoles(UserPrivileges.EnterpriseConsumer)]
        EnterpriseConsumer GetEnterpriseConsumerWithCredentialId(string sessionToken, int credentialId);

        #endregion

        #region group
        /// <summary>
        /// Takes a group id and a package id and returns a single GroupSubscriptionViewDto.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        GroupSubscriptionViewDto GetGroupSubscriptionByUserGroupIdAndPackageId(string sessionToken, int userGroupId, int servicePackageId);

        /// <summary>
        /// Takes the user id first and the token last, returning package ids as ints.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        IList<int> GetServicePackageIdsByUserId(int userid, string sessionToken);

		/// <summary>
		/// Three privileges only, without the channel or dealer administrators; takes a dcId.
		/// </summary>
		[SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        IList<int> GetServicePackageIDsBySalesOrg(int dcId, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        IList<int> GetUserIdsByServicePackageId(int servicePackageId, string sessionToken);

        /// <summary>
        /// Returns an overview DTO under five privileges, while GetSubscriptionViewByOrderNumber
        /// below returns a view DTO and also lists User and EnterpriseConsumer.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        SubscriptionOverviewDto GetSubscriptionByOrderNumber(string orderNumber, string sessionToken);
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator, UserPrivileges.User, UserPrivileges.EnterpriseConsumer)]
        SubscriptionViewDto GetSubscriptionViewByOrderNumber(string orderNumber, string sessionToken);

		/// <summary>
		/// Takes only the token and returns a string; no privilege is named.
		/// </summary>
		[SBCRoles]
        string GetSubscriptionId(string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        Dictionary<string, int> GetSubscriptionsCountByStatus(string sessionToken);

		/// <summary>
		/// DistributionChannelSupport is listed only on this method and GetUserGroupById;
		/// isEveryoneGrouprequired is used as spelled.
		/// </summary>
		[SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DistributionChannelSupport, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        MultipleResult<UserGroupMiniDto> GetUserGroupsFast(string sessionToken, QueryDetails queryDetails, bool isEveryoneGrouprequired);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DistributionChannelSupport, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        UserGroup GetUserGroupById(int groupId, string sessionToken);

        /// <summary>
        /// String-keyed counts under the five-privilege list.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        Dictionary<string, int> GetUserSubscriptionCountsAggregate(string sessionToken);

		/// <summary>
		/// Returns a plain int, so a name with no group cannot be signalled by null through the
		/// return type.
		/// </summary>
		[SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
		int GetUserGroupIdByName(string groupName, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        MultipleResult<User> GetUsersBySubscriptions(string sessionToken, QueryDetails queryDetails);

		/// <summary>
		/// Both deletes below allow only MasterAdmin and DistributionChannelAdministrator;
		/// DeleteGroupSubscription takes a string id where these take ints.
		/// </summary>
		[SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator)]
        bool DeleteIndividualSubscription(int servicePackageId, int userId, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator)]
        bool DeleteUserSubscriptions(int userId, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator)]
        bool DeleteGroupSubscription(string subscriptionId, string sessionToken);

		/// <summary>
		/// Same ids as DeleteIndividualSubscription, but Operator is also listed.
		/// </summary>
		[SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        bool ExpireIndividualSubscription(int servicePackageId, int userId, string sessionToken);
		#endregion

		#endregion //Subscriptions

		#region Clm

		#region Legal

		/// <summary>
		/// The read takes only the document type and no token; update, delete and add are
		/// MasterAdmin only.
		/// </summary>
		[SBCRoles]
        Document GetDocumentByType(DocumentContentType documentType);

        [SBCRoles(UserPrivileges.MasterAdmin)]
        void UpdateDocument(string sessionToken, Document document);

        [SBCRoles(UserPrivileges.MasterAdmin)]
        void DeleteDocumentByType(string sessionToken, DocumentContentType documentType);

        [SBCRoles(UserPrivileges.MasterAdmin)]
        void AddDocument(string sessionToken, Document document);


		#endregion //Legal

		#region Subscription

		/// <summary>
		/// Takes a GroupSubscriptionAddDto and returns a bool under three privileges.
		/// </summary>
		[SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        bool AddGroupSubscription(string sessionToken, GroupSubscriptionAddDto groupSubscription);

        /// <summary>
        /// Package ids by group and group ids by package are mirror lookups with the same five
        /// privileges and the token first.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        IList<int> GetPackageIdsByGroupId(string sessionToken, int groupId);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        IList<int> GetGroupIdsByPackageId(string sessionToken, int servicePackageId);

        /// <summary>
        /// Returns all group subscriptions matching the query under the five-privilege list.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        IList<GroupSubscriptionViewDto> GetAllGroupSubscriptions(string sessionToken, QueryDetails queryDetails);

        /// <summary>
        /// Ids come before the token here, and SupportViewer is not listed.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        IList<SubscriptionOverviewDto> GetSubscriptionsByGroupIdAndUserIds(int userGroupId, IList<int> userIds, string sessionToken);

        /// <summary>
        /// Returns an int estimate for one group and one package.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        int EstimatedNewMemberSubscriptions(string sessionToken, int groupId, int servicePackageId);

        #endregion //Subscription

        #region Mobile

        /// <summary>
        /// Get mobile device system status information
        /// </summary>
        /// <returns>
        /// A <see cref="ClmInfoVM"/> object with currently known and possibly up-to-the-minute information.
        /// </returns>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        ClmInfoVM GetClmInfos(bool refresh, string sessionToken);

        /// <summary>
        /// Shares three privileges with GetClmInfos and takes only the token.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        SubscriptionStatusInfo GetSystemPanelSubscriptionInfo(string sessionToken);

        /// <summary>
        /// Tells whether SmartNet License is available or not.
        /// </summary>
        /// <param name="sessionToken">Authenticated session token</param>
        /// <returns>True if SmartNet License is available, otherwise false</returns>
        /// <exception cref="UnauthorizedAccessException">If user is not authorized</exception>
        [SBCRoles]
        bool IsSmartNetLicenseAvailable(string sessionToken);

        /// <summary>
        /// Tells whether LiveView subscription is available or not.
        /// </summary>
        /// <param name="sessionToken">Authenticated session token</param>
        /// <returns>True if LiveView available, otherwise false</returns>
        /// <exception cref="UnauthorizedAccessException">If user is not authorized</exception>
        [SBCRoles]
        bool IsLiveViewLicenseAvailable(string sessionToken);

        /// <summary>
        /// Mobile connector to fetch all the visible sites
        /// </summary>
        [SBCRoles]
        IList<MobileSiteInfo> MobileGetSites(string sessionToken);

        /// <summary>
        /// Mobile connector gets image by id
        /// </summary>
        [SBCRoles]
        MobileSiteImage MobileGetImage(int imageId);

        /// <summary>
        /// Mobile connector register
        /// </summary>
        [SBCRoles]
        void MobileRegister(MobileRegisterModel model, string sessionToken);


        /// <summary>
        /// Recipient ids go in and an int array comes back.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        int[] MobileSendNotification(int[] recipients, string message, string sessionToken);

        /// <summary>
        /// Three privileges and only the token.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        PushBrokerConfiguration MobileReadBrokerConfiguration(string sessionToken);

        /// <summary>
        /// Returns mobile site
        /// </summary>
        /// <param name="sessionToken">session token</param>		
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        MobileSites GetMobileWebSites(QueryDetails queryDetails, string sessionToken);

        /// <summary>
        /// Returns MobileSiteModel items, the same type that SaveMobileWebSite accepts.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        IList<MobileSiteModel> GetPredefinedMobileWebSites(string sessionToken);

        /// <summary>
        /// Removes mobile site by id
        /// </summary>
        /// <param name="siteId">Mobile site Id</param>
        /// <param name="sessionToken">session token</param>		
        [SBCRoles(UserPrivileges.MasterAdmin)]
        void DeleteMobileWebSite(int siteId, string sessionToken);

        // Returns new site id or the passed one when updating
        [SBCRoles(UserPrivileges.MasterAdmin)]
        int SaveMobileWebSite(MobileSiteModel model, string sessionToken);

        /// <summary>
        /// siteId and targetId are bytes, so only 0 to 255 can be passed; an int id of 300 from
        /// SaveMobileWebSite would wrap to 44 under an unchecked cast, so callers must range-check
        /// first.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin)]
        bool MoveMobileWebSite(byte siteId, byte targetId, bool isBelowTarget, string sessionToken);

        /// <summary>
        /// Returns all the connected users, to be displayed in Live View.
        /// </summary>
        [SBCRoles]
        IList<string> GetRealTimeUsers(string sessionToken);

        /// <summary>
        /// Both LiveView calls take only the token and name no privilege.
        /// </summary>
        [SBCRoles]
        IList<string> GetLiveViewIncognitoUsers(string sessionToken);

        [SBCRoles]
        bool CanUpdateSystemPanelLiveViewDetails(string sessionToken);

        #endregion // Mobile

        #endregion //Clm

        #region User Group
        /// <summary>
        /// Returns the same UserGroup type as GetUserGroupById, but DistributionChannelSupport is
        /// not listed.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        UserGroup GetUserGroupByIdWithGroupSubscriptions(int groupId, string sessionToken);

        /// <summary>
        /// The device list and GetDevicesCount share privileges and optional arguments: a null
        /// channel id and 0 for both filters.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
		IList<Device> GetDevices(string sessionToken, QueryDetails queryDetails, int? distributionChannelId = null, int filterByDeviceTypeId = 0, int filterByMobileDeviceTypeId = 0);

        /// <summary>
        /// Five privileges, query and token, returning AuditLogEntries.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        AuditLogEntries GetAuditLogEntries(string sessionToken, QueryDetails queryDetails);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        int GetDevicesCount(string sessionToken, QueryDetails queryDetails, int? distributionChannelId = null, int filterByDeviceTypeId = 0, int filterByMobileDeviceTypeId = 0);

        /// <summary>
        /// Keyed by MobileDevicePlatform; the rover count below is keyed by string and takes a
        /// takeTopCount.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        Dictionary<MobileDevicePlatform, int> GetConnectedPhoneTypesCount(string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        Dictionary<string, int> GetConnectedRoverTypesCount(string sessionToken, int takeTopCount);

        /// <summary>
        /// Sends one email subject and two message texts to an array of recipient ids and returns
        /// nothing.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        void SendNotification(int[] recipientsIds, string emailSubject, string shortMessage, string longMessage,
            string sessionToken);

        /// <summary>
        /// The list and count for the connection report share the same privileges and arguments.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        IList<SubscriptionOverviewDto> GetSubscriptionsForConnectionReport(string sessionToken, QueryDetails queryDetails);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.DealerAdministrator, UserPrivileges.Operator)]
        int GetSubscriptionsCountForConnectionReport(string sessionToken, QueryDetails queryDetails);

        /// <summary>
        /// Both existence checks take no token; the second adds a gpuId1 string before userName.
        /// </summary>
        [SBCRoles]
        bool DoesUserExists(string userName);

        [SBCRoles]
        bool DoesUserExistsWithGPUID1(string gpuId1, string userName);

        /// <summary>
        /// Returns string and int pairs as System.Tuple, read through Item1 and Item2.
        /// </summary>
        [SBCRoles]
        IList<Tuple<string, int>> GetTopMostlySubscribedArticles(string sessionToken, int takeCount);

        /// <summary>
        /// GetTheme takes a Guid, unlike the int ids elsewhere; theme add and update are
        /// MasterAdmin only.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer)]
        Theme GetTheme(Guid id, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        IList<Theme> GetThemes(int? distributionChannelId, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin)]
        void AddTheme(Theme theme, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin)]
        void UpdateTheme(Theme theme, string sessionToken);

        /// <summary>
        /// Takes only a nullable channel id, with no token and no privilege named.
        /// </summary>
        [SBCRoles]
        Theme GetActiveTheme(int? distributionChannelId);

        // -- Dealers ------------------------------------------------------------

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        MultipleResult<Dealer> GetDealers(QueryDetails queryDetails, string sessionToken);

        /// <returns>Key: DealerId; Value:Format "<parentDCId>,<name>"</returns>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        IDictionary<int, string> GetDealersDictionary(int? distributionChannelId, string sessionToken);

        /// <summary>
        /// Dealer reads list DistributionChannelAdministrator but not DealerAdministrator.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        Dealer GetDealerById(int dealerId, string sessionToken);

        /// <summary>
        /// Add takes DealerAddDto and returns an int, Modify takes a separate DealerEditDto;
        /// SupportViewer is not listed on these writes.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        int AddDealer(DealerAddDto dealer, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        void ModifyDealer(DealerEditDto dealer, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        void DeleteDealer(int dealerId, string sessionToken);

        // -- Dealers end --------------------------------------------------------

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        IList<DistributionChannel> GetDistributionChannels(QueryDetails queryDetails, string sessionToken);

        /// <summary>
        /// This count leaves out DistributionChannelAdministrator, which GetDistributionChannels
        /// lists.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        int GetDistributionChannelsCount(QueryDetails queryDetails, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        DistributionChannel GetDistributionChannelById(int distributionChannelId, string sessionToken);

        /// <summary>
        /// Add and modify are MasterAdmin only; delete also allows Operator.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin)]
        int AddDistributionChannel(DistributionChannel distributionChannel, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin)]
        void ModifyDistributionChannel(DistributionChannel distributionChannel, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.Operator)]
        void DeleteDistributionChannel(int distributionChannelId, string sessionToken);

        /// <summary>
        /// Takes only the token and names no privilege.
        /// </summary>
        [SBCRoles]
        LiveViewPermissions GetLiveViewPermissions(string sessionToken);

        /// <summary>
        /// Takes a list of SiteEditUIDto and returns one bool for the whole list.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        bool UpdateSiteHideFromUserInterface(string sessionToken, IList<SiteEditUIDto> sites);

		/// <summary>
		/// Takes a start and end DateTime pair under three privileges.
		/// </summary>
		[SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        KpiCollection GetKpis(string sessionToken, DateTime startDate, DateTime endDate);

		/// <summary>
		/// Returns a string for a package id array checked against one channel.
		/// </summary>
		[SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        string CheckPackagesInDc(string sessionToken, int[] packages, int distributionChannelId);

        /// <summary>
        /// Takes channel id, query and token, and lists DistributionChannelAdministrator.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        SoldToCompanyDto GetSoldToCompanies(int distributionChannelId, QueryDetails queryDetails, string sessionToken);

        /// <summary>
        /// MasterAdmin and SupportViewer only; returns a DateTime.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer)]
		DateTime GetReleaseDate(string sessionToken);


		/// <summary>
		/// Takes no token; the requested count and two flags are its only arguments.
		/// </summary>
		[SBCRoles]
        [UsedByXpos]
        ConsumeSitesResult SitesConsumeCounted(int featuresCountRequested, bool acceptAsUsedEvenForFailure, bool isFirstTime);

        #region private rover logfiles
        /// <summary>
        /// Rover connection calls take a username string alongside the token and name no privilege.
        /// </summary>
        [SBCRoles]
        RoverConnectionQueryResponse GetRoverConnectionsForUser(string sessionToken, string username, RoverConnectionQueryRequest request);

        [SBCRoles]
        RoverConnection GetSingleRoverConnection(string sessionToken, string connectionId);

        [SBCRoles]
        IEnumerable<RoverConnectionQuerySummaryResponseDay> GetRoverConnectionSummaryForUser(string sessionToken, string username, RoverConnectionQuerySummaryRequest request);

        [SBCRoles]
        IList<RoverConnectionEventType> GetRoverConnectionEventTypes(string sessionToken);
        #endregion

        /// <summary>
        /// With query it returns ServicePackagesOfProduct; the variant below takes no query and
        /// leaves out Operator.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        ServicePackagesOfProduct GetServicePackagesByProductId(int productId, QueryDetails queryDetails, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer)]
        IList<ServicePackageIndexDto> GetOnlyServicePackagesByProductId(int productId, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        IList<ServicePackageIndexDto> GetServicePackagesByIds(IList<int> packageIds, string sessionToken);

        /// <summary>
        /// Returns raw bytes and takes an ifModifiedSince DateTime.
        /// </summary>
        [SBCRoles]
        byte[] GetPictureByArticleId(int articleId, DateTime ifModifiedSince, string sessionToken);

        #region xpos
        /// <summary>
        /// Each Xpos audit call sends old and new values, most with an ipNumber string.
        /// </summary>
        [SBCRoles]
        [UsedByXpos]
        void XposWriteChangeRepositoryPath(string newPath, string oldPath, string ipNumber, string sessionToken);

        [SBCRoles]
        [UsedByXpos]
        void XposWriteChangeRetentionDays(int oldValue, int newValue, string ipNumber, string sessionToken);

        /// <summary>
        /// Like XposWriteChangeRetentionDays, but adds a retentionType string.
        /// </summary>
        [SBCRoles]
        [UsedByXpos]
        void XposRetentionDaysChange(int oldValue, int newValue, string ipNumber, string retentionType, string sessionToken);

        [SBCRoles]
        [UsedByXpos]
        void XposWriteAntennaImport(string fileName, string sessionToken);

        [SBCRoles]
        [UsedByXpos]
        void XposCoordinateSystemFileUploadLocal(int noOfRecords, string fileName, string ipNumber, string sessionToken);

        [SBCRoles]
        [UsedByXpos]
        void XposCoordinateSystemDeleted(string coordinateSystemName, string sessionToken);

        /// <summary>
        /// callbackObject is typed as object, so any value compiles here.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        XposConnectivityResult CheckXposConnection(string sessionToken, object callbackObject, string hostname);

        /// <summary>
        /// ValueTuple element names exist only at compile time; at run time the values are Item1
        /// and Item2.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        (string publicHostname, string privateHostname) GetXposPublicAndPrivateAutoconfigHostname(string sessionToken);

        /// <summary>
        /// No token and no privilege named; returns a string array.
        /// </summary>
        [SBCRoles]
        string[] GetXposPublicUrls();

        /// <summary>
        /// Both calls are marked UsedByXpos and return a bool.
        /// </summary>
        [SBCRoles]
        [UsedByXpos]
        bool StartXposSession(string sessionToken, XposClientInfo clientInfo);

        [SBCRoles]
        [UsedByXpos]
        bool VerifyXposApiTokenValidity(string sessionToken, string apiToken);
        #endregion

        #region rover
        /// <summary>
        /// LiveView details have a single-site update, a list update and a single-site remove, all
        /// without a named privilege.
        /// </summary>
        [SBCRoles]
        void UpdateSystemPanelLiveViewDetailsForSite(LiveViewSiteStatusUpdateInfo updateInfo, string sessionToken);
        [SBCRoles]
        void UpdateSystemPanelLiveViewDetailsForSites(IList<LiveViewSiteStatusUpdateInfo> updateInfo, string sessionToken);
        [SBCRoles]
        void RemoveSystemPanelLiveViewDetailsForSite(LiveViewSiteStatusUpdateInfo updateInfo, string sessionToken);
        #endregion

        [SBCRoles]
        bool HasAccessToDetailedConnectionLogXml(string id, string sessionToken);

        /// <summary>
        /// Lookups by name and by article number are MasterAdmin only.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin)]
        ServicePackageIndexDto GetServicePackageByName(string name, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin)]
        ServicePackageIndexDto GetServicePackageByArticleNumber(string articleNumber, string sessionToken);

        /// <summary>
        /// Takes a string subscription id and names no privilege.
        /// </summary>
        [SBCRoles]
        void RenewSubscriptionByUser(string subscriptionId, string sessionToken);

        /// <summary>
        /// callbackObject is typed as object, as in CheckXposConnection.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        SystemPanelInfo GetSystemPanelInfo(string sessionToken, object callbackObject, bool isSecureConnection);

        /// <summary>
        /// Returns an int count under three privileges.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator)]
        int GetSubscriptionsInconsistencyRecords(string sessionToken);

        #region Upgrade

        /// <summary>
        /// Get the list of the operators email address
        /// </summary>
        [SBCRoles]
        IList<string> GetAllOperatorEmailAddress(string sessionToken);

        /// <summary>
        /// Get the list of the operators email address and email verified
        /// </summary>
        [SBCRoles]
        IList<string> GetAllOperatorEmails(string sessionToken);

        #endregion

        #endregion

        #region Xpos

        /// <summary>
        /// The three completion callbacks take no token, only a userId, a request time and two
        /// flags.
        /// </summary>
        [SBCRoles]
        [UsedByXpos]
        bool CoordinateComputationFinished(int userId, DateTime requestTime, bool successful, bool sendNotification);

        [SBCRoles]
        [UsedByXpos]
        bool CoordinateTransformationFinished(int userId, DateTime requestTime, bool successful, bool sendNotification);

        /// <summary>
        /// actualEpochs is a ulong, so it runs from 0 to 18446744073709551615 and cannot be
        /// negative.
        /// </summary>
        [SBCRoles]
        [UsedByXpos]
        bool RinexRequestFinished(XposRinexRequestType requestType, int userId, DateTime requestTime, bool successful,
            bool sendNotification, ulong actualEpochs);

        /// <summary>
        /// Each setting-change call sends old then new values, typed double, bool, string, string
        /// and int in turn.
        /// </summary>
        [SBCRoles]
        [UsedByXpos]
        void XposCoordinateComputationCutoffAngle(double oldValue, double newValue, string sessionToken);

        [SBCRoles]
        [UsedByXpos]
        void XposCoordinateComputationKeepProjectFiles(bool oldValue, bool newValue, string sessionToken);

        [SBCRoles]
        [UsedByXpos]
        void XposCoordinateComputationDisableSatellite(string oldValue, string newValue, string sessionToken);

        [SBCRoles]
        [UsedByXpos]
        void XposCoordinateComputationSatelliteSystem(string oldValue, string newValue, string sessionToken);

        /// <summary>
        /// Sizes are int, so the largest byte count is 2147483647, just under 2 GiB.
        /// </summary>
        [SBCRoles]
        [UsedByXpos]
        void XposCoordinateComputationMaxUploadedFilesSizeInBytes(int oldValue, int newValue, string sessionToken);

        /// <summary>
        /// Takes four feature flags, the chart-access enum and a QC flag; MasterAdmin only.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin)]
        UpdateXposFeaturesResult UpdateXposFeatures(
            bool isComputationRequired,
            bool isRinexRequired,
            bool isTransformationRequired,
            bool isVRinexRequired,
            RinexDataAvailabilityChartsAccess rinexDataAvailabilityChartsAccess,
            bool enableQCIntegration,
            string sessionToken);

        /// <summary>
        /// Disable and resolve each take five flags and return the same result type as
        /// UpdateXposFeatures.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin)]
        UpdateXposFeaturesResult DisableXposFeatures(
            bool disableComputation,
            bool disableRinex,
            bool disableTransformation,
            bool disableVRinex,
            bool disableQC,
            string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin)]
        UpdateXposFeaturesResult ResolveXposFeatures(
            bool resolveComputation,
            bool resolveRinex,
            bool resolveTransformation,
            bool resolveVRinex,
            bool resolveQC,
            string sessionToken);

        /// <summary>
        /// updateSettings is the only argument beyond the token.
        /// </summary>
        [SBCRoles]
        ExternalSourceConnStatus GetExternalServerConnectionStatus(string sessionToken, bool updateSettings);

        /// <summary>
        /// The upload arrives as a byte array in a single call; MasterAdmin only.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin)]
        SapInconsistencyResult UploadSapInconsistency(byte[] fileContent, string sessionToken);

        /// <summary>
        /// Takes no arguments; UpdateFrontendApiFeature near the end of the interface changes this
        /// setting under MasterAdmin.
        /// </summary>
        [SBCRoles]
        bool IsFrontendApiEnabled();
		#endregion //Xpos

		#region Smart Rovers

		/// <summary>
		/// The read names no privilege; update and validate are MasterAdmin only.
		/// </summary>
		[SBCRoles]
        IList<SmartRoverDto> GetSmartRoversForArticle(int servicePackageId, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin)]
        bool UpdateSmartRovers(int servicePackageId, List<byte[]> smartRoverCertificates, string sessionToken);

        /// <summary>
        /// Validates one certificate as bytes, while UpdateSmartRovers takes a List of byte arrays.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin)]
        SmartRoverCertificateValidationResultDto ValidateSmartRoverCertificate(byte[] certificate, string sessionToken);
		#endregion

		#region rover
		/// <summary>
		/// The parameter is named user but typed CredentialEditDto; only EnterpriseConsumer is
		/// listed.
		/// </summary>
		[SBCRoles(UserPrivileges.EnterpriseConsumer)]
        void ModifyCredential(CredentialEditDto user, string sessionToken);
		#endregion

        #region internal

        /// <summary>
        /// Takes an Action&lt;string&gt; and a Func&lt;bool&gt;. Delegates cannot be carried in a
        /// serialized message, so callers must hold the implementing object in their own process.
        /// </summary>
        [SBCRoles]
        void RegisterBackendApiChange(Action<string> backendApiChange, Func<bool> backendApiCheck);

        /// <summary>
        /// Registers an Action&lt;string&gt; in the same way as the backend change above.
        /// </summary>
        [SBCRoles]
        void RegisterXposHostnameChange(Action<string> xposHostnameChange);

        /// <summary>
        /// Takes no arguments and names no privilege.
        /// </summary>
        [SBCRoles]
        string GetProxyConnectionId();

        /// <summary>
        /// Takes a user id array, an owner id and a package id; this list matches
        /// GetUsersForESMigration.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        void MigrateUsersToEnterpriseConsumer(int[] users, int esOwnerId, int servicePackageId, string sessionToken);

        /// <summary>
        /// The single read takes a token, while GetAllCustomMenus takes only QueryDetails.
        /// </summary>
        [SBCRoles]
        CustomMenuInfo GetCustomMenuById(int menuId, string sessionToken);

        [SBCRoles]
        CustomMenus GetAllCustomMenus(QueryDetails queryDetails);

        /// <summary>
        /// Delete, save and move are MasterAdmin only; save returns an int.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin)]
        void DeleteCustomMenu(int menuId, string sessionToken);

        [SBCRoles(UserPrivileges.MasterAdmin)]
        int SaveCustomMenu(CustomMenu model, string sessionToken);

        /// <summary>
        /// Unlike MoveMobileWebSite, it takes no target id, only the menu id and a position flag.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin)]
        bool MoveCustomMenu(int menuId, bool isBelowTarget, string sessionToken);

        /// <summary>
        /// Settings are written as a string dictionary and read back by a string array of keys.
        /// </summary>
        [SBCRoles]
        void SetUserAppSettings(string sessionToken, IDictionary<string, string> settings);

        [SBCRoles]
        IDictionary<string, string> GetUserAppSettings(string sessionToken, string[] keys);

        [SBCRoles(UserPrivileges.MasterAdmin)]
        bool UpdateFrontendApiFeature(bool isRequired, bool fromResolve, string sessionToken);

        #endregion
        
        /// <summary>
        /// Takes user ids and returns an int array.
        /// </summary>
        [SBCRoles]
        [UsedByXpos]
        int[] XposValidateUsers(int[] users, string sessionToken);

        /// <summary>
        /// Takes a userId and the token, returning QuotaInfo.
        /// </summary>
        [SBCRoles]
        [UsedByXpos]
        QuotaInfo XposGetQuotaInfo(int userId, string sessionToken);

        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [SBCRoles]
        void OnConnectedToXposServer();

        /// <summary>
        /// Takes a request and an ipAddress string, with no session token.
        /// </summary>
        [SBCRoles]
        void PairNetworkServer(NetworkServerPairingRequest request, string ipAddress);

        /// <summary>
        /// Takes the claim request and the token, and names no privilege.
        /// </summary>
        [SBCRoles]
        SubscriptionClaimResult ClaimSubscription(SubscriptionClaimRequest claimRequest, string sessionToken);

        #region SSO

        /// <summary>
        /// SSO token and configuration calls take no session token; UpdateSsoConfiguration takes an
        /// int createdByUserId instead.
        /// </summary>
        [SBCRoles]
        void UpdateSsoTokens(SsoTokensDto ssoTokensDto);

        [SBCRoles]
        IList<SsoTokensDto> GetSsoTokens();

        [SBCRoles]
        SsoConfiguration GetSsoConfiguration();

        [SBCRoles]
        void UpdateSsoConfiguration(SsoConfiguration ssoConfiguration, int createdByUserId);

        #endregion

        #region Synchronizer

        /// <summary>
        /// Marked UsedByPortalSynchronizer rather than UsedByXpos.
        /// </summary>
        [SBCRoles]
        [UsedByPortalSynchronizer]
        ConsolidationResult ConsolidateData(string sessionToken, ConsolidationInfo consolidationInfo);

        #endregion

        /// <summary>
        /// One request returns a list of BulkActionResponseDto; three privileges.
        /// </summary>
        [SBCRoles(UserPrivileges.MasterAdmin, UserPrivileges.DistributionChannelAdministrator, UserPrivileges.Operator)]
        IList<BulkActionResponseDto> SubscriptionsBulkAction(string sessionToken, BulkActionRequestDto subscriptionBulkActionRequestDto);

        #region Function Wall

        /// <summary>
        /// Only User and EnterpriseConsumer are listed; there is no credential id argument, only
        /// the query and token.
        /// </summary>
        [SBCRoles(UserPrivileges.User, UserPrivileges.EnterpriseConsumer)]
        MultipleResult<Product> GetProductsByCredentialId(QueryDetails queryDetails, string sessionToken);

		#endregion

		/// <summary>
		/// Takes a whole Region and names no privilege.
		/// </summary>
		[SBCRoles]
        bool DoesRegionAlreadyExist(string sessionToken, Region region);

        /// <summary>
        /// An array of Guid ids goes in and one bool comes back for the whole array.
        /// </summary>
        [SBCRoles]
        bool CancelBackgroundOperations(string sessionToken, Guid[] operationIds);
    }
}
