using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Model.Constraints
{
    /// =================================== CLASS DOCUMENT =================================== 
    /// <summary>
    /// Wraps specified short value around to define an interval.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Handled in .ncover file.")]
    public sealed class ShortWrapConstraint : WrapConstraint<short>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShortWrapConstraint" /> class.
        /// </summary>
        /// <param name="start">The interval start.</param>
        /// <param name="end">The interval end.</param>
        public ShortWrapConstraint(short start, short end) : base(start, end)
        {
        }

        /// <summary>
        /// Ensures that the specified item is wrapped between the given start and end values.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        public static void Ensure(ref short item, short start, short end)
        {
            if (item > end)
            {
                // The math is done in int and then cast back to short. For example, start 0 and
                // end 10 turn 13 into 3.
                item = (short)(((item - start) % (end - start)) + start);
            }
            else if (item < start)
            {
                // The negative remainder plus end gives a value in (start, end]. For example, -3
                // with the range 0..10 becomes 7.
                item = (short) (((item - end) % (end - start)) + end);
            }
        }

        /// <summary>
        /// Wraps the specified value.
        /// </summary>
        /// <param name="item">The item.</param>
        public override void Enforce(ref short item)
        {
            // The bounds come from the base class, which ensures start <= end.
            Ensure(ref item, this.Start, this.End);
        }
    }
}
