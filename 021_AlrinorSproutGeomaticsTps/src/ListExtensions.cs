namespace Alrinor.Sprout.Geomatics.Tps
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// List helpers of the station setup.
    /// </summary>
    internal static class ListExtensions
    {
        /// <summary>
        /// Gets the last <paramref name="count"/> items of the list, in their order; all of them
        /// when the list is shorter.
        /// </summary>
        internal static List<T> Back<T>(this IList<T> list, int count)
        {
            return list.Skip(System.Math.Max(0, list.Count - count)).ToList();
        }
    }
}
