/*
 * Wraps a float into the range Start to End the same way, with Enforce feeding the instance bounds
 * to Ensure.
 */
namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// This constraint applies to a float type.
    /// </summary>
    public sealed class FloatWrapConstraint : WrapConstraint<float>
    {
        public FloatWrapConstraint(float start, float end) : base(start, end)
        {
        }

        public static void Ensure(ref float item, float start, float end)
        {
            if (item > end)
            {
                // Offset from start modulo the width: start 0, end 10, item 13 gives 3; an exact
                // multiple such as 20 gives start.
                item = ((item - start) % (end - start)) + start;
            }
            else if (item < start)
            {
                item = ((item - end) % (end - start)) + end;
            }
        }

        public override void Enforce(ref float item)
        {
            Ensure(ref item, this.Start, this.End);
        }
    }
}
