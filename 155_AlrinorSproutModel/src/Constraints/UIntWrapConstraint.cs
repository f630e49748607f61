using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Model.Constraints
{
    /// =================================== CLASS DOCUMENT =================================== 
    /// <summary>
    /// Wraps specified uint value around to define an interval.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Handled in .ncover file.")]
    [System.CLSCompliant(false)]
    public sealed class UIntWrapConstraint : WrapConstraint<uint>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UIntWrapConstraint" /> class.
        /// </summary>
        /// <param name="start">The interval start.</param>
        /// <param name="end">The interval end.</param>
        public UIntWrapConstraint(uint start, uint end) : base(start, end)
        {
        }

        /// <summary>
        /// Ensures that the specified item is wrapped between the given start and end values.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        public static void Ensure(ref uint item, uint start, uint end)
        {
            if (item > end)
            {
                // An item above the end is folded back from the start. For example, start 5 and
                // end 10 turn 13 into (8 % 5) + 5 = 8.
                item = ((item - start) % (end - start)) + start;
            }
            else if (item < start)
            {
                // Unsigned values cannot go negative, so the item is first raised by whole
                // multiples of the width until it is at or above the start, and only then reduced.
                uint diff = end - start;
                // For example, start 5, end 10 and item 2 give (5 - 2) / 5 + 1 = 1 step, so the
                // item becomes 7.
                item += diff * ((start - item) / diff + 1);
                // Continuing the example, (7 - 5) % 5 + 5 = 7. The result lies in [start, end).
                item = ((item - start) % (end - start)) + start;
            }
        }

        /// <summary>
        /// Wraps the specified value.
        /// </summary>
        /// <param name="item">The item.</param>
        public override void Enforce(ref uint item)
        {
            Ensure(ref item, this.Start, this.End);
        }
    }
}
