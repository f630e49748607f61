using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// The KnownType attributes let WCF send either subclass where the base type is declared;
    /// without them, a derived result would fail to serialize.
    /// </summary>
    [DataContract]
    [KnownType(typeof(UserLoginResultOK))]
    [KnownType(typeof(UserLoginResultWrong))]
    public abstract class UserLoginResultBase
    {
    }

    /// <summary>
    /// WCF data item for successful user login
    /// </summary>
    [DataContract]
    public sealed class UserLoginResultOK : UserLoginResultBase
    {
        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// A raw int here, unlike the typed UserPrivileges used on the session and index contracts.
        /// </summary>
        [DataMember]
        public int Privileges { get; set; }

        [DataMember]
        public string Language { get; set; }

        /// <summary>
        /// Carries the session token issued on success; it is absent from the failure result.
        /// </summary>
        [DataMember]
        public string SessionToken { get; set; }

        [DataMember]
        public bool HasSiteStatusProduct { get; set; }

        [DataMember]
        public bool HasArticlesInShop { get; set; }

        /// <summary>
        /// These enums are serialized directly, without the *Numeric wrapper used on
        /// UserFromSessionResult, so the enum member names form part of this contract.
        /// </summary>
        [DataMember]
        public HasSubscriptionStatus HasXposRinexDataProduct { get; set; }

        [DataMember]
        public HasSubscriptionStatus HasXposRinexDataBasicProduct { get; set; }

        [DataMember]
        public HasSubscriptionStatus HasXposCCKinematicProduct { get; set; }

        [DataMember]
        public HasSubscriptionStatus HasXposCCStaticProduct { get; set; }

        [DataMember]
        public HasSubscriptionStatus HasXposCTransformProduct { get; set; }

        [DataMember]
        public HasSubscriptionStatus HasXposVRinexProduct { get; set; }

        [DataMember]
        public bool HasRoverStatusProduct { get; set; }

        [DataMember]
        public bool HasNetworkProcessingStatusProduct { get; set; }

        /// <summary>
        /// Nullable here, while UserGroup requires a channel id.
        /// </summary>
        [DataMember]
        public int? DistributionChannelId { get; set; }

        [DataMember]
        public string DistributionChannelName { get; set; }

        [DataMember]
        public int CredentialId { get; set; }

        [DataMember]
        public int? DealerId { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        /// <summary>
        /// Gets or sets the theme for this user 
        /// </summary>
        [DataMember]
        public Theme ActiveTheme { get; set; }

        /// <summary>
        /// Gets or sets the status of client licence manager integration
        /// </summary>
        [DataMember]
        public SbcClmLicenseStatus ClmLicenseStatus { get; set; }

        /// <summary>
        /// Gets or sets the flag indicator of smartnet service
        /// </summary>
        [DataMember]
        public bool IsSmartNetLicenseAvailable { get; set; }

        [DataMember]
        public string XposConnectionId { get; set; }

        /// <summary>
        /// A raw int; the style numbers are not defined in this contract.
        /// </summary>
        [DataMember]
        public int BasemapStyle { get; set; }
    }

    /// <summary>
    /// WCF data item for wrong user login
    /// </summary>
    [DataContract]
    public sealed class UserLoginResultWrong : UserLoginResultBase
    {
        /// <summary>
        /// Gets or sets the remaining login count
        /// </summary>
        [DataMember]
        public int RemainingLoginCount { get; set; }

        /// <summary>
        /// Gets or sets the unlock date
        /// </summary>
        [DataMember]
        public DateTime? UnlockDate { get; set; }

        /// <summary>
        /// Gets or sets the reject reason
        /// </summary>
        [DataMember]
        public UserLoginRejectReason RejectReason { get; set; }
    }
}
