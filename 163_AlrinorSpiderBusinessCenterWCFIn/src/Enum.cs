/*
 * Enumerations shared by the service contracts: bulk action requests, results and kinds, license
 * feature states and types, credential and device kinds, custom menu display, navigation,
 * privilege and status values, document content kinds and field kinds. Several members set
 * explicit numbers, and the Flags enums use values that combine bitwise, so the number behind each
 * member must stay stable once values are stored or exchanged.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public enum BulkActionRequestType
    {
        Preview,
        Execute
    }

    public enum BulkActionStatus
    {
        Success,
        NoAction,
        Failed
    }

    public enum BulkActionType
    {
        Renew,
        /// <summary>
        /// Renew takes 0 implicitly, so this explicit 1 is the same value Activate would get
        /// anyway.
        /// </summary>
        Activate = 1
    }

    public enum ClmLicenseFeatureStatus
    {
        Available,
        InUse,
        NotFound,
        Exceeded,
        NotChecked,
    }

    public enum ClmLicenseType
    {
        None,
        SmartNet,
        Training,
        Evaluation,
        Demo,
        Perpetual,
        Unlimited,
        /// <summary>
        /// Unlimited is 6, so the explicit 7 matches the implicit next value.
        /// </summary>
        SmartNetPlus = 7
    }

    public enum CredentialType
    {
        User = 1,
        /// <summary>
        /// EnterpriseConsumer takes 2; no member has 0, so a default value of this type names no
        /// member.
        /// </summary>
        EnterpriseConsumer
    }

    [System.Flags]
    public enum CustomMenuDisplayTypeEnum
    {
        None = 0,
        /// <summary>
        /// Footer takes 1 and SideNavigationBar 2, so both together are 3.
        /// </summary>
        Footer,
        SideNavigationBar
    }

    [System.Flags]
    public enum CustomMenuNavigationTypeEnum
    {
        OpenInNewWindow = 1, // New window of the browser (aka tab)
        /// <summary>
        /// Takes 2, so it can be combined with OpenInNewWindow as 3; there is no zero member.
        /// </summary>
        EmbededInSBC
    }

    [System.Flags]
    public enum CustomMenuPrivilegesEnum
    {
        /// <summary>
        /// Each privilege is a distinct bit, so a set combines, e.g. User | MasterAdmin = 18.
        /// </summary>
        None = 0,
        UnAuthenticated = 1,
        User = 2,
        EnterpriseConsumer = 4,
        SupportViewer = 8,
        MasterAdmin = 16,
        DistributionChannelAdministrator = 32,
        DealerAdministrator = 64,
        Operator = 128
    }

    public enum CustomMenuStatus
    {
        Published = 1,
        Hidden
    }

    public enum DeviceType
    {
        Mobile,
        GNSSRover,
        AlrinorSensor,
    }

    public enum DocumentContentType
    {
        TermsOfUse = 1,
        PrivacyNotice = 2,
        CorporateBanner = 3,
        CorporateLogo = 4,
    }

    public enum FieldType
    {
        Static = 1,
        QuasiStatic = 2,
        Dynamic = 3,
        EnabledNullableNotUpdatable = 4
    }
}
