/*
 * Builds the data the user-details views need. UserDetailsPartialViewModel's constructor pulls the
 * session, the localizer and, for saved users, the UAM admin service from the request's service
 * provider. It then derives the credential-editing permissions and the privilege choices from the
 * logged-in user's role. The user record and its custom fields are kept as Item1 and Item2. The ES
 * migration types carry a user with its subscriptions, and the overview subclass copies them from
 * the service-layer record.
 */
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    /// <summary>
    /// Pairs the user record with its connection report model.
    /// </summary>
    public class UserDetailsViewModel
    {
        public WcfUser User { get; set; }
        public ConnectionReportViewModel Reports { get; set; }
    }

    /// <summary>
    /// The parameterless constructor leaves every property at its default, so only the second
    /// constructor fills the dictionaries and permission flags.
    /// </summary>
    public class UserDetailsPartialViewModel
    {
        public WcfUser Item1 { get; set; }
        public UserContactFormEntry[] Item2 { get; set; }
        public Dictionary<UserStatus, string> UserStatusDictionary { get; set; }
        public SsoUserStatus SsoUserStatus { get; set; }
        public Dictionary<UserPrivileges, string> UserPrivilegesDictionary { get; set; }
        public Dictionary<UserPrivileges, string> NotEditableUserPrivilegesDictionaryForView { get; set; }
        public Dictionary<string, string> DefaultLanguageSelection { get; set; }
        public bool UserHasEnterpriseSubscription { get; set; }
        public Dictionary<int, string> DistributionChannelsDictionary { get; set; }
        public Dictionary<int, string> DealersDictionary { get; set; }
        public bool ShowProfilePicture { get; set; }
        public bool ShowPrivilegesSection { get; set; }
        public bool AuthorizedToViewPassword { get; set; }
        public bool CanChangeUsername { get; set; }
        public bool CanChangePassword { get; set; }
        public bool CanChangeNtripAndGpuidUsername { get; set; }
        public bool CanChangeNtripAndGpuidPassword { get; set; }
        public bool CanSeeNtripPassword { get; set; }

        public UserDetailsPartialViewModel() { }
        public UserDetailsPartialViewModel(ViewContext viewContext, WcfUser user, 
            UserContactFormEntry[] customFields, Dictionary<int, string> distributionChannelsDictionary,
            Dictionary<int, string> dealersDictionary, bool userHasEnterpriseSubscription)
        {
            // GetRequiredService throws if ISbcSession or IStringLocalizer is not registered, so
            // this constructor only works inside a request whose container provides both.
            var session = viewContext.HttpContext.RequestServices.GetRequiredService<ISbcSession>();
            var lang = viewContext.HttpContext.RequestServices.GetRequiredService<IStringLocalizer>();

            Item1 = user;
            Item2 = customFields;

            ShowProfilePicture = true;

            // Only these three statuses are offered, each with its localized text from the
            // resource keys.
            UserStatusDictionary = new Dictionary<UserStatus, string>
            {
                { UserStatus.Active, lang.Raw("IDS_USER_STATUS_ACTIVE") },
                { UserStatus.Pending, lang.Raw("IDS_USER_STATUS_PENDING") },
                { UserStatus.Suspended, lang.Raw("IDS_USER_STATUS_SUSPENDED") }
            };

            // A null user or a null Credential falls back to the enum's default value instead of
            // throwing.
            SsoUserStatus = user?.Credential?.SsoStatus ?? default(SsoUserStatus);

            DistributionChannelsDictionary = distributionChannelsDictionary;
            DealersDictionary = dealersDictionary;
            DefaultLanguageSelection = viewContext.HttpContext.GetLanguageDictionary();
            UserHasEnterpriseSubscription = userHasEnterpriseSubscription;
            // The switch below matches on this Core model role, while the dictionary keys it fills
            // use the WCF-layer UserPrivileges enum.
            var loggedInUserPrivileges = session.UserPrivileges.ToCoreModel();

            UserPrivilegesDictionary = new Dictionary<UserPrivileges, string>();
            // A null user or Id 0 is treated as a user being created: every credential field is
            // editable and the UAM admin service is never called.
            if (user == null || user.Id == 0)
            {
                CanChangeUsername = true;
                CanChangeNtripAndGpuidUsername = true;
                CanChangePassword = true;
                CanChangeNtripAndGpuidPassword = true;
                CanSeeNtripPassword = true;
            }
            else
            {
                var uamAdminService = viewContext.HttpContext.RequestServices.GetRequiredService<IUAMAdminServiceContract>();
                // The service-wide flags from UAM admin are one input; each permission below
                // applies the logged-in role's rule to the viewed user's role, whether it is the
                // viewer's own account, and the matching flag.
                var restrictionViewModel = UsersUtility.GetUserNameAndPasswordRestrictions(uamAdminService);

                var viewingUserPrivilegesCore = user.Privileges.ToCoreModel();
                var isCurrentUser = (session.CurrentUserId == user.Id);

                CanChangeUsername = loggedInUserPrivileges.IsAllowedToChangeCredential(viewingUserPrivilegesCore, 
                    isCurrentUser, restrictionViewModel.CanChangeUsername);
                CanChangePassword = loggedInUserPrivileges.IsAllowedToChangeCredential(viewingUserPrivilegesCore, 
                    isCurrentUser, restrictionViewModel.CanChangePassword);
                CanChangeNtripAndGpuidUsername = loggedInUserPrivileges.IsAllowedToChangeCredential(viewingUserPrivilegesCore, 
                    isCurrentUser, restrictionViewModel.CanChangeNtripAndGpuidUsername);
                CanChangeNtripAndGpuidPassword = loggedInUserPrivileges.IsAllowedToChangeCredential(viewingUserPrivilegesCore, 
                    isCurrentUser, restrictionViewModel.CanChangeNtripAndGpuidPassword);
                // Seeing the NTRIP password takes no restriction flag, only the two roles and the
                // self check.
                CanSeeNtripPassword = loggedInUserPrivileges.IsAllowedToSeeNtripPassword(viewingUserPrivilegesCore, isCurrentUser);
            }

            // Fills the privilege choices the viewer may assign. Dictionary.Add throws on a
            // duplicate key, so each case adds each privilege at most once. Any role without a
            // case leaves the dictionary empty and ShowPrivilegesSection false.
            switch (loggedInUserPrivileges)
            {
                // Sales representatives get the same full list of six privileges as super
                // administrators.
                case Core.Model.UserPrivileges.SalesRepresentative:
                case Core.Model.UserPrivileges.SuperAdministrator:
                    UserPrivilegesDictionary.Add(UserPrivileges.SuperAdministrator, lang.Raw("IDS_USER_PRIVILEGES_SUPERADMIN"));
                    UserPrivilegesDictionary.Add(UserPrivileges.Operator, lang.Raw("IDS_USER_PRIVILEGES_OPERATOR"));
                    UserPrivilegesDictionary.Add(UserPrivileges.SupportViewer, lang.Raw("IDS_USER_PRIVILEGES_SUPPORTVIEWER"));
                    UserPrivilegesDictionary.Add(UserPrivileges.DistributionChannelAdministrator, lang.Raw("IDS_USER_PRIVILEGES_DISTRIBUTION_CHANNEL_ADMINISTRATOR"));
                    UserPrivilegesDictionary.Add(UserPrivileges.DealerAdministrator, lang.Raw("IDS_USER_PRIVILEGES_DEALER_ADMINISTRATOR"));
                    UserPrivilegesDictionary.Add(UserPrivileges.User, lang.Raw("IDS_USER_PRIVILEGES_USER"));
                    ShowPrivilegesSection = true;
                    break;
                case Core.Model.UserPrivileges.DistributionChannelAdministrator:
                case Core.Model.UserPrivileges.DistributionChannelAdminTraining:
                    UserPrivilegesDictionary.Add(UserPrivileges.DistributionChannelAdministrator, lang.Raw("IDS_USER_PRIVILEGES_DISTRIBUTION_CHANNEL_ADMINISTRATOR"));
                    UserPrivilegesDictionary.Add(UserPrivileges.DealerAdministrator, lang.Raw("IDS_USER_PRIVILEGES_DEALER_ADMINISTRATOR"));
                    UserPrivilegesDictionary.Add(UserPrivileges.User, lang.Raw("IDS_USER_PRIVILEGES_USER"));
                    ShowPrivilegesSection = true;
                    break;
                case Core.Model.UserPrivileges.DealerAdministrator:
                case Core.Model.UserPrivileges.DealerAdminTraining:
                    // A dealer administrator creating a user can offer only User; the
                    // dealer-administrator choice appears only for an existing user.
                    if (user != null && user.Id != 0)
                    {
                        UserPrivilegesDictionary.Add(UserPrivileges.DealerAdministrator, lang.Raw("IDS_USER_PRIVILEGES_DEALER_ADMINISTRATOR"));
                    }
                    UserPrivilegesDictionary.Add(UserPrivileges.User, lang.Raw("IDS_USER_PRIVILEGES_USER"));
                    ShowPrivilegesSection = true;
                    break;
                case Core.Model.UserPrivileges.User:
                case Core.Model.UserPrivileges.UserTraining:
                    // A plain User falls through without entries, so the section stays hidden;
                    // only UserTraining gets choices.
                    if (loggedInUserPrivileges == Core.Model.UserPrivileges.UserTraining)
                    {
                        UserPrivilegesDictionary.Add(UserPrivileges.Operator, lang.Raw("IDS_USER_PRIVILEGES_OPERATOR"));
                        UserPrivilegesDictionary.Add(UserPrivileges.DistributionChannelAdministrator, lang.Raw("IDS_USER_PRIVILEGES_DISTRIBUTION_CHANNEL_ADMINISTRATOR"));
                        UserPrivilegesDictionary.Add(UserPrivileges.DealerAdministrator, lang.Raw("IDS_USER_PRIVILEGES_DEALER_ADMINISTRATOR"));
                        UserPrivilegesDictionary.Add(UserPrivileges.User, lang.Raw("IDS_USER_PRIVILEGES_USER"));
                        // The copy starts from the four editable entries and then uses the
                        // indexer, which overwrites instead of throwing, to add the two privileges
                        // shown read-only, ending with six entries. Outside this branch the
                        // property stays null.
                        NotEditableUserPrivilegesDictionaryForView = new Dictionary<UserPrivileges, string>(UserPrivilegesDictionary)
                        {
                            [UserPrivileges.SuperAdministrator] = lang.Raw("IDS_USER_PRIVILEGES_SUPERADMIN"),
                            [UserPrivileges.SupportViewer] = lang.Raw("IDS_USER_PRIVILEGES_SUPPORTVIEWER")
                        };
                        ShowPrivilegesSection = true;
                    }
                    break;
            }
        }
    }

    public class UserESMigration
    {
        public int UserId { get; set; }
        public int SpId { get; set; }
        public string SubscriptionId { get; set; }
        public string ArticleName { get; set; }
        public string UserName { get; set; }
        public string Company { get; set; }
        public string DealerName { get; set; }
        public string SalesOrgName { get; set; }
        /// <summary>
        /// Holds the service-layer subscription type, not the UserESMigrationSubscription class
        /// declared below, so the service list can be assigned directly.
        /// </summary>
        public IList<WCFInterfaces.UserESMigrationSubscription> Subscriptions { get; set; }
    }

    public class UserESMigrationSubscription
    {
        public string SubscriptionId { get; set; }
        public string ArticleName { get; set; }
    }

    public sealed class UserESMigrationOverViewModel : UserESMigration
    {
        /// <summary>
        /// Copies the scalar fields from the service record and shares its Subscriptions list by
        /// reference; SubscriptionId and ArticleName keep their default null.
        /// </summary>
        internal UserESMigrationOverViewModel(WCFInterfaces.UserESMigration x)
        {
            UserId = x.UserId;
            SpId = x.SpId;
            UserName = x.UserName;
            Subscriptions = x.Subscriptions;
            Company = x.Company;
            DealerName = x.DealerName;
            SalesOrgName = x.SalesOrgName;
        }
    }
}
