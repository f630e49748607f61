/*
 * Wraps a double back into the range Start to End; Enforce applies the instance's stored bounds
 * through the static Ensure.
 */
namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// This constraint applies to a double type.
    /// </summary>
    public sealed class DoubleWrapConstraint : WrapConstraint<double>
    {
        public DoubleWrapConstraint(double start, double end) : base(start, end)
        {
        }

        public static void Ensure(ref double item, double start, double end)
        {
            // A value equal to Start or End is left as is; only values strictly outside the range
            // are wrapped.
            if (item > end)
            {
                item = ((item - start) % (end - start)) + start;
            }
            else if (item < start)
            {
                item = ((item - end) % (end - start)) + end;
            }
        }

        public override void Enforce(ref double item)
        {
            Ensure(ref item, this.Start, this.End);
        }
    }
}
