/*
 * Configures AutoMapper conversions for the v9 frontend API between service-side types and view
 * models, in both directions. Rover connections, event types and users are turned into view
 * models, while user edits, GNSS settings, subscription requests and subscription claims go the
 * other way. Most member maps copy values one by one. Some substitute a fixed value or default a
 * null: a missing claim owner id becomes 0, and a null mobile phone becomes an empty string. Enum
 * pairs use ConvertUsing switches, which map named cases explicitly and then either cast by number
 * or fall back to a fixed value.
 */
using System.Collections.Generic;
using AutoMapper;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9;

/// <summary>
/// AutoMapper reads these maps only once the profile is added to a mapper configuration; any mapped
/// member whose source and target types match a pair registered here, such as a collection of
/// connection events, is converted through that pair.
/// </summary>
public sealed class MappingProfile : Profile
{
	/// <summary>
	/// Every map is declared in the constructor, and each CreateMap call registers one
	/// source-to-target type pair.
	/// </summary>
	public MappingProfile()
	{
		// NetworkServer is always set to an empty string and nothing is read from the source for
		// it. Events is converted element by element through the event map declared next.
		CreateMap<RoverConnectionDTO, RoverConnectionVM>()
			.ForMember(d => d.ConnectionId, m => m.MapFrom(s => s.ConnectionId))
			.ForMember(d => d.SubscriptionId, m => m.MapFrom(s => s.SubscriptionId))
			.ForMember(d => d.Username, m => m.MapFrom(s => s.Username))
			.ForMember(d => d.NetworkServer, m => m.MapFrom(s => string.Empty))
			.ForMember(d => d.Events, m => m.MapFrom(s => s.Events));

		// Time is read through its DateTime property; for a DateTimeOffset this keeps the clock
		// reading and drops the offset, so 10:00 at +02:00 becomes 10:00. MetaData is always a
		// new, empty dictionary built for each mapped event, so no two events share one instance.
		CreateMap<RoverConnectionEventDTO, RoverConnectionEventVM>()
			.ForMember(d => d.Time, m => m.MapFrom(s => s.Time.DateTime))
			.ForMember(d => d.EventTypeId, m => m.MapFrom(s => s.EventTypeId))
			.ForMember(
				d => d.MetaData,
				m => m.MapFrom(s => new Dictionary<string, object?>())
			);

		// Each of the three members is copied directly, with no conversion.
		CreateMap<RoverConnectionEventTypeDTO, RoverConnectionEventTypeVM>()
			.ForMember(d => d.Id, m => m.MapFrom(s => s.Id))
			.ForMember(d => d.Text, m => m.MapFrom(s => s.Text))
			.ForMember(d => d.IsRoverNotification, m => m.MapFrom(s => s.IsRoverNotification));

		// Every user field, including both passwords and the Properties collection, is passed
		// through unchanged from the edit request to the service DTO.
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
			.ForMember(d => d.Properties, m => m.MapFrom(s => s.Properties));

		// Each GNSS logging and incognito setting is copied flag by flag, and the limit and
		// disconnect values are copied as given.
		CreateMap<EditUserGnssVM, EditUserGnssDTO>()
			.ForMember(
				d => d.IncludeInConnectionLog,
				m => m.MapFrom(s => s.IncludeInConnectionLog)
			)
			.ForMember(
				d => d.MaxSimultaneousAccess,
				m => m.MapFrom(s => s.MaxSimultaneousAccess)
			)
			.ForMember(d => d.DisconnectTime, m => m.MapFrom(s => s.DisconnectTime))
			.ForMember(
				d => d.GenerateDetailedConnectionLog,
				m => m.MapFrom(s => s.GenerateDetailedConnectionLog)
			)
			.ForMember(
				d => d.FtpPushForDetailedConnectionLogs,
				m => m.MapFrom(s => s.FtpPushForDetailedConnectionLogs)
			)
			.ForMember(
				d => d.GenerateNmeaDataLogs,
				m => m.MapFrom(s => s.GenerateNmeaDataLogs)
			)
			.ForMember(d => d.IncognitoLiveView, m => m.MapFrom(s => s.IncognitoLiveView))
			.ForMember(d => d.IncognitoReporting, m => m.MapFrom(s => s.IncognitoReporting));

		// The subscription's owner, article, status, expiry and regions are taken from the
		// request. If Status is a CreateSubscriptionStatusVM, the converter further down turns any
		// value other than Active into Pending.
		CreateMap<CreateSubscriptionVM, CreateSubscriptionDTO>()
			.ForMember(d => d.UserId, m => m.MapFrom(s => s.UserId))
			.ForMember(d => d.ArticleId, m => m.MapFrom(s => s.ArticleId))
			.ForMember(d => d.Status, m => m.MapFrom(s => s.Status))
			.ForMember(d => d.ExpiryDate, m => m.MapFrom(s => s.ExpiryDate))
			.ForMember(d => d.Regions, m => m.MapFrom(s => s.Regions));

		// Only expiry, renewal flag and regions are mapped explicitly for a subscription edit.
		CreateMap<EditSubscriptionVM, EditSubscriptionDTO>()
			.ForMember(d => d.ExpiryDate, m => m.MapFrom(s => s.ExpiryDate))
			.ForMember(d => d.IsRenew, m => m.MapFrom(s => s.IsRenew))
			.ForMember(d => d.Regions, m => m.MapFrom(s => s.Regions));

		// A null MobilePhone becomes an empty string here. Properties needs an explicit source
		// because it comes from DynamicProperties, a member with a different name.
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
			.ForMember(d => d.Properties, m => m.MapFrom(s => s.DynamicProperties));

		// VM -> EN
		CreateMap<CreateSubscriptionStatusVM, SubscriptionStatus>()
			.ConvertUsing(
				(x, _) =>
					x == CreateSubscriptionStatusVM.Active
						? SubscriptionStatus.Active
						: SubscriptionStatus.Pending
			);
		// Named statuses map case by case. Any other value is cast by its number, so a status with
		// numeric value 7 becomes (ArticleStatusVM)7 whether or not that enum names it.
		CreateMap<ServicePackageStatus, ArticleStatusVM>()
			.ConvertUsing((x, _) =>
				x switch
				{
					ServicePackageStatus.Active => ArticleStatusVM.Active,
					ServicePackageStatus.ActiveAndPublished => ArticleStatusVM.ActiveAndPublished,
					ServicePackageStatus.Pending => ArticleStatusVM.Pending,
					ServicePackageStatus.All => ArticleStatusVM.All,
					_ => (ArticleStatusVM)x,
				}
			);
		// Eleven named lifetimes map case by case, from Trial through FiveYears. Any value not
		// listed is cast by its number.
		CreateMap<ServicePackageLifetime, ArticleLifetimeVM>()
			.ConvertUsing((x, _) =>
				x switch
				{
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
					_ => (ArticleLifetimeVM)x,
				}
			);
		// QuotaCode.Invalid has no same-named target and becomes QuotaCodeVM.None. The other named
		// codes map by name.
		CreateMap<QuotaCode, QuotaCodeVM>()
			.ConvertUsing((x, _) =>
				x switch
				{
					QuotaCode.Invalid => QuotaCodeVM.None,
					QuotaCode.ConnectionTime => QuotaCodeVM.ConnectionTime,
					QuotaCode.XposRinexAndVRinexEpochs => QuotaCodeVM.XposRinexAndVRinexEpochs,
					_ => (QuotaCodeVM)x,
				}
			);
		// Any other value is cast
		// by its number, so the two enums must keep matching numeric values.
		CreateMap<ServicePackageRestrictionType, ArticleRegionRestrictionVM>()
			.ConvertUsing((x, _) =>
				x switch
				{
					ServicePackageRestrictionType.None => ArticleRegionRestrictionVM.None,
					ServicePackageRestrictionType.Region => ArticleRegionRestrictionVM.Region,
					_ => (ArticleRegionRestrictionVM)x,
				}
			);
		// Only Active and Pending map to their namesakes. Every other input, including undefined
		// numbers, becomes Suspended rather than being cast.
		CreateMap<CreateUserStatusVM, UserStatus>()
			.ConvertUsing(
				(x, _) =>
					x switch
					{
						CreateUserStatusVM.Active => UserStatus.Active,
						CreateUserStatusVM.Pending => UserStatus.Pending,
						_ => UserStatus.Suspended,
					}
			);
		// Seven named privileges map by name. Any other input becomes the numeric value -1 instead
		// of a cast of the input's own number.
		CreateMap<CreateUserPrivilegesVM, UserPrivileges>()
			.ConvertUsing(
				(x, _) =>
					x switch
					{
						CreateUserPrivilegesVM.User => UserPrivileges.User,
						CreateUserPrivilegesVM.SupportViewer => UserPrivileges.SupportViewer,
						CreateUserPrivilegesVM.MasterAdmin => UserPrivileges.MasterAdmin,
						CreateUserPrivilegesVM.Operator => UserPrivileges.Operator,
						CreateUserPrivilegesVM.DistributionChannelAdministrator
							=> UserPrivileges.DistributionChannelAdministrator,
						CreateUserPrivilegesVM.DealerAdministrator
							=> UserPrivileges.DealerAdministrator,
						CreateUserPrivilegesVM.DealerSupport => UserPrivileges.DealerSupport,
						_ => (UserPrivileges)(-1),
					}
			);

		// EN -> VM
		CreateMap<SubscriptionStatus, SubscriptionStatusVM>()
			.ConvertUsing((x, _) =>
				x switch
				{
					SubscriptionStatus.Active => SubscriptionStatusVM.Active,
					SubscriptionStatus.Pending => SubscriptionStatusVM.Pending,
					SubscriptionStatus.Inactive => SubscriptionStatusVM.Inactive,
					SubscriptionStatus.ActiveAndExpired => SubscriptionStatusVM.ActiveAndExpired,
					_ => (SubscriptionStatusVM)x,
				}
			);
		// Active, Pending and Suspended map by name, and any other user status is cast to
		// UserStatusVM by its number.
		CreateMap<UserStatus, UserStatusVM>()
			.ConvertUsing((x, _) =>
				x switch
				{
					UserStatus.Active => UserStatusVM.Active,
					UserStatus.Pending => UserStatusVM.Pending,
					UserStatus.Suspended => UserStatusVM.Suspended,
					_ => (UserStatusVM)x,
				}
			);
		// All eight named privileges, including DistributionChannelSupport, map by name. Any other
		// value is cast to UserPrivilegesVM by its number.
		CreateMap<UserPrivileges, UserPrivilegesVM>()
			.ConvertUsing((x, _) =>
				x switch
				{
					UserPrivileges.User => UserPrivilegesVM.User,
					UserPrivileges.SupportViewer => UserPrivilegesVM.SupportViewer,
					UserPrivileges.MasterAdmin => UserPrivilegesVM.MasterAdmin,
					UserPrivileges.Operator => UserPrivilegesVM.Operator,
					UserPrivileges.DistributionChannelAdministrator
						=> UserPrivilegesVM.DistributionChannelAdministrator,
					UserPrivileges.DistributionChannelSupport
						=> UserPrivilegesVM.DistributionChannelSupport,
					UserPrivileges.DealerAdministrator => UserPrivilegesVM.DealerAdministrator,
					UserPrivileges.DealerSupport => UserPrivilegesVM.DealerSupport,
					_ => (UserPrivilegesVM)x,
				}
			);

		// SubscriptionClaimRequestVM -> SubscriptionClaimRequest
		CreateMap<SubscriptionClaimRequestVM, SubscriptionClaimRequest>()
			.ForMember(d => d.SubscriptionId, m => m.Ignore()) // Is provided externally via REST API path parameter
			.ForMember(
				d => d.TryDeleteOldOwner,
				m => m.MapFrom(src => src.TryDeleteOldOwner)
			)
			.ForMember(
				d => d.NewSubscriptionOwnerUserId,
				m => m.MapFrom(src => src.NewSubscriptionOwnerUserId ?? 0)
			);

		// SubscriptionClaimResult -> SubscriptionClaimResultVM
		CreateMap<SubscriptionClaimResult, SubscriptionClaimResultVM>()
			.ForMember(d => d.ResultCode, m => m.MapFrom(src => src.ResultCode))
			.ForMember(
				d => d.ConflictingSubscriptionId,
				m => m.MapFrom(src => src.ConflictingSubscriptionId)
			)
			.ForMember(
				d => d.OldOwnerWasDeleted,
				m => m.MapFrom(src => src.OldOwnerWasDeleted)
			);
	}
}
