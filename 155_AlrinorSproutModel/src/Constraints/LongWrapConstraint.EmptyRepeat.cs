namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// This constraint applies to a long type.
    /// </summary>
    public sealed class LongWrapConstraint : WrapConstraint<long>
    {
        /// <summary>
        /// Takes its range explicitly; the value is passed by ref so it can change in place.
        /// </summary>
        public static void Ensure(ref long item, long start, long end)
        {
        }

        public override void Enforce(ref long item)
        {
        }
    }
}
