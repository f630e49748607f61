/*
 * Exposes one shared compile-time double constant, set to 1e-9.
 */
namespace Alrinor.Sprout.Geomatics.Tps
{
    public static class GeomaticsPrecision
    {

        /// <summary>
        /// As a const, its value is compiled into each referencing assembly, which must be rebuilt
        /// to see a change.
        /// </summary>
        public const double EpsilonPositionEquality = 1e-09;



    }

}
