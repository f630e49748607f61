using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public enum AmbiguityStatisticsKind
    {
        /// <summary>
        /// Explicit zero makes Undefined the default value of a field that has not been set.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Status per satellite
        /// </summary>
        SatelliteAmbiguityStatus,

        /// <summary>
        /// Numeration of satellites over the time
        /// </summary>
        AmbiguityNumeration,

        /// <summary>
        /// Statistics based on frequency groups (all observations within a frequency group are sufficient to solve a double difference ambiguity)
        /// </summary>
        AmbiguityFrequencyGroupCoverage,

        /// <summary>
        /// Statistics considering each frequency separatley
        /// </summary>
        AmbiguityFrequencyCoverage,
    }
}
