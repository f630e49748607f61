using System;
using System.Linq;
using System.Linq.Expressions;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories.Tools
{
    /// <summary>
    /// Sorting by a property path given as text (e.g. "User.Credential.Company.Name") and paging.
    /// </summary>
    internal static class QueryableSortExtensions
    {
        /// <summary>
        /// A path that names no property of the type leaves the order as it is.
        /// </summary>
        internal static IQueryable<T> ApplySort<T>(this IQueryable<T> query, string propertyPath, bool ascending)
        {
            var parameter = Expression.Parameter(typeof(T), "x");
            Expression body = parameter;
            foreach (var name in (propertyPath ?? string.Empty).Split('.', StringSplitOptions.RemoveEmptyEntries))
            {
                var property = body.Type.GetProperty(name);
                if (property == null)
                {
                    return query;
                }

                body = Expression.Property(body, property);
            }

            if (body == parameter)
            {
                return query;
            }

            var keySelector = Expression.Lambda(body, parameter);
            var call = Expression.Call(typeof(Queryable), ascending ? nameof(Queryable.OrderBy) : nameof(Queryable.OrderByDescending),
                new[] { typeof(T), body.Type }, query.Expression, Expression.Quote(keySelector));
            return query.Provider.CreateQuery<T>(call);
        }

        /// <summary>
        /// Sorts by the named property, or by the default key when none is named or found.
        /// </summary>
        internal static IQueryable<T> ApplySort<T, TKey>(this IQueryable<T> query, string propertyPath, bool ascending, Expression<Func<T, TKey>> defaultKey)
        {
            var sorted = query.ApplySort(propertyPath, ascending);
            if (!ReferenceEquals(sorted, query))
            {
                return sorted;
            }

            return ascending ? query.OrderBy(defaultKey) : query.OrderByDescending(defaultKey);
        }

        /// <summary>
        /// A negative size (the query's default of -1) means no skipping or no limit.
        /// </summary>
        internal static IQueryable<T> ApplyPaging<T>(this IQueryable<T> query, int skipSize, int pageSize)
        {
            if (skipSize > 0)
            {
                query = query.Skip(skipSize);
            }

            return pageSize >= 0 ? query.Take(pageSize) : query;
        }
    }
}
