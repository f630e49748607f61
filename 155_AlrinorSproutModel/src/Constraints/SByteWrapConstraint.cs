using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Model.Constraints
{
    /// =================================== CLASS DOCUMENT =================================== 
    /// <summary>
    /// Wraps specified sbyte value around to define an interval.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Handled in .ncover file.")]
    [System.CLSCompliant(false)]
    public sealed class SByteWrapConstraint : WrapConstraint<sbyte>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SByteWrapConstraint" /> class.
        /// </summary>
        /// <param name="start">The interval start.</param>
        /// <param name="end">The interval end.</param>
        public SByteWrapConstraint(sbyte start, sbyte end) : base(start, end)
        {
        }

        /// <summary>
        /// Ensures that the specified item is wrapped between the given start and end values.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        public static void Ensure(ref sbyte item, sbyte start, sbyte end)
        {
            if (item > end)
            {
                // sbyte arithmetic is done in int, so the intermediate values cannot overflow
                // before the cast back. For example, start -5 and end 5 turn 7 into (12 % 10) - 5
                // = 2.
                item = (sbyte) (((item - start) % (end - start)) + start);
            }
            else if (item < start)
            {
                // The remainder keeps the sign of (item - end), so the result falls in (start,
                // end]. For example, start 0 and end 10 turn -3 into 7.
                item = (sbyte) (((item - end) % (end - start)) + end);
            }
        }

        /// <summary>
        /// Wraps the specified value.
        /// </summary>
        /// <param name="item">The item.</param>
        public override void Enforce(ref sbyte item)
        {
            // The bounds come from the base class, which requires start <= end.
            Ensure(ref item, this.Start, this.End);
        }
    }
}
