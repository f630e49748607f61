namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// This constraint applies to an integer type.
    /// </summary>
    public sealed class IntegerWrapConstraint : WrapConstraint<int>
    {
        /// <summary>
        /// Takes its range explicitly; the value is passed by ref so it can change in place.
        /// </summary>
        public static void Ensure(ref int item, int start, int end)
        {
        }

        public override void Enforce(ref int item)
        {
        }
    }
}
