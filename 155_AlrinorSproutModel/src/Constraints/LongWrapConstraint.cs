using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Model.Constraints
{
    /// =================================== CLASS DOCUMENT =================================== 
    /// <summary>
    /// Wraps specified long value around to define an interval.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Handled in .ncover file.")]
    public sealed class LongWrapConstraint : WrapConstraint<long>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LongWrapConstraint" /> class.
        /// </summary>
        /// <param name="start">The interval start.</param>
        /// <param name="end">The interval end.</param>
        public LongWrapConstraint(long start, long end) : base(start, end)
        {
        }

        /// <summary>
        /// Ensures that the specified item is wrapped between the given start and end values.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        public static void Ensure(ref long item, long start, long end)
        {
            if (item > end)
            {
                // An item above the end is folded back from the start. For example, start 0 and
                // end 10 turn 13 into (13 % 10) + 0 = 3. The end itself is kept, so the range is
                // [start, end].
                item = ((item - start) % (end - start)) + start;
            }
            else if (item < start)
            {
                // C# remainder takes the sign of the dividend, so (item - end) % width lies in
                // (-width, 0] and adding end lands in (start, end]. For example, start 0 and end
                // 10 turn -3 into (-13 % 10) + 10 = 7.
                item = ((item - end) % (end - start)) + end;
            }
        }

        /// <summary>
        /// Wraps the specified value.
        /// </summary>
        /// <param name="item">The item.</param>
        public override void Enforce(ref long item)
        {
            // Start and end come from the base class, which ensures start <= end.
            Ensure(ref item, this.Start, this.End);
        }
    }
}
