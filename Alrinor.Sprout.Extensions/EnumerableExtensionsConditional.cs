namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Collections.Generic;

    public static partial class EnumerableExtensions
    {
        /// <summary>
        /// Applies <paramref name="transform"/> to the sequence only when the condition holds.
        /// </summary>
        public static IEnumerable<T> Conditional<T>(this IEnumerable<T> source, Func<bool> condition, Func<IEnumerable<T>, IEnumerable<T>> transform)
        {
            return condition() ? transform(source) : source;
        }
    }
}
