/*
 * Two-member enum with no explicit values, so Average is 0 and is the default value.
 */
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    public enum GNSSVRSCompositeStrategyKind
    {
        Average,
        Distinct
    }

}
