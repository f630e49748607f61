/*
 * Reads the audit log through contexts that the base repository opens for each call. The monthly
 * report groups subscription activations by year and month in the database, then fills every month
 * of the window, so months with no activations show 0. The entry listing filters, counts, loads
 * the one-to-one detail rows, sorts, pages and maps each log entry. During the mapping the facade
 * supplies user and dealer names, whether each object still exists and whether the caller may
 * access it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Repositories;
using Alrinor.Spider.BusinessCenter.Core.Services;
using Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories.Tools;
using Microsoft.EntityFrameworkCore;
using AuditLog = Alrinor.Spider.BusinessCenter.Core.Model.Log.Log;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    /// <summary>
    /// Reads the audit log; names, existence and access of the logged objects come from the facade.
    /// </summary>
    internal sealed class EFAuditLogRepository : EFBaseRepository, IAuditLogRepository
    {
        /// <summary>
        /// Keys are a four-digit year, a hyphen and a two-digit month, formatted with the invariant
        /// culture so the digits and calendar do not depend on the server culture.
        /// </summary>
        private const string MonthFormat = "yyyy-MM";

        public EFAuditLogRepository(ISbcDbContextProvider sbcContextProvider, IDateProvider dateProvider)
            : base(sbcContextProvider, dateProvider)
        {
        }

        /// <summary>
        /// One count per month of the kept log, oldest first and the current month last; an invalid
        /// log size gives no months.
        /// </summary>
        IDictionary<string, int> IAuditLogRepository.GetSubscriptionActivationsCountFromMonths(LogSizeStatus logSize)
        {
            var result = new Dictionary<string, int>();
            int months = logSize.ToMonths();
            // ToMonths giving zero or a negative number means there is no window, so an empty
            // dictionary is returned.
            if (months <= 0)
            {
                return result;
            }

            // The first day of the current month, with the time of day dropped, so whole months
            // are compared.
            var thisMonth = new DateTime(DateProvider.Now.Year, DateProvider.Now.Month, 1);
            // Example: months = 12 puts from 11 months before this month, so the window has 12
            // keys, the current month included; months = 1 gives only the current month.
            var from = thisMonth.AddMonths(1 - months);
            using (SbcDbContext dbContext = OpenContext(true))
            {
                // Grouping and counting run in the database; only one small row per year and month
                // comes back.
                var counts = dbContext.Logs
                    .Where(l => l.Category == LogCategory.Subscriptions && l.Action == LogAction.Activate && l.CreatedDate >= from)
                    .GroupBy(l => new { l.CreatedDate.Year, l.CreatedDate.Month })
                    .Select(g => new { g.Key.Year, g.Key.Month, Count = g.Count() })
                    .ToList();
                for (var month = from; month <= thisMonth; month = month.AddMonths(1))
                {
                    // Sum over no matches is 0, so every month in the window gets a key even when
                    // it has no activations.
                    result[month.ToString(MonthFormat, CultureInfo.InvariantCulture)] = counts.Where(c => c.Year == month.Year && c.Month == month.Month).Sum(c => c.Count);
                }
            }

            return result;
        }

        /// <summary>
        /// Entries whose object id holds the filter text, sorted by the named column or by date;
        /// TotalCount covers every match, not just the page.
        /// </summary>
        AuditLogEntries IAuditLogRepository.GetAuditLogEntries(UserCredentials userCredentials, QueryDetails queryDetails, ISBCToAuditFacade facade)
        {
            using (SbcDbContext dbContext = OpenContext(true))
            {
                IQueryable<AuditLog> query = dbContext.Logs;
                if (!string.IsNullOrEmpty(queryDetails.FilterString))
                {
                    // The filter text is matched as a substring of the object id, translated to
                    // SQL.
                    query = query.Where(l => l.ObjectId.Contains(queryDetails.FilterString));
                }

                // Counted before paging as a separate query, so TotalCount covers every match, not
                // just the page.
                int totalCount = query.Count();
                // The detail rows are loaded in the same query so ToModel can read them; sorting
                // comes before paging so that pages follow the chosen order, with CreatedDate
                // passed as the default sort key.
                var logs = query
                    .Include(l => l.LogSubscriptions).Include(l => l.LogGroupSubscriptions).Include(l => l.LogUsers)
                    .Include(l => l.LogLicenseCheck).Include(l => l.LogServicePackages).Include(l => l.LogProducts).Include(l => l.LogSettings)
                    .ApplySort(queryDetails.OrderBy, queryDetails.OrderAscending, l => l.CreatedDate)
                    .ApplyPaging(queryDetails.SkipSize, queryDetails.PageSize)
                    .ToList();

                // Mapping runs in memory after ToList and calls the facade for every entry.
                return new AuditLogEntries { Entries = logs.Select(l => ToModel(l, facade)).ToList(), TotalCount = totalCount };
            }
        }

        private static AuditLogModel ToModel(AuditLog log, ISBCToAuditFacade facade)
        {
            // Takes the id from the first detail row present, in this order: subscription owner,
            // group, user, license check; e.g. an entry with only LogUsers.UserId = 7 gives 7.
            int? ownerId = log.LogSubscriptions?.SubscriptionOwnerId ?? log.LogGroupSubscriptions?.GroupId ?? log.LogUsers?.UserId ?? log.LogLicenseCheck?.UserId;
            // The package id is likewise taken from the first present row: subscription, group
            // subscription, service package, license check.
            int? packageId = log.LogSubscriptions?.PackageId ?? log.LogGroupSubscriptions?.PackageId ?? log.LogServicePackages?.ServicePackageId ?? log.LogLicenseCheck?.PackageId;
            int? productId = log.LogProducts?.ProductId;
            // Only Users and Subscriptions entries look up a ModifiedUserName, from ownerId.
            bool isUser = log.Category == LogCategory.Users || log.Category == LogCategory.Subscriptions;
            // DescriptionDisplay shows a setting change as "old -> new", where a null side adds
            // nothing to the string. Dealer and channel names are null when the id is missing or
            // the facade does not know it. IsDeleted is false when the relevant id is missing, and
            // for categories without a check. HasAccess is true when the id is missing and for
            // every other category, Products included.
            return new AuditLogModel
            {
                ObjectId = log.ObjectId,
                ObjectIdDisplay = log.ObjectId,
                Category = log.Category,
                ActionTypeDisplay = log.Action.ToString(),
                DescriptionDisplay = log.LogSettings == null ? null : log.LogSettings.OldValue + " -> " + log.LogSettings.NewValue,
                CreatedDate = log.CreatedDate,
                CreatedUser = facade.GetUserName(log.CreatedByUserId),
                SubscriptionOwnerId = ownerId,
                PackageId = packageId,
                ProductId = productId,
                DealerId = log.DealerId,
                DealerName = log.DealerId.HasValue && facade.AllDealers.TryGetValue(log.DealerId.Value, out var dealer) ? dealer : null,
                DistributionChannelId = log.DistributionChannelId,
                DistributionChannelName = log.DistributionChannelId.HasValue && facade.AllDistributionChannels.TryGetValue(log.DistributionChannelId.Value, out var channel) ? channel : null,
                ModifiedUserName = isUser && ownerId.HasValue ? facade.GetUserName(ownerId.Value) : null,
                IsDeleted = log.Category switch
                {
                    LogCategory.Users or LogCategory.Subscriptions => ownerId.HasValue && !facade.DoesUserExist(ownerId.Value),
                    LogCategory.ServicePackages => packageId.HasValue && !facade.DoesArticleExists(packageId.Value),
                    LogCategory.Products => productId.HasValue && !facade.DoesProductExists(productId.Value),
                    LogCategory.Dealer => log.DealerId.HasValue && !facade.AllDealers.ContainsKey(log.DealerId.Value),
                    _ => false
                },
                HasAccess = log.Category switch
                {
                    LogCategory.Users or LogCategory.Subscriptions => !ownerId.HasValue || facade.CanAccessUser(ownerId.Value),
                    LogCategory.ServicePackages => !packageId.HasValue || facade.CanAccessArticle(packageId.Value),
                    LogCategory.Dealer => !log.DealerId.HasValue || facade.CanAccessDealer(log.DealerId.Value),
                    _ => true
                }
            };
        }
    }
}
