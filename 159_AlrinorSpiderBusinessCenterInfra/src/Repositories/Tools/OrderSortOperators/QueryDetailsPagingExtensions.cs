using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories.Tools.OrderSortOperators
{
    internal static class QueryDetailsPagingExtensions
    {
        /// <summary>
        /// Pages by the query's skip and page sizes.
        /// </summary>
        internal static IQueryable<T> ApplyPaging<T>(this IQueryable<T> query, QueryDetails queryDetails)
        {
            return query.ApplyPaging(queryDetails.SkipSize, queryDetails.PageSize);
        }
    }
}
