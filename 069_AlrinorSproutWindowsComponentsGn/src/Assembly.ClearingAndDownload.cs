using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    public abstract partial class Assembly
    {
        /// <summary>
        /// Clears exclusion windows for the selected tracks and intervals, working on a writable
        /// clone of the current settings that is written back with one Update at the end.
        /// </summary>
        private static void ClearGNSSWindows(object obj)
        {
            DocumentContext.DocumentContext documentContext = obj as DocumentContext.DocumentContext;
            if(documentContext == null)
            {
                return;
            }

            // Both exclusion maps must exist, so nothing is written when either is missing.
            if (documentContext.GNSSSettings?.Current?.ProcessingConfiguration?.Exclusion == null)
            {
                return;
            }

            if (documentContext.GNSSSettings?.Current?.ProcessingConfiguration?.SatelliteExclusion == null)
            {
                return;
            }

            HashSet<string> selectedTracks = documentContext.SelectionManager.SelectedEntities.OfType<GNSSTrack>().Select(c => c.Id).ToHashSet();
            EntitySet<GNSSInterval> selectedGNSSIntervals = Alrinor.Sprout.Dom.DomExtensions.ToEntitySet(documentContext.SelectionManager.SelectedEntities.OfType<GNSSInterval>());
            // With neither tracks nor intervals selected, the settings are left untouched and no
            // Update is issued.
            if (!selectedTracks.Any() && !selectedGNSSIntervals.Any())
            {
                return;
            }

            GNSSSettings gnssSettings = documentContext.GNSSSettings.Current.CreateWritableClone();

            foreach (string track in selectedTracks)
            {
                // A selected track loses every window, both whole-track and per-satellite, keyed
                // by its stem.
                gnssSettings.ProcessingConfiguration.Exclusion.Remove(track);
                gnssSettings.ProcessingConfiguration.SatelliteExclusion.Remove(track);
            }

            foreach (GNSSInterval interval in selectedGNSSIntervals)
            {
                string stem = interval.Track.Id();

                List<GNSSExclusionWindow> exclusions;
                if(gnssSettings.ProcessingConfiguration.Exclusion.TryGetValue(stem, out exclusions))
                {
                    // The list is copied first because windows are removed from it inside the
                    // loop.
                    GNSSExclusionWindow[] exclutionArray = exclusions.ToArray();
                    for (int i = 0; i < exclutionArray.Length; i++)
                    {
                        GNSSExclusionWindow exclusion = exclutionArray[i];
                        // Bounds are inclusive on both sides, so a window that only touches the
                        // interval's start or end of occupation also goes. For example, a window
                        // ending at 10:00 is removed for an interval starting at 10:00.
                        if (exclusion.EndEpoch >= interval.StartOfOccupation && exclusion.StartEpoch <= interval.EndOfOccupation())
                        {
                            exclusions.Remove(exclusion);
                        }
                    }
                }

                Dictionary<GNSSSatelliteId, List<GNSSExclusionWindow>> satellitesExclusions;
                if (gnssSettings.ProcessingConfiguration.SatelliteExclusion.TryGetValue(stem, out satellitesExclusions))
                {
                    // The map is copied to an array so that emptied satellite entries can be
                    // removed while iterating.
                    foreach (KeyValuePair<GNSSSatelliteId, List<GNSSExclusionWindow>> satelliteExclusions in satellitesExclusions.ToArray())
                    {
                        GNSSExclusionWindow[] windows = satelliteExclusions.Value.ToArray();
                        for (int i = 0; i < windows.Length; i++)
                        {
                            GNSSExclusionWindow window = windows[i];
                            if (window.EndEpoch >= interval.StartOfOccupation && window.StartEpoch <= interval.EndOfOccupation())
                            {
                                satelliteExclusions.Value.Remove(window);
                            }
                        }

                        // A satellite with no windows left is dropped from the map instead of
                        // being kept as an empty list.
                        if(satelliteExclusions.Value.Count == 0)
                        {
                            satellitesExclusions.Remove(satelliteExclusions.Key);
                        }
                    }
                }
            }

            documentContext.GNSSSettings.Update(gnssSettings);
        }

        /// <summary>
        /// Drops from the processing selection every track whose intervals overlap no interval
        /// still in the selection.
        /// </summary>
        private static void ClearSelectionForUnusedReferences(object context, object processingConfiguration)
        {
            var configuration = (IGNSSProcessingConfiguration)processingConfiguration;
            var intervals = ((IQueryCache)context).GNSSIntervals.Where(g => configuration.ProcessingSelection.ContainsKey(g.Id)).ToList();
            // Each unselected interval is tested against the intervals that were selected before
            // any removal, so one removal does not affect the next check.
            foreach (var reference in ((IQueryCache)context).GNSSIntervals.Where(g => !configuration.ProcessingSelection.ContainsKey(g.Id)))
            {
                var hasOverlap = false;

                foreach (var interval in intervals)
                {
                    TimeSpan overlap = reference.Overlap(interval);
                    // Only a positive overlap counts. Intervals that merely touch do not keep a
                    // track.
                    if (overlap.Ticks > 0)
                    {
                        hasOverlap = true;
                        break;
                    }
                }

                if (!hasOverlap)
                {
                    var gnssMeasurements = ((IQueryCache)context).GNSSTrackToGNSSIntervals[reference.Track];
                    foreach (var measurement in gnssMeasurements)
                    {
                        // Every interval of the track is removed, not just the interval that was
                        // tested.
                        configuration.ProcessingSelection.Remove(measurement.Id);
                    }
                }
            }
        }

        private static GNSSSettings ConfirmGNSSProcessingParameters(object settings)
        {
            // Without the dual-frequency feature, a clone is forced to fixed, primary-band
            // settings with advanced PPK turned off. With the feature, the given object itself is
            // returned.
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual))
            {
                var clonedSettings = ((GNSSSettings)settings).CreateWritableClone();
                var processingParameters = clonedSettings.ProcessingParameters;
                if (processingParameters == null)
                {
                    // Missing parameters are created so the forced values always have a place to
                    // go.
                    processingParameters = new GNSSProcessingParameters();
                    clonedSettings.ProcessingParameters = processingParameters;
                }

                processingParameters.SolutionKind = SolutionKind.Fixed;
                processingParameters.FrequencyBand = FrequencyBand.L1;
                if (processingParameters is GNSSProcessingParameters gnssProcessingParameters)
                    gnssProcessingParameters.UseAdvancedPpkSettings = false;
                return clonedSettings;
            }

            return (GNSSSettings)settings;
        }

        private static void DownloadGNSSData(object param)
        {
            var downloadGnssParam = param as DownloadGNSSDataCommandParameters;
            if (downloadGnssParam == null)
            {
                return;
            }

            // Only the Custom method goes through the command provider. Every other method
            // requests the download directly.
#if OTHER_DOMAIN_VERSION
            if (downloadGnssParam.GnssDownloadMethod != GNSSDownloadMethod.Custom)
            {
                RequestGNSSDataDownload(downloadGnssParam);
                return;
            }

            CommandProvider.Instance.Execute(LocalProcessingCommands.DownloadGNSSData, downloadGnssParam);
#endif
        }
    }
}
