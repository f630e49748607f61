namespace Alrinor.Sprout.Extensions
{
    using System.Collections.Generic;
    using System.Linq;

    public static partial class EnumerableExtensions
    {
        /// <summary>
        /// The strings that are neither null nor empty.
        /// </summary>
        public static IEnumerable<string> WhereNotNullOrEmpty(this IEnumerable<string> texts)
        {
            return texts.Where(text => !string.IsNullOrEmpty(text));
        }
    }
}
