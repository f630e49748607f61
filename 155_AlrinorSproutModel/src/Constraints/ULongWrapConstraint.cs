using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Model.Constraints
{
    /// =================================== CLASS DOCUMENT =================================== 
    /// <summary>
    /// Wraps specified ulong value around to define an interval.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Handled in .ncover file.")]
    [System.CLSCompliant(false)]
    public sealed class ULongWrapConstraint : WrapConstraint<ulong>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ULongWrapConstraint" /> class.
        /// </summary>
        /// <param name="start">The interval start.</param>
        /// <param name="end">The interval end.</param>
        public ULongWrapConstraint(ulong start, ulong end) : base(start, end)
        {
        }

        /// <summary>
        /// Ensures that the specified item is wrapped between the given start and end values.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        public static void Ensure(ref ulong item, ulong start, ulong end)
        {
            if (item > end)
            {
                // For example, start 5 and end 10 turn 13 into 8.
                item = ((item - start) % (end - start)) + start;
            }
            else if (item < start)
            {
                // ulong cannot hold a negative offset, so whole multiples of the width are added
                // first to lift the item to at least the start.
                ulong diff = end - start;
                // For example, start 5, end 10 and item 2 become 2 + 5 * 1 = 7.
                item += diff * ((start - item) / diff + 1);
                // The final reduction puts the item in [start, end). Continuing the example, the
                // item stays at 7.
                item = ((item - start) % (end - start)) + start;
            }
        }

        /// <summary>
        /// Wraps the specified value.
        /// </summary>
        /// <param name="item">The item.</param>
        public override void Enforce(ref ulong item)
        {
            Ensure(ref item, this.Start, this.End);
        }
    }
}
