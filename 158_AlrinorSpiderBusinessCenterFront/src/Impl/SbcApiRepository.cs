/*
 * Adapts a remote administration service proxy to the front-end API. Each interface method
 * converts incoming query details or edit DTOs into the proxy's WCF contract types and calls the
 * proxy with the caller's session token. It then projects the returned WCF entities into API DTOs,
 * usually wrapped in a QueryResult with a total count. Every service call goes through the one
 * proxy taken in the constructor, and only the central-server time zone is kept between calls.
 * User create and update validate into a ModelStateDictionary first and write to the service only
 * while it stays valid, then re-read the stored entity for the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using AutoMapper;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.Services;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using NLog;
using Alrinor.Spider.BusinessCenter.FrontendApi.Impl;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Impl
{
    /// <summary>
    /// Expose UAMAdminService open-API operations implementation
    /// </summary>
    internal sealed class SbcApiRepository : ISbcApiRepository, IDisposable
    {
        /// <summary>
        /// Taken once from the provider at construction; every service call in the class goes
        /// through it, and the constructor refuses to build the repository when it is null.
        /// </summary>
        private readonly IUAMAdminServiceContract _serviceProxy;
        private readonly IDateProvider _dateProvider;
        /// <summary>
        /// Resolved at most once, on first use by SetDateTimeOffsets when the caller passes no time
        /// zone, so the central-server config is fetched only when a conversion actually needs it.
        /// </summary>
        private readonly Lazy<TimeZoneInfo> _centralServerTimeZoneLazy;
        private readonly IMapper _mapper;

        /// <summary>
        /// Fails fast: a null provider, a provider returning no proxy, a null date provider or a
        /// null mapper each throw here, so the other methods dereference these fields without their
        /// own checks.
        /// </summary>
        public SbcApiRepository(ISbcProxyProvider proxyProvider, IDateProvider dateProvider, IMapper mapper)
        {
            if (proxyProvider == null)
            {
                throw new ArgumentNullException(nameof(proxyProvider));
            }

            _serviceProxy = proxyProvider.Proxy;
            if (_serviceProxy == null)
            {
                throw new ArgumentException("no sbc proxy injected");
            }

            _dateProvider = dateProvider ?? throw new ArgumentNullException(nameof(dateProvider));
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));

            // Only the factory is created here; GetCentralServerConfig runs when Value is first
            // read. With the default Lazy mode, an exception thrown by the factory is cached and
            // rethrown on every later read of Value.
            _centralServerTimeZoneLazy = new Lazy<TimeZoneInfo>(() =>
            {
                var ccConfig = _serviceProxy.GetCentralServerConfig();
                try
                {
                    return TimeZoneInfo.FindSystemTimeZoneById(ccConfig.WindowsTimeZoneId);
                }
                catch (Exception ex) when (ex is InvalidTimeZoneException || ex is TimeZoneNotFoundException)
                {
                    Log.Error($"Cannot read CC time zone, using '{_dateProvider.TimeZoneInfo.DisplayName}'");
                    return _dateProvider.TimeZoneInfo;
                }
            });
        }

        /// <summary>
        /// Returns the session token only for a UserLoginResultOK; every other result type,
        /// including a wrong-credentials result, collapses to null with no further detail.
        /// </summary>
        string ISbcApiRepository.Login(UserLogin login)
        {
            var result = _serviceProxy.Login(login);
            var success = result as UserLoginResultOK;
            return success?.SessionToken;
        }

        /// <summary>
        /// Same login call as above but also reports lockout and remaining attempts; both out
        /// parameters are assigned in every branch, and only the OK branch returns a token.
        /// </summary>
        string ISbcApiRepository.Login(UserLogin login, out bool isLocked, out int? remainingCount)
        {
            var result = _serviceProxy.Login(login);

            switch (result)
            {
                case UserLoginResultOK ok:
                    isLocked = false;
                    remainingCount = null;
                    return ok.SessionToken;
                case UserLoginResultWrong failed:
                    // Locked is true only for the Locked reject reason; other reject reasons
                    // report false but still pass through the remaining count, which may itself be
                    // null.
                    isLocked = failed.RejectReason == UserLoginRejectReason.Locked;
                    remainingCount = failed.RemainingLoginCount;
                    break;
                default:
                    isLocked = false;
                    remainingCount = null;
                    break;
            }

            return null;
        }

        /// <summary>
        /// When the dealer has no distribution channel, the sales-org id falls back to
        /// DistributionChannel.Direct; a null sold-to company list stays null instead of becoming
        /// empty.
        /// </summary>
        private static DealerDTO Project(Dealer x)
        {
            return new DealerDTO
            {
                Id = x.Id, Description = x.Description, SalesOrgId = x.DistributionChannel?.Id ?? DistributionChannel.Direct, Hotline = x.Hotline, Mail = x.Mail, Name = x.Name,
                SoldToCompaniesNames = x.SoldToCompanies?.Select(c => c.Name).ToList()
            };
        }

        /// <summary>
        /// Paged query: TotalCount comes from the service, so it can be larger than the number of
        /// entries in this page.
        /// </summary>
        QueryResult<DealerDTO> ISbcApiRepository.GetDealers(string sessionToken, QueryDetailsVM queryDetails)
        {
            var wcf = queryDetails.ToWcfQueryDetails();
            var res = _serviceProxy.GetDealers(wcf, sessionToken);
            // Select is deferred, so Project runs for each dealer only when the sequence is
            // enumerated.
            IEnumerable<DealerDTO> projections = res.Entries.Select(Project);
            var qr = QueryResult.Create(projections, res.TotalCount);
            return qr;
        }

        bool ISbcApiRepository.ValidateToken(string sessionToken)
        {
            return _serviceProxy.VerifySessionTokenValidity(sessionToken);
        }

        /// <summary>
        /// Unlike GetUserIdFromSession, which uses ?. and yields null, this reads UserId directly
        /// from whatever the proxy returns.
        /// </summary>
        public int GetCurrentUserId(string sessionToken)
        {
            return _serviceProxy.GetSbcUserBySessionToken(sessionToken).UserId;
        }

        /// <summary>
        /// Any sort in the caller's query details is replaced by ascending id before the call, so
        /// pages always follow id order.
        /// </summary>
        QueryResult<ArticleDTO> ISbcApiRepository.GetArticles(string sessionToken, QueryDetailsVM queryDetails)
        {
            var wcf = queryDetails.ToWcfQueryDetails();
            wcf.OrderBy = "id";
            wcf.OrderAscending = true;
            var res = _serviceProxy.GetServicePackages(sessionToken, wcf);

            IEnumerable<ArticleDTO> projections = res.Entries.Select(x =>
                new ArticleDTO
                {
                    Id = x.Id,
                    Status = x.Status,
                    Lifetime = x.Lifetime,
                    Name = x.Name,
                    Number = x.ArticleNumber,
                    Description = x.Description,
                    AutoSubscription = x.AutoSubscription,
                    QuotaOverRun = x.QuotaOverRun,
                    QuotaLimit = x.QuotaLimit,
                    QuotaCode = x.Quota?.Code,
                    RestrictionType = x.RestrictionType,
                    Regions = x.Regions?.Select(r => r.Id).ToArray(),
                    RegionsPerSubscription = x.RegionsPerSubscription,
                    Pricing = x.Pricing
                }
            );
            var qr = QueryResult.Create(projections, res.TotalCount);
            return qr;
        }

        /// <summary>
        /// Forces ascending order by Name, and the new ExtraBag replaces whatever the converted
        /// details carried with a single RegionType entry of byte 0.
        /// </summary>
        QueryResult<RegionDTO> ISbcApiRepository.GetRegions(string sessionToken, QueryDetailsVM queryDetails)
        {
            var wcf = queryDetails.ToWcfQueryDetails();
            wcf.OrderBy = "Name";
            wcf.OrderAscending = true;
            wcf.ExtraBag = new Dictionary<string, object>
            {
                ["RegionType"] = (byte)0
            };
            var res = _serviceProxy.GetRegions(sessionToken, wcf);

            IEnumerable<RegionDTO> projections = res.Entries.Select(Project);
            var qr = QueryResult.Create(projections, res.TotalCount);
            return qr;
        }

        /// <summary>
        /// Null from the service is passed on as null so callers can answer not-found;
        /// Project(Region) dereferences its argument and would throw on null.
        /// </summary>
        RegionDTO ISbcApiRepository.GetRegion(string sessionToken, int regionId)
        {
            var wcfRegion = _serviceProxy.GetRegion(regionId, sessionToken);
            if (wcfRegion == null)
            {
                return null;
            }

            return Project(wcfRegion);
        }

        /// <summary>
        /// Not paged: all sites are fetched with empty default query details and materialised with
        /// ToArray, so the total count is simply the array length.
        /// </summary>
        QueryResult<SiteDTO> ISbcApiRepository.GetSites(string sessionToken)
        {
            SiteDTO[] projections =
                _serviceProxy.GetAllSites(new WcfQueryDetails(), sessionToken)
                             .Select(x =>
                                 new SiteDTO
                                 {
                                     Id = x.Id,
                                     SiteServerName = x.SiteServerName,
                                     NetworkServerHostName = x.NetworkServerHostName,
                                     SiteCode = x.SiteCode,
                                     Latitude = x.SiteLatitude,
                                     Longitude = x.SiteLongitude,
                                     Height = x.SiteHeight,
                                     ReceiverType = x.ReceiverType,
                                     ReceiverSerialNumber = x.ReceiverSerialNumber,
                                     ReceiverFirmwareVersion = x.ReceiverFirmwareVersion,
                                     AntennaType = x.AntennaType,
                                     AntennaSerialNumber = x.AntennaSerialNumber,
                                     Connected = x.SiteSensorState.HasFlag(SiteSensorStateFlags.Connected),
                                     Started = x.SiteSensorState.HasFlag(SiteSensorStateFlags.IsStarted),
                                     ReceivingData = (x.RawDataStatusComActivity == RawDataStatusComActivity.ReceivingAndTransferToSatRefServer)
                                                     || (x.RawDataStatusComActivity == RawDataStatusComActivity.ReceiveData),
                                     UsedForNetworkProcessing = !x.SiteSensorState.HasFlag(SiteSensorStateFlags.DisableNetproc),
                                     HideFromUserInterface = x.HideFromUserInterface,
                                     LastUpdate = x.LastUpdate
                                 })
                             .ToArray();

            var qr = QueryResult.Create(projections, projections.Length);
            return qr;
        }

        /// <summary>
        /// Paged user query; the projection is shared with GetUsersByEmail through GetUsersImpl,
        /// with TotalCount taken from the service.
        /// </summary>
        QueryResult<UserDTO> ISbcApiRepository.GetUsers(string sessionToken, QueryDetailsVM queryDetails)
        {
            var wcf = queryDetails.ToWcfQueryDetails();
            var res = _serviceProxy.GetUsers(sessionToken, wcf, false);
            return GetUsersImpl(res.Entries, res.TotalCount);
        }

        QueryResult<UserDTO> ISbcApiRepository.GetUsersByEmail(string sessionToken, string email)
        {
            // The email lookup is unpaged: results are materialised so the reported count equals
            // the number of matching users.
            var res = _serviceProxy.GetUsersByEmail(sessionToken, email).ToArray();
            return GetUsersImpl(res, res.Length);
        }

        UserDTO ISbcApiRepository.GetUserByUserName(string sessionToken, string userName)
        {
            var user = _serviceProxy.GetUserByName(sessionToken, userName);
            // The dynamic-field names are fetched only when a user was found, because Value is
            // read after the null check.
            return user == null ? null : Project(user, GetDynamicPropertiesNames().Value);
        }

        /// <summary>
        /// One Lazy serves the whole batch, so the contact-form entries are fetched at most once
        /// per call, and not at all if the projections are never enumerated or the user list is
        /// empty.
        /// </summary>
        private QueryResult<UserDTO> GetUsersImpl(IEnumerable<WcfUser> users, int totalCount)
        {
            var dynamicFieldsDefinition = GetDynamicPropertiesNames();
            IEnumerable<UserDTO> projections = users.Select(x => Project(x, dynamicFieldsDefinition.Value));
            var qr = QueryResult.Create(projections, totalCount);
            return qr;
        }

        UserDTO ISbcApiRepository.GetUser(string sessionToken, int userId)
        {
            return GetUserImpl(sessionToken, userId, GetDynamicPropertiesNames());
        }

        /// <summary>
        /// Returns null when the session resolves to no user instead of throwing.
        /// </summary>
        int? ISbcApiRepository.GetUserIdFromSession(string sessionToken)
        {
            return _serviceProxy.GetUserFromSession(sessionToken)?.UserId;
        }

        /// <summary>
        /// Takes the field names as a Lazy so create and update can pass the ones they already
        /// loaded, and so no field lookup happens when the user is missing or unreadable.
        /// </summary>
        private UserDTO GetUserImpl(string sessionToken, int userId, Lazy<IDictionary<int, string>> lazyProperties)
        {
            var wcf = GetUserWrapper(userId, sessionToken);
            if (wcf == null)
            {
                return null;
            }

            return Project(wcf, lazyProperties.Value);
        }

        /// <summary>
        /// Read-modify-write: the full user is fetched, only Status is changed to Inactive, and the
        /// whole object is sent back; false only when no user with that id exists.
        /// </summary>
        bool ISbcApiRepository.DeactivateUser(string sessionToken, int userId)
        {
            var user = _serviceProxy.GetUser(userId, sessionToken);
            if (user != null)
            {
                user.Status = UserStatus.Inactive;
                // The same call with two empty arrays is used by every user update in this class.
                _serviceProxy.ModifyUser(user, Array.Empty<SubscriptionEditDto>(), Array.Empty<string>(), sessionToken);
                return true;
            }
            return false;
        }

        bool? ISbcApiRepository.UserResetSbcPassword(string sessionToken, int userId, string password)
        {
            return UserResetPasswordImpl(sessionToken, userId, password);
        }

        bool? ISbcApiRepository.UserResetNtripPassword(string sessionToken, int userId, string password)
        {
            return UserResetNtripPasswordImpl(sessionToken, userId, password);
        }

        /// <summary>
        /// Name-based variants resolve the id first; null means no user has that name, and the
        /// id-based path then reads the user again by id.
        /// </summary>
        bool? ISbcApiRepository.UserResetSbcPassword(string sessionToken, string userName, string password)
        {
            var user = _serviceProxy.GetUserByName(sessionToken, userName);

            return user == null ? (bool?)null : UserResetPasswordImpl(sessionToken, user.Id, password);
        }

        bool? ISbcApiRepository.UserResetNtripPassword(string sessionToken, string userName, string password)
        {
            var user = _serviceProxy.GetUserByName(sessionToken, userName);
            return user == null ? (bool?)null : UserResetNtripPasswordImpl(sessionToken, user.Id, password);
        }

        /// <summary>
        /// Null when the user is missing or the caller lacks read permission (see GetUserWrapper);
        /// otherwise the password is set and the whole user is written back, returning true.
        /// </summary>
        private bool? UserResetPasswordImpl(string sessionToken, int userId, string password)
        {
            var user = GetUserWrapper(userId, sessionToken);
            if (user == null)
                return null;
            user.Password = password;
            _serviceProxy.ModifyUser(user, Array.Empty<SubscriptionEditDto>(), Array.Empty<string>(), sessionToken);
            return true;
        }

        /// <summary>
        /// Three outcomes: null when the user cannot be read, false when the user has no NTRIP user
        /// name (nothing is written then), true after the new NTRIP password is stored.
        /// </summary>
        private bool? UserResetNtripPasswordImpl(string sessionToken, int userId, string password)
        {
            var user = GetUserWrapper(userId, sessionToken);
            if (user == null)
                return null;
            if (string.IsNullOrEmpty(user.NtripUserName))
                return false;

            user.NtripPassword = password;
            _serviceProxy.ModifyUser(user, Array.Empty<SubscriptionEditDto>(), Array.Empty<string>(), sessionToken);
            return true;
        }

        /// <summary>
        /// The three ForgottenPassword overloads each fill exactly one of email, user name or user
        /// id and pass null for the other two.
        /// </summary>
        bool ISbcApiRepository.UserForgottenPasswordByEmail(string email)
        {
            return _serviceProxy.ForgottenPassword(email, null, null);
        }

        bool ISbcApiRepository.UserForgottenPassword(string userName)
        {
            return _serviceProxy.ForgottenPassword(null, userName, null);
        }

        bool ISbcApiRepository.UserForgottenPassword(int userId)
        {
            return _serviceProxy.ForgottenPassword(null, null, userId);
        }

        /// <summary>
        /// Maps published dynamic contact-form entries from id to label, wrapped in a Lazy so the
        /// service call happens only if a projection needs it; ToDictionary throws if two entries
        /// share an id.
        /// </summary>
        private Lazy<IDictionary<int, string>> GetDynamicPropertiesNames()
        {
            return new Lazy<IDictionary<int, string>>(() =>
            {
                return _serviceProxy.GetUserContactFormEntries()
                                    .Where(x => x.Type == UserContactFormEntryType.Dynamic && x.IsPublished)
                                    .ToDictionary(x => x.Id, x => x.Label);
            });
        }

        /// <summary>
        /// Builds the same id-to-name map from definitions already fetched by GetDynamicProperties,
        /// so create and update need no second contact-form call.
        /// </summary>
        private static Lazy<IDictionary<int, string>> GetDynamicPropertiesNames(UserPropDefinition[] propDefinitions)
        {
            return new Lazy<IDictionary<int, string>>(() => propDefinitions.ToDictionary(x => x.Id, x => x.Name));
        }

        /// <summary>
        /// Uses the same Dynamic-and-published filter as the id-to-label map, but also keeps
        /// IsMandatory as IsRequired for validating submitted properties.
        /// </summary>
        private UserPropDefinition[] GetDynamicProperties()
        {
            var ucfes = _serviceProxy.GetUserContactFormEntries()
                                     .Where(x => (x.Type == UserContactFormEntryType.Dynamic) && x.IsPublished);
            var dynFields = ucfes.Select(x => new UserPropDefinition { Id = x.Id, Name = x.Label, IsRequired = x.IsMandatory })
                                 .ToArray();
            return dynFields;
        }

        /// <summary>
        /// DynamicProperties is keyed by label, not id, and ids without a published dynamic field
        /// are dropped. Example: DynamicData {3:"A", 9:"B"} with fields {3:"Region"} gives
        /// {"Region":"A"}. Two ids sharing one label make ToDictionary throw; null fields gives
        /// null properties.
        /// </summary>
        private static UserDTO Project(WcfUser x, IDictionary<int, string> fields)
        {
            return new UserDTO
            {
                Id = x.Id,
                UserName = x.UserName,
                NtripUserName = x.NtripUserName,
                FirstName = x.FirstName,
                LastName = x.LastName,
                JobTitle = x.JobTitle,
                Email = x.EmailAddress,
                CompanyName = x.Company,
                MobilePhone = x.MobilePhone,
                Status = x.Status,
                Privileges = x.Privileges,
                DealerId = x.DealerId,
                SalesOrganizationId = x.DistributionChannelId,
                DynamicProperties = fields == null ? null
                                        : x.DynamicData
                                           .Where(y => fields.ContainsKey(y.Key))
                                           .ToDictionary(y => fields[y.Key], y => y.Value),
                V10Stuff = new UserDTO.V10Extension
                {
                    DealerName = x.DealerName,
                    SalesOrganizationName = x.DistributionChannelName
                },
                Created = x.RegistrationDate ?? default,
                Gnss = Project(x)
            };
        }

        /// <summary>
        /// Only the GNSS-related settings of the user; shared by the user projection, GetUserGnss
        /// and UpdateUserGnss.
        /// </summary>
        private static UserGnssDTO Project(WcfUser x)
        {
            return new UserGnssDTO
            {
                IncludeInConnectionLog = x.IncludeInConnectionLog,
                MaxSimultaneousAccess = x.MaxSimultaneousAccess,
                DisconnectTime = x.DisconnectTime,
                GenerateDetailedConnectionLog = x.GenerateDetailedConnectionLog,
                FtpPushForDetailedConnectionLogs = x.FtpPushForDetailedConnectionLogs,
                GenerateNmeaDataLogs = x.GenerateNmeaDataLogs,
                IncognitoLiveView = x.IncognitoLiveView,
                IncognitoReporting = x.IncognitoReporting
            };
        }

        private static RegionDTO Project(Region x)
        {
            return new RegionDTO
            {
                Id = x.Id,
                Name = x.Name,
                Description = x.Description,
                WcfGeography = x.WcfGeography
            };
        }

        bool ISbcApiRepository.DeleteUser(string sessionToken, int userId)
        {
            return _serviceProxy.DeleteUser(userId, sessionToken);
        }

        /// <summary>
        /// Two validation rounds: input checks and the caller's handler run first and return before
        /// any service call; username and password checks need the loaded user and run after the
        /// fields are copied. Nothing is written unless both rounds leave the model state valid.
        /// </summary>
        UserDTO ISbcApiRepository.UpdateUser(string sessionToken, int userId, EditUserDTO userInput, ModelStateDictionary modelState, Action<ModelStateDictionary> afterValidationHandler)
        {
            // Extract the dynamic user fields (UCFEs5):
            var udfs = GetDynamicProperties();

            ValidationHelper.ValidateParams(userInput, modelState);
            ValidationHelper.ValidateDynamicProperties(userInput.Properties, udfs, modelState);

            // Lets the caller add its own errors after the standard checks and before the first
            // validity test.
            afterValidationHandler?.Invoke(modelState);

            if (!modelState.IsValid)
            {
                return null;
            }

            // Load the current user properties:
            var user = _serviceProxy.GetUser(userId, sessionToken);
            if (user == null)
            {
                return null;
            }
            // The previous names are captured before being overwritten so ValidateUsername can
            // compare the new names with the old ones.
            var oldUserName = user.UserName;
            var oldNtripUserName = user.NtripUserName;

            user.UserName = userInput.UserName;
            user.NtripUserName = userInput.NtripUserName;
            user.FirstName = userInput.FirstName;
            user.LastName = userInput.LastName;
            user.JobTitle = userInput.JobTitle;
            user.EmailAddress = userInput.Email;
            user.Company = userInput.CompanyName;
            user.CompanyNumber = null;
            user.Status = userInput.Status;
            user.Privileges = userInput.Privileges;
            user.DealerId = userInput.DealerId;
            user.DistributionChannelId = userInput.SalesOrganizationId;
            // A null mobile phone keeps the stored number, while the fields above are overwritten
            // even when the input holds null.
            if (userInput.MobilePhone != null)
            {
                user.MobilePhone = userInput.MobilePhone;
            }

            ValidationHelper.ValidateUsername(userToValidate: user, oldUsername: oldUserName, oldNtripUserName: oldNtripUserName,
                                              modelErrors: modelState, apiRepository: _serviceProxy);
            // An empty password keeps the current one; only a supplied password is set and
            // validated.
            if (!string.IsNullOrEmpty(userInput.Password))
            {
                user.Password = userInput.Password;
                ValidationHelper.ValidatePassword("password", modelState, userId, user.Password);
            }

            // Without an NTRIP user name the NTRIP password is blanked even if one was supplied;
            // with a name, an empty input keeps the stored NTRIP password.
            if (string.IsNullOrEmpty(user.NtripUserName))
            {
                // Remove the NtripPassword of a user without NTRIP user name
                user.NtripPassword = "";
            }
            else if (!string.IsNullOrEmpty(userInput.NtripPassword))
            {
                user.NtripPassword = userInput.NtripPassword;
                ValidationHelper.ValidateNtripPassword("ntripPassword", modelState, user.NtripUserName, user.NtripPassword, false);
            }

            if (!modelState.IsValid)
            {
                return null;
            }
            // Reuses the definitions loaded before validation, so merging and the returned
            // projection use the same field names that were validated.
            var propsNames = GetDynamicPropertiesNames(udfs);
            MergeDynamicProperties(user, userInput.Properties, propsNames.Value);
            _serviceProxy.ModifyUser(user, Array.Empty<SubscriptionEditDto>(), Array.Empty<string>(), sessionToken);

            // Return projection instead
            var result = GetUserImpl(sessionToken, userId, propsNames);
            return result;
        }


        /// <summary>
        /// Starts from the stored GNSS settings and overwrites only the fields the input supplies,
        /// so omitted fields keep their current values.
        /// </summary>
        UserGnssDTO ISbcApiRepository.UpdateUserGnss(string sessionToken, int userId, EditUserGnssDTO gnssInput)
        {
            // Load the current user properties:
            var user = _serviceProxy.GetUser(userId, sessionToken);
            if (user == null)
            {
                return null;
            }

            var gnss = new WcfUserGnss
            {
                MaxSimultaneousAccess = user.MaxSimultaneousAccess,
                DisconnectTime = user.DisconnectTime,
                IncludeInConnectionLog = user.IncludeInConnectionLog,
                FtpPushForDetailedConnectionLogs = user.FtpPushForDetailedConnectionLogs,
                GenerateDetailedConnectionLog = user.GenerateDetailedConnectionLog,
                GenerateNmeaDataLogs = user.GenerateNmeaDataLogs,
                IncognitoLiveView = user.IncognitoLiveView,
                IncognitoReporting = user.IncognitoReporting
            };

            // ?.HasValue == true treats both a null wrapper and a wrapper without a value as not
            // supplied.
            if (gnssInput.MaxSimultaneousAccess?.HasValue == true) gnss.MaxSimultaneousAccess = gnssInput.MaxSimultaneousAccess.Value;
            if (gnssInput.DisconnectTime?.HasValue == true) gnss.DisconnectTime = gnssInput.DisconnectTime.Value;
            if (gnssInput.IncludeInConnectionLog?.HasValue == true) gnss.IncludeInConnectionLog = gnssInput.IncludeInConnectionLog.Value;
            if (gnssInput.FtpPushForDetailedConnectionLogs?.HasValue == true) gnss.FtpPushForDetailedConnectionLogs = gnssInput.FtpPushForDetailedConnectionLogs.Value;
            if (gnssInput.GenerateNmeaDataLogs?.HasValue == true) gnss.GenerateNmeaDataLogs = gnssInput.GenerateNmeaDataLogs.Value;
            if (gnssInput.IncognitoLiveView?.HasValue == true) gnss.IncognitoLiveView = gnssInput.IncognitoLiveView.Value;
            if (gnssInput.IncognitoReporting?.HasValue == true) gnss.IncognitoReporting = gnssInput.IncognitoReporting.Value;
            if (gnssInput.GenerateDetailedConnectionLog?.HasValue == true) gnss.GenerateDetailedConnectionLog = gnssInput.GenerateDetailedConnectionLog.Value;

            _serviceProxy.ModifyUserGnss(userId, gnss, sessionToken);

            // Reads back after the write so the returned settings are the stored ones.
            user = GetUserWrapper(userId, sessionToken);

            var result = Project(user);
            return result;
        }

        /// <summary>
        /// Reads with GetUser directly rather than GetUserWrapper, so a NoPermissionToRead fault
        /// propagates instead of becoming null.
        /// </summary>
        UserGnssDTO ISbcApiRepository.GetUserGnss(string sessionToken, int userId)
        {
            var wcfUser = _serviceProxy.GetUser(userId, sessionToken);
            if (wcfUser == null)
            {
                return null;
            }

            var tr = Project(wcfUser);
            return tr;
        }

        /// <summary>
        /// Same two-round validation as UpdateUser, but the WCF user is built fresh and dynamic
        /// properties are merged before the name and password checks; the id from AddUser is used
        /// to read the new user back.
        /// </summary>
        UserDTO ISbcApiRepository.CreateUser(string sessionToken, EditUserDTO userInput, ModelStateDictionary modelState, Action<ModelStateDictionary> afterValidationHandler)
        {
            // Extract the dynamic user fields (UCFEs5):
            var udfs = GetDynamicProperties();

            ValidationHelper.ValidateParams(userInput, modelState);
            ValidationHelper.ValidateDynamicProperties(userInput.Properties, udfs, modelState);

            afterValidationHandler?.Invoke(modelState);

            if (!modelState.IsValid)
            {
                return null;
            }

            var user = new WcfUser
            {
                UserName = userInput.UserName,
                Password = userInput.Password,
                NtripUserName = userInput.NtripUserName,
                NtripPassword = userInput.NtripPassword,
                FirstName = userInput.FirstName,
                LastName = userInput.LastName,
                JobTitle = userInput.JobTitle,
                EmailAddress = userInput.Email,
                MobilePhone = userInput.MobilePhone ?? string.Empty,
                Company = userInput.CompanyName,
                Status = userInput.Status,
                Privileges = userInput.Privileges,
                DealerId = userInput.DealerId,
                DistributionChannelId = userInput.SalesOrganizationId
            };
            user.SetDefaults();

            var udfsDefinitions = GetDynamicPropertiesNames(udfs);
            MergeDynamicProperties(user, userInput.Properties, udfsDefinitions.Value);

            ValidationHelper.ValidateUsername(userToValidate: user, oldUsername: null, oldNtripUserName: null, modelErrors: modelState, apiRepository: _serviceProxy);
            ValidationHelper.ValidatePassword("password", modelState, user.Id, user.Password);
            // Unlike UpdateUser, the NTRIP password is validated here whether or not an NTRIP user
            // name was given.
            ValidationHelper.ValidateNtripPassword("ntripPassword", modelState, user.NtripUserName, user.NtripPassword, false);

            if (!modelState.IsValid)
            {
                return null;
            }

            // AddUser returns the new user's id, which drives the read-back below.
            var newUserId = _serviceProxy.AddUser(user, sessionToken);

            var projection = GetUserImpl(sessionToken, newUserId, udfsDefinitions);
            return projection;
        }

        /// <summary>
        /// Joins label-keyed input to the id-to-label map to fill id-keyed DynamicData. Unknown
        /// labels are ignored, matching ids are overwritten and other stored ids are kept. Example:
        /// input {"Region":"X","Foo":"Y"} with map {3:"Region"} sets DynamicData[3]="X" and drops
        /// Foo. Null input leaves the user untouched.
        /// </summary>
        private static void MergeDynamicProperties(WcfUser user, IDictionary<string, string> userProperties, IDictionary<int, string> propertiesDictionary)
        {
            if (userProperties == null)
            {
                return;
            }

            if (user.DynamicData == null)
            {
                user.DynamicData = new Dictionary<int, string>();
            }

            var merged = userProperties
                        .Join(propertiesDictionary, x => x.Key, x => x.Value, (u, d) => new KeyValuePair<int, string>(d.Key, u.Value));
            foreach (var pair in merged)
            {
                user.DynamicData[pair.Key] = pair.Value;
            }
        }

        /// <summary>
        /// Asks the service for a new subscription id before creating; the overload below takes the
        /// id from the caller instead.
        /// </summary>
        SubscriptionDTO ISbcApiRepository.CreateSubscription(string sessionToken, CreateSubscriptionDTO subscription, ModelStateDictionary modelState)
        {
            var subId = _serviceProxy.GetSubscriptionId(sessionToken);
            return CreateSubscriptionImpl(sessionToken, subscription, modelState, subId);
        }

        SubscriptionDTO ISbcApiRepository.CreateSubscription(string sessionToken, CreateSubscriptionDTO subscription, ModelStateDictionary modelState, string subscriptionId)
        {
            return CreateSubscriptionImpl(sessionToken, subscription, modelState, subscriptionId);
        }

        /// <summary>
        /// Rejects Canceled and Expired with a model error on "status"; any other status is sent.
        /// After a successful add the subscription is read back by user and article id; a false
        /// result from the service returns null without adding a model error.
        /// </summary>
        private SubscriptionDTO CreateSubscriptionImpl(string sessionToken, CreateSubscriptionDTO subscription, ModelStateDictionary modelState, string subscriptionId)
        {
            switch (subscription.Status)
            {
                case SubscriptionStatus.Canceled:
                case SubscriptionStatus.Expired:
                    modelState.AddModelError("status", "status can be Active or Pending");
                    return null;
            }

            var wcf = new SubscriptionCreateDto
            {
                UserId = subscription.UserId,
                ServicePackageId = subscription.ArticleId,
                Status = subscription.Status,
                ExpiryDate = subscription.ExpiryDate,
                SubscriptionId = subscriptionId,
                UserGroupId = null,
                RegionsIds = subscription.Regions
            };

            var result = _serviceProxy.AddSubscriptions(sessionToken, wcf);
            if (result)
            {
                return GetSubscriptionImpl(sessionToken, subscription.UserId, subscription.ArticleId);
            }

            return null;
        }

        private SubscriptionDTO GetSubscriptionImpl(string sessionToken, int userId, int articleId)
        {
            // The lookup may return null; Project then yields null as well.
            var wcf = _serviceProxy.GetSubscriptionByUserIdAndPackageId(sessionToken, userId, articleId);
            var tr = Project(wcf);
            return tr;
        }

        /// <summary>
        /// Both subscription projections return null for null input, so lookups that find nothing
        /// pass straight through as null.
        /// </summary>
        private static SubscriptionDTO Project(SubscriptionIndexDto x)
        {
            return x == null
                       ? null
                       : new SubscriptionDTO
                       {
                           ArticleId = x.ServicePackageId,
                           UserId = x.UserId,
                           ExpiryDate = x.ExpiryDate,
                           StartDate = x.StartDate,
                           RenewalDate = x.RenewalDate,
                           Status = x.Status,
                           SubscriptionId = x.SubscriptionId,
                           Limit = x.ConsumptionLimit,
                           Remaining = x.Remaining,
                           QuotaCode = x.QuotaCode,
                           RegionsIds = x.RegionsIds
                       };
        }

        /// <summary>
        /// Same field mapping as the index overload, for the view type returned by the order-number
        /// lookup.
        /// </summary>
        private static SubscriptionDTO Project(SubscriptionViewDto x)
        {
            return x == null
                       ? null
                       : new SubscriptionDTO
                       {
                           ArticleId = x.ServicePackageId,
                           UserId = x.UserId,
                           ExpiryDate = x.ExpiryDate,
                           StartDate = x.StartDate,
                           RenewalDate = x.RenewalDate,
                           Status = x.Status,
                           SubscriptionId = x.SubscriptionId,
                           Limit = x.ConsumptionLimit,
                           Remaining = x.Remaining,
                           QuotaCode = x.QuotaCode,
                           RegionsIds = x.RegionsIds
                       };
        }

        bool ISbcApiRepository.DeleteSubscription(string sessionToken, int userId, int articleId)
        {
            return _serviceProxy.DeleteIndividualSubscription(articleId, userId, sessionToken);
        }

        /// <summary>
        /// Resolves the order number to package and user ids, because the delete call works by
        /// those ids; false when no subscription has that number.
        /// </summary>
        bool ISbcApiRepository.DeleteSubscription(string sessionToken, string subscriptionId)
        {
            var sub = _serviceProxy.GetSubscriptionByOrderNumber(subscriptionId, sessionToken);
            if (sub != null)
            {
                return _serviceProxy.DeleteIndividualSubscription(sub.ServicePackageId, sub.UserId, sessionToken);
            }

            return false;
        }

        bool ISbcApiRepository.DeleteSubscriptions(string sessionToken, int userId)
        {
            return _serviceProxy.DeleteUserSubscriptions(userId, sessionToken);
        }

        private static SalesOrgDTO Project(DistributionChannel x)
        {
            return x == null
                       ? null
                       : new SalesOrgDTO
                       {
                           Id = x.Id,
                           CompanyName = x.Company?.Name,
                           Description = x.Description,
                           Hotline = x.Hotline,
                           Mail = x.Mail,
                           Name = x.Name
                       };
        }

        /// <summary>
        /// Count and page come from two separate calls with the same query details, so the total
        /// can differ from the page if data changes between them.
        /// </summary>
        QueryResult<SalesOrgDTO> ISbcApiRepository.GetSalesOrgs(string sessionToken, QueryDetailsVM queryDetails)
        {
            var wcf = queryDetails.ToWcfQueryDetails();
            var totalCount = _serviceProxy.GetDistributionChannelsCount(wcf, sessionToken);
            var res = _serviceProxy
                     .GetDistributionChannels(wcf, sessionToken)
                     .Select(Project);
            var qr = QueryResult.Create(res, totalCount);
            return qr;
        }

        SubscriptionDTO ISbcApiRepository.GetSubscription(string sessionToken, int userId, int articleId)
        {
            return GetSubscriptionImpl(sessionToken, userId, articleId);
        }

        SubscriptionDTO ISbcApiRepository.GetSubscription(string sessionToken, string subscriptionId)
        {
            var wcf = _serviceProxy.GetSubscriptionViewByOrderNumber(subscriptionId, sessionToken);
            var tr = Project(wcf);
            return tr;
        }

        /// <summary>
        /// Zero is passed for both user id and package id, and the same values go to the count and
        /// page calls so the total matches the page's filter.
        /// </summary>
        QueryResult<SubscriptionDTO> ISbcApiRepository.GetSubscriptions(string sessionToken, QueryDetailsVM queryDetails)
        {
            var wcf = queryDetails.ToWcfQueryDetails();
            int userId = 0, packageId = 0;
            var totalCount = _serviceProxy.GetSubscriptionsCount(sessionToken, wcf, userId, packageId);
            var projections = _serviceProxy.GetSubscriptionsFast(sessionToken, wcf, userId, packageId).Select(Project);
            var qr = QueryResult.Create(projections, totalCount);
            return qr;
        }

        /// <summary>
        /// Returns null, not an empty result, for an unknown user, so callers can tell a missing
        /// user from one without subscriptions; the list is unpaged and counted by its length.
        /// </summary>
        QueryResult<SubscriptionDTO> ISbcApiRepository.GetUserSubscriptions(string sessionToken, int userId)
        {
            var user = _serviceProxy.GetUser(userId, sessionToken);
            if (user == null)
            {
                return null;
            }

            var projections = _serviceProxy.GetAllSubscriptionsByUser(sessionToken, userId)
                                           .Select(Project)
                                           .ToArray();
            var qr = QueryResult.Create(projections, projections.Length);
            return qr;
        }

        /// <summary>
        /// Builds the edit DTO from the stored subscription, taking only ExpiryDate and, when
        /// given, Regions from the input; Coerce then decides Status.
        /// </summary>
        SubscriptionDTO ISbcApiRepository.UpdateSubscription(string sessionToken, int userId, int articleId, EditSubscriptionDTO subscription)
        {
            // find the subscription
            var fs = _serviceProxy.GetSubscriptionByUserIdAndPackageId(sessionToken, userId, articleId);
            if (fs == null)
            {
                return null;
            }

            // Populate the parameters which can be updated
            SubscriptionEditDto s = new SubscriptionEditDto
            {
                UserId = fs.UserId,
                ServicePackageId = fs.ServicePackageId,
                ExpiryDate = subscription.ExpiryDate,
                StartDate = fs.StartDate,
                Status = fs.Status,
                RegionsIds = subscription.Regions ?? fs.RegionsIds
            };

            s = Coerce(s, subscription);

            // IsRenew is passed to the service as well as being read by Coerce.
            var result = _serviceProxy.UpdateSubscriptions(sessionToken, s, fs.UserId, subscription.IsRenew);
            if (result)
            {
                return GetSubscriptionImpl(sessionToken, userId, articleId);
            }

            return null;
        }

        /// <summary>
        /// Order-number variant; the read-back uses the ids of the stored subscription, since the
        /// caller supplied none.
        /// </summary>
        SubscriptionDTO ISbcApiRepository.UpdateSubscription(string sessionToken, string subscriptionId, EditSubscriptionDTO subscription)
        {
            // find the subscription
            var fs = _serviceProxy.GetSubscriptionByOrderNumber(subscriptionId, sessionToken);
            if (fs == null)
            {
                return null;
            }
            SubscriptionEditDto s = new SubscriptionEditDto
            {
                UserId = fs.UserId,
                ServicePackageId = fs.ServicePackageId,
                ExpiryDate = subscription.ExpiryDate,
                StartDate = fs.StartDate,
                Status = fs.Status,
                RegionsIds = subscription.Regions ?? fs.RegionsIds
            };

            s = Coerce(s, subscription);

            var result = _serviceProxy.UpdateSubscriptions(sessionToken, s, fs.UserId, subscription.IsRenew);
            if (result)
            {
                return GetSubscriptionImpl(sessionToken, fs.UserId, fs.ServicePackageId);
            }

            return null;
        }
        
        /// <summary>
        /// Any exception from the service call is logged and turned into an InternalError result
        /// instead of reaching the caller.
        /// </summary>
        public SubscriptionClaimResult ClaimSubscription(string sessionToken, SubscriptionClaimRequest request)
        {
            try
            {
                return _serviceProxy.ClaimSubscription(request, sessionToken);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error while claiming subscription via API");
                return new SubscriptionClaimResult { ResultCode = SubscriptionClaimResultCode.InternalError };
            }
        }

        private SubscriptionEditDto Coerce(SubscriptionEditDto dto, EditSubscriptionDTO subscription)
        {
            if (subscription.IsRenew)
            {
                dto.Status = SubscriptionStatus.Active;
            }

            // The returned status depends on this check against the date provider's current time:
            // an expiry later than now gives Active, otherwise Expired. Example: expiry tomorrow
            // gives Active; expiry exactly now gives Expired, because the comparison is strict.
            dto.Status = subscription.ExpiryDate > _dateProvider.Now
                             ? SubscriptionStatus.Active
                             : SubscriptionStatus.Expired;

            return dto;
        }

        /// <summary>
        /// Paged query: event types, limit and offset come from the caller; AutoMapper converts the
        /// returned rows.
        /// </summary>
        QueryResult<RoverConnectionDTO> ISbcApiRepository.GetRoverConnectionsForUser(string sessionToken, string username, DateTimeOffset from, DateTimeOffset to, int[] eventTypes, QueryDetailsVM queryDetails)
        {
            var response = _serviceProxy.GetRoverConnectionsForUser(sessionToken, username, new RoverConnectionQueryRequest
            {
                EventTypes = eventTypes,
                From = from,
                To = to,
                Limit = queryDetails.Limit,
                Offset = queryDetails.Offset
            });

            // The count is the service's total, not the length of the mapped list, so callers can
            // page through the results.
            return QueryResult.Create(_mapper.Map<IList<RoverConnectionDTO>>(response.Data), response.TotalCount);
        }

        /// <summary>
        /// Unpaged variant: an empty event-type array and offset 0 are sent with the existing very
        /// large limit.
        /// </summary>
        QueryResult<RoverConnectionDTO> ISbcApiRepository.GetRoverConnectionsForUser(string sessionToken, string username, DateTimeOffset from, DateTimeOffset to)
        {
            var response = _serviceProxy.GetRoverConnectionsForUser(sessionToken, username, new RoverConnectionQueryRequest
            {
                EventTypes = Array.Empty<int>(),
                From = from,
                To = to,
                Limit = int.MaxValue, // can't send null to WCF - use a huge value instead
                Offset = 0,
            });

            return QueryResult.Create(_mapper.Map<IList<RoverConnectionDTO>>(response.Data), response.TotalCount);
        }

        /// <summary>
        /// The zone is sent by id, or null when no zone is given; the count is the number of
        /// summary rows returned.
        /// </summary>
        QueryResult<RoverErrorLogSummaryDTO> ISbcApiRepository.GetRoverErrorLogSummaryForUser(string sessionToken, string username, DateTimeOffset startDate, DateTimeOffset endDate, TimeZoneInfo timeZone)
        {
            var wcfQuerySummaryResult = _serviceProxy.GetRoverConnectionSummaryForUser(sessionToken, username, new RoverConnectionQuerySummaryRequest
            {
                From = startDate,
                To = endDate,
                TimeZone = timeZone?.Id
            }).ToArray();
            var result = QueryResult.Create(_mapper.Map<IList<RoverErrorLogSummaryDTO>>(wcfQuerySummaryResult), wcfQuerySummaryResult.Length);

            return result;
        }

        QueryResult<RoverConnectionEventTypeDTO> ISbcApiRepository.GetRoverConnectionEventTypes(string sessionToken)
        {
            // Materialised so the count can be taken from the array length.
            var response = _serviceProxy.GetRoverConnectionEventTypes(sessionToken).ToArray();
            var result = QueryResult.Create(_mapper.Map<IEnumerable<RoverConnectionEventTypeDTO>>(response), response.Length);

            return result;
        }

        /// <summary>
        /// Lists the time zones known to the host system; no service call is made.
        /// </summary>
        QueryResult<TimeZoneDTO> ISbcApiRepository.GetTimeZones(string sessionToken)
        {
            var zones = TimeZoneInfo.GetSystemTimeZones().Select(x => new TimeZoneDTO
            {
                Id = x.Id,
                BaseUtcOffset = x.BaseUtcOffset,
                DisplayName = x.DisplayName,
                SupportsDaylightSavingTime = x.SupportsDaylightSavingTime
            }).ToArray();

            return QueryResult.Create(zones, zones.Length);
        }

        string ISbcApiRepository.GetSbcLandingPage()
        {
            // Single throws unless exactly one configuration entry comes back for the FrontendUrl
            // key.
            return _serviceProxy.GetConfigurations(new[] { "FrontendUrl" }).Single().Value;
        }

        /// <summary>
        /// Rewrites the selected DateTimeOffset properties of each DTO in place to the same instant
        /// in the target zone. Accessors must be plain property accesses such as d =&gt; d.Created;
        /// anything else fails the casts below. Example: 12:00+00:00 converted to a +02:00 zone
        /// becomes 14:00+02:00.
        /// </summary>
        void ISbcApiRepository.SetDateTimeOffsets<DTO>(IEnumerable<DTO> dtos, TimeZoneInfo timeZone, params Expression<Func<DTO, DateTimeOffset>>[] accessors)
        {
            // Falls back to the central server's zone, which triggers its one-time lookup on first
            // use.
            var zone = timeZone ?? _centralServerTimeZoneLazy.Value;

            // The PropertyInfo objects are extracted once, before looping over the DTOs.
            var properties = accessors.Select(x => (PropertyInfo)((MemberExpression)x.Body).Member)
                                      .ToArray();

            foreach (var dto in dtos)
            {
                foreach (var property in properties)
                {
                    var t1 = (DateTimeOffset)property.GetValue(dto);
                    var t2 = TimeZoneInfo.ConvertTime(t1, zone);

                    property.SetValue(dto, t2);
                }
            }
        }

        /// <summary>
        /// Turns only a NoPermissionToRead fault into null, so callers treat an unreadable user
        /// like a missing one; other faults and exceptions still propagate.
        /// </summary>
        private WcfUser GetUserWrapper(int userId, string sessionToken)
        {
            try
            {
                return _serviceProxy.GetUser(userId, sessionToken);
            }
            catch (SbcFaultException e) when (e.Code.Equals("NoPermissionToRead"))
            {
                // That's ok
                return null;
            }
        }

        void IDisposable.Dispose()
        {
        }

        /// <summary>
        /// NLog logger shared by all instances; used by the time-zone fallback and by
        /// ClaimSubscription.
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
    }
}
