/*
 * Time series result kinds; Undefined is 0 and so the default.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public enum TimeSeriesResultKind
    {
        Undefined = 0,

        WGS84CartesianByTime,

        LocalGridByTime,

        LocalGrid,

        EnuByTime
    }
}
