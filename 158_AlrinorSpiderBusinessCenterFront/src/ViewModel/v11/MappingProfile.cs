/*
 * Configures AutoMapper conversions between the back-end service contract types, the front-end
 * model DTOs and the API view models. Rover connection data, error log summaries and error log
 * events flow in two steps: first from the service types to DTOs (the maps near the end), then
 * from DTOs to view models (the maps at the top). The Events collection of a connection is
 * converted element by element through the matching event maps. Request view models for users,
 * GNSS settings, subscriptions and subscription claims go the other way, into DTOs or service
 * requests. Enum pairs are converted with explicit switch expressions, so each enum rule is
 * spelled out in one place.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
  using System.Collections.Generic;
  using AutoMapper;
  using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
  using Alrinor.Spider.BusinessCenter.WCFInterfaces;
  using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9;

  /// <summary>
  /// Holds no state; its only job is to register type maps from its constructor when AutoMapper
  /// instantiates the profile.
  /// </summary>
  public sealed class MappingProfile : Profile
  {
    /// <summary>
    /// Every map is registered here. AutoMapper resolves nested maps, such as the Events
    /// collections, when the configuration is built, so the order of these CreateMap calls does not
    /// matter.
    /// </summary>
    public MappingProfile()
    {
      // Events is mapped item by item with the RoverConnectionEventDTO to RoverConnectionEventVM
      // map registered next. The DTO gets its coordinates, credential name and user id from the
      // service type, but this map lists only four members.
      this.CreateMap<RoverConnectionDTO, RoverConnectionVM>()
        .ForMember(d => d.ConnectionId, m => m.MapFrom(s => s.ConnectionId))
        .ForMember(d => d.SubscriptionId, m => m.MapFrom(s => s.SubscriptionId))
        .ForMember(d => d.Username, m => m.MapFrom(s => s.Username))
        .ForMember(d => d.Events, m => m.MapFrom(s => s.Events));

      // MetaData ignores the source entirely: each mapped event gets a new, empty, non-null
      // dictionary. Callers never see a null MetaData and never see source data in it.
      this.CreateMap<RoverConnectionEventDTO, RoverConnectionEventVM>()
        .ForMember(d => d.Time, m => m.MapFrom(s => s.Time))
        .ForMember(d => d.EventTypeId, m => m.MapFrom(s => s.EventTypeId))
        .ForMember(d => d.MetaData, m => m.MapFrom(s => new Dictionary<string, object>()));

      // Straight copy of the event type id, text and notification flag, with no renaming or
      // defaulting.
      this.CreateMap<RoverConnectionEventTypeDTO, RoverConnectionEventTypeVM>()
        .ForMember(d => d.Id, m => m.MapFrom(s => s.Id))
        .ForMember(d => d.Text, m => m.MapFrom(s => s.Text))
        .ForMember(d => d.IsRoverNotification, m => m.MapFrom(s => s.IsRoverNotification));


      // The DTO side is filled from the per-day summary response by the map near the end, so a
      // day's date and error count pass through both maps unchanged.
      this.CreateMap<RoverErrorLogSummaryDTO, GetRoverErrorLogSummaryVM>()
        .ForMember(d => d.Date, m => m.MapFrom(s => s.Date))
        .ForMember(d => d.ErrorEventCount, m => m.MapFrom(s => s.ErrorEventCount));

      // Second step of the error log chain. The six members here match the six copied from the
      // service event into RoverErrorLogEventDTO further down.
      this.CreateMap<RoverErrorLogEventDTO, GetRoverErrorLogEventVM>()      
      .ForMember(d => d.EventTime, m => m.MapFrom(s => s.EventTime))
      .ForMember(d => d.ConnectionStartTime, m => m.MapFrom(s => s.ConnectionStartTime))
      .ForMember(d => d.Message, m => m.MapFrom(s => s.Message))
      .ForMember(d => d.EventTypeId, m => m.MapFrom(s => s.EventTypeId))
      .ForMember(d => d.IsRoverNotification, m => m.MapFrom(s => s.IsRoverNotification))
      .ForMember(d => d.ConsumerUsername, m => m.MapFrom(s => s.ConsumerUsername));

      // Inbound copy of an edit request, including both password fields as given. Properties is
      // read from Properties here, while the UserDTO to UserVM map reads DynamicProperties.
      this.CreateMap<EditUserVM, EditUserDTO>()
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

      // Each GNSS setting is copied one to one. No values are defaulted or range-checked here.
      this.CreateMap<EditUserGnssVM, EditUserGnssDTO>()
        .ForMember(d => d.IncludeInConnectionLog, m => m.MapFrom(s => s.IncludeInConnectionLog))
        .ForMember(d => d.MaxSimultaneousAccess, m => m.MapFrom(s => s.MaxSimultaneousAccess))
        .ForMember(d => d.DisconnectTime, m => m.MapFrom(s => s.DisconnectTime))
        .ForMember(d => d.GenerateDetailedConnectionLog, m => m.MapFrom(s => s.GenerateDetailedConnectionLog))
        .ForMember(d => d.FtpPushForDetailedConnectionLogs, m => m.MapFrom(s => s.FtpPushForDetailedConnectionLogs))
        .ForMember(d => d.GenerateNmeaDataLogs, m => m.MapFrom(s => s.GenerateNmeaDataLogs))
        .ForMember(d => d.IncognitoLiveView, m => m.MapFrom(s => s.IncognitoLiveView))
        .ForMember(d => d.IncognitoReporting, m => m.MapFrom(s => s.IncognitoReporting));

      // Copies the creation request as given. Defaults, checks and expiry logic are not applied in
      // this map.
      this.CreateMap<CreateSubscriptionVM, CreateSubscriptionDTO>()
        .ForMember(d => d.UserId, m => m.MapFrom(s => s.UserId))
        .ForMember(d => d.ArticleId, m => m.MapFrom(s => s.ArticleId))
        .ForMember(d => d.Status, m => m.MapFrom(s => s.Status))
        .ForMember(d => d.ExpiryDate, m => m.MapFrom(s => s.ExpiryDate))
        .ForMember(d => d.Regions, m => m.MapFrom(s => s.Regions));

      // Only these three members are set from the edit request.
      this.CreateMap<EditSubscriptionVM, EditSubscriptionDTO>()
        .ForMember(d => d.ExpiryDate, m => m.MapFrom(s => s.ExpiryDate))
        .ForMember(d => d.IsRenew, m => m.MapFrom(s => s.IsRenew))
        .ForMember(d => d.Regions, m => m.MapFrom(s => s.Regions));

      // MobilePhone is the one member with a default: a null source number becomes an empty
      // string, so the view model never carries null there. For example, a user saved without a
      // phone yields MobilePhone == "".
      this.CreateMap<UserDTO, UserVM>()
        .ForMember(d => d.Id, m => m.MapFrom(s => s.Id))
        .ForMember(d => d.UserName, m => m.MapFrom(s => s.UserName))
        .ForMember(d => d.NtripUserName, m => m.MapFrom(s => s.NtripUserName))
        .ForMember(d => d.FirstName, m => m.MapFrom(s => s.FirstName))
        .ForMember(d => d.LastName, m => m.MapFrom(s => s.LastName))
        .ForMember(d => d.JobTitle, m => m.MapFrom(s => s.JobTitle))
        .ForMember(d => d.Email, m => m.MapFrom(s => s.Email))
        .ForMember(d => d.CompanyName, m => m.MapFrom(s => s.CompanyName))
        .ForMember(d => d.MobilePhone, m => m.MapFrom(s => (s.MobilePhone ?? string.Empty)))
        .ForMember(d => d.Status, m => m.MapFrom(s => s.Status))
        .ForMember(d => d.Privileges, m => m.MapFrom(s => s.Privileges))
        .ForMember(d => d.DealerId, m => m.MapFrom(s => s.DealerId))
        .ForMember(d => d.SalesOrganizationId, m => m.MapFrom(s => s.SalesOrganizationId))
        .ForMember(d => d.Properties, m => m.MapFrom(s => s.DynamicProperties));

      // The result is two-valued. Only Active maps to SubscriptionStatus.Active; every other
      // value, including values with no name, becomes Pending.
      this.CreateMap<CreateSubscriptionStatusVM, SubscriptionStatus>()
        .ConvertUsing((x, _) => x == CreateSubscriptionStatusVM.Active ? SubscriptionStatus.Active : SubscriptionStatus.Pending);

      // The second lambda parameter (the existing destination) is unused. Named values map by
      // name. The discard arm casts the underlying number, so an unlisted value keeps its integer
      // even if ArticleStatusVM has no member for it.
      this.CreateMap<ServicePackageStatus, ArticleStatusVM>()
        .ConvertUsing((ServicePackageStatus x, ArticleStatusVM b) => x switch
        {
          ServicePackageStatus.Active => ArticleStatusVM.Active,
          ServicePackageStatus.ActiveAndPublished => ArticleStatusVM.ActiveAndPublished,
          ServicePackageStatus.Pending => ArticleStatusVM.Pending,
          ServicePackageStatus.All => ArticleStatusVM.All,
          _ => (ArticleStatusVM)x
        });

      // Eleven named lifetimes map by name. The discard arm casts any other value through its
      // number unchanged, for example a value of 42 arrives as (ArticleLifetimeVM)42.
      this.CreateMap<ServicePackageLifetime, ArticleLifetimeVM>()
        .ConvertUsing((ServicePackageLifetime x, ArticleLifetimeVM b) => x switch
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
          _ => (ArticleLifetimeVM)x
        });

      // Invalid is the only renamed case: it becomes None. The other two named codes keep their
      // names, and anything else is cast by number.
      this.CreateMap<QuotaCode, QuotaCodeVM>()
        .ConvertUsing((QuotaCode x, QuotaCodeVM b) => x switch
        {
          QuotaCode.Invalid => QuotaCodeVM.None,
          QuotaCode.ConnectionTime => QuotaCodeVM.ConnectionTime,
          QuotaCode.XposRinexAndVRinexEpochs => QuotaCodeVM.XposRinexAndVRinexEpochs,
          _ => (QuotaCodeVM)x
        });

      // None and Region map by name. Other values are carried across by their numeric value.
      this.CreateMap<ServicePackageRestrictionType, ArticleRegionRestrictionVM>()
        .ConvertUsing((ServicePackageRestrictionType x, ArticleRegionRestrictionVM b) => x switch
        {
          ServicePackageRestrictionType.None => ArticleRegionRestrictionVM.None,
          ServicePackageRestrictionType.Region => ArticleRegionRestrictionVM.Region,
          _ => (ArticleRegionRestrictionVM)x
        });

      // Unlike the enum maps that cast in their default arm, any value other than Active or
      // Pending, including undefined ones, becomes UserStatus.Suspended.
      this.CreateMap<CreateUserStatusVM, UserStatus>()
        .ConvertUsing((CreateUserStatusVM x, UserStatus _) => x switch
        {
          CreateUserStatusVM.Active => UserStatus.Active,
          CreateUserStatusVM.Pending => UserStatus.Pending,
          _ => UserStatus.Suspended
        });

      // Seven request privileges map by name. Any other value yields the numeric value -1 cast to
      // UserPrivileges, not a cast of the input. For example, (CreateUserPrivilegesVM)99 maps to
      // (UserPrivileges)(-1).
      this.CreateMap<CreateUserPrivilegesVM, UserPrivileges>()
        .ConvertUsing((CreateUserPrivilegesVM x, UserPrivileges _) => x switch
        {
          CreateUserPrivilegesVM.User => UserPrivileges.User,
          CreateUserPrivilegesVM.SupportViewer => UserPrivileges.SupportViewer,
          CreateUserPrivilegesVM.MasterAdmin => UserPrivileges.MasterAdmin,
          CreateUserPrivilegesVM.Operator => UserPrivileges.Operator,
          CreateUserPrivilegesVM.DistributionChannelAdministrator => UserPrivileges.DistributionChannelAdministrator,
          CreateUserPrivilegesVM.DealerAdministrator => UserPrivileges.DealerAdministrator,
          CreateUserPrivilegesVM.DealerSupport => UserPrivileges.DealerSupport,
          _ => (UserPrivileges)(-1)
        });

      // Four statuses map by name, ActiveAndExpired included. Any other value passes through by
      // its number.
      this.CreateMap<SubscriptionStatus, SubscriptionStatusVM>()
        .ConvertUsing((SubscriptionStatus x, SubscriptionStatusVM b) => x switch
        {
          SubscriptionStatus.Active => SubscriptionStatusVM.Active,
          SubscriptionStatus.Pending => SubscriptionStatusVM.Pending,
          SubscriptionStatus.Inactive => SubscriptionStatusVM.Inactive,
          SubscriptionStatus.ActiveAndExpired => SubscriptionStatusVM.ActiveAndExpired,
          _ => (SubscriptionStatusVM)x
        });

      // Active, Pending and Suspended map by name. Other values are cast by number.
      this.CreateMap<UserStatus, UserStatusVM>()
        .ConvertUsing((UserStatus x, UserStatusVM b) => x switch
        {
          UserStatus.Active => UserStatusVM.Active,
          UserStatus.Pending => UserStatusVM.Pending,
          UserStatus.Suspended => UserStatusVM.Suspended,
          _ => (UserStatusVM)x
        });

      // Eight privileges map by name, DistributionChannelSupport among them. Unlisted values are
      // cast by number.
      this.CreateMap<UserPrivileges, UserPrivilegesVM>()
        .ConvertUsing((UserPrivileges x, UserPrivilegesVM b) => x switch
        {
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

      // SubscriptionId is ignored, so the mapper leaves it at whatever the destination already
      // holds. A null NewSubscriptionOwnerUserId is sent as 0, so the service request always
      // carries a number.
      this.CreateMap<SubscriptionClaimRequestVM, SubscriptionClaimRequest>()
        .ForMember(d => d.SubscriptionId, m => m.Ignore())
        .ForMember(d => d.TryDeleteOldOwner, m => m.MapFrom(src => src.TryDeleteOldOwner))
        .ForMember(d => d.NewSubscriptionOwnerUserId, m => m.MapFrom(src => src.NewSubscriptionOwnerUserId ?? 0));

      // Result code, conflicting subscription id and deletion flag are copied as returned.
      this.CreateMap<SubscriptionClaimResult, SubscriptionClaimResultVM>()
        .ForMember(d => d.ResultCode, m => m.MapFrom(src => src.ResultCode))
        .ForMember(d => d.ConflictingSubscriptionId, m => m.MapFrom(src => src.ConflictingSubscriptionId))
        .ForMember(d => d.OldOwnerWasDeleted, m => m.MapFrom(src => src.OldOwnerWasDeleted));

      // WCFInterfaces.RoverConnection  -->  DTO
      this.CreateMap<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnection, Alrinor.Spider.BusinessCenter.FrontendApi.Model.RoverConnectionDTO>()
        .ForMember(d => d.ConnectionId, m => m.MapFrom(src => src.ConnectionId))
        .ForMember(d => d.SubscriptionId, m => m.MapFrom(src => src.SubscriptionId))
        .ForMember(d => d.Username, m => m.MapFrom(src => src.Username))
        .ForMember(d => d.CredentialUsername, m => m.MapFrom(src => src.CredentialUsername))
        .ForMember(d => d.SbcUserId, m => m.MapFrom(src => src.SbcUserId))
        .ForMember(d => d.RoverLongitude, m => m.MapFrom(src => src.RoverLongitude))
        .ForMember(d => d.RoverLatitude, m => m.MapFrom(src => src.RoverLatitude))
        .ForMember(d => d.Events, m => m.MapFrom(src => src.Events));

      // WCFInterfaces.RoverConnectionEvent  -->  DTO
      this.CreateMap<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionEvent, Alrinor.Spider.BusinessCenter.FrontendApi.Model.RoverConnectionEventDTO>()
        .ForMember(d => d.Time, m => m.MapFrom(src => src.Time))
        .ForMember(d => d.TargetCoordinateSystemName, m => m.MapFrom(src => src.TargetCoordinateSystemName))
        .ForMember(d => d.TargetCoordinateSystemId, m => m.MapFrom(src => src.TargetCoordinateSystemId))
        .ForMember(d => d.GridId, m => m.MapFrom(src => src.GridId))
        .ForMember(d => d.DisconnectTime, m => m.MapFrom(src => src.DisconnectTime))
        .ForMember(d => d.Distance, m => m.MapFrom(src => src.Distance))
        .ForMember(d => d.RoverClientHostInfo, m => m.MapFrom(src => src.RoverClientHostInfo))
        .ForMember(d => d.RejectedClients, m => m.MapFrom(src => src.RejectedClients))
        .ForMember(d => d.DeviceToken, m => m.MapFrom(src => src.DeviceToken))
        .ForMember(d => d.RoverCount, m => m.MapFrom(src => src.RoverCount))
        .ForMember(d => d.EventTypeId, m => m.MapFrom(src => src.EventTypeId));

      // WCFInterfaces.RoverConnectionEventType  -->  DTO
      this.CreateMap<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionEventType, Alrinor.Spider.BusinessCenter.FrontendApi.Model.RoverConnectionEventTypeDTO>()
        .ForMember(d => d.Id, m => m.MapFrom(src => src.Id))
        .ForMember(d => d.Text, m => m.MapFrom(src => src.Text))
        .ForMember(d => d.IsRoverNotification, m => m.MapFrom(src => src.IsRoverNotification));

      // First step of the summary chain. Each response day becomes a RoverErrorLogSummaryDTO,
      // which the earlier map then turns into a GetRoverErrorLogSummaryVM.
      this.CreateMap<RoverConnectionQuerySummaryResponseDay, RoverErrorLogSummaryDTO>()
        .ForMember(d => d.Date, m => m.MapFrom(src => src.Date))
        .ForMember(d => d.ErrorEventCount, m => m.MapFrom(src => src.ErrorEventCount));

      // First step of the error log chain. The service event becomes a RoverErrorLogEventDTO with
      // the same six members, which the earlier map turns into a GetRoverErrorLogEventVM.
      this.CreateMap<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverErrorLogEvent, Alrinor.Spider.BusinessCenter.FrontendApi.Model.RoverErrorLogEventDTO>()
        .ForMember(d => d.EventTime, m => m.MapFrom(s => s.EventTime))
        .ForMember(d => d.ConnectionStartTime, m => m.MapFrom(s => s.ConnectionStartTime))
        .ForMember(d => d.Message, m => m.MapFrom(s => s.Message))
        .ForMember(d => d.EventTypeId, m => m.MapFrom(s => s.EventTypeId))
        .ForMember(d => d.IsRoverNotification, m => m.MapFrom(s => s.IsRoverNotification))
        .ForMember(d => d.ConsumerUsername, m => m.MapFrom(s => s.ConsumerUsername));
}
  }
}
