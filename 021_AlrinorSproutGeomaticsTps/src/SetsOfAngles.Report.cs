/*
 * Two report helpers of the sets-of-angles calculation: a set intersection and the header of the
 * output table.
 */
namespace Alrinor.Sprout.Geomatics.Tps
{
    using System.Collections.Generic;
    using System.Text;

    using Alrinor.Sprout.Dom;

    /// <summary>
    /// Helpers of the sets of angles calculation and its report.
    /// </summary>
    public sealed partial class SetsOfAngles
    {
        /// <summary>
        /// Narrows the given set in place and returns that same instance, so the caller's set
        /// changes; an empty list leaves it empty.
        /// </summary>
        private static HashSet<IAbstractPoint> IntersectHashSetAndList(HashSet<IAbstractPoint> hashSet, List<IAbstractPoint> list)
        {
            hashSet.IntersectWith(list);
            return hashSet;
        }

        /// <summary>
        /// Writes an empty line, then nine tab-separated column names; every row must follow that
        /// column order.
        /// </summary>
        private static void WriteTableHeaderOutput(StringBuilder builder)
        {
            builder.AppendLine();
            builder.AppendLine("Target\tActive\tHz\tV\tSlope distance\tHorizontal distance\tX\tY\tZ");
        }
    }
}
