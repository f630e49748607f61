/*
 * Declares a range of comparable values bounded by Start and End, with tests for containment,
 * overlap and intersection.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math
{
    public interface IRange<T> where T : System.IComparable<T>
    {
        T End { get; }
        T Start { get; }
        bool Contains(T value);
        bool Contains(IRange<T> range);
        IRange<T> Intersection(IRange<T> range);
        bool Intersects(IRange<T> range);
        string ToString();
    }
}
