/*
 * Axis kinds for charts; Linear is 0 and is the default.
 */
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public enum ChartAxisKind
    {
        Linear,
        Categorical,
        DateTimeContinous,
        DateTimeCategorical
    }
}
