using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// A constraint capturing the condition that the value must wrapped around ranges of a start and end value.
    /// </summary>
    public abstract class WrapConstraint<T> : IEnforcableConstraint<T>
        where T : struct, IComparable
    {
        /// <summary>
        /// Gets the <see cref="End" /> value of the wrapping range.
        /// </summary>
        /// <value>The <see cref="End" /> value of the wrapping range.</value>
        protected internal T End { get; private set; }

        /// <summary>
        /// Gets the <see cref="Start" /> value of the wrapping range.
        /// </summary>
        /// <value>The <see cref="Start" /> value of the wrapping range.</value>
        protected internal T Start { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WrapConstraint&lt;T&gt;" /> class.
        /// </summary>
        /// <param name="start">The <see cref="Start" /> value.</param>
        /// <param name="end">The <see cref="End" /> value.</param>
        protected WrapConstraint(T start, T end)
        {
            // Only start > end is rejected. start == end is accepted.
            if (start.CompareTo(end) > 0)
            {
                throw new ArgumentException("End must be greater than Start");
            }

            // The bounds are set once and never change. Subclasses read them through Start and End
            // in Enforce.
            this.Start = start;
            this.End = end;
        }

        /// <summary>
        /// Wraps the specified value.
        /// </summary>
        /// <param name="item">The item.</param>
        public abstract void Enforce(ref T item);

        /// <summary>
        /// Returns a <see cref="String" /> that represents this constraint.
        /// </summary>
        /// <returns>
        /// A <see cref="String" /> that represents this instance.
        /// </returns>
        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            // The invariant culture is used so the diagnostic text does not vary by locale.
            return String.Format(CultureInfo.InvariantCulture, "x -> ({0},{1})", this.Start, this.End);
        }
    }
}
