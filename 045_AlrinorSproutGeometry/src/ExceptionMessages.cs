/*
 * Holds the fixed message texts the geometry code puts into its argument and validation
 * exceptions.
 */
namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Exception messages of the comparers and curves.
    /// </summary>
    internal static class ExceptionMessages
    {
        /// <summary>
        /// Declared const and internal, so the texts are compiled into each use inside this
        /// assembly and cannot be reached from outside it.
        /// </summary>
        internal const string ArgumentNonPositive = "The argument must be greater than zero.";
        internal const string GetHashCodeShouldNotBeInvoked = "A tolerance comparer has no hash code; GetHashCode should not be invoked.";
        internal const string InvalidArgument_CurveLengthCannotBeNegative = "The curve length can not be negative.";
        internal const string InvalidArgument_NormalVectorCannotBeZero = "The normal vector can not be zero.";
        internal const string InvalidArgument_TangentVectorCannotBeZero = "The tangent vector can not be zero.";
        internal const string ValidationExceptionMessage_OnlyNonZeroVectorsAreAllowed_s_ = "Only non-zero vectors are allowed.";
    }
}
