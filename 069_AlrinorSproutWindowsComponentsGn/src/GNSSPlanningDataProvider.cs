/*
 * Plans GNSS satellite visibility by sampling the planning period into evenly spaced epochs and
 * computing each satellite's elevation, azimuth and visibility at the primary site. It then
 * computes the same for each paired secondary site and intersects the per-satellite results into
 * the primary result, so visibility reflects every site. The private overload turns loosely typed
 * inputs into the availability calculator call and rejects non-WGS84 positions. Two helpers
 * prepare inputs: one collects the satellites of unselected systems, the other swaps new message
 * groups for document groups with equal almanacs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.Gnss;
using Alrinor.Sprout.Geomatics.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    public sealed class GNSSPlanningDataProvider
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns null when the planning has no site, no message groups or no epoch, or its
        /// duration equals TimeSpan.MinValue, and also when the primary site has no WGS84 position.
        /// </summary>
        public static IGNSSSatelliteAvailabilityResult CalculateSatelliteAvailability(IGNSSPlanning gnssPlanning, EphemerisKind ephemerisKind)
        {
            if (gnssPlanning?.Site == null ||
                gnssPlanning.Parameters?.MessageGroups == null ||
                gnssPlanning.Parameters?.Epoch == null ||
                gnssPlanning.Parameters?.Duration == TimeSpan.MinValue)
            {
                return null;
            }

            // The whole computation runs inside Diagnostics.ExecuteAndLogTime, using this class's
            // logger at Info level.
            return Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(() =>
            {
                // A single availability calculator serves the primary site and all secondary
                // sites, and it is disposed when the lambda returns.
                using (var result = new GNSSSatelliteAvailability())
                {
                    var duration = (gnssPlanning.Parameters).Duration;
                    // The step keeps the sample count near 500 or below; for a 2 hour duration,
                    // 7200 / 500 = 14.4, which truncates to 14, plus 1 gives 15 s and 480 epochs.
                    var durationStep = TimeSpan.FromSeconds((int)(duration.TotalSeconds / 500d) + 1);
                    var end = gnssPlanning.Parameters.Epoch + gnssPlanning.Parameters.Duration;
                    var epochs = new List<GPSTime>();
                    // The end instant is excluded, so the last sample falls before Epoch +
                    // Duration.
                    for (var epoch = gnssPlanning.Parameters.Epoch; epoch < end; epoch += durationStep)
                    {
                        epochs.Add(epoch);
                    }

                    epochs.Sort();

                    // The parameter site's shape takes precedence, and the planning site's shape
                    // is used only when the parameter site or its shape is null.
                    IGNSSSatelliteAvailabilityResult combinedResult =
                            CalculateSatelliteAvailability(result,
                                gnssPlanning.Parameters.Site,
                                gnssPlanning.Parameters.Site?.Shape ?? (gnssPlanning.Site.Shape),
                                ((IGroupable)gnssPlanning.Site).DataSource,
                                ephemerisKind,
                                gnssPlanning.Parameters.CutOffAngle,
                                gnssPlanning.Parameters.SatelliteSystem,
                                gnssPlanning.Parameters.DisabledSatellites,
                                epochs,
                                gnssPlanning.Parameters.MessageGroups);

                    // Secondary sites are merged only when both lists exist, are non-empty and
                    // have equal counts, because entries are paired by index.
                    if (combinedResult?.ElevationAzimuth != null &&
                        gnssPlanning.SecondarySites != null &&
                        gnssPlanning.Parameters.SecondarySites != null &&
                        gnssPlanning.SecondarySites.Count > 0 &&
                        gnssPlanning.SecondarySites.Count == gnssPlanning.Parameters.SecondarySites.Count)
                    {
                        // The primary result's DOPs are discarded whenever secondary sites are
                        // merged.
                        combinedResult.DOPs = null;
                        // Once no satellite is left in the combined result, further intersections
                        // cannot add any, so the loop stops.
                        for (var i = 0; i < gnssPlanning.SecondarySites.Count && combinedResult.ElevationAzimuth.Count != 0; i++)
                        {
                            var gnssPlanningSecondarySite = (gnssPlanning.Parameters).SecondarySites[i];
                            var site = gnssPlanning.SecondarySites[i];
                            // A pair with either side null is skipped and leaves the combined
                            // result unchanged.
                            if (site == null || gnssPlanningSecondarySite == null)
                            {
                                continue;
                            }

                            var secondaryResult = CalculateSatelliteAvailability(
                                result,
                                gnssPlanningSecondarySite,
                                (gnssPlanningSecondarySite.Shape ?? (site.Shape)),
                                ((IGroupable)site).DataSource,
                                ephemerisKind,
                                ((gnssPlanning.Parameters)).CutOffAngle,
                                (gnssPlanning.Parameters).SatelliteSystem,
                                gnssPlanning.Parameters.DisabledSatellites,
                                epochs,
                                gnssPlanning.Parameters.MessageGroups);
                            if (secondaryResult != null)
                            {
                                ProcessGNSSSatelliteAvailabilityResult(combinedResult, secondaryResult);
                            }
                        }
                    }

                    return combinedResult;
                }
            }, "GNSSPlanningDataProvider.CalculateSatelliteAvailability()", Logger, LogLevel.Info);
        }

        /// <summary>
        /// Returns the almanac satellites whose system is not selected in satelliteSystem, without
        /// duplicates across groups.
        /// </summary>
        public static ISet<GNSSSatelliteId> GetDisabledSatelliteIds(SatelliteSystem satelliteSystem, IEnumerable<IGNSSMessageGroup> gnssMessageGroups)
        {
            var satelliteIds = new HashSet<GNSSSatelliteId>();
            foreach (var gnssMessageGroup in gnssMessageGroups)
            {
                var gnssSatelliteIds = gnssMessageGroup.GNSSSatelliteIdsInAlmanacs();
                // Walks the single-bit flags 1, 2, 4, 8 and 16, and skips each flag that is set in
                // satelliteSystem.
                for (var system = (SatelliteSystem)1; (int)system < 32; system = (SatelliteSystem)((int)system << 1))
                {
                    if ((satelliteSystem & system) == system)
                    {
                        continue;
                    }
                    
                    satelliteIds.AddRange(gnssSatelliteIds.Where(s => s.System == system));
                }
            }

            return satelliteIds;
        }

        /// <summary>
        /// Each new group with an almanac-equal counterpart among the document's cached groups that
        /// have almanacs is replaced by that counterpart, and null entries are dropped.
        /// </summary>
        public static IEnumerable<IGNSSMessageGroup> GetExistingOrNewGNSSMessageGroups(IDocumentContext documentContext, IEnumerable<IGNSSMessageGroup> newGNSSMessageGroups)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            if (newGNSSMessageGroups == null)
            {
                throw new ArgumentNullException("newGNSSMessageGroups");
            }
            
            var resultGNSSMessageGroups = new HashSet<IGNSSMessageGroup>(GNSSMessageGroupAlmanacComparer.Instance);

            var gnssMessageGroupDictionary = new Dictionary<IGNSSMessageGroup, IGNSSMessageGroup>(GNSSMessageGroupAlmanacComparer.Instance);

            foreach (var gnssMessageGroup in documentContext.QueryCache.GNSSMessageGroups.Where(m => m.HasAlmanacs()))
            {
                // When cached groups share an almanac, TryAdd keeps the first one found.
                gnssMessageGroupDictionary.TryAdd(gnssMessageGroup, gnssMessageGroup);
            }

            foreach (var gnssMessageGroup in newGNSSMessageGroups.WhereNotNull())
            {
                IGNSSMessageGroup existingGNSSMessageGroup;
                // The result set uses the same almanac comparer, so a later new group that equals
                // an earlier one is not added.
                resultGNSSMessageGroups.Add(gnssMessageGroupDictionary.TryGetValue(gnssMessageGroup, out existingGNSSMessageGroup)
                    ? existingGNSSMessageGroup
                    : gnssMessageGroup);
            }

            return resultGNSSMessageGroups;
        }

        /// <summary>
        /// Arguments are cast to their interfaces here, and a site that is not an IGNSSPlanningSite
        /// throws InvalidCastException, while a null site passes null obstructions.
        /// </summary>
        static IGNSSSatelliteAvailabilityResult CalculateSatelliteAvailability(object gnssSatelliteAvailability, object site, object shape, object dataSource, EphemerisKind ephemerisKind, double cutOffAngle, SatelliteSystem satelliteSystem, IEnumerable<GNSSSatelliteId> disabledSatellites, IEnumerable<GPSTime> epochs, IEnumerable<IGNSSMessageGroup> messageGroups)
        {
            var position = shape as IPosition;
            if (position == null || position.IsWGS84() == false)
            {
                return null;
            }

            // Duplicate epochs are removed before the calculator receives them.
            return ((IGNSSSatelliteAvailability)gnssSatelliteAvailability).CalculateSatelliteAvailability(position, (IDataSource)dataSource, ephemerisKind, cutOffAngle, satelliteSystem, disabledSatellites, epochs.Distinct(), ((IGNSSPlanningSite)site)?.Obstructions, messageGroups);
        }

        /// <summary>
        /// Intersects secondary visibility into the primary result in place; for a satellite with
        /// primary [t0 Visible, t1 Visible] and secondary [t0 Visible, t1 hidden], the result is
        /// [t0 Visible, t1 with the secondary's status and the primary's elevation and azimuth].
        /// </summary>
        static void ProcessGNSSSatelliteAvailabilityResult(object result, object secondaryResult)
        {
            if (result == null)
            {
                return;
            }
            var combinedElevationAzimuthData = ((IGNSSSatelliteAvailabilityResult)result).ElevationAzimuth;
            if (combinedElevationAzimuthData == null)
            {
                return;
            }

            if (secondaryResult == null)
            {
                return;
            }

            var secondaryElevationAzimuthData = ((IGNSSSatelliteAvailabilityResult)secondaryResult).ElevationAzimuth;
            if (secondaryElevationAzimuthData == null)
            {
                return;
            }

            // Iterates over a snapshot, because the loop removes and replaces entries in the same
            // dictionary.
            foreach (var keyValuePair in combinedElevationAzimuthData.ToList())
            {
                List<GNSSElevationAzimuth> elevationAzimuthList;
                // A satellite missing from the secondary result is removed from the combined
                // result.
                if (!secondaryElevationAzimuthData.TryGetValue(keyValuePair.Key, out elevationAzimuthList))
                {
                    ((IGNSSSatelliteAvailabilityResult)result).ElevationAzimuth.Remove(keyValuePair.Key);
                    continue;
                }

                var newElevationAzimuthList = new List<GNSSElevationAzimuth>();
                // j walks the primary entries and i walks the secondary entries; i only moves
                // forward, apart from the single step back below.
                var i = 0;
                var j = 0;
                for (; j < keyValuePair.Value.Count; ++j)
                {
                    var elevationAzimuth2 = keyValuePair.Value[j];
                    // Entries that are not visible at the primary site are copied unchanged.
                    if (elevationAzimuth2.Status != GNSSElevationAzimuth.Visibility.Visible)
                    {
                        newElevationAzimuthList.Add(elevationAzimuth2);
                        continue;
                    }

                    // If the secondary entries run out, this visible primary entry is not added.
                    while (i < elevationAzimuthList.Count)
                    {
                        var elevationAzimuth1 = elevationAzimuthList[i++];
                        // Earlier secondary entries are skipped unless the last added entry is
                        // visible; in that case an entry at the secondary's epoch with the
                        // primary's status, elevation and azimuth is added in place of this
                        // primary entry.
                        if (elevationAzimuth1.Epoch < elevationAzimuth2.Epoch)
                        {
                            if (newElevationAzimuthList.Count > 0 && newElevationAzimuthList.Last().Status == GNSSElevationAzimuth.Visibility.Visible)
                            {
                                newElevationAzimuthList.Add(new GNSSElevationAzimuth(elevationAzimuth1.Epoch, elevationAzimuth2.Status, elevationAzimuth2.Elevation, elevationAzimuth2.Azimuth));
                                break;
                            }

                            continue;
                        }

                        // On matching epochs, a non-visible secondary status overrides the primary
                        // entry's status, while the primary elevation and azimuth are kept.
                        if (elevationAzimuth1.Epoch == elevationAzimuth2.Epoch)
                        {
                            newElevationAzimuthList.Add(elevationAzimuth1.Status != GNSSElevationAzimuth.Visibility.Visible
                                ? new GNSSElevationAzimuth(elevationAzimuth2.Epoch, elevationAzimuth1.Status, elevationAzimuth2.Elevation, elevationAzimuth2.Azimuth)
                                : elevationAzimuth2);
                            break;
                        }

                        // A later secondary entry keeps the primary entry only if that secondary
                        // entry is visible.
                        if (elevationAzimuth1.Status == GNSSElevationAzimuth.Visibility.Visible)
                        {
                            newElevationAzimuthList.Add(elevationAzimuth2);
                        }

                        // Stepping i back lets the same later secondary entry be compared with the
                        // next primary entry.
                        i--;
                        break;
                    }
                }

                ((IGNSSSatelliteAvailabilityResult)result).ElevationAzimuth[keyValuePair.Key] = newElevationAzimuthList;
            }
        }
    }
}
