/*
 * Contract for the API's data and session operations. The auth filter resolves it per request, and
 * the base controller receives it through its constructor; most members take the caller's session
 * token first. Lists come back as QueryResult<T>, which the base controller turns into a page plus
 * an X-Total-Count header. Single items come back as DTOs, which FromEntity maps to 404 when null.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.FrontendApi
{
    public interface ISbcApiRepository
    {
        string Login(UserLogin login);
        /// <summary>
        /// This overload also reports, through out parameters, whether the account is locked and a
        /// remaining count, which may be null.
        /// </summary>
        string Login(UserLogin login, out bool isLocked, out int? remainingCount);
        
        QueryResult<UserDTO> GetUsers(string sessionToken, QueryDetailsVM queryDetails);
        QueryResult<UserDTO> GetUsersByEmail(string sessionToken, string email);
        /// <summary>
        /// Nullable here, while GetCurrentUserId returns a plain int.
        /// </summary>
        int? GetUserIdFromSession(string sessionToken);
        UserDTO GetUser(string sessionToken, int userId);
        UserGnssDTO GetUserGnss(string sessionToken, int userId);
        UserDTO GetUserByUserName(string sessionToken, string userName);
        /// <summary>
        /// Create and update take the caller's ModelStateDictionary and an optional callback that
        /// receives it. The controller's Ok and Created then turn any recorded errors into a 400.
        /// </summary>
        UserDTO UpdateUser(string sessionToken, int userId, EditUserDTO userInput,  ModelStateDictionary modelState, Action<ModelStateDictionary> afterValidationHandler = null);
        UserDTO CreateUser(string sessionToken, EditUserDTO userInput, ModelStateDictionary modelState, Action<ModelStateDictionary> afterValidationHandler = null);
        /// <summary>
        /// DeleteUser and DeactivateUser return bool; FromDeleteResult maps true to 204 and false
        /// to 404.
        /// </summary>
        bool DeleteUser(string sessionToken, int userId);
        bool DeactivateUser(string sessionToken, int userId);
        UserGnssDTO UpdateUserGnss(string sessionToken, int userId, EditUserGnssDTO gnssInput);
        
        /// <summary>
        /// Password resets work by user id or by user name and return a nullable bool, so callers
        /// have three outcomes to handle.
        /// </summary>
        bool? UserResetSbcPassword(string sessionToken, int userId, string password);
        bool? UserResetSbcPassword(string sessionToken, string userName, string password);
        bool? UserResetNtripPassword(string sessionToken, int userId, string password);
        bool? UserResetNtripPassword(string sessionToken, string userName, string ntripPassword);
        /// <summary>
        /// These three take no session token.
        /// </summary>
        bool UserForgottenPasswordByEmail(string email);
        bool UserForgottenPassword(string userName);
        bool UserForgottenPassword(int userId);
        QueryResult<ArticleDTO> GetArticles(string sessionToken, QueryDetailsVM queryDetails);
        QueryResult<RegionDTO> GetRegions(string sessionToken, QueryDetailsVM queryDetails);
        RegionDTO GetRegion(string sessionToken, int regionId);
        /// <summary>
        /// The second overload also takes an explicit subscription id.
        /// </summary>
        SubscriptionDTO CreateSubscription(string sessionToken,CreateSubscriptionDTO subscription, ModelStateDictionary modelState);
        SubscriptionDTO CreateSubscription(string sessionToken, CreateSubscriptionDTO subscription, ModelStateDictionary modelState, string subscriptionId);
        /// <summary>
        /// A subscription is addressed either by user id plus article id or by a string
        /// subscription id; get, update and delete each offer both forms.
        /// </summary>
        SubscriptionDTO GetSubscription(string sessionToken, int userId, int articleId);
        SubscriptionDTO GetSubscription(string sessionToken, string subscriptionId);
        QueryResult<SubscriptionDTO> GetSubscriptions(string sessionToken, QueryDetailsVM queryDetails);
        QueryResult<SubscriptionDTO> GetUserSubscriptions(string sessionToken, int userId);
        SubscriptionDTO UpdateSubscription(string sessionToken, int userId, int articleId, EditSubscriptionDTO subscription);
        SubscriptionDTO UpdateSubscription(string sessionToken, string subscriptionId, EditSubscriptionDTO subscription);
        bool DeleteSubscription(string sessionToken, int userId, int articleId);
        bool DeleteSubscription(string sessionToken, string subscriptionId);
        QueryResult<SalesOrgDTO> GetSalesOrgs(string sessionToken, QueryDetailsVM queryDetails);
        QueryResult<DealerDTO> GetDealers(string sessionToken, QueryDetailsVM queryDetails);
        /// <summary>
        /// Generic helper that takes a time zone and expressions selecting DateTimeOffset members
        /// of each DTO; it takes no session token.
        /// </summary>
        void SetDateTimeOffsets<DTO>(IEnumerable<DTO> dtos, TimeZoneInfo timeZone, params Expression<Func<DTO, DateTimeOffset>>[] accessors);
        /// <summary>
        /// The longer overload adds event type filters and query details to the time window.
        /// </summary>
        QueryResult<RoverConnectionDTO> GetRoverConnectionsForUser(string sessionToken, string username, DateTimeOffset from, DateTimeOffset to, int[] eventTypes,
            QueryDetailsVM queryDetails);
        QueryResult<RoverConnectionDTO> GetRoverConnectionsForUser(string sessionToken, string username, DateTimeOffset from, DateTimeOffset to);
        QueryResult<RoverErrorLogSummaryDTO> GetRoverErrorLogSummaryForUser(string sessionToken, string username, DateTimeOffset startDate, DateTimeOffset endDate, TimeZoneInfo timeZone);
        QueryResult<RoverConnectionEventTypeDTO> GetRoverConnectionEventTypes(string sessionToken);
        QueryResult<SiteDTO> GetSites(string sessionToken);
        QueryResult<TimeZoneDTO> GetTimeZones(string sessionToken);
        /// <summary>
        /// SbcAuthFilter passes the token from GetAuthHeader here, which is null when the request
        /// carries none.
        /// </summary>
        bool ValidateToken(string sessionToken); 
        int GetCurrentUserId(string sessionToken);
        string GetSbcLandingPage();
        bool DeleteSubscriptions(string sessionToken, int userId);
        SubscriptionClaimResult ClaimSubscription(string sessionToken, SubscriptionClaimRequest request);
    }
}
