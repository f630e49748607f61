using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Model.Constraints
{
    /// =================================== CLASS DOCUMENT =================================== 
    /// <summary>
    /// Wraps specified ushort value around to define an interval.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Handled in .ncover file.")]
    [System.CLSCompliant(false)]
    public sealed class UShortWrapConstraint : WrapConstraint<ushort>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UShortWrapConstraint" /> class.
        /// </summary>
        /// <param name="start">The interval start.</param>
        /// <param name="end">The interval end.</param>
        public UShortWrapConstraint(ushort start, ushort end) : base(start, end)
        {
        }

        /// <summary>
        /// Ensures that the specified item is wrapped between the given start and end values.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        public static void Ensure(ref ushort item, ushort start, ushort end)
        {
            if (item > end)
            {
                // The ushort operands are promoted to int, so (item - start) cannot wrap before
                // the cast. For example, with the range 0..10, 13 becomes 3.
                item = (ushort)(((item - start) % (end - start)) + start);
            }
            else if (item < start)
            {
                // This is computed in int, so (item - end) may be negative. The negative remainder
                // plus end lands in (start, end]. For example, with the range 5..10, 2 gives -8 %
                // 5 = -3, plus 10, which is 7.
                item = (ushort) (((item - end) % (end - start)) + end);
            }
        }

        /// <summary>
        /// Wraps the specified value.
        /// </summary>
        /// <param name="item">The item.</param>
        public override void Enforce(ref ushort item)
        {
            // The bounds come from the base class, which requires start <= end.
            Ensure(ref item, this.Start, this.End);
        }
    }
}
