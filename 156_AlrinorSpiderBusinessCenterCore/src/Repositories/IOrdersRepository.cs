/*
 * Declares the storage contract for orders and their subscriptions. It covers creating, changing
 * and deleting orders passed as OrderSapDto, and looking up orders and subscriptions by order
 * number, user, property, expiry date, article or id. It also covers counting and paging
 * subscriptions through QueryDetails, and reading or changing quota amounts. Only signatures are
 * fixed here, so callers depend on this interface while an implementation elsewhere supplies the
 * storage. Many members take a UserCredentials argument, others identify people only by integer
 * ids, and several write methods also take the id of the user performing the change.
 */
using System;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using Alrinor.Spider.BusinessCenter.Core.Services;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    public interface IOrdersRepository
    {
        void AddOrder(OrderSapDto order, UserCredentials userCredentials);
        /// <summary>
        /// Unlike AddOrder, the caller also supplies a 64-bit limit and a QuotaCode alongside the
        /// order.
        /// </summary>
        void AddOrderWithLimit(OrderSapDto order, Int64 limit, QuotaCode quotaCode, UserCredentials userCredentials);
        void ModifyOrder(OrderSapDto order, int createdByUserId, UserCredentials userCredentials);
        void SetSubscriptionExpiryDateToOrderExpiryDate(OrderSapDto order, int createdByUserId, UserCredentials userCredentials);
        void UpdateSubscriptionStatus(OrderSapDto order, SubscriptionStatus status, int createdByUserId, UserCredentials userCredentials);
        Order GetOrderByOrderNumber(string orderNumberString, UserCredentials userCredentials);
        IList<Order> GetOrdersByUser(string userName, UserCredentials userCredentials);
        IList<Order> GetOrders(UserCredentials userCredentials);
        void DeleteOrder(string orderNumberString, int createdByUserId, UserCredentials userCredentials);
        /// <summary>
        /// Takes no UserCredentials, unlike DeleteOrder and DeleteSubscriptionsOfUserByOrderNumber;
        /// only the user name and the acting user id are passed.
        /// </summary>
        void DeleteSubscriptionsByUser(string userName, int createdByUserId);
        void DeleteSubscriptionsOfUserByOrderNumber(string userName, string orderNumber, int createdByUserId, UserCredentials credentials);
        /// <summary>
        /// Returns a string, whereas the neighbouring delete methods return void.
        /// </summary>
        string DeleteSubscriptionOfUserByArticleNumber(string userName, string articleNumber, int createdByUserId, UserCredentials credentials);
        IList<Order> GetOrdersNotAssignedToAnyUser(UserCredentials userCredentials);
        IList<Order> GetOrdersByProperty(string propertyKey, string propertyValue, bool exactMatch, UserCredentials userCredentials);
        IList<OrderExpiryInfoDto> GetOrdersByExpiryDate(DateTime expiryDateFrom, DateTime expiryDateTo, bool onlySAPSubscriptions, UserCredentials userCredentials);
        IList<OrderExpiryInfoDto> GetOrdersByExpiryDateForDealerByCompanyNumber(DateTime expiryDateFrom, DateTime expiryDateTo, bool onlySAPSubscriptions, string soldToCompanyNumber, UserCredentials userCredentials);
        Subscription GetSubscriptionByOrderNumber(string orderNumber, UserCredentials userCredentials);
        SubscriptionViewDto GetSubscriptionViewByOrderNumber(string language, string orderNumber, UserCredentials userCredentials);
        IList<SubscriptionOverviewDto> GetSubscriptionsByOrderNumber(UserCredentials userCredentials, string language, string orderNumber);
        IList<Subscription> GetLimitedNotExpiredSubscriptions(DateTime expiryDate, UserCredentials userCredentials, int threshold);
        /// <summary>
        /// daysToExpire and daysToRenewal default to 0, so a call that omits them passes 0;
        /// GetSubscriptionsForArticle and GetSubscriptionsCount declare the same defaults.
        /// </summary>
        IList<SubscriptionIndexDto> GetSubscriptionsFast(string language, QueryDetails queryDetails, UserCredentials userCredentials, int daysToExpire = 0, int daysToRenewal = 0);
        SubscriptionsQueryResult GetSubscriptionsForArticle(string language, int servicePackageId, QueryDetails queryDetails, UserCredentials userCredentials, int daysToExpire = 0, int daysToRenewal = 0);
        IList<SubscriptionOverviewDto> GetMemberSubscriptions(string language, QueryDetails queryDetails, int userGroupId, int packageId, UserCredentials userCredentials);
        IList<SubscriptionViewDto> GetAllSubscriptionsByUser(string language, int userId);
        bool UserHasAnyActiveSubscription(int userId);
        int GetAllActiveSubscriptionsCountByUserId(int userId);
        /// <summary>
        /// Takes the same language, QueryDetails, credentials and day defaults as
        /// GetSubscriptionsFast, so one set of arguments can be passed to both.
        /// </summary>
        int GetSubscriptionsCount(string language, QueryDetails queryDetails, UserCredentials userCredentials, int daysToExpire = 0, int daysToRenewal = 0);
        /// <summary>
        /// Mirrors the parameters of GetMemberSubscriptions but returns an int instead of a list.
        /// </summary>
        int GetMemberSubscriptionsCount(string language, QueryDetails queryDetails, int userGroupId, int packageId, UserCredentials userCredentials);
        bool AddSubscriptions(SubscriptionCreateDto subscription, int createdByUserId);
        /// <summary>
        /// transferredQuotaCount is an out parameter of type Int64?, so every implementation must
        /// assign it before returning normally, and a caller has to handle null as well as a
        /// number.
        /// </summary>
        bool UpdateSubscriptions(SubscriptionEditDto subscription, long existingUserId, bool isRenew, int actionByUserId, out Int64? transferredQuotaCount);
        /// <summary>
        /// The timestamp comes in as now, so the caller decides which moment the deletion is
        /// recorded against.
        /// </summary>
        bool DeleteSubscription(int servicePackageId, int userId, int deletedByUserId, DateTime now);
        bool ExpireSubscription(int servicePackageId, int userId, int actionByUserId);
        SubscriptionViewDto GetSubscriptionByUserIdAndPackageId(string language, int userId, int servicePackageId, bool includeSapInconsistency = false);
        IList<int> GetServicePackageIdsByUserId(int userid, UserCredentials userCredentials);
        IList<int> GetServicePackageIdsBySalesOrg(int dcId, UserCredentials userCredentials);
        IList<int> GetUserIdsByServicePackageId(int servicePackageId, UserCredentials userCredentials);
        /// <summary>
        /// Overloads GetSubscriptionByOrderNumber: this form takes UserCredentials first plus a
        /// language and returns a SubscriptionOverviewDto, while the other takes the order number
        /// first and returns a Subscription; the compiler picks one by the argument types in order.
        /// </summary>
        SubscriptionOverviewDto GetSubscriptionByOrderNumber(UserCredentials userCredentials, string language, string orderNumber);
        Dictionary<string, int> GetSubscriptionsCountByStatus();
        IList<SubscriptionOverviewDto> GetSubscriptionsByGroupIdAndUserIds(UserCredentials userCredentials, int userGroupId, IList<int> userIds, string language);
        int EstimatedNewMemberSubscriptions(UserCredentials userCredentials, int groupId, int servicePackageId);
        /// <summary>
        /// userId is int?, so callers may pass null instead of a user id.
        /// </summary>
        IList<ReportAggregateInputLine> GetAllSubscriptionsForConnectionReport(UserCredentials userCredentials, int? userId, string language, string searchCrtieria);
        IList<SubscriptionOverviewDto> GetSubscriptionsForConnectionReport(UserCredentials userCredentials, string language, QueryDetails queryDetails);
        /// <summary>
        /// Takes the same arguments as GetSubscriptionsForConnectionReport and returns an int
        /// rather than a list.
        /// </summary>
        int GetSubscriptionsCountForConnectionReport(UserCredentials userCredentials, string language, QueryDetails queryDetails);
        /// <summary>
        /// Returns name and count pairs; the reference date arrives as today, so the caller decides
        /// which date is current, and takeCount is the other bound it controls.
        /// </summary>
        IList<Tuple<string, int>> GetTopMostlySubscribedArticles(int takeCount, DateTime today);
        SoldToCompanyDto GetSoldToCompanies(int distributionChannelId, QueryDetails queryDetails, UserCredentials userCredentials);
        string TryGetSubscriptionId(int userId, int servicePackageId);
        SubscriptionStatusInfo GetSystemPanelSubscriptionInfo(UserCredentials userCredentials);
        /// <summary>
        /// The only asynchronous member: it returns a Task, so callers must await or otherwise
        /// observe it to get the result or any exception.
        /// </summary>
        System.Threading.Tasks.Task<SubscriptionQuotaCounterUpdateResultDto> ExecuteConnectionTimeJobAsync(IList<SubscriptionQuotaCounterDto> subscriptionQuotaCounters);
        /// <summary>
        /// isPreview defaults to false and compareChangesWithPreviewedChanges to null, so a plain
        /// call passes neither; the callback receives a Subscription and returns a bool.
        /// </summary>
        Subscription RenewSubscription(int userId, int servicePackageId, int actionByUserId, bool isPreview = false, Func<Subscription, bool> compareChangesWithPreviewedChanges = null);
        SystemPanelSubscriptionInfo GetCockpitPanelInfo(string language);
        int GetSubscriptionsInconsistencyRecords();
        /// <summary>
        /// The input arrives as a raw byte array, with the acting user given by userId.
        /// </summary>
        SapInconsistencyResult ImportSapInconsistency(byte[] data, int userId);
        void RemoveSapInconsistency(int userId);
        /// <summary>
        /// Takes an array of user ids together with one esOwnerId and one servicePackageId for the
        /// whole call.
        /// </summary>
        void MigrateUsersToEnterpriseConsumer(int[] users, int esOwnerId, int servicePackageId, int createdByUserId, UserCredentials userCredentials);
        bool ConsumeXposRinexQuota(int userId, Int64 requestedAmount, XposRinexRequestType requestType);
        QuotaInfo GetXposRinexQuotaForUser(int userId);
        Subscription GetSubscription(int userId, int servicePackageId);
        SubscriptionClaimResult ClaimSubscription(SubscriptionClaimRequest claimRequest, UserCredentials requestingUserDetails);
        bool IsOnlyModifyingOwner(SubscriptionEditDto editInfo, SubscriptionViewDto existingSubscription);
        ConsolidationResult ConsolidateData(ConsolidationInfo consolidationInfo);

        IList<SubscriptionViewDto> GetSubscriptionsBySubscriptionIds(string language, IList<string> subscriptionIds);
    }
}
