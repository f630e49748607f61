using System;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Models;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Models.Xpos;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Derived from SBCInterfaces
    /// </summary>
    [Flags]
    public enum LiveViewChannels
    {
        None = 0,

        RoverStatus = 1 << 0,

        NetworkProcessingStatus = 1 << 1,

        LoggingStatus = 1 << 2,

        /// <summary>
        /// All is 255, covering eight bits rather than only the three defined channels, so any
        /// channel added up to 1 &lt;&lt; 7 is already included.
        /// </summary>
        All = 255
    }

    /// <summary>
    /// Derived from SBCInterfaces
    /// Informations to log
    /// </summary>
    public enum LogAction
    {
        /// <summary>
        /// Values start at 1 and later members are numbered implicitly, so new actions go only at
        /// the end; inserting or reordering shifts every later stored or transmitted number.
        /// </summary>
        Add = 1,
        ModifyExpiryDate,
        ModifyOwner,
        Delete,
        Activate,
        Renew,
        Expired,
        Exceeded,
        QuotaReset,
        AddMember,
        CreateUser,
        ActivateUser,
        QuotaIncreased,
        ModifyOrder,
        ModifyUser,
        DeleteUser,
        /// <summary>
        /// The old single-character codes noted here map this member to legacy log records; keep
        /// the pairing if converting old entries.
        /// </summary>
        ChangeSetting,      //alte Enum-Char: "S"
        ChangeDCOld,        //alte Enum-Char: "O"
        DeleteUserGroup,
        DeleteGroupSubscriptions,
        ChangeDCNew,        //alte Enum-Char: "N"
        ArticleQuotaChanged,
        ArticleLifetimeChanged,
        DeactivateUser,      //alte Enum-Char: "U"
        Failed,    //alte Enum-Char: "F"
        XposImportAntenna,
        XposImportAntennaeFromFtp,
        ChangeRegionalRestriction,
        XposUploadLocalFile,
        XposCoordinateSystemDeleted,
        XposCoordinateComputationCutoffAngle,
        XposCoordinateComputationDisableSatellite,
        XposCoordinateComputationSatelliteSystem,
        XposCoordinateComputationKeepProjectFiles,
        SapInconsistencyUpload,  //alte Enum-Char: "I"
        SapInconsistencyClear,   //alte Enum-Char: "C"
        SubscriptionQuotaTransferred, //alte Enum-Char: "B"
        MaxSimAccessChanges,
        SubscriptionRenewalScheduled, // B5515 new schedule type
        DisableConnectionLogChanged,
        ArticleMaxConsumersChanged,
        UserToConsumerMigration,
        MigrateProduct,
        ModifyArticle,
        ArticlePriceChanged,
        ArticleProductAdded,
        ArticleProductRemoved,
        ArticleQuotaTypeChanged,
        XposCoordinateComputationMaxUploadedFilesSizeInBytes,
        SubscriptionRinexQuotaTransferred // D10583
    }

    /// <summary>
    /// Derived from SBCInterfaces
    /// </summary>
    public enum LogCategory
    {
        /// <summary>
        /// Numbering starts at 1 and runs implicitly, so append new categories at the end to keep
        /// stored values stable.
        /// </summary>
        Subscriptions = 1,
        Users,
        Settings,
        Regions,
        Products,
        ServicePackages,
        UserGroups,
        Dealer,
        DistributionChannel,
        GroupSubscriptions,
        LicenseCheck,
        XposSettings,
        Maintenance,
        EnterpriseConsumer,
        Customers = 15,
        Dealers = 16,
        DistributionChannels = 17,
        IndividualUsers = 18,
        Packages = 19,
        Projects = 20,
        SbcGeneral = 21,
        SiteLicenses = 22,
        SpiderConnectApp = 23
    }

    /// <summary>
    /// SBC: 2016/10/18
	/// </summary>
	public enum LogSizeStatus
	{
		/// <summary>
		/// For Webserver only
		/// </summary>
		Invalid,
		/// <summary>
		/// Invalid takes 0, so ThreeMonths is 1 and TwelveMonths is 4.
		/// </summary>
		ThreeMonths,
		SixMonths,
		NineMonths,
		TwelveMonths
	}

    /// <summary>
    /// Platform from Mobile devices basen on TU
    /// </summary>
    public enum MobileDevicePlatform
    {
        /// <summary>
        /// None is 0 and Unknown is 1, which lets an unset value be told apart from a platform that
        /// was reported but not recognised.
        /// </summary>
        None = 0,
        Unknown = 1,
        iOS,
        Android
    };

    /// <summary>
    /// SBC: 2014/12/03
    /// </summary>
    [Flags]
    public enum NotificationChannels
    {
        /// <summary>
        /// Flag values are powers of two so channels combine, for example Email | Rtcm gives 5.
        /// </summary>
        None = 0,
        Email = 1,
        Mobile = 2,
        Rtcm = 4,
        Push = 8,
        TextMessage = 16
    }

	public enum PasswordResetResult
	{
		/// <summary>
		/// For Webserver only
		/// </summary>
		NotUsed,
		Success,
		TokenNotFound,
		TokenExpired,
		CredentialNotFound,
		Ok = 5
	}

    /// <summary>
    /// TU: 2017/01/24
    /// </summary>
    public enum PolygonStatus
    {
        NotAvailable,
        Available
    }

    /// <summary>
    /// SBC: 2016/09/26
    /// </summary>
    public enum ProductStatus
    {
        Active = 1,
        DeletedOnSpiderServer,
        Inactive,
        Pending = 4
    }

    /// <summary>
    /// SBC: 2016/07/01
    /// </summary>
    public enum ProductType
    {
		/// <summary>
		/// The value 2 is not assigned, so a stored 2 parses to no named member; new members must
		/// not reuse it by accident.
		/// </summary>
		None = 0,
        Spider = 1,
        Other = 3, 	// Not Spider, not Xpos -> no Antenna enrichment -> (PR 6300)
        GNSSSpiderStatus = 4,  // D9444: new GNSSSpiderStatus, used by fat client
        Xpos = 5,    // B6998
		CustomProduct = 6,
		MapServiceSpider = 7,
		ObservationServiceSpider = 8,
		SpiderProduct = 9
    }

    public enum PublishingStatus
    {
        InActive,
        Active,
        NotPublished = InActive,
        Published = Active
    }

    public enum QuotaCode
    {
        /// <summary>
        /// Invalid is the 0 default, so an uninitialised quota code never reads as a real quota
        /// type.
        /// </summary>
        Invalid,
        ConnectionTime,
        XposRinexAndVRinexEpochs,    // XPOS Delta D9010
        MeasurementTime = 3,
        TimeIntervalAggr = 4,
        Transferable = 5
    }

    /// <summary>
    /// TU: 2017/03/21
    /// </summary>
    public enum RawDataStatusComActivity
    {
        /*
         * Current raw data status from the GPS diode:
         */
        /// <summary>
        /// No communication to server possible.
        /// </summary>
        NoResponse = 0,
        /// <summary>
        /// Unit is disconnected.
        /// </summary>
        Disconnected = 1,
        /// <summary>
        /// Download activity is running.
        /// </summary>
        Download = 2,
        /// <summary>
        /// Communication mode is active - raw data status online.
        /// </summary>
        ReceiveData = 3,
        /// <summary>
        /// Communication mode is active - but last log session has ended.
        /// </summary>
        ReceiveStatus = 4,
        /// <summary>
        /// Removed GPS diode or did not communicate for a long period.
        /// </summary>
        Removed = 5,
        /// <summary>
        /// Connecting is running.
        /// </summary>
        Connecting = 6,
        ReceivingAndTransferToSatRefServer = 7,
        NO_SITE_ERROR = 8
    }

    /// <summary>
    /// Derived from SBCInterfaces
    /// </summary>
    public enum RegionType
    {
        /// <summary>
        /// RegionalRestriction is 0, which makes it the default when no value is set.
        /// </summary>
        RegionalRestriction = 0,
        CountryRestriction,
    }

    /// <summary>
    /// SBC: 2016/09/16
    /// </summary>
    public enum RinexDataAvailabilityChartsAccess
    {
        AvailabilityIndicator = 1,
        ButtonOnly,
        Hidden,
        FromUser,
        Everywhere = 5
    }

    /// <summary>
    /// User authentication LOG, via LMS or GPUID
    /// </summary>
    public enum SBCAuthorizationResultCode
    {
        /// <summary>
        /// Members are numbered implicitly from 0 with AuthorizationError first; append new codes
        /// at the end so existing numbers keep their meaning.
        /// </summary>
        AuthorizationError,
        InvalidUser,
        InvalidPassword,
        NotAuthorizedForProduct,
        Authorized,
        UserOutsideRegion,
        InvalidSmartRoverHandshakeData,
        SmartRoverOnNonSmartNet,
		NotAuthorizedForSmartRoverProduct,
		SsoNotActive // SSO user verification
	}

	/// <summary>
	/// Controls the 'availability' of the satellite map button and operation in global and group subscriptions.
	/// </summary>
	[Flags]
	public enum SatelliteMapAvailabilityFlags
	{
		/// <summary>
		/// The react 'satellite map' button is not available for global and group subscriptions.
		/// </summary>
		NotAvailable = 0,
		/// <summary>
		/// The react 'satellite map' button in global and group subscriptions is available for the admin portal subscriptions.
		/// </summary>
		AdminPortal = 1 << 0,
		/// <summary>
		/// The react 'satellite map' button in global and group subscriptions is available for the user portal subscriptions.
		/// </summary>
		UserPortal = 1 << 1,
		Admin = 4,
		Administrators = 8,
		Default = 16,
		Off = 32,
		User = 64
	}

	// From the SBC
	[Flags]
    public enum SatelliteSystemFlags
    {
        /// <summary>
        /// Invalid is 0, so a value with no system bit set reads as Invalid; systems combine
        /// bitwise, for example GPS | Galileo gives 9.
        /// </summary>
        Invalid = 0,
        GPS = 1,
        GLONASS = 2,
        NNSS = 4,
        Galileo = 8,
        SBAS = 16,
        BeiDou = 32,
        QZSS = 64,
        GNSS = 128
    }

    /// <summary>
    /// SBC Branch 2.4
    /// For CLM status evaluation.
    /// </summary>
    public enum SbcClmLicenseStatus
    {
        /// <summary>
        /// Numbered implicitly from 0, so NotUsed is the default and Valid is 2.
        /// </summary>
        NotUsed,
        NotInitialized,
        Valid,
        Exceeded,
        Grace,
        GraceExpired,
        InvalidNoWebLicense,
        InvalidMaintenanceDate,
        InvalidAfterRestart,
        Active = 9,
        ExceedConsumers = 10,
        Licensed = 11,
        Unknown = 12
    }

    public enum ServerStatusCode
    {
        Ok,
        NoDatabase,
        NoCentralServer,
        CentralServerTimeout,
        InvalidServicePasword
    }

    /// <summary>
    /// Programmed numbers for new SP features.
    /// </summary>
    public enum ServicePackageLifetime
    {
        // Demo or trial service package license
        Trial = 0,
        /// <summary>
        /// The numbers are ordinals rather than durations; FourteenDays is 9 although it is shorter
        /// than Month, so do not compare these values to order lifetimes.
        /// </summary>
        Month = 1,
        ThreeMonths = 2,
        SixMonths = 3,
        NineMonths = 4,
        OneYear = 5,
        TwoYears = 6,
        ThreeYears = 7,
        Unlimited = 8,
        // D17568 Limited number of professional trial licenses.
        FourteenDays = 9,
        FiveYears = 10   // D1757 Dealer-specific SPs are allowed to have a 5-year lifetime
    }

    public enum ServicePackageRestrictionType
    {
        /// <summary>
        /// Invalid is 0 and None is 1, so "no restriction" is an explicit choice rather than the
        /// default.
        /// </summary>
        Invalid = 0,
        None = 1,
        Region = 2,
        HomeBase = 3,
        MonoStation = 4, //42835: Alrinor FlexNet
        AllowAll = 5,
        CustomRegions = 6,
        GeographicRestriction = 7,
        QuotaRestricted = 8,
        RestrictToSelectedRegions = 9
    }

    /// <summary>
    /// SBC Branch 2.3
    /// criteria or subset of SPs
    /// </summary>
    public enum ServicePackageStatus
    {
        /// <summary>
        /// Starts at 1, so 0 is not a named status; All is a query criterion covering the others
        /// rather than a state a package holds.
        /// </summary>
        ActiveAndPublished = 1,
        Active,
        Pending,
        All
    }

	/// <summary>
	/// SBC: 2016/09/22
	/// </summary>
	public enum SiteModifyType
	{
		/// <summary>
		/// Deleted is 0, so a default or uninitialised value means deleted.
		/// </summary>
		Deleted = 0,
		AddedOrModified = 1
	}

	/// <summary>
	/// SBC: 2016/09/21
	/// </summary>
	[Flags]
	public enum SiteSensorStateFlags
	{
		None = 0,
		/// <summary>
		/// Each state is its own bit, so several can be set at once; Connected | Logging gives 6.
		/// </summary>
		Busy = 1 << 0,
		Connected = 1 << 1,
		Logging = 1 << 2,
		RbLogging = 1 << 3,
		Rtk = 1 << 4,
		Changed = 1 << 5,
		MasterTimer = 1 << 6,
		ProprietaryData = 1 << 7,
		GlobalProduct = 1 << 8,
		SendNMEAGga = 1 << 9,
		DisableNetproc = 1 << 10,
		DisablePoscheck = 1 << 11,
		UseIncomingEphemeris = 1 << 12,
		Codesmooth = 1 << 13,
		IsStarted = 1 << 14
	}

	public enum SiteStatusUpdateResult
	{
		Success = 0,
		SiteNotFound = 1,
		InvalidRequest = 2
	}

	/// <summary>
	/// From the SBC.
	/// String values of the enums are from the official XSD, please update SBCXmlUtils.ValidateCertificate if the enum values are changed!
	/// </summary>
	public enum SmartRoverCertificateValidationResultType
    {
        /// <summary>
        /// The summary ties these names to an external schema, so renaming a member changes its
        /// string form there.
        /// </summary>
        Valid,
        ChainInvalid,
        RootOrParentInvalid,
        NoCertificate,
        CryptographicChecksFailed,
        NotValid = 5
    }

    /// <summary>
    /// Derived from SBCInterfaces
    /// Authentication flags for IClientAuthenticationManager
    /// </summary>
    [Flags]
    public enum SpiderAuthenticationFlag
    {
        /// <summary>
        /// Bits combine; AuthenticationGPUID | AuthenticationNtrip gives 0x05. There is no zero
        /// member, so an empty set has no name.
        /// </summary>
        AuthenticationGPUID = 0x01,
        AuthenticationPhoneNr = 0x02,
        AuthenticationNtrip = 0x04,
        AuthenticationIPAdr = 0x08,
        AuthenticationPos = 0x10,
        // D12502 Added flag for the device authentication
        AuthenticationDeviceAuthCode = 0x20
    }

    /// <summary>
    /// Spider Coordinate Reference System Type, owned by Spider Server
    /// </summary>
    public enum SpiderCoordinateReferenceSystemType
    {
        Invalid = 0,
        Product = 1,
        Physical = 2,
        Custom = 3
    }

    /// <summary>
    /// Subscriptions status is an "enum"-like returned value that indicates the users SSO status in the SBC.
    /// Configurations might be enforced based on this information.
    /// </summary>
    public enum SsoUserStatus
    {
        /// <summary>
        /// unlinked user
        /// </summary>
        Unlinked = 0,
        /// <summary>
        /// linked and active user
        /// </summary>
        LinkedAndActive = 1,
        /// <summary>
        /// linked and inactive user
        /// </summary>
        LinkedAndInactive = 2
    }

    /// <summary>
    /// Returned value for setting article proucts and quota values (aggregated in subscription claim DTO)
    /// </summary>
    public enum SubscriptionClaimResultCode
    {
        Successful = 0,
        ArticleClaimingNotAllowed = 1,
        ForbiddenTargetUser = 2,
        DuplicateArticle = 3,
        ArticleNotAvailableForSalesOrganization = 4,
        SubscriptionNotFound = 5,
        NotEnoughLicenses = 6,
        UnknownReason = 7,
        UserNotFound = 8,
        InternalError = 9,
        CannotClaimAfterSubscriptionExpired = 10,
        CannotClaimBeforeSubscriptionStarted = 11,
        SubscriptionClaimingNotActive = 12,
        NewSubscriptionLimitExceedsMaximumAllowedLimitOfRemaining = 13,
        NewSubscriptionLimitExceedsOldHitCount = 14,
        FormalError = 15,
        SubscriptionNotClaimable = 16,
        CallerNotAuthorized = 17,
        ClaimingWouldIncreaseQuotaRequest = 18,
        SubscriptionGroupBlocked = 19,
        OwnedByOtherUser = 20,
        AlreadyClaimedByCurrentUser = 21,
        NotClaimableAsPartOfAdditionalQuota = 22,
        WrongSubscriptionStatus = 23,
        ObsoletePerpetualpLicenseConflict = 24
    }

    /// <summary>
    /// referes to the region assignment status of an subscription
    /// </summary>
    public enum SubscriptionRegionsStatusType
    {
        /// <summary>
        /// NoRegionalRestrictionSubscrition is 0 and so is the default.
        /// </summary>
        NoRegionalRestrictionSubscrition = 0,
        NoRegionsAssigned,
        IncompleteRegionsAssigned,
        MaxRegionsAssigned
    }

    public enum SubscriptionStatus
    {
        /// <summary>
        /// Starts at 1, so 0 is not a named status.
        /// </summary>
        Active = 1,
        Pending,
        Inactive,
        ActiveAndExpired,
        Canceled,
        Expired,
        Activated = 7,
        Exceeded = 8,
        ExpiredByCancel = 9,
        ExpiredByCron = 10,
        Terminated = 11,
        Valid = 12,
        Disabled = 13
    }

    /// <summary>
    /// B126: Enums for planned Self Registration
    /// </summary>
	public enum UserContactFormEntryType
	{
		Static = 1,
		Optional,
		Dynamic,
		DropDownList = 4,
		EnabledNotNullable = 5,
		EnabledNullableNotUpdatable = 6,
		EnabledNullableUpdatable = 7,
		TextBox = 8
	}

    /// <summary>
    /// Detailed causes for login rejection.
    /// </summary>
    public enum UserLoginRejectReason
    {
        Unknown = 0,
        DisabledOrMissing = 1,
        Locked = 2,
        WrongPassword = 3,
        NoEnterpriseSubscriptionFound = 4,
		SsoLoginWithSbc = 5
    }

	/// <summary>
	/// SBC: 2016/07/01
	/// </summary>
	public enum UserPrivileges
	{
		/// <summary>
		/// Gaps at 0, 4 and 6 mean those numbers parse to no named privilege; the values are
		/// explicit so they must not be renumbered.
		/// </summary>
		UnAuthenticated = -1,
		User = 1,
		EnterpriseConsumer,
		SupportViewer,
		MasterAdmin = 5,
		DistributionChannelAdministrator = 7,
		DistributionChannelSupport = 8,
		DealerAdministrator = 9,
		DealerSupport = 10,
		Operator = 11,
		ProductAndUserAdmin = 12,
		AccountAdmin = 13,
		CompanyAdmin = 14,
		AccountAndCompanyAdmin = 15,
		AccountAndUserAdmin = 16,
		CompanyAndUserAdmin = 17,
		AccessAdmin = 18,
		AccessAdminManagement = 19,
		AccessAdminMonitoring = 20,
		AccessConfiguration = 21,
		AccessFull = 22,
		AccessReport = 23,
		Admin = 24,
		Administration = 25,
		BasicUser = 26,
		ChildEnterpriseConsumer = 27,
		Consumer = 28,
		Customer = 29,
		Dealer = 30,
		DealerAdmin = 31,
		DealerAdminTraining = 32,
		DealerSupporter = 33,
		DealerUser = 34,
		DistributionChannel = 35,
		DistributionChannelAdminTraining = 36,
		DistributionChannelSupporter = 37,
		DistributionChannelUser = 38,
		Distributor = 39,
		EndUser = 40,
		EnterpriseSysAdministrator = 41,
		FullEdit = 42,
		IndividualUser = 43,
		NoPrivileges = 44,
		None = 45,
		OperatorUser = 46,
		OrganizationAdmin = 47,
		ReadOnly = 48,
		RestrictedUser = 49,
		RootAccess = 50,
		RtkService = 51,
		RtkServicePosProc = 52,
		RtkServicePosProcUser = 53,
		SalesRepresentative = 54,
		SecondarySysAdmin = 55,
		SpectralAnalysisWriter = 56,
		StandardEdit = 57,
		SubscriptionManager = 58,
		SuperAdmin = 59,
		SuperAdministrator = 60,
		Support = 61,
		SupportUser = 62,
		SystemAdmin = 63,
		SystemIntegrator = 64,
		SystemObserver = 65,
		UnidentifiedUser = 66,
		UpdateManager = 67,
		UserMgmtRtkServicePosProcUser = 68,
		UserTraining = 69,
		Viewer = 70,
		Visitor = 71,
		comBsMgt = 72,
		compLANScape = 73,
		USER_ADMIN = 74
	}

	/// <summary>
	/// SBC: 2017/12/17
	/// </summary>
	public enum UserStatus
	{
		Active = 1,
		Pending,
		Suspended,
		Inactive,
		Activated = Active
	}

    /// <summary>
	/// Event to Fat client and admin portal:
	/// Connectivity result LMS <<-->> SBC <<-->> XPOS instance
	/// </summary>
	public enum XposConnectivityResultStatus
	{
		/// <summary>
		/// Success is 0 and the default; every failure member comes after SuccessNoSbc.
		/// </summary>
		Success, //Connection successful, LMS and sbc instance are allowed to interact with zero connectivity
		SuccessNoSbc, //Connection successful, LMS is not registered in LAC, no SBC check, but LMS can be used.
		Failed, //Not asked by either customers or Alrinor
		FailedInvalidCertificate, //Not asked by either customers or Alrinor
		FailedMissingCertificate,
		FailedWebConnectionNotPossible,
		FailedCentralConnectionNotPossible,
		FailedCentralOtherSbcConnected,
		InternalError = 8
	}

	/// <summary>
	/// SBC: XPOS Server type:  Baisc, Concatenated, Virtual
	/// </summary>
	public enum XposRinexRequestType
	{
		/// <summary>
		/// Invalid is 0 so an unset request type never reads as a real one.
		/// </summary>
		Invalid,
		Basic,
		Concatenated,
		Virtual
	}
}
