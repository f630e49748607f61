/*
 * Wraps an int into the range Start to End with the same two-branch arithmetic, Enforce calling
 * Ensure.
 */
namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// This constraint applies to an integer type.
    /// </summary>
    public sealed class IntegerWrapConstraint : WrapConstraint<int>
    {
        public IntegerWrapConstraint(int start, int end) : base(start, end)
        {
        }

        public static void Ensure(ref int item, int start, int end)
        {
            if (item > end)
            {
                item = ((item - start) % (end - start)) + start;
            }
            else if (item < start)
            {
                // The remainder keeps the negative sign, so adding end lands inside: start 0, end
                // 10, item -3 gives -13 % 10 + 10 = 7.
                item = ((item - end) % (end - start)) + end;
            }
        }

        public override void Enforce(ref int item)
        {
            Ensure(ref item, this.Start, this.End);
        }
    }
}
