using System;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Operations on arrays, such as <see cref="Compare{T}(T[], T[])"/>.
    /// </summary>
    public static class ArrayUtilities
    {
        /// <summary>Compare the values in the given arrays.</summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="values1">The left operand array.</param>
        /// <param name="values2">The right operand array.</param>
        /// <returns>
        /// -1 if <paramref name="values1"/> is shorter than <paramref name="values2"/>,
        /// or of equal length with the first differing value smaller.<para />
        /// 0 if both are null or hold equal values.<para />
        /// 1 if <paramref name="values1"/> is longer than <paramref name="values2"/>,
        /// or of equal length with the first differing value larger.<para />
        /// </returns>
        public static int Compare<T>(T[] values1, T[] values2) where T : IComparable<T>
        {
            // Null sorts before any array, even an empty one; two nulls are equal.
            if (values1 == null)
            {
                return values2 != null ? -1 : 0;
            }
            if (values2 == null)
            {
                return 1;
            }

            int comparison;
            int length = values1.Length;
            // Length decides before content, so {9} comes before {1, 2}.
            if (length < values2.Length)
            {
                return -1;
            }
            if (length > values2.Length)
            {
                return 1;
            }

            for (int i = 0; i < length; ++i)
            {
                comparison = values1[i].CompareTo(values2[i]);
                if (comparison != 0)
                {
                    // Results are scaled to -1, 0 or 1 whatever magnitude CompareTo returns.
                    return comparison > 0 ? 1 : -1;
                }
            }
            return 0;
        }

        /// <summary>Compare the values in the given arrays.</summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="values1">The left operand chunked array.</param>
        /// <param name="values2">The right operand array.</param>
        /// <returns>
        /// -1 if <paramref name="values1"/> is shorter than <paramref name="values2"/>,
        /// or of equal length with the first differing value smaller.<para />
        /// 0 if both are null or hold equal values.<para />
        /// 1 if <paramref name="values1"/> is longer than <paramref name="values2"/>,
        /// or of equal length with the first differing value larger.<para />
        /// </returns>
        public static int Compare<T>(ChunkedArray<T> values1, T[] values2)
            where T : struct, IComparable<T>
        {
            // Swaps the operands to reuse the array-first overload, then negates the result to
            // restore the caller's order.
            int temp = Compare(values2, values1);
            if (temp == 0) return 0;
            return -temp;
        }

        /// <summary>Compare the values in the given arrays.</summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="values1">The left operand array.</param>
        /// <param name="values2">The right operand chunked array.</param>
        /// <returns>
        /// -1 if <paramref name="values1"/> is shorter than <paramref name="values2"/>,
        /// or of equal length with the first differing value smaller.<para />
        /// 0 if both are null or hold equal values.<para />
        /// 1 if <paramref name="values1"/> is longer than <paramref name="values2"/>,
        /// or of equal length with the first differing value larger.<para />
        /// </returns>
        public static int Compare<T>(T[] values1, ChunkedArray<T> values2)
            where T : struct, IComparable<T>
        {
            if (values1 == null)
            {
                return values2 != null ? -1 : 0;
            }
            if (values2 == null)
            {
                return 1;
            }

            int comparison;
            int length = values1.Length;
            if (length < values2.Length)
            {
                return -1;
            }
            if (length > values2.Length)
            {
                return 1;
            }

            for (int i = 0; i < length; ++i)
            {
                // Elements are fetched one by one through Get rather than as one array.
                comparison = values1[i].CompareTo(values2.Get(i));
                if (comparison != 0)
                {
                    return comparison > 0 ? 1 : -1;
                }
            }
            return 0;
        }
    }
}
