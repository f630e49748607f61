namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// This constraint applies to a float type.
    /// </summary>
    public sealed class FloatWrapConstraint : WrapConstraint<float>
    {
        /// <summary>
        /// Takes its range explicitly; the value is passed by ref so it can change in place.
        /// </summary>
        public static void Ensure(ref float item, float start, float end)
        {
        }

        public override void Enforce(ref float item)
        {
        }
    }
}
