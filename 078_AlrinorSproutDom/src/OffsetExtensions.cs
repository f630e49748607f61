/*
 * Classifies an offset as undefined (null, or all three components NaN), as zero (each component
 * within 1e-12 of zero), or as either.
 */
namespace Alrinor.Sprout.Dom
{
    using Alrinor.Sprout.Geometry;

    public static class OffsetExtensions
    {
        /// <summary>
        /// An offset with only some components NaN counts as defined.
        /// </summary>
        public static bool IsUndefined(this IOffset offset) => offset == null || (double.IsNaN(offset.Length) && double.IsNaN(offset.Right) && double.IsNaN(offset.Up));

        /// <summary>
        /// A null offset is handled by IsUndefined, and the OR short-circuits, so IsZero is never
        /// reached with null.
        /// </summary>
        public static bool IsUndefinedOrZero(this IOffset offset) => offset.IsUndefined() || offset.IsZero();

        public static bool IsZero(this IOffset offset)
        {
            Ensure.Argument.IsNotNull(offset);
            return Alrinor.Sprout.Math.MathPrecision.AlmostZero(offset.Length, 1e-12) && Alrinor.Sprout.Math.MathPrecision.AlmostZero(offset.Right, 1e-12) && Alrinor.Sprout.Math.MathPrecision.AlmostZero(offset.Up, 1e-12);
        }
    }
}
