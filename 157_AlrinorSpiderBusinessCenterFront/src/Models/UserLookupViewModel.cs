/*
 * Flattens two kinds of service user records into UserLookupViewModel rows. The WcfUser overload
 * also fills the localized role and dealer text.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.Extensions.Localization;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class UserLookupViewModel
    {
        public int Id { get; set; }
        public int SNo { get; set; }
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public int CompanyId { get; set; }
        public string Company { get; set; }
        public string UserPrivileges { get; set; }
        public string UserPrivilegesCode { get; set; }
        public int Status { get; set; }
        public NotificationChannels NotificationChannels { get; set; }

        public int? DistributionChannelId { get; set; }
        public string DistributionChannelName { get; set; }
        public string DealerName { get; set; }
    }

    public static class UserViewModelExtensions
    {
        /// <summary>
        /// Fills only identity, company and status. EmailAddress, CompanyId, the privilege fields
        /// and the channel fields keep their defaults, and neither overload sets SNo.
        /// </summary>
        public static UserLookupViewModel ToViewModel(this UserGroupMember user, IStringLocalizer lang) =>
            new UserLookupViewModel
            {
                Id = user.Id,
                UserName = user.UserName,
                FirstName = user.FirstName,
                LastName = user.LastName,
                Company = user.Company,
                Status = (int)user.Status
            };

        /// <summary>
        /// UserPrivileges holds the localized role label, while UserPrivilegesCode keeps the enum
        /// name. Status is stored as its integer value. A null Preferences gives
        /// NotificationChannels.None. A null or empty DealerName is replaced by the localized
        /// IDS_DEALER_NONE text, so the row never shows a blank dealer.
        /// </summary>
        public static UserLookupViewModel ToViewModel(this WcfUser wcfUser, IStringLocalizer lang) =>
            new UserLookupViewModel
            {
                Id = wcfUser.Id,
                UserName = wcfUser.UserName,
                FirstName = wcfUser.FirstName,
                LastName = wcfUser.LastName,
                EmailAddress = wcfUser.EmailAddress,
                CompanyId = wcfUser.CompanyId,
                Company = wcfUser.Company,
                UserPrivileges = wcfUser.Privileges.GetLocalizedUserRole(lang),
                UserPrivilegesCode = wcfUser.Privileges.ToString(),
                Status = (int)wcfUser.Status,
                NotificationChannels = wcfUser.Preferences?.NotificationChannels ?? NotificationChannels.None,
                DistributionChannelId = wcfUser.DistributionChannelId,
                DistributionChannelName = wcfUser.DistributionChannelName,
                DealerName = string.IsNullOrEmpty(wcfUser.DealerName) ? lang.Raw("IDS_DEALER_NONE") : wcfUser.DealerName,
            };
    }
}
