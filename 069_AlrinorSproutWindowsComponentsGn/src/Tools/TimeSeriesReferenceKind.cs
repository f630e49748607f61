/*
 * Time series reference choices; Undefined is 0 and so the default.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public enum TimeSeriesReferenceKind
    {
        Undefined = 0,

        FirstEpoch,

        Average,

        PreviousEpoch,

        StaticSolution
    }
}
