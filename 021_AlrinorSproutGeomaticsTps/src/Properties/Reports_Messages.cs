/*
 * Keeps the traverse calculation's message texts as constants. The two texts ending in {0} need
 * one format argument, and the other two are complete as they stand.
 */
namespace Alrinor.Sprout.Geomatics.Tps
{
    /// <summary>
    /// Messages of the traverse calculation.
    /// </summary>
    internal static class Reports_Messages
    {
        internal const string NotHelmertTraverseMethod = "The traverse adjustment method is not Helmert 2D.";
        internal const string ParameterKernelResultNull = "The kernel result must not be null.";
        internal const string UnableToGetTraverseParameter = "Unable to get the traverse parameter {0}.";
        internal const string UnableToGetTraverseSetups = "Unable to get the traverse setups of {0}.";
    }
}
