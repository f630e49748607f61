using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Provides information about an ambiguity calculation run.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSAmbiguityStatisticMetadata))]
    public interface IGNSSAmbiguityStatistic : IMetadataProvider, IEquatable<IGNSSAmbiguityStatistic>
    {
        /// <summary>
        /// Gets or sets the time for independent fix.
        /// </summary>
        /// <value>The time for independent fix.</value>
        TimeSpan TimeForIndependentFix { get; set; }

        /// <summary>
        /// Gets or sets the percentage of fixed ambiguities.
        /// </summary>
        /// <value>The percentage of fixed ambiguities.</value>
        double PercentageOfFixedAmbiguities { get; set; }

        /// <summary>
        /// Gets or sets the percentage of not fixed ambiguities.
        /// </summary>
        /// <value>The percentage of not fixed ambiguities.</value>
        double PercentageOfNotFixedAmbiguities { get; set; }

        /// <summary>
        /// Gets or sets the percentage of not used ambiguities.
        /// </summary>
        /// <value>The percentage of not used ambiguities.</value>
        double PercentageOfNotUsedAmbiguities { get; set; }

        /// <summary>
        /// Gets or sets a list of number of ambiguity fix kind.
        /// </summary>
        /// <value>The list of number for each ambiguity fix kind.</value>
        List<GNSSAmbiguityStatus> AmbiguityStatus { get; set; }

        /// <summary>
        /// Gets or sets per every satellite id and its applicable frequency bands the status regarding the ambiguity fix kind.
        /// </summary>
        /// <value>The satellite ambiguity status.</value>
        Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSAmbiguityStatus>>> SatelliteAmbiguityStatus { get; set; }

        /// <summary>
        /// Gets or sets the ambiguity numeration for each satellite systems.
        /// </summary>
        /// <value>The ambiguity numeration per satellite systems.</value>
        Dictionary<SatelliteSystem, GNSSAmbiguityNumeration> AmbiguityNumeration { get; set; }

        /// <summary>
        /// Gets or sets the ambiguity coverage per frequency band.
        /// </summary>
        /// <value>The ambiguity frequency band coverage.</value>
        Dictionary<FrequencyBand, GNSSAmbiguityCoverage> AmbiguityFrequencyBandCoverage { get; set; }

        /// <summary>
        /// Gets or sets the ambiguity coverage per frequency.
        /// </summary>
        /// <value>The ambiguity frequency coverage.</value>
        Dictionary<GNSSFrequency, GNSSAmbiguityCoverage> AmbiguityFrequencyCoverage { get; set; }
    } // IGNSSAmbiguityStatistic
} // Alrinor.Sprout.Dom.Gnss
