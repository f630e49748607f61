/*
 * Orders abstract points for sorting: design points tie with every point, childless points come
 * before points with children, and otherwise each point's PointNumber field value decides,
 * compared as a string.
 */
namespace Alrinor.Sprout.Dom
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public sealed class AbstractPointComparer : IComparer<IAbstractPoint>
    {
        /// <summary>
        /// Map of partial to full field names that GetFieldNameFromPartialName.GetName uses to find
        /// the PointNumber field on both points.
        /// </summary>
        private readonly Dictionary<string, string> fieldNames;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(IAbstractPoint x, IAbstractPoint y)
        {
            // A design point on either side ranks equal to the other point, whatever its children or number.
            if (x.IsDesignPoint || y.IsDesignPoint)
            {
                return 0;
            }
            // A point with children ranks after one without, before any point
            // number is read.
            if (!ReferenceEquals(x.Children, null) && ReferenceEquals(y.Children, null))
            {
                return 1;
            }
            if (ReferenceEquals(x.Children, null) && !ReferenceEquals(y.Children, null))
            {
                return -1;
            }
            string str = Convert.ToString(x.Fields.GetValue(GetFieldNameFromPartialName.GetName(this.fieldNames, "PointNumber")));
            object obj2 = y.Fields.GetValue(GetFieldNameFromPartialName.GetName(this.fieldNames, "PointNumber"));
            // If either number is null, string.Compare places the null before any non-null string,
            // and two nulls tie.
            if ((str == null) || (obj2 == null))
            {
                return string.Compare(str, (string) obj2, StringComparison.OrdinalIgnoreCase);
            }
            string str2 = Convert.ToString(obj2);
            int num = str.GetHashCode() * str2.GetHashCode();
            int num2 = string.Compare(str, str2, StringComparison.OrdinalIgnoreCase);
            int num3 = str.CompareTo(str2);
            // The ordinal case-insensitive result is returned, so "A1" and "a1" tie; the
            // culture-aware CompareTo decides only when that comparison ties and the product of
            // the two hash codes is zero.
            return (((num == 0) && (num2 == 0)) ? num3 : num2);
        }
    }
}
