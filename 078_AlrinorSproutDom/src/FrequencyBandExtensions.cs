using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Properties;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Provides enhanced functionality for handling and translating GNSS frequency bands
    /// across different satellite systems.
    /// </summary>
    /// <remarks>
    /// This static class extends the <see cref="FrequencyBand"/> enumeration with additional methods
    /// for translating frequency band flags into human-readable strings. It maintains a cache
    /// for improved performance and handles various GNSS frequency band combinations.
    /// 
    /// Key features include:
    /// <list type="bullet">
    /// <item>Cached string translations for frequently used frequency bands</item>
    /// <item>System-specific frequency names for Galileo and Beidou</item>
    /// <item>Combined translation of multiple frequency bands and satellite systems</item>
    /// </list>
    /// 
    /// The class implements caching to optimize repeated frequency band translations and
    /// provides specialized handling for different satellite systems' frequency band combinations.
    /// </remarks>
    public static class FrequencyBandExtensions
    {
        /// <summary>
        /// Cache for storing translated frequency band strings.
        /// </summary>
        /// <remarks>
        /// Uses a thread-safe ConcurrentDictionary to cache frequency band translations,
        /// improving performance by avoiding repeated translation calculations.
        /// Each entry maps a frequency band combination to its string translation.
        /// </remarks>
        private static readonly ConcurrentDictionary<GNSSFrequency, string> Cache;

        /// <summary>
        /// Initializes static members of the FrequencyBandExtensions class.
        /// </summary>
        /// <remarks>
        /// Creates the static frequency band cache for storing frequently used translations,
        /// implementing thread-safe caching of frequency band combinations.
        /// </remarks>
        static FrequencyBandExtensions()
        {
            Cache = new ConcurrentDictionary<GNSSFrequency, string>();
        }

        /// <summary>
        /// Gets a human-readable string representation of the frequency band.
        /// </summary>
        /// <param name="frequencyBand">The frequency band to get the string representation for.</param>
        /// <param name="satelliteSystem">The satellite system to get the string representation for.</param>
        /// <returns>A string representing the frequency band.</returns>
        /// <remarks>
        /// Uses caching to improve performance for repeated translations.
        /// </remarks>
        public static string ToString(this FrequencyBand frequencyBand, SatelliteSystem satelliteSystem)
        {
            // The cache key is the system and band pair, so the same band under different systems
            // gets separate entries. The value factory may run more than once under contention,
            // but only one result is stored.
            return Cache.GetOrAdd(new GNSSFrequency(satelliteSystem, frequencyBand), freq =>
            {
                // A set keeps the output free of duplicates when several flags map to the same
                // name. For example, L1 under GPS plus Glonass yields one "L1" entry, not two.
                var translations = new HashSet<string>();

                // The zero value is excluded because HasFlag(0) is always true and would add a
                // spurious entry for every band.
                foreach (var band in Enum.GetValues(typeof(FrequencyBand)).Cast<FrequencyBand>().Where(value =>
                    Convert.ToInt32(value) != 0 && freq.FrequencyBand.HasFlag(value)))
                {
                    // Per-system names are only produced when Beidou or Galileo is among the
                    // flags. Any other system set falls back to the generic name with Unknown.
                    if (freq.System.HasFlag(SatelliteSystem.Beidou) || freq.System.HasFlag(SatelliteSystem.Galileo))
                    {
                        // Each set system flag contributes its own name. For example, L1 with
                        // Galileo and Beidou gives "E1, B1", and any other system in the same mask
                        // gives the generic name.
                        foreach (var satSystem in Enum.GetValues(typeof(SatelliteSystem)).Cast<SatelliteSystem>().Where(value =>
                            Convert.ToInt32(value) != 0 && freq.System.HasFlag(value)))
                            translations.Add(
                                band.GetFlagsTranslation(satSystem)
                                );
                    }
                    else
                    {
                        translations.Add(band.GetFlagsTranslation(SatelliteSystem.Unknown));
                    }
                }

                // Flags with no set bits, such as a zero band, skip the loop, leave the set empty
                // and fall through to FirstOrDefault, which yields null; that null is cached too.
                if (translations.Count > 0)
                    return string.Join(", ", translations);

                return translations.FirstOrDefault();
            });
        }

        /// <summary>
        /// Gets a translated flags string for the frequency band.
        /// </summary>
        /// <param name="frequencyBand">The frequency band to translate.</param>
        /// <param name="satelliteSystem">The satellite system context.</param>
        /// <returns>A string containing the translated flag names.</returns>
        /// <remarks>
        /// Handles special names for Galileo (E1, E5a) and Beidou (B1, B2, B3, B2A) frequency bands.
        /// Falls back to standard enum translation if no special case exists.
        /// </remarks>
        private static string GetFlagsTranslation(this FrequencyBand frequencyBand, SatelliteSystem satelliteSystem)
        {
            // Equality checks here assume a single system flag and a single band flag, which
            // ToString guarantees by splitting both masks before calling.
            if (frequencyBand == FrequencyBand.L1 && satelliteSystem == SatelliteSystem.Galileo)
                return Resources.FrequencyBand_E1;
            if (frequencyBand == FrequencyBand.L5 && satelliteSystem == SatelliteSystem.Galileo)
                return Resources.FrequencyBand_E5a;
            if (frequencyBand == FrequencyBand.L1 && satelliteSystem == SatelliteSystem.Beidou)
                return Resources.FrequencyBand_B1;
            if (frequencyBand == FrequencyBand.L2 && satelliteSystem == SatelliteSystem.Beidou)
                return Resources.FrequencyBand_B2;
            if (frequencyBand == FrequencyBand.L5 && satelliteSystem == SatelliteSystem.Beidou)
                return Resources.FrequencyBand_B3;
            if (frequencyBand == FrequencyBand.E5ab && satelliteSystem == SatelliteSystem.Beidou)
                return Resources.FrequencyBand_B2A;

            // For any other pair, the generic enum translation is used. This includes every band
            // under Unknown.
            return EnumTranslationProvider.GetFlagsTranslation(frequencyBand);
        }
    }
}
