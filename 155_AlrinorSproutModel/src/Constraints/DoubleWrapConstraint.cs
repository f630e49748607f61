namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// This constraint applies to a double type.
    /// </summary>
    public sealed class DoubleWrapConstraint : WrapConstraint<double>
    {
        /// <summary>
        /// Takes its range explicitly; the value is passed by ref so it can change in place.
        /// </summary>
        public static void Ensure(ref double item, double start, double end)
        {
        }

        public override void Enforce(ref double item)
        {
        }
    }
}
