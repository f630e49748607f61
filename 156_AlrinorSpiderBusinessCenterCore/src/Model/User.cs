namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

    /// <summary>
    /// User's model
    /// </summary>
    public class User : IEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="User"/> class.
        /// </summary>
        public User()
        {
            // All collections start empty rather than null, so callers can add to them straight
            // away. Preferences and DynamicData are not initialised and stay null.
            this.Devices = new List<Device>();
            this.GroupsSubscriptions = new List<GroupSubscription>();
            this.Notifications = new List<Notifications>();
            this.NotificationsRecipients = new List<NotificationsRecipients>();
            this.Orders = new List<Order>();
            this.Subscriptions = new List<Subscription>();
            this.UserGroups = new List<UsersXUserGroups>();
            this.UserProperties = new List<UserProperties>();
        }

        /// <summary>
        /// New instance of <see cref="User"/>
        /// </summary>
        /// <returns>User instance</returns>
        public static User New()
        {
            // Factory for a blank user that can be filled in. DistributionChannelId starts at 0
            // rather than null. MaxSimultaneousAccess is 1, matching
            // UserDefaults.MaxSimultaneousAccess. A Credential with an empty Company is attached
            // so that the required Credential and its Company can be populated without null
            // checks. No other UserDefaults value is applied here: DisconnectTime stays 0 instead
            // of 30, and every boolean flag stays false, including those whose default in
            // UserDefaults is true. Callers that want the defaults must set them explicitly.
            return new User
                {
                    DistributionChannelId = 0,
                    MaxSimultaneousAccess = 1,
                    Credential = new Credential()
                    {
                        Company = new Company()
                    }
                };
        }
        /// <summary>
        /// Gets or sets the id
        /// </summary>
        [Required]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the status
        /// </summary>
        public UserStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the privilege
        /// </summary>
        public UserPrivileges Privileges { get; set; }

        /// <summary>
        /// Gets or sets the activation token.
        /// </summary>
        [StringLength(64)]
        [NotForWcf]
        public string ActivationToken { get; set; }

        /// <summary>
        /// Gets or sets the max simultaneous access.
        /// </summary>
        [Required]
        public int MaxSimultaneousAccess { get; set; }

        /// <summary>
        /// Gets or sets the dial in authentication.
        /// </summary>
        public string DialInAuthentication { get; set; }

        /// <summary>
        /// Gets or sets the IncludeInConnectionLog.
        /// </summary>
        public bool IncludeInConnectionLog { get; set; }

        /// <summary>
        /// Gets or sets the GenerateDetailedConnectionLog.
        /// </summary>
        public bool GenerateDetailedConnectionLog { get; set; }

        /// <summary>
        /// Gets or sets the GenerateNmeaDataLogs.
        /// </summary>
        public bool GenerateNmeaDataLogs { get; set; }

        /// <summary>
        /// Gets or sets the Registration Date.
        /// </summary>
        public DateTime? RegistrationDate { get; set; }

        /// <summary>
        /// Gets or sets the host address.
        /// </summary>
        public string HostAddress { get; set; }

        /// <summary>
        /// Gets or sets the gpuId1.
        /// </summary>
        [StringLength(80)]
        public string GPUID1 { get; set; }

        /// <summary>
        /// Gets or sets the gpuId2.
        /// </summary>
        [StringLength(80)]
        public string GPUID2 { get; set; }
        
        /// <summary>
        /// Gets or sets the number of minutes of inactivity 
        /// before the user session gets timed out
        /// </summary>
        public int DisconnectTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether rinex file 
        /// should be pushed to FTP server for detailed connection log
        /// </summary>
        public bool FtpPushForDetailedConnectionLogs { get; set; }

        /// <summary>
        /// The option for "Incognito" mode for live view.
        /// </summary>
        public bool IncognitoLiveView { get; set; }

        /// <summary>
        /// The option for "Incognito" mode for report tools.
        /// </summary>
        public bool IncognitoReporting { get; set; }

        /// <summary>
        /// The option to disable connection logging.
        /// </summary>
        public bool DisableConnectionLogging { get; set; }

        /// <summary>
        /// The user properties.
        /// </summary>
        [NotForWcf]
        public IList<UserProperties> UserProperties { get; set; }

        /// <summary>
        /// The user groups.
        /// </summary>
        [NotForWcf]
        public IList<UsersXUserGroups> UserGroups { get; set; }

        /// <summary>
        /// The dealer id.
        /// </summary>
        public int? DealerId { get; set; }

        /// <summary>
        /// The dealer.
        /// </summary>
        public Dealer Dealer { get; set; }

        /// <summary>
        /// The devices.
        /// </summary>
        [NotForWcf]
        public IList<Device> Devices { get; set; }

        /// <summary>
        /// Gets or sets the distribution channel id.
        /// </summary>
        public int? DistributionChannelId { get; set; }

        /// <summary>
        /// Gets or sets the distribution channel.
        /// </summary>
        public DistributionChannel DistributionChannel { get; set; }

        /// <summary>
        /// The groups subscriptions.
        /// </summary>
        [NotForWcf]
        public IList<GroupSubscription> GroupsSubscriptions { get; set; }

        /// <summary>
        /// Gets or sets the notifications.
        /// </summary>
        [NotForWcf]
        public IList<Notifications> Notifications { get; set; }
        
        /// <summary>
        /// Gets or sets the notifications recipients.
        /// </summary>
        [NotForWcf]
        public IList<NotificationsRecipients> NotificationsRecipients { get; set; }

        /// <summary>
        /// Gets or sets the orders.
        /// </summary>
        [NotForWcf]
        public IList<Order> Orders { get; set; }

        /// <summary>
        /// The subscriptions.
        /// </summary>
        public IList<Subscription> Subscriptions { get; set; }

        /// <summary>
        /// Gets or sets the credential id.
        /// </summary>
        public int CredentialId { get; set; }

        /// <summary>
        /// The credential.
        /// </summary>
        [Required]
        public Credential Credential { get; set; }

        /// <summary>
        /// Gets or sets a flag determining whether the dealer assigned to the user is implicit
        /// </summary>
        public bool IsDealerImplicit { get; set; }

        /// <summary>
        /// The logged in to mobile preference
        /// </summary>
        public bool IsLoggedInToMobileApp { get; set; }

        /// <summary>
        /// Gets and sets the user preference dto
        /// </summary>
        public UserPreferenceDto Preferences { get; set; }

        /// <summary>
        /// Gets or sets the dynamic data.
        /// The key of the dictionnary is the UserDataEntries ID.
        /// The value of the dictionnary is the value of the user property linked to the UserDataEntries.
        /// </summary>
        public IDictionary<int, string> DynamicData { get; set; }

        /// <summary>
        /// The Id parameter
        /// </summary>
        public const string IdParameter = "Id";

        /// <summary>
        /// The user name parameter
        /// </summary>
        public const string UserNameParameter = "UserName";

        /// <summary>
        /// The password parameter
        /// </summary>
        public const string PasswordParameter = "Password";

        /// <summary>
        /// The e-mail address parameter
        /// </summary>
        public const string EmailAddressParameter = "EmailAddress";

        /// <summary>
        /// The picture parameter
        /// </summary>
        public const string PictureParameter = "Picture";

        /// <summary>
        /// The dynamic data parameter
        /// </summary>
        public const string DynamicDataParameter = "DynamicData";

        /// <summary>
        /// The first name parameter
        /// </summary>
        public const string FirstNameParameter = "FirstName";

        /// <summary>
        /// The last name parameter
        /// </summary>
        public const string LastNameParameter = "LastName";

        /// <summary>
        /// The status parameter
        /// </summary>
        public const string StatusParameter = "Status";

        /// <summary>
        /// The activation token parameter
        /// </summary>
        public const string ActivationTokenParameter = "ActivationToken";

        /// <summary>
        /// The user privileges parameter
        /// </summary>
        public const string PrivilegesParameter = "Privileges";

        /// <summary>
        /// The max simultaneous access parameter
        /// </summary>
        public const string MaxSimultaneousAccessParameter = "MaxSimultaneousAccess";

        /// <summary>
        /// The dial in authentication parameter
        /// </summary>
        public const string DialInAuthenticationParameter = "DialInAuthentication";

        /// <summary>
        /// The host address parameter
        /// </summary>
        public const string HostAddresParameter = "HostAddres";

        /// <summary>
        /// The include in connection log parameter
        /// </summary>
        public const string IncludeInConnectionLogParameter = "IncludeInConnectionLog";

        /// <summary>
        /// The GenerateDetailedConnectionLog parameter
        /// </summary>
        public const string GenerateDetailedConnectionLogParameter = "GenerateDetailedConnectionLog";

        /// <summary>
        /// The GenerateNmeaDataLogs parameter
        /// </summary>
        public const string GenerateNmeaDataLogsParameter = "GenerateNmeaDataLogs";

        /// <summary>
        /// The option for "Incognito" mode for live view parameter
        /// </summary>
        public const string IncognitoLiveViewParameter = "IncognitoLiveView";

        /// <summary>
        /// The option for "Incognito" mode for report tools parameter
        /// </summary>
        public const string IncognitoReportingParameter = "IncognitoReporting";

        /// <summary>
        /// The default language parameter
        /// </summary>
        public const string DefaultLanguageParameter = "DefaultLanguage";

        /// <summary>
        /// The company parameter
        /// </summary>
        public const string CompanyParameter = "Company";

        /// <summary>
        /// The company number parameter
        /// </summary>
        public const string CompanyNumberParameter = "CompanyNumber";

        /// <summary>
        /// The GPUID1 parameter
        /// </summary>
        public const string GPUID1Parameter = "GPUID1";

        /// <summary>
        /// The GPUID2 parameter
        /// </summary>
        public const string GPUID2Parameter = "GPUID2";

        /// <summary>
        /// The full name parameter
        /// </summary>
        public const string FullNameParameter = "FullName";

        /// <summary>
        /// The groups' subscriptions parameter
        /// </summary>
        public const string SubscriptionsParameter = "Subscriptions";

        /// <summary>
        /// The users' groups names parameter
        /// </summary>
        public const string GroupsNamesParameter = "GroupsNames";

        /// <summary>
        /// The user's subscription statuses parameter
        /// </summary>
        public const string UserSubscriptionStatusParameter = "UserSubscriptionStatus";

        /// <summary>
        /// The user groups' subscription statuses parameter
        /// </summary>
        public const string UserGroupSubscriptionStatusParameter = "UserGroupSubscriptionStatus";

        /// <summary>
        /// The user page number parameter
        /// </summary>
        public const string UserPageNumberParameter = "UserPageNumber";

        /// <summary>
        /// The disconnect time parameter
        /// </summary>
        public const string DisconnectTimeParameter = "DisconnectTime";

        /// <summary>
        /// The ftp push for detailed connection log parameter
        /// </summary>
        public const string FtpPushForDetailedConnectionLogsParameter = "FtpPushForDetailedConnectionLogs";

        /// <summary>
        /// The mobile phone parameter
        /// </summary>
        public const string MobilePhoneParameter = "Mobile phone";

        /// <summary>
        /// The validation expression for email
        /// e-mails with IPv4 addresses and UTF8 characters included (see http://www.regular-expressions.info/email.html). 
        /// UTF8 characters modified to don't match at the start or the end of the string.
        /// </summary>
        public const string EmailValidationExpression = @"^([\w\!\#$\%\&\'*\+\-\/\=\?\^`{\|\}\~]+\.)*[\w\!\#$\%\&\'\u200C\u200B*\+\-\/\=\?\^`{\|\}\~]+@((((([a-zA-Z0-9]{1}[a-zA-Z0-9\-]{0,62}[a-zA-Z0-9]{1})|[\u200C\u200Ba-zA-Z])\.)+[a-zA-Z]{2,6})|(\d{1,3}\.){3}\d{1,3}(\:\d{1,5})?)$";

        /// <summary>
        /// Error constant
        /// </summary>
        public const string CannotChangeDc = "CannotChangeDc";

        /// <summary>
        /// Error constant
        /// </summary>
        public const string CannotChangeDcImplicitDealer = "CannotChangeDcImplicitDealer";

        /// <summary>
        /// Error constant
        /// </summary>
        public const string InvalidUsername = "InvalidUsername";

        /// <summary>
        /// Error constant
        /// </summary>
        public const string CannotDeleteSubExists = "CannotDeleteSubExists";

        /// <summary>
        /// Error constant
        /// </summary>
        public const string NoPermissionToRead = "NoPermissionToRead";

        /// <summary>
        /// Error constant
        /// </summary>
        public const string NoPermissionToCreate = "NoPermissionToCreate";

        /// <summary>
        /// Error constant
        /// </summary>
        public const string SelectedRegionsMoreThanNumberOfRegionsPerSubscription = "RegionsCountTooBig";

        /// <summary>
        /// Error constant
        /// </summary>
        public const string InvalidOperation = "InvalidOperation";

        /// <summary>
        /// Error constant
        /// </summary>
        public const string CannotMigrateUsertoES = "CannotMigrateUsertoES";

        /// <summary>
        /// Error message associated with trying to downgrade own privilege
        /// </summary>
        public const string CannotDowngradeOwnPrivilege = "CannotDowngradeOwnPrivilege";

        /// <summary>
        /// Error message associated with trying to create DealerAdmin
        /// while being a DealerAdmin
        /// </summary>
        public const string CannotCreateDealerAdminAsDealerAdmin = "CannotCreateDealerAdminAsDealerAdmin";

        /// <summary>
        /// Error message associated with trying to delete or deactivate own account
        /// </summary>
        public const string SelfDeletionOrDeactivationNotAllowed = "SelfDeletionOrDeactivationNotAllowed";

        /// <summary>
        /// The dealer admin cannot upgrade user to dealer admin.
        /// </summary>
        public const string DealerAdminCannotUpgradeUserToDealerAdmin = "DealerAdminCannotUpgradeUserToDealerAdmin";

        /// <summary>
        /// The dealer admin cannot downgrade dealer admin to user.
        /// </summary>
        public const string DealerAdminCannotDowngradeDealerAdminToUser = "DealerAdminCannotDowngradeDealerAdminToUser";

        /// <summary>
        /// Min String length of the UserName property.
        /// </summary>
        public const int UsernameMinLength = 1;

        /// <summary>
        /// Max String length of the UserName property.
        /// </summary>
        public const int UsernameMaxLength = 128;

        /// <summary>
        /// Max String length of the Password property.
        /// </summary>
        public const int PasswordMaxLength = 32;

        /// <summary>
        /// Invalid characters for the UserName property.
        /// </summary>
        public const string UsernameInvalidCharacters = "\" ";

    }
}
