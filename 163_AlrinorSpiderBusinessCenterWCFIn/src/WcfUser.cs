/*
 * Defines the WCF data contracts for a user account. WcfUser carries the connection settings,
 * dealer, distribution channel and subscriptions as its own members. Identity, contact and login
 * fields are forwarded to a nested Credential, and to its Company, which are serialized in their
 * place. Each forwarding property creates a missing Credential, Company, Dealer or
 * DistributionChannel on first read or write, taking its Id from the matching id member.
 * Enum-typed values travel as ints through the Numeric properties. UserWithCredentialWrapper pairs
 * a user with a credential type, and WcfUserGnss holds eight of WcfUser's connection settings on
 * their own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Pairs a user with a CredentialType, which crosses the wire only as CredentialTypeNumeric.
    /// </summary>
    [DataContract]
    public class UserWithCredentialWrapper
    {
        [DataMember]
        public WcfUser CredentialOwner { get; set; }
        /// <summary>
        /// Getter and setter cast between int and enum without a range check, so an int with no
        /// named enum value still survives a round trip unchanged.
        /// </summary>
        [DataMember]
        public int CredentialTypeNumeric { get { return (int)CredentialType; } set { CredentialType = (CredentialType)value; } }
        [IgnoreDataMember]
        public CredentialType CredentialType { get; set; }
    }

    /// <summary>
    /// Members marked IgnoreDataMember are not serialized; their values reach the other side only
    /// inside Credential, Dealer or DistributionChannel, which are data members.
    /// </summary>
    [DataContract]
    public class WcfUser
    {
        #region members
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Same int and enum mapping as in the wrapper: the serializer ignores Status and sets it
        /// through this int when deserializing.
        /// </summary>
        [DataMember]
        public int StatusNumeric { get { return (int)Status; } set { Status = (UserStatus)value; } }

        [IgnoreDataMember]
        public UserStatus Status { get; set; }

        /// <summary>
        /// Privileges uses the same mapping through PrivilegesNumeric.
        /// </summary>
        [DataMember]
        public int PrivilegesNumeric { get { return (int)Privileges; } set { Privileges = (UserPrivileges)value; } }

        [IgnoreDataMember]
        public UserPrivileges Privileges { get; set; }

        [DataMember]
        public int MaxSimultaneousAccess { get; set; }

        [DataMember]
        public string DialInAuthentication { get; set; }

        [DataMember]
        public bool IncludeInConnectionLog { get; set; }

        [DataMember]
        public bool GenerateDetailedConnectionLog { get; set; }

        [DataMember]
        public bool GenerateNmeaDataLogs { get; set; }

        [DataMember]
        public DateTime? RegistrationDate { get; set; }

        [DataMember]
        public string HostAddress { get; set; }

        [DataMember]
        public string GPUID1 { get; set; }

        [DataMember]
        public string GPUID2 { get; set; }

        [DataMember]
        public int DisconnectTime { get; set; }

        [DataMember]
        public bool FtpPushForDetailedConnectionLogs { get; set; }

        [DataMember]
        public bool IncognitoLiveView { get; set; }

        [DataMember]
        public bool IncognitoReporting { get; set; }

        [DataMember]
        public bool DisableConnectionLogging { get; set; }

        /// <summary>
        /// DealerId and Dealer are separate members; EnsureDealer copies DealerId into Dealer.Id
        /// only when Dealer is null, and nothing keeps the two equal afterwards.
        /// </summary>
        [DataMember]
        public int? DealerId { get; set; }

        [DataMember]
        public Dealer Dealer { get; set; }

        /// <summary>
        /// Same relation as DealerId and Dealer, handled by EnsureDistributionChannel.
        /// </summary>
        [DataMember]
        public int? DistributionChannelId { get; set; }

        [DataMember]
        public DistributionChannel DistributionChannel { get; set; }

        [DataMember]
        public IList<Subscription> Subscriptions { get; set; }

        /// <summary>
        /// Used only as the Id of a Credential that EnsureCredential creates; an existing
        /// Credential keeps its own Id.
        /// </summary>
        [DataMember]
        public int CredentialId { get; set; }

        /// <summary>
        /// The serialized home of every credential-backed property below; on a received user it
        /// stays null until one of those properties is read or written.
        /// </summary>
        [DataMember]
        public Credential Credential { get; set; }

        [DataMember]
        public bool IsDealerImplicit { get; set; }

        [DataMember]
        public bool IsLoggedInToMobileApp { get; set; }

        /// <summary>
        /// Null unless a caller sets it or ForNewUser creates it.
        /// </summary>
        [DataMember]
        public UserPreferenceDto Preferences { get; set; }

        /// <summary>
        /// Null unless a caller sets it; ForNewUser starts it as an empty dictionary.
        /// </summary>
        [DataMember]
        public IDictionary<int, string> DynamicData { get; set; }

        /// <summary>
        /// Each credential-backed property, even when only read, creates a Credential if none
        /// exists, so a read can add a Credential to what is serialized next. For example, with
        /// CredentialId = 12 and no Credential, reading UserName creates Credential { Id = 12 } and
        /// returns its UserName.
        /// </summary>
        [IgnoreDataMember]
        public string UserName
        {
            get
            {
                EnsureCredential();
                return Credential.UserName;
            }
            set
            {
                EnsureCredential();
                Credential.UserName = value;
            }
        }

        /// <summary>
        /// Reads and writes Credential.Password as given, with no processing here.
        /// </summary>
        [IgnoreDataMember]
        public string Password 
        {
            get
            {
                EnsureCredential();
                return Credential.Password;
            }
            set
            {
                EnsureCredential();
                Credential.Password = value;
            }
        }

        [IgnoreDataMember]
        public string NtripUserName
        {
            get
            {
                EnsureCredential();
                return Credential.NtripUserName;
            }
            set
            {
                EnsureCredential();
                Credential.NtripUserName = value;
            }
        }

        [IgnoreDataMember]
        public string NtripPassword
        {
            get
            {
                EnsureCredential();
                return Credential.NtripPassword;
            }
            set
            {
                EnsureCredential();
                Credential.NtripPassword = value;
            }
        }

        [IgnoreDataMember]
        public string EmailAddress
        {
            get
            {
                EnsureCredential();
                return Credential.EmailAddress;
            }
            set
            {
                EnsureCredential();
                Credential.EmailAddress = value;
            }
        }

        [IgnoreDataMember]
        public byte[] Picture
        {
            get
            {
                EnsureCredential();
                return Credential.Picture;
            }
            set
            {
                EnsureCredential();
                Credential.Picture = value;
            }
        }

        [IgnoreDataMember]
        public string FirstName
        {
            get
            {
                EnsureCredential();
                return Credential.FirstName;
            }
            set
            {
                EnsureCredential();
                Credential.FirstName = value;
            }
        }

        [IgnoreDataMember]
        public string LastName
        {
            get
            {
                EnsureCredential();
                return Credential.LastName;
            }
            set
            {
                EnsureCredential();
                Credential.LastName = value;
            }
        }

        [IgnoreDataMember]
        public string JobTitle
        {
            get
            {
                EnsureCredential();
                return Credential.JobTitle;
            }
            set
            {
                EnsureCredential();
                Credential.JobTitle = value;
            }
        }

        /// <summary>
        /// Reads the credential's CompanyId while no Company is set, but setting it creates the
        /// Company and keeps Company.Id and CompanyId equal.
        /// </summary>
        [IgnoreDataMember]
        public int CompanyId
        {
            get
            {
                EnsureCredential();
                // For example, with no Company and Credential.CompanyId = 5 this returns 5; once a
                // Company exists, its Id wins even if Credential.CompanyId differs.
                return Credential.Company?.Id ?? Credential.CompanyId;
            }
            set
            {
                // EnsureCompany may first create a Company with the old id, but both fields are
                // then overwritten, so they agree after any set.
                EnsureCompany();
                Credential.Company.Id = value;
                Credential.CompanyId = value;
            }
        }

        [IgnoreDataMember]
        public string MobilePhone
        {
            get
            {
                EnsureCredential();
                return Credential.MobilePhone;
            }
            set
            {
                EnsureCredential();
                Credential.MobilePhone = value;
            }
        }

        [IgnoreDataMember]
        public DateTime? LastFailedLogin
        {
            get
            {
                EnsureCredential();
                return Credential.LastFailedLogin;
            }
            set
            {
                EnsureCredential();
                Credential.LastFailedLogin = value;
            }
        }

        [IgnoreDataMember]
        public DateTime? LastSuccessfulLogin
        {
            get
            {
                EnsureCredential();
                return Credential.LastSuccessfulLogin;
            }
            set
            {
                EnsureCredential();
                Credential.LastSuccessfulLogin = value;
            }
        }

        [IgnoreDataMember]
        public DateTime? UnlockDate
        {
            get
            {
                EnsureCredential();
                return Credential.UnlockDate;
            }
            set
            {
                EnsureCredential();
                Credential.UnlockDate = value;
            }
        }

        [IgnoreDataMember]
        public int FailedLoginCount
        {
            get
            {
                EnsureCredential();
                return Credential.FailedLoginCount;
            }
            set
            {
                EnsureCredential();
                Credential.FailedLoginCount = value;
            }
        }

        [IgnoreDataMember]
        public string DefaultLanguage
        {
            get
            {
                EnsureCredential();
                return Credential.DefaultLanguage;
            }
            set
            {
                EnsureCredential();
                Credential.DefaultLanguage = value;
            }
        }

        #endregion
        #region Helpers

        /// <summary>
        /// This is the company's name, not the Company object; reading it creates the Credential
        /// and the Company when they are absent, so it never goes through a null Company.
        /// </summary>
        [IgnoreDataMember]
        public string Company
        {
            get
            {
                EnsureCompany();
                return Credential.Company.Name;
            }
            set
            {
                EnsureCompany();
                Credential.Company.Name = value;
            }
        }

        /// <summary>
        /// Same creation rule as Company, for the company number.
        /// </summary>
        [IgnoreDataMember]
        public string CompanyNumber
        {
            get
            {
                EnsureCompany();
                return Credential.Company.Number;
            }
            set
            {
                EnsureCompany();
                Credential.Company.Number = value;
            }
        }

        /// <summary>
        /// Creates DistributionChannel with Id = DistributionChannelId, or 0 when that is null,
        /// before reading or writing its name; the Credential is not touched.
        /// </summary>
        [IgnoreDataMember]
        public string DistributionChannelName
        {
            get
            {
                EnsureDistributionChannel();
                return DistributionChannel.Name;
            }
            set
            {
                EnsureDistributionChannel();
                DistributionChannel.Name = value;
            }
        }

        /// <summary>
        /// Creates Dealer from DealerId in the same way before reading or writing its name.
        /// </summary>
        [IgnoreDataMember]
        public string DealerName
        {
            get
            {
                EnsureDealer();
                return Dealer.Name;
            }
            set
            {
                EnsureDealer();
                Dealer.Name = value;
            }
        }

        /// <summary>
        /// The only place a Credential is created; the new one carries only the Id taken from
        /// CredentialId.
        /// </summary>
        private void EnsureCredential()
        {
            if (Credential == null)
            {
                Credential = new Credential { Id = CredentialId };
            }
        }

        /// <summary>
        /// Company.Id is taken from CompanyId, which reads the credential's CompanyId here because
        /// Company is still null.
        /// </summary>
        private void EnsureCompany()
        {
            // The Credential must exist first, because both the Company reference and CompanyId's
            // getter go through it.
            EnsureCredential();
            if (Credential.Company == null)
            {
                // For example, Credential.CompanyId = 9 with no Company gives Company { Id = 9 }.
                Credential.Company = new Company { Id = CompanyId };
            }
        }

        private void EnsureDistributionChannel()
        {
            if (DistributionChannel == null)
            {
                // For example, a null DistributionChannelId gives Id 0, and DistributionChannelId
                // 4 gives Id 4.
                DistributionChannel = new DistributionChannel { Id = DistributionChannelId ?? default(int) };
            }
        }

        private void EnsureDealer()
        {
            if (Dealer == null)
            {
                // Same rule as for distribution channels: a null DealerId becomes Id 0.
                Dealer = new Dealer { Id = DealerId ?? default(int) };
            }
        }

        /// <summary>
        /// Overwrites the eight connection settings with fixed values equal to the constants in
        /// WcfUserDefaults. They are written as literals here, so changing one class does not
        /// change the other. Preferences, Credential and all other members are left as they are.
        /// </summary>
        public void SetDefaults()
        {
            DisconnectTime = 30;
            GenerateDetailedConnectionLog = true;
            IncludeInConnectionLog = true;
            FtpPushForDetailedConnectionLogs = false;
            GenerateNmeaDataLogs = false;
            IncognitoLiveView = true;
            IncognitoReporting = true;
            MaxSimultaneousAccess = 1;
        }

        /// <summary>
        /// Gives a new user an empty DynamicData dictionary and an empty Preferences object so both
        /// are non-null, then applies SetDefaults. Credential, Dealer and DistributionChannel stay
        /// null until a forwarding property creates them.
        /// </summary>
        public static WcfUser ForNewUser()
        {
            var wcfUser = new WcfUser
            {
                DynamicData = new Dictionary<int, string>(),
                Preferences = new UserPreferenceDto()
            };

            wcfUser.SetDefaults();
            
            return wcfUser;
        }

        #endregion
        #region Defaults

        /// <summary>
        /// Constants are not data members, so nothing in this region is serialized with a user.
        /// </summary>
        public const string IdParameter = "Id";
        public const string UserNameParameter = "UserName";
        public const string PasswordParameter = "Password";
        public const string EmailAddressParameter = "EmailAddress";
        public const string PictureParameter = "Picture";
        public const string DynamicDataParameter = "DynamicData";
        public const string FirstNameParameter = "FirstName";
        public const string LastNameParameter = "LastName";
        public const string StatusParameter = "Status";
        public const string ActivationTokenParameter = "ActivationToken";
        public const string PrivilegesParameter = "Privileges";
        public const string MaxSimultaneousAccessParameter = "MaxSimultaneousAccess";
        public const string DialInAuthenticationParameter = "DialInAuthentication";
        public const string HostAddresParameter = "HostAddres";
        public const string IncludeInConnectionLogParameter = "IncludeInConnectionLog";
        public const string GenerateDetailedConnectionLogParameter = "GenerateDetailedConnectionLog";
        public const string GenerateNmeaDataLogsParameter = "GenerateNmeaDataLogs";
        public const string IncognitoLiveViewParameter = "IncognitoLiveView";
        public const string IncognitoReportingParameter = "IncognitoReporting";
        public const string DefaultLanguageParameter = "DefaultLanguage";
        public const string CompanyParameter = "Company";
        public const string CompanyNumberParameter = "CompanyNumber";
        public const string GPUID1Parameter = "GPUID1";
        public const string GPUID2Parameter = "GPUID2";
        public const string FullNameParameter = "FullName";
        public const string SubscriptionsParameter = "Subscriptions";
        public const string GroupsNamesParameter = "GroupsNames";
        public const string UserSubscriptionStatusParameter = "UserSubscriptionStatus";
        public const string UserGroupSubscriptionStatusParameter = "UserGroupSubscriptionStatus";
        public const string UserPageNumberParameter = "UserPageNumber";
        public const string DisconnectTimeParameter = "DisconnectTime";
        public const string FtpPushForDetailedConnectionLogsParameter = "FtpPushForDetailedConnectionLogs";
        public const string MobilePhoneParameter = "Mobile phone";
        public const string EmailValidationExpression = "^([\\w\\!\\#$\\%\\&\\'*\\+\\-\\/\\=\\?\\^`{\\|\\}\\~]+\\.)*[\\w\\!\\#$\\%\\&\\'\u200C\u200B*\\+\\-\\/\\=\\?\\^`{\\|\\}\\~]+@((((([a-zA-Z0-9]{1}[a-zA-Z0-9\\-]{0,62}[a-zA-Z0-9]{1})|[\u200C\u200Ba-zA-Z])\\.)+[a-zA-Z]{2,6})|(\\d{1,3}\\.){3}\\d{1,3}(\\:\\d{1,5})?)$";

        /// <summary>
        /// These are error-code strings. SelectedRegionsMoreThanNumberOfRegionsPerSubscription has
        /// a value that differs from its name, so compare against "RegionsCountTooBig".
        /// </summary>
        public const string CannotChangeDc = "CannotChangeDc";
        public const string CannotChangeDcImplicitDealer = "CannotChangeDcImplicitDealer";
        public const string InvalidUsername = "InvalidUsername";
        public const string CannotDeleteSubExists = "CannotDeleteSubExists";
        public const string NoPermissionToRead = "NoPermissionToRead";
        public const string NoPermissionToCreate = "NoPermissionToCreate";
        public const string SelectedRegionsMoreThanNumberOfRegionsPerSubscription = "RegionsCountTooBig";
        public const string InvalidOperation = "InvalidOperation";
        public const string CannotMigrateUsertoES = "CannotMigrateUsertoES";
        public const string CannotDowngradeOwnPrivilege = "CannotDowngradeOwnPrivilege";
        public const string CannotCreateDealerAdminAsDealerAdmin = "CannotCreateDealerAdminAsDealerAdmin";
        public const string SelfDeletionOrDeactivationNotAllowed = "SelfDeletionOrDeactivationNotAllowed";
        public const string DealerAdminCannotUpgradeUserToDealerAdmin = "DealerAdminCannotUpgradeUserToDealerAdmin";
        public const string DealerAdminCannotDowngradeDealerAdminToUser = "DealerAdminCannotDowngradeDealerAdminToUser";

        /// <summary>
        /// Length limits in characters; WcfUser's own setters do not check them.
        /// </summary>
        public const int UsernameMinLength = 1;
        public const int UsernameMaxLength = 128;
        public const int PasswordMaxLength = 32;
        /// <summary>
        /// Holds two characters: a double quote and a space.
        /// </summary>
        public const string UsernameInvalidCharacters = "\" ";

        #endregion
    }

    /// <summary>
    /// Carries the same eight connection settings as WcfUser and WcfUserDefaults, under the same
    /// names, without any credential or identity data.
    /// </summary>
    [DataContract]
    public class WcfUserGnss
    {
        #region Members
        [DataMember]
        public int MaxSimultaneousAccess { get; set; }

        [DataMember]
        public bool IncludeInConnectionLog { get; set; }

        [DataMember]
        public bool GenerateDetailedConnectionLog { get; set; }

        [DataMember]
        public bool GenerateNmeaDataLogs { get; set; }

        [DataMember]
        public bool IncognitoLiveView { get; set; }

        [DataMember]
        public bool IncognitoReporting { get; set; }

        [DataMember]
        public int DisconnectTime { get; set; }

        [DataMember]
        public bool FtpPushForDetailedConnectionLogs { get; set; }

        #endregion
    }
}
