namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Privileges a user can have.
    /// </summary>
    public enum UserPrivileges
    {
        /// <summary>
        /// The user is not authenticated. Used in contexts where a user not authenticated *cannot* log in and
        /// thus get e.g. Everyone user group privileges.
        /// </summary>
        UnAuthenticated = -1,

        /// <summary>
        /// A User, basic level
        /// </summary>
        User = 1,

        /// <summary>
        /// An enterprise consumer, used for enterprise subscription management
        /// </summary>
        EnterpriseConsumer = 2,

        /// <summary>
        /// A User, can see all SBC and XPOS screens, but prohibited to change
        /// </summary>
        SupportViewer = 3,

        /// <summary>
        /// A Master Administrator, rights to everithing user MasterAdmin
        /// </summary>
        MasterAdmin = 5,

        /// <summary>
        /// A Distribution Channel Administrator, rights to manage distribution service, dealers service and all users of user group which belongs to this channel
        /// </summary>
        DistributionChannelAdministrator = 7,

        /// <summary>
        /// A Distribution Channel Support, rights to view distribution service, dealers service and all users of user group which belongs to this channel
        /// </summary>
        DistributionChannelSupport = 8,

        /// <summary>
        /// A DealerAdministrator, rights to manager all users of user group which belongs to this dealer
        /// </summary>
        DealerAdministrator = 9,

        /// <summary>
        /// A Dealer support, rights to view all users in user group of this dealer
        /// </summary>
        DealerSupport = 10,

        /// <summary>
        /// User with administrator rights except no access to master data and user maintenance
        /// </summary>
        Operator = 11,

        // Same numbers as in WCFInterfaces.UserPrivileges, which ToCoreModel casts from.
        Admin = 24,
        DealerAdminTraining = 32,
        DistributionChannelAdminTraining = 36,
        SalesRepresentative = 54,
        SuperAdmin = 59,
        SuperAdministrator = 60,
        UserTraining = 69,
    }
}
