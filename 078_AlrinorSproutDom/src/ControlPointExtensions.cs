using System;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Dom
{
    public static class GNSSAntennaCalibrationExtensions
    {
        /// <summary>
        /// Gets the name of the GNSS antenna calibration set. Example: Alrinor APC
        /// </summary>
        /// <param name="agency"></param>
        /// <param name="antennaCorrectionKind"></param>
        /// <returns></returns>
        public static string GetGNSSAntennaCalibrationSetName(string agency, AntennaCorrectionKind antennaCorrectionKind)
        {
            // Non-strict, so a missing agency still gives the translated correction kind on its
            // own.
            return GetGNSSAntennaCalibrationSetName(agency, antennaCorrectionKind, false);
        }

        /// <summary>
        /// Gets the name of the GNSS antenna calibration set. Example: Alrinor APC, the Alrinor part is taken from the Agency
        /// </summary>
        /// <param name="gnssAntennaCalibration"></param>
        /// <returns></returns>
        public static string GetGNSSAntennaCalibrationSetName(this IGNSSAntennaCalibration gnssAntennaCalibration)
        {
            if (gnssAntennaCalibration != null)
            {
                return GetGNSSAntennaCalibrationSetName(gnssAntennaCalibration.Agency, gnssAntennaCalibration.CorrectionKind);
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the name of the GNSS antenna calibration set. Example: Alrinor APC, the Alrinor part is taken always form SourceAgency
        /// </summary>
        /// <param name="gnssAntennaCalibration"></param>
        /// <returns></returns>
        public static string GetSourceGNSSAntennaCalibrationSetName(this IGNSSAntennaCalibration gnssAntennaCalibration)
        {
            if (gnssAntennaCalibration != null)
            {
                // Strict, so an empty SourceAgency yields an empty name instead of only the
                // correction kind.
                return GetGNSSAntennaCalibrationSetName(gnssAntennaCalibration.SourceAgency, gnssAntennaCalibration.CorrectionKind, true);
            }
            return string.Empty;
        }

        /// <summary>
        /// In strict mode an empty agency gives an empty name, not the bare correction kind. This
        /// lets a source name be told apart from a name that had no source. For example, agency "X"
        /// with kind K gives "X " plus K's translation, and an empty agency gives "" when strict
        /// and K's translation when not.
        /// </summary>
        private static string GetGNSSAntennaCalibrationSetName(object agency, AntennaCorrectionKind antennaCorrectionKind, bool strict)
        {
            // The agency arrives as object and is cast to string. A non-string argument throws
            // InvalidCastException, while null passes the cast and counts as empty.
            if (!string.IsNullOrEmpty((string)agency))
            {
                return (string)agency + " " + EnumTranslationProvider.GetTranslation(antennaCorrectionKind);
            }
            if (!strict)
            {
                return EnumTranslationProvider.GetTranslation(antennaCorrectionKind);
            }
            return string.Empty;
        }

        public static bool IsPredefined(this IGNSSAntennaCalibration gnssAntennaCalibration)
        {
            if (gnssAntennaCalibration != null)
            {
                return gnssAntennaCalibration.CalibrationFlags.HasFlag(GNSSAntennaCalibrationFlags.Predefined);
            }
            return false;
        }

        /// <summary>
        /// Determines whether the specified calibration has been copied by the user. e.g. from file, _but_ only if it has been uncovered i.e.
        /// if it reflects absolutely the defined calibration.
        /// </summary>
        /// <param name="gnssAntennaCalibration">The antenna calibration.</param>
        /// <returns><c>true</c> if the specified calibration has been copied by the user; otherwise, <c>false</c>.</returns>
        public static bool IsUserCopied(this IGNSSAntennaCalibration gnssAntennaCalibration)
        {
            if (gnssAntennaCalibration == null)
            {
                return false;
            }
            // Copied is a subset of user-entered, so only user-entered calibrations are checked
            // for a source.
            if (!gnssAntennaCalibration.IsUserEntered())
            {
                return false;
            }
            // A user-entered calibration counts as copied only when it carries a SourceAgency. A
            // user-entered one without a SourceAgency is entered but not copied.
            return !string.IsNullOrEmpty(gnssAntennaCalibration.SourceAgency);
        }

        public static bool IsUserEntered(this IGNSSAntennaCalibration gnssAntennaCalibration)
        {
            if (gnssAntennaCalibration == null)
            {
                return false;
            }
            return gnssAntennaCalibration.DataSource.IsUserEntered();
        }

    }

    public static class GNSSProcessingConfigurationExtensions
    {
        /// <summary>
        /// Try to find an exclusion for and interval or track and return it reduced. Checks whether it has an exclusion for each focal point.
        /// </summary>
        /// <param name="gnssProcessingConfiguration">the gnss processing configuration</param>
        /// <param name="trackOrIntervalId">id of the track or interval</param>
        /// <param name="reduceTime">the reduce time and minimum separation in seconds</param>
        /// <param name="startOfOccupation">the start of occupation of the interval or track</param>
        /// <param name="endOfOccupation">the end of occupation of the interval or track</param>
        /// <param name="reducedExclusion">reduced exclusion if found, null otherwise</param>
        /// <returns>true, if exclusion was found and reduced, false otherwise</returns>
        public static bool TryReduceExclusion(this IGNSSProcessingConfiguration gnssProcessingConfiguration, string trackOrIntervalId, TimeSpan reduceTime, GPSTime startOfOccupation, GPSTime endOfOccupation, out List<GNSSExclusionWindow> reducedExclusion)
        {
            // Argument checks run before the out parameter is assigned, so a throw leaves
            // reducedExclusion unset for the caller.
            if (gnssProcessingConfiguration == null)
                throw new ArgumentNullException("gnssProcessingConfiguration");

            if (string.IsNullOrEmpty(trackOrIntervalId))
                throw new ArgumentNullException("trackOrIntervalId");

            // The out value is set to null before any early return, so callers only see null when
            // the result is false before any reduction.
            reducedExclusion = null;

            // No exclusion map at all means nothing to reduce, which is reported as false with a
            // null result.
            if (gnssProcessingConfiguration.Exclusion == null)
                return false;

            if (!gnssProcessingConfiguration.Exclusion.TryGetValue(trackOrIntervalId, out List<GNSSExclusionWindow> exclusion))
                return false;

            // Exactly one reduced window is produced per stored window, so the result has the same
            // count and order as the stored list.
            reducedExclusion = new List<GNSSExclusionWindow>(exclusion.Count);

            foreach (GNSSExclusionWindow exclusionWindow in exclusion)
                reducedExclusion.Add(exclusionWindow.Reduce(reduceTime, startOfOccupation, endOfOccupation));

            // An id that is present but has an empty window list returns false, yet
            // reducedExclusion is left as an empty list, not null.
            return reducedExclusion.Count > 0;
        }

        /// <summary>
        /// Try to find a satellite specific exclusion for an interval or track and returns the reduced exclusion for each focal point 
        /// </summary>
        /// <param name="gnssProcessingConfiguration">the gnss processing configuration</param>
        /// <param name="trackOrIntervalId">id of the track or interval</param>
        /// <param name="reduceTime">the reduce time and minimum separation in seconds</param>
        /// <param name="startOfOccupation">the start of occupation of the interval or track</param>
        /// <param name="endOfOccupation">the end of occupation of the interval or track</param>
        /// <param name="reducedSatelliteExclusion">dictionary of all reduced satellite exclusions by satellite id for a given interval or track if found, null otherwise</param>
        /// <returns>true, if exclusion were found and reduced, false otherwise</returns>
        public static bool TryReduceSatelliteExclusion(this IGNSSProcessingConfiguration gnssProcessingConfiguration, string trackOrIntervalId, TimeSpan reduceTime, GPSTime startOfOccupation, GPSTime endOfOccupation, out Dictionary<GNSSSatelliteId, List<GNSSExclusionWindow>> reducedSatelliteExclusion)
        {
            if (gnssProcessingConfiguration == null)
                throw new ArgumentNullException("gnssProcessingConfiguration");

            if (string.IsNullOrEmpty(trackOrIntervalId))
                throw new ArgumentNullException("trackOrIntervalId");

            reducedSatelliteExclusion = null;

            if (gnssProcessingConfiguration.SatelliteExclusion == null)
                return false;

            if (!gnssProcessingConfiguration.SatelliteExclusion.TryGetValue(trackOrIntervalId, out Dictionary<GNSSSatelliteId, List<GNSSExclusionWindow>> satelliteExclusions))
                return false;

            reducedSatelliteExclusion = new Dictionary<GNSSSatelliteId, List<GNSSExclusionWindow>>();

            foreach (KeyValuePair<GNSSSatelliteId, List<GNSSExclusionWindow>> pair in satelliteExclusions)
            {
                // Satellites with a null window list are skipped. A satellite with an empty list
                // gets no entry at all, because GetOrAdd only runs inside the loop.
                if (pair.Value != null)
                {
                    foreach (GNSSExclusionWindow exclusionWindow in pair.Value)
                        reducedSatelliteExclusion.GetOrAdd(pair.Key, _ => new List<GNSSExclusionWindow>()).Add(exclusionWindow.Reduce(reduceTime, startOfOccupation, endOfOccupation));
                }
            }

            // False when every satellite list was null or empty, even though
            // reducedSatelliteExclusion is then an empty dictionary and not null.
            return reducedSatelliteExclusion.Count > 0;
        }

        /// <summary>
        /// Get processing tool used to process an interval or track
        /// </summary>
        /// <param name="gnssProcessingConfiguration">the gnss processing configuration</param>
        /// <param name="metadataProvider">an IMetadataProvider e.g. interval or track</param>
        /// <returns>Processing tool to use to process interval or track.
        /// If no processing tool matches return unknown </returns>
        public static ProcessingTool ProcessingSelection(this IGNSSProcessingConfiguration gnssProcessingConfiguration, IMetadataProvider metadataProvider)
        {
            // IdNoThrow is used so that a provider without an id leads to Unknown rather than an
            // exception.
            return GetProcessingSelection(gnssProcessingConfiguration, Alrinor.Sprout.Model.MetadataProviderExtensions.IdNoThrow(metadataProvider));
        }

        /// <summary>
        /// Get processing tool used to process an instrument setup, falling back to its interval and then to the track
        /// </summary>
        /// <param name="gnssProcessingConfiguration">the gnss processing configuration</param>
        /// <param name="gnssInstrumentSetup">the gnss instrument setup containing an interval or track</param>
        /// <returns>Processing tool to use to process interval or track.
        /// If no processing tool matches return unknown.</returns>
        public static ProcessingTool ProcessingSelection(this IGNSSProcessingConfiguration gnssProcessingConfiguration, IGNSSInstrumentSetup gnssInstrumentSetup)
        {
            ProcessingTool processingSelection = GetProcessingSelection(gnssProcessingConfiguration, Alrinor.Sprout.Model.MetadataProviderExtensions.IdNoThrow(gnssInstrumentSetup));
            if (processingSelection != ProcessingTool.Unknown)
                return processingSelection;

            // This dereferences gnssInstrumentSetup directly. A null setup passes the first
            // lookup, because IdNoThrow is used there, and only fails at this point.
            if (gnssInstrumentSetup.Interval != null)
            {
                processingSelection = ProcessingSelection(gnssProcessingConfiguration, gnssInstrumentSetup.Interval);
                if (processingSelection != ProcessingTool.Unknown)
                    return processingSelection;

                // If the interval has no selection, the result is whatever the track yields. This
                // can still be Unknown, and it is returned even then.
                return ProcessingSelection(gnssProcessingConfiguration, gnssInstrumentSetup.Interval.Track);
            }

            return processingSelection;
        }

        public static Dictionary<ProcessingTool, HashSet<string>> ReverseProcessingSelection(this IGNSSProcessingConfiguration gnssProcessingConfiguration)
        {
            if (gnssProcessingConfiguration == null)
                throw new ArgumentNullException("gnssProcessingConfiguration");

            Dictionary<ProcessingTool, HashSet<string>> reverseProcessing = new Dictionary<ProcessingTool, HashSet<string>>();

            // Iterates ProcessingSelection without a null check, unlike the lookup path, which
            // treats a null map as Unknown.
            foreach (KeyValuePair<string, ProcessingTool> pair in gnssProcessingConfiguration.ProcessingSelection)
                reverseProcessing.Add(pair.Value, _ => new HashSet<string>(), pair.Key);

            return reverseProcessing;
        }

        /// <summary>
        /// Get processing tool used to process an interval or track
        /// </summary>
        /// <param name="gnssProcessingConfiguration">the gnss processing configuration</param>
        /// <param name="id">id of the interval or track</param>
        /// <returns>Processing tool to use to process interval or track.
        /// If no processing tool matches return unknown </returns>
        private static ProcessingTool GetProcessingSelection(object gnssProcessingConfiguration, object id)
        {
            // The id comes in as object and is cast to string. An empty or null id gives Unknown
            // before the configuration is looked at.
            if (string.IsNullOrEmpty((string)id))
                return ProcessingTool.Unknown;

            // A null configuration gives Unknown here instead of throwing, unlike the exclusion
            // and reverse methods.
            if (gnssProcessingConfiguration == null)
                return ProcessingTool.Unknown;

            Dictionary<string, ProcessingTool> processingSelections = ((IGNSSProcessingConfiguration)gnssProcessingConfiguration).ProcessingSelection;
            // A null selection map, or an id missing from it, both give Unknown.
            if (processingSelections != null && processingSelections.TryGetValue((string)id, out ProcessingTool processingSelection))
                return processingSelection;

            return ProcessingTool.Unknown;
        }

    }
}
