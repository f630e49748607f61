using System;

namespace Alrinor.Sprout.Math
{
    /// <summary>
    /// A closed interval from <see cref="Start"/> to <see cref="End"/>.
    /// </summary>
    public struct Range<T> where T : IComparable<T>
    {
        public Range(T start, T end)
        {
            Start = start;
            End = end;
        }

        public T End { get; }

        public T Start { get; }

        /// <summary>True when <paramref name="value"/> lies between start and end, both inclusive.</summary>
        public static bool Contains(T value, T start, T end)
        {
            return start.CompareTo(value) <= 0 && value.CompareTo(end) <= 0;
        }
    }
}
