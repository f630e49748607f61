/*
 * Compares two strings run by run. At each step it takes the longest run of digits or of
 * non-digits from both strings, compares digit runs by numeric value and text runs ignoring case
 * under the current culture, and returns at the first difference.
 */
namespace Alrinor.Sprout.Utility.Comparer
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Orders strings as people read them: runs of digits compare by their number, so "P2" comes
    /// before "P10"; other text compares ignoring case. Null sorts first.
    /// </summary>
    public sealed class NaturalStringComparer : IComparer<string>, System.Collections.IComparer
    {
        public static readonly NaturalStringComparer DefaultInstance = new NaturalStringComparer();

        public int Compare(string x, string y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            if (x == null)
            {
                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                var startX = i;
                var startY = j;
                var digits = char.IsDigit(x[i]);
                // When one side has a digit and the other does not, the rest of both strings is
                // compared as text, so "a1" against "ab" compares "1" with "b".
                if (digits != char.IsDigit(y[j]))
                {
                    return string.Compare(x.Substring(i), y.Substring(j), StringComparison.CurrentCultureIgnoreCase);
                }

                while (i < x.Length && char.IsDigit(x[i]) == digits)
                {
                    i++;
                }

                while (j < y.Length && char.IsDigit(y[j]) == digits)
                {
                    j++;
                }

                var chunkX = x.Substring(startX, i - startX);
                var chunkY = y.Substring(startY, j - startY);
                var result = digits ? CompareNumbers(chunkX, chunkY) : string.Compare(chunkX, chunkY, StringComparison.CurrentCultureIgnoreCase);
                if (result != 0)
                {
                    return result;
                }
            }

            // Both strings matched up to where one ran out, so the one with more characters left
            // sorts after; "P2" comes before "P2a".
            return (x.Length - i).CompareTo(y.Length - j);
        }

        private static int CompareNumbers(string x, string y)
        {
            // Numbers compare by length once leading zeros are removed, then digit by digit, so no
            // parse can overflow. For "007" and "10", the trimmed forms are "7" and "10", and the
            // shorter one wins.
            var trimmedX = x.TrimStart('0');
            var trimmedY = y.TrimStart('0');
            var result = trimmedX.Length.CompareTo(trimmedY.Length);
            if (result == 0)
            {
                result = string.CompareOrdinal(trimmedX, trimmedY);
            }

            // Equal numbers: the one with fewer leading zeros first.
            return result != 0 ? result : x.Length.CompareTo(y.Length);
        }

        int System.Collections.IComparer.Compare(object x, object y)
        {
            return this.Compare(x?.ToString(), y?.ToString());
        }
    }
}
