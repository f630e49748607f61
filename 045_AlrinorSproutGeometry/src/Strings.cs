namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Exception messages of the clothoid.
    /// </summary>
    internal static class Strings
    {
        internal const string LengthMustBePositiveOrZero = "The length must be positive or zero.";
        internal const string VectorMustNotBeZero = "The vector must not be zero.";
    }
}
