/*
 * Residual kinds; Undefined is 0, and the others run from undifferenced to triple differences.
 */
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public enum ResidualKind
    {
        Undefined = 0,
        Undifferenced,
        SingleDifferences,
        DoubleDifferences,
        TripleDifferences
    }
}
