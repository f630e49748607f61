/*
 * Adds an extension that makes a subscription query eagerly load its order, user, packages, groups
 * and restrictions along with their nested navigations.
 */
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Microsoft.EntityFrameworkCore;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    internal static class SubscriptionsContextExtensions
    {
        public static IQueryable<Subscription> IncludeProperties(this IQueryable<Subscription> subscrptions)
        {
            // Each multi-level path loads every navigation along it, so later code can read these
            // properties without further queries.
            return subscrptions.Include(x => x.Order.RelatedUser).Include(x => x.Order.RelatedUser.Credential)
                .Include(x => x.Order.QuotaCountModel).Include(x => x.Order)
                .Include(x => x.Order.OperatingCompany).Include(x => x.Order.SoldToCompany)
                .Include(x => x.ServicePackages).Include(x => x.ServicePackages.Quota)
                .Include(x => x.UserGroups).Include(x => x.User)
                .Include(x => x.User.Credential).Include(x => x.RegionalRestrictions)
                .Include(x => x.User.Credential.Company);
		}
    }
}
