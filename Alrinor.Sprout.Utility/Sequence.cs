namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Element-wise comparison, equality and hashing of sequences and arrays.
    /// </summary>
    public static class Sequence
    {
        /// <summary>
        /// True when both are null, or both hold equal elements in the same order.
        /// </summary>
        public static bool Equals<T>(IEnumerable<T> a, IEnumerable<T> b)
        {
            return Equals(a, b, null);
        }

        public static bool Equals<T>(IEnumerable<T> a, IEnumerable<T> b, IEqualityComparer<T> comparer)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a == null || b == null)
            {
                return false;
            }

            return a.SequenceEqual(b, comparer ?? EqualityComparer<T>.Default);
        }

        /// <summary>
        /// True when both are null, or both hold the same keys with equal values.
        /// </summary>
        public static bool Equals<TKey, TValue>(IDictionary<TKey, TValue> a, IDictionary<TKey, TValue> b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a == null || b == null || a.Count != b.Count)
            {
                return false;
            }

            var valueComparer = EqualityComparer<TValue>.Default;
            foreach (var pair in a)
            {
                if (!b.TryGetValue(pair.Key, out var other) || !valueComparer.Equals(pair.Value, other))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// True when both are null, or both hold the same elements as often, in any order.
        /// </summary>
        public static bool ContainsEqualElements<T>(this IEnumerable<T> a, IEnumerable<T> b)
        {
            return ContainsEqualElements(a, b, null);
        }

        public static bool ContainsEqualElements<T>(IEnumerable<T> a, IEnumerable<T> b, IEqualityComparer<T> comparer)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a == null || b == null)
            {
                return false;
            }

            var remaining = b.ToList();
            comparer = comparer ?? EqualityComparer<T>.Default;
            foreach (var item in a)
            {
                var index = remaining.FindIndex(other => comparer.Equals(item, other));
                if (index < 0)
                {
                    return false;
                }

                remaining.RemoveAt(index);
            }

            return remaining.Count == 0;
        }

        /// <summary>
        /// An order-independent hash, so that sequences equal by ContainsEqualElements hash alike.
        /// A null sequence hashes to 0.
        /// </summary>
        public static int GetHashCode<T>(IEnumerable<T> sequence, IEqualityComparer<T> comparer = null)
        {
            if (sequence == null)
            {
                return 0;
            }

            comparer = comparer ?? EqualityComparer<T>.Default;
            var hash = 0;
            foreach (var item in sequence)
            {
                hash += item == null ? 0 : comparer.GetHashCode(item);
            }

            return hash;
        }

        public static bool ArrayEquals<T>(T[] a, T[] b)
        {
            return Equals(a, b, null);
        }

        public static bool ArrayEquals(Array a, Array b, IEqualityComparer<object> comparer)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a == null || b == null || a.Length != b.Length)
            {
                return false;
            }

            return a.Cast<object>().SequenceEqual(b.Cast<object>(), comparer ?? EqualityComparer<object>.Default);
        }

        /// <summary>
        /// Orders element by element; when one array is a prefix of the other, the shorter sorts
        /// first. A null array sorts after a non-null one.
        /// </summary>
        public static int ArrayCompare<T>(T[] a, T[] b)
            where T : IComparable<T>
        {
            return ArrayCompare(a, b, Comparer<T>.Default);
        }

        public static int ArrayCompare(Array a, Array b, IComparer<object> comparer)
        {
            return ArrayCompare(a?.Cast<object>().ToArray(), b?.Cast<object>().ToArray(), comparer ?? Comparer<object>.Default);
        }

        private static int ArrayCompare<T>(T[] a, T[] b, IComparer<T> comparer)
        {
            if (ReferenceEquals(a, b))
            {
                return 0;
            }

            if (a == null)
            {
                return 1;
            }

            if (b == null)
            {
                return -1;
            }

            var length = System.Math.Min(a.Length, b.Length);
            for (var i = 0; i < length; i++)
            {
                var result = comparer.Compare(a[i], b[i]);
                if (result != 0)
                {
                    return result;
                }
            }

            return a.Length.CompareTo(b.Length);
        }
    }
}
