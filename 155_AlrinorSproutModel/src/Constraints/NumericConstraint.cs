/*
 * Tells whether a value is NaN, which the comparison constraints count as satisfied; only double
 * and float can be NaN here, and every other type returns false.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Model.Constraints
{
    internal static class NumericConstraint<T>
        where T : IConvertible
    {
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Null is is accepted ... it just returns false.")]
        public static bool IsNaN(T item)
        {
            if (typeof(T) == typeof(double))
            {
                // A null format provider is fine here, because a double converts to itself
                // unchanged.
                return Double.IsNaN(item.ToDouble(null));
            }
            else if (typeof(T) == typeof(Single))
            {
                return Single.IsNaN(item.ToSingle(null));
            }
            else
            {
                return false;
            }
        }
    }


}
