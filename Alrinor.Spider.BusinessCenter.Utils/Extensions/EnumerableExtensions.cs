using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Utils.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// True when the sequence is null or has no item.
        /// </summary>
        public static bool Empty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }
    }
}
