namespace Alrinor.Sprout.Geometry
{
    using Alrinor.Sprout.Math;

    /// <summary>
    /// This class collects all relevant numerical constants (accuracy of computation) used within the library
    /// and provides an easy access and modification within the making of the library.
    /// Do not change values directly, because of regulations you cannot compute without specifying a accuracy!
    /// </summary>
    /// <remarks>
    /// Developers are only allowed to use the values provided within this class and never directly specify
    /// a number without an explanation.
    /// </remarks>
    public static class GeometryPrecision
    {
        /// <summary>
        /// Internal value defining the amount of decimal places that are added to the precision (epsilon) when computing
        /// the hash code based on the error metric defined by the precision in epsilon.
        /// </summary>
        internal static readonly int HashCodeDecimalPlaces;

        /// <summary>
        /// The general constant to be used instead of <see cref="System.Double.Epsilon"/>.
        /// </summary>
        /// <remarks>
        /// This constant is also referred to as accuracy or precision within Sprout Geometry.
        /// </remarks>
        public const double Epsilon = 1e-12;

        /// <summary>
        /// Precision used to determine, if two 3d points are can be considered identical.
        /// </summary>
        public const double EpsilonEquality = Epsilon;

        /// <summary>
        /// A value that is used as minimal deviation from collinearity in dot products.
        /// It can e.g. be used to check if two 3D points are already collinear.
        /// </summary>
        public const double EpsilonCollinear = Epsilon;

        /// <summary>
        /// A value used to terminate numerical evolution processes.
        /// </summary>
        /// <remarks>
        /// This is used in numerical integration of circles, splines or surfaces!!!
        /// </remarks>
        public const double EpsilonNumericalIntegration = 1e-8;

        /// <summary>
        /// Runs once before first use of the class; the result depends on Epsilon alone, so it
        /// stays in step whenever Epsilon is changed.
        /// </summary>
        static GeometryPrecision()
        {
            HashCodeDecimalPlaces = MathPrecision.GetDecimalPlacesForHashCode(Epsilon);
        }
    }
}
