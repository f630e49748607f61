using System;
using System.Collections.Generic;

namespace Alrinor.Common
{
    /// <summary>
    /// Element-wise equality, ordering and copying of arrays. A null array equals only another
    /// null array and sorts before any array.
    /// </summary>
    public static class ArrayHelper
    {
        /// <summary>
        /// Compares the elements with their default equality.
        /// </summary>
        public static bool IsEqualNative<T>(T[] lhs, T[] rhs)
        {
            if (lhs == null || rhs == null)
                return lhs == rhs;
            if (lhs.Length != rhs.Length)
                return false;
            for (int i = 0; i < lhs.Length; i++)
            {
                if (!EqualityComparer<T>.Default.Equals(lhs[i], rhs[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Compares the elements through their own IEquatable implementation.
        /// </summary>
        public static bool IsEqual<T>(T[] lhs, T[] rhs) where T : IEquatable<T>
        {
            if (lhs == null || rhs == null)
                return lhs == rhs;
            if (lhs.Length != rhs.Length)
                return false;
            for (int i = 0; i < lhs.Length; i++)
            {
                if (lhs[i] == null ? rhs[i] != null : !lhs[i].Equals(rhs[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Orders by the first differing element, then by length.
        /// </summary>
        public static int CompareTo<T>(T[] lhs, T[] rhs) where T : IComparable<T>
        {
            if (lhs == null || rhs == null)
                return (lhs == null ? 0 : 1) - (rhs == null ? 0 : 1);
            for (int i = 0; i < lhs.Length && i < rhs.Length; i++)
            {
                int result = Comparer<T>.Default.Compare(lhs[i], rhs[i]);
                if (result != 0)
                    return result;
            }
            return lhs.Length.CompareTo(rhs.Length);
        }

        /// <summary>
        /// Makes target a new array holding the same elements as source.
        /// </summary>
        public static void AssignNative<T>(ref T[] target, T[] source)
        {
            target = source == null ? null : (T[])source.Clone();
        }

        /// <summary>
        /// Makes target a new array of copies of the source elements.
        /// </summary>
        public static void Assign<T>(ref T[] target, T[] source) where T : IAssignable<T>, new()
        {
            if (source == null)
            {
                target = null;
                return;
            }
            target = new T[source.Length];
            for (int i = 0; i < source.Length; i++)
            {
                if (source[i] == null)
                    continue;
                target[i] = new T();
                target[i].Assign(source[i]);
            }
        }
    }
}
