using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Pcl
{
    /// <summary>
    /// Key-range queries on a catalog operation unit.
    /// </summary>
    internal static class CatalogOperationUnitExtensions
    {
        /// <summary>
        /// The ids of the entities of the type from <paramref name="from"/> (inclusive) to
        /// <paramref name="to"/> (exclusive), in ordinal order.
        /// </summary>
        public static IEnumerable<string> Ids<TEntity>(this ICatalogOperationUnit workUnit, string from, string to)
            where TEntity : class, IEntity
        {
            return workUnit.Ids<TEntity>()
                .Where(id => string.CompareOrdinal(id, from) >= 0 && string.CompareOrdinal(id, to) < 0)
                .OrderBy(id => id, System.StringComparer.Ordinal)
                .ToList();
        }
    }
}
