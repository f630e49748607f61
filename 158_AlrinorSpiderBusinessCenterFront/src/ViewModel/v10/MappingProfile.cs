/*
 * Translates between the service layer's transfer objects and enums and the view models of this
 * API version, in both directions. Read models such as rover connections, their events, users and
 * claim results go from service type to view model, while edit, create and claim request models go
 * from view model to service type. Enum pairs are converted by explicit switch expressions instead
 * of by name, so renamed or shifted members still line up. All maps are declared once in the
 * constructor and hold no state of their own; they take effect once this profile is added to an
 * AutoMapper configuration.
 */
using System.Collections.Generic;
using AutoMapper;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10 {
	public sealed class MappingProfile : Profile {
		/// <summary>
		/// Every CreateMap call below registers with the profile when it is constructed, so a map
		/// declared elsewhere for the same type pair would conflict with these.
		/// </summary>
		public MappingProfile() {
			// NetworkServer is always sent as an empty string whatever the source holds, and
			// Events reuses the event map declared next for each list item.
			CreateMap<RoverConnectionDTO, RoverConnectionVM>()
				.ForMember(d => d.ConnectionId, m => m.MapFrom(s => s.ConnectionId))
				.ForMember(d => d.SubscriptionId, m => m.MapFrom(s => s.SubscriptionId))
				.ForMember(d => d.Username, m => m.MapFrom(s => s.Username))
				.ForMember(d => d.NetworkServer, m => m.MapFrom(s => string.Empty))
				.ForMember(d => d.Events, m => m.MapFrom(s => s.Events))
				;
			// Time keeps only the date part, so an event at 14:30 on some day is shown as midnight
			// of that day. MetaData gets a fresh empty dictionary on each mapping, so no source
			// metadata reaches the view model.
			CreateMap<RoverConnectionEventDTO, RoverConnectionEventVM>()
				.ForMember(d => d.Time, m => m.MapFrom(s => s.Time.Date))
				.ForMember(d => d.EventTypeId, m => m.MapFrom(s => s.EventTypeId))
				.ForMember(d => d.MetaData, m => m.MapFrom(s => new Dictionary<string, object>())) // user backend apis should not expose metadata
				;
			// Plain member-for-member copy of the event type's id, text and notification flag.
			CreateMap<RoverConnectionEventTypeDTO, RoverConnectionEventTypeVM>()
				.ForMember(d => d.Id, m => m.MapFrom(s => s.Id))
				.ForMember(d => d.Text, m => m.MapFrom(s => s.Text))
				.ForMember(d => d.IsRoverNotification, m => m.MapFrom(s => s.IsRoverNotification))
				;

			// Status and Privileges are enums of different types, so they go through the create
			// status and create privileges converters declared further down.
			CreateMap<EditUserVM, EditUserDTO>()
				.ForMember(d => d.UserName, m => m.MapFrom(s => s.UserName))
				.ForMember(d => d.NtripUserName, m => m.MapFrom(s => s.NtripUserName))
				.ForMember(d => d.Password, m => m.MapFrom(s => s.Password))
				.ForMember(d => d.NtripPassword, m => m.MapFrom(s => s.NtripPassword))
				.ForMember(d => d.FirstName, m => m.MapFrom(s => s.FirstName))
				.ForMember(d => d.LastName, m => m.MapFrom(s => s.LastName))
				.ForMember(d => d.JobTitle, m => m.MapFrom(s => s.JobTitle))
				.ForMember(d => d.Email, m => m.MapFrom(s => s.Email))
				.ForMember(d => d.CompanyName, m => m.MapFrom(s => s.CompanyName))
				.ForMember(d => d.MobilePhone, m => m.MapFrom(s => s.MobilePhone))
				.ForMember(d => d.Status, m => m.MapFrom(s => s.Status))
				.ForMember(d => d.Privileges, m => m.MapFrom(s => s.Privileges))
				.ForMember(d => d.DealerId, m => m.MapFrom(s => s.DealerId))
				.ForMember(d => d.SalesOrganizationId, m => m.MapFrom(s => s.SalesOrganizationId))
				.ForMember(d => d.Properties, m => m.MapFrom(s => s.Properties))
				;

			// Straight copy of the GNSS and logging settings, with no defaults or conversion.
			CreateMap<EditUserGnssVM, EditUserGnssDTO>()
				.ForMember(d => d.IncludeInConnectionLog, m => m.MapFrom(s => s.IncludeInConnectionLog))
				.ForMember(d => d.MaxSimultaneousAccess, m => m.MapFrom(s => s.MaxSimultaneousAccess))
				.ForMember(d => d.DisconnectTime, m => m.MapFrom(s => s.DisconnectTime))
				.ForMember(d => d.GenerateDetailedConnectionLog, m => m.MapFrom(s => s.GenerateDetailedConnectionLog))
				.ForMember(d => d.FtpPushForDetailedConnectionLogs, m => m.MapFrom(s => s.FtpPushForDetailedConnectionLogs))
				.ForMember(d => d.GenerateNmeaDataLogs, m => m.MapFrom(s => s.GenerateNmeaDataLogs))
				.ForMember(d => d.IncognitoLiveView, m => m.MapFrom(s => s.IncognitoLiveView))
				.ForMember(d => d.IncognitoReporting, m => m.MapFrom(s => s.IncognitoReporting))
				;
			// Status is converted by the create subscription status map below, so any value other
			// than Active arrives as Pending.
			CreateMap<CreateSubscriptionVM, CreateSubscriptionDTO>()
				.ForMember(d => d.UserId, m => m.MapFrom(s => s.UserId))
				.ForMember(d => d.ArticleId, m => m.MapFrom(s => s.ArticleId))
				.ForMember(d => d.Status, m => m.MapFrom(s => s.Status))
				.ForMember(d => d.ExpiryDate, m => m.MapFrom(s => s.ExpiryDate))
				.ForMember(d => d.Regions, m => m.MapFrom(s => s.Regions))
				;
			// Only expiry, renew flag and regions are mapped.
			CreateMap<EditSubscriptionVM, EditSubscriptionDTO>()
				.ForMember(d => d.ExpiryDate, m => m.MapFrom(s => s.ExpiryDate))
				.ForMember(d => d.IsRenew, m => m.MapFrom(s => s.IsRenew))
				.ForMember(d => d.Regions, m => m.MapFrom(s => s.Regions))
				;
			// Properties is read from DynamicProperties, not from a member of the same name, and a
			// null MobilePhone becomes an empty string so the view model never carries null there.
			CreateMap<UserDTO, UserVM>()
				.ForMember(d => d.Id, m => m.MapFrom(s => s.Id))
				.ForMember(d => d.UserName, m => m.MapFrom(s => s.UserName))
				.ForMember(d => d.NtripUserName, m => m.MapFrom(s => s.NtripUserName))
				.ForMember(d => d.FirstName, m => m.MapFrom(s => s.FirstName))
				.ForMember(d => d.LastName, m => m.MapFrom(s => s.LastName))
				.ForMember(d => d.JobTitle, m => m.MapFrom(s => s.JobTitle))
				.ForMember(d => d.Email, m => m.MapFrom(s => s.Email))
				.ForMember(d => d.CompanyName, m => m.MapFrom(s => s.CompanyName))
				.ForMember(d => d.MobilePhone, m => m.MapFrom(s => s.MobilePhone ?? string.Empty))
				.ForMember(d => d.Status, m => m.MapFrom(s => s.Status))
				.ForMember(d => d.Privileges, m => m.MapFrom(s => s.Privileges))
				.ForMember(d => d.DealerId, m => m.MapFrom(s => s.DealerId))
				.ForMember(d => d.SalesOrganizationId, m => m.MapFrom(s => s.SalesOrganizationId))
				.ForMember(d => d.Properties, m => m.MapFrom(s => s.DynamicProperties))
				;

			// Only Active keeps its meaning, and every other input, including unknown numbers,
			// becomes Pending.
			CreateMap<CreateSubscriptionStatusVM, SubscriptionStatus>()
				.ConvertUsing((x, _) => x switch {
					CreateSubscriptionStatusVM.Active => SubscriptionStatus.Active,
					_ => SubscriptionStatus.Pending
				});

			// Listed members map by name. Any other value is cast by its number, so a status
			// numbered 7 becomes ArticleStatusVM 7 even when that enum has no such member.
			CreateMap<ServicePackageStatus, ArticleStatusVM>()
				.ConvertUsing((x, _) => x switch {
					ServicePackageStatus.Active => ArticleStatusVM.Active,
					ServicePackageStatus.ActiveAndPublished => ArticleStatusVM.ActiveAndPublished,
					ServicePackageStatus.Pending => ArticleStatusVM.Pending,
					ServicePackageStatus.All => ArticleStatusVM.All,
					_ => (ArticleStatusVM)x
				});

			// Each known lifetime is matched by name, so the two enums may differ in member order.
			// Unknown values fall through to a numeric cast.
			CreateMap<ServicePackageLifetime, ArticleLifetimeVM>()
				.ConvertUsing((x, _) => x switch {
					ServicePackageLifetime.Trial => ArticleLifetimeVM.Trial,
					ServicePackageLifetime.Month => ArticleLifetimeVM.Month,
					ServicePackageLifetime.ThreeMonths => ArticleLifetimeVM.ThreeMonths,
					ServicePackageLifetime.SixMonths => ArticleLifetimeVM.SixMonths,
					ServicePackageLifetime.NineMonths => ArticleLifetimeVM.NineMonths,
					ServicePackageLifetime.OneYear => ArticleLifetimeVM.OneYear,
					ServicePackageLifetime.TwoYears => ArticleLifetimeVM.TwoYears,
					ServicePackageLifetime.ThreeYears => ArticleLifetimeVM.ThreeYears,
					ServicePackageLifetime.Unlimited => ArticleLifetimeVM.Unlimited,
					ServicePackageLifetime.FourteenDays => ArticleLifetimeVM.FourteenDays,
					ServicePackageLifetime.FiveYears => ArticleLifetimeVM.FiveYears,
					_ => (ArticleLifetimeVM)x
				});

			// Invalid becomes None, the one pair here whose names differ. The other listed codes
			// keep their names, and unlisted ones are cast by number.
			CreateMap<QuotaCode, QuotaCodeVM>()
				.ConvertUsing((x, _) => x switch {
					QuotaCode.Invalid => QuotaCodeVM.None,
					QuotaCode.ConnectionTime => QuotaCodeVM.ConnectionTime,
					QuotaCode.XposRinexAndVRinexEpochs => QuotaCodeVM.XposRinexAndVRinexEpochs,
					_ => (QuotaCodeVM)x
				});
			// None and Region map by name, anything else by its number.
			CreateMap<ServicePackageRestrictionType, ArticleRegionRestrictionVM>()
				.ConvertUsing((x, _) => x switch {
					ServicePackageRestrictionType.None => ArticleRegionRestrictionVM.None,
					ServicePackageRestrictionType.Region => ArticleRegionRestrictionVM.Region,
					_ => (ArticleRegionRestrictionVM)x,
				});
			// Active and Pending keep their names, and every other input becomes Suspended, so an
			// unexpected value produces a suspended user instead of an error.
			CreateMap<CreateUserStatusVM, UserStatus>()
				.ConvertUsing((x, _) => x switch {
					CreateUserStatusVM.Active => UserStatus.Active,
					CreateUserStatusVM.Pending => UserStatus.Pending,
					_ => UserStatus.Suspended
				});
			// Each listed input keeps its name. Any other input
			// becomes (UserPrivileges)(-1) rather than a listed member. Keep this in step with the
			// reverse map below.
			CreateMap<CreateUserPrivilegesVM, UserPrivileges>()
				.ConvertUsing((x, _) => x switch {
					CreateUserPrivilegesVM.User => UserPrivileges.User,
					CreateUserPrivilegesVM.SupportViewer => UserPrivileges.SupportViewer,
					CreateUserPrivilegesVM.MasterAdmin => UserPrivileges.MasterAdmin,
					CreateUserPrivilegesVM.Operator => UserPrivileges.Operator,
					CreateUserPrivilegesVM.DistributionChannelAdministrator => UserPrivileges.DistributionChannelAdministrator,
					CreateUserPrivilegesVM.DealerAdministrator => UserPrivileges.DealerAdministrator,
					CreateUserPrivilegesVM.DealerSupport => UserPrivileges.DealerSupport,
					_ => (UserPrivileges)(-1),
				});
			// Four statuses map by name, and any other value is cast by its number into the view
			// enum.
			CreateMap<SubscriptionStatus, SubscriptionStatusVM>()
				.ConvertUsing((x, _) => x switch {
					SubscriptionStatus.Active => SubscriptionStatusVM.Active,
					SubscriptionStatus.Pending => SubscriptionStatusVM.Pending,
					SubscriptionStatus.Inactive => SubscriptionStatusVM.Inactive,
					SubscriptionStatus.ActiveAndExpired => SubscriptionStatusVM.ActiveAndExpired,
					_ => (SubscriptionStatusVM)x
				});
			// Active, Pending and Suspended map by name, and anything else is cast by its number.
			CreateMap<UserStatus, UserStatusVM>()
				.ConvertUsing((x, _) => x switch {
					UserStatus.Active => UserStatusVM.Active,
					UserStatus.Pending => UserStatusVM.Pending,
					UserStatus.Suspended => UserStatusVM.Suspended,
					_ => (UserStatusVM)x
				});
			// This mirrors the create map above. Unlisted
			// values are cast by their number.
			CreateMap<UserPrivileges, UserPrivilegesVM>()
				.ConvertUsing((x, _) => x switch {
					UserPrivileges.User => UserPrivilegesVM.User,
					UserPrivileges.SupportViewer => UserPrivilegesVM.SupportViewer,
					UserPrivileges.MasterAdmin => UserPrivilegesVM.MasterAdmin,
                    UserPrivileges.Operator => UserPrivilegesVM.Operator,
					UserPrivileges.DistributionChannelAdministrator => UserPrivilegesVM.DistributionChannelAdministrator,
					UserPrivileges.DistributionChannelSupport => UserPrivilegesVM.DistributionChannelSupport,
					UserPrivileges.DealerAdministrator => UserPrivilegesVM.DealerAdministrator,
					UserPrivileges.DealerSupport => UserPrivilegesVM.DealerSupport,
					_ => (UserPrivilegesVM)x
				});

			// SubscriptionId is left unmapped and keeps its default after mapping. A null
			// NewSubscriptionOwnerUserId becomes 0, so the request never carries null there.
			CreateMap<SubscriptionClaimRequestVM, SubscriptionClaimRequest>()
				.ForMember(d => d.SubscriptionId, m => m.Ignore())
				.ForMember(d => d.TryDeleteOldOwner, m => m.MapFrom(src => src.TryDeleteOldOwner))
				.ForMember(d => d.NewSubscriptionOwnerUserId, m => m.MapFrom(src => src.NewSubscriptionOwnerUserId ?? 0))
				;
			// Copies the result code, the conflicting subscription id and the old owner deletion
			// flag.
			CreateMap<SubscriptionClaimResult, SubscriptionClaimResultVM>()
				.ForMember(d => d.ResultCode, m => m.MapFrom(src => src.ResultCode))
				.ForMember(d => d.ConflictingSubscriptionId, m => m.MapFrom(src => src.ConflictingSubscriptionId))
				.ForMember(d => d.OldOwnerWasDeleted, m => m.MapFrom(src => src.OldOwnerWasDeleted))
				;
		}
	}
}
