/*
 * Applies a new antenna height across selected GNSS intervals by building modify operations on
 * writable clones and committing them together as one composite operation through the catalog
 * history. The moving variant changes each interval's own height and can extend the change to
 * other intervals on the same track whose track antenna info matches, plus their automatic-point
 * and event setups. The static variant leaves interval heights as they are and changes the
 * instrument setups linked to the intervals, optionally widening to matching intervals on the same
 * track. Both read the document query cache for track-to-interval and interval-to-setup links, and
 * use id-based sets to avoid repeating work on the same interval, track or setup.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    public sealed partial class MultiEditProvider
    {
        /// <summary>
        /// Builds all operations in one pass over the selected intervals and commits them only at
        /// the end, so the document is not touched until every change is known. Its interval pass
        /// and track pass share intervalsToUpdate and setupsToUpdate, so later steps skip entities
        /// that earlier steps already changed.
        /// </summary>
        private void UpdateAntennaHeightMoving(
      IDocumentContext documentContext,
      List<GNSSInterval> gnssIntervals,
      double heightReading,
      bool applyToTrack,
      bool applyToAutoPoints,
      bool applyToEvents)
        {
            // All three sets use EntityIdComparer, so two instances of the same entity count as
            // one. setupsToUpdate lets the interval's own setup pass skip setups already changed.
            var setupsToUpdate = new HashSet<GNSSInstrumentSetupEntity>(EntityIdComparer.Instance);
            var intervalsToUpdate = new HashSet<GNSSInterval>(EntityIdComparer.Instance);
            // Makes the track branch run once per track even when several selected intervals
            // belong to it.
            var tracksToUpdate = new HashSet<GNSSTrack>(EntityIdComparer.Instance);

            var operations = new List<Operation>();
            foreach (var gnssInterval in gnssIntervals)
            {
                var gnssTrack = gnssInterval.Track as GNSSTrack;

                // Update the interval itself
                if (intervalsToUpdate.Contains(gnssInterval) == false && !gnssInterval.AntennaHeight.AlmostEqual(heightReading))
                {
                    // The original and the edited clone both go into the modify operation, so the
                    // original keeps the before state.
                    var newInterval = gnssInterval.CreateWritableClone();
                    newInterval.AntennaHeight = heightReading;
                    operations.Add(Operation.Factory.NewModifyOperation(
                        gnssInterval,
                        newInterval));
                    // Recording the interval here keeps the track branch, and any later selected
                    // interval, from adding a second operation for it.
                    intervalsToUpdate.Add(gnssInterval);
                }

                if (applyToTrack && tracksToUpdate.Contains(gnssTrack) == false)
                {
                    // Only intervals whose track antenna info equals the selected interval's track
                    // antenna info, by GNSSAntennaInfoComparer, are touched.
                    foreach (var interval in documentContext.QueryCache.GNSSTrackToGNSSIntervals[gnssTrack].Where(i=>GNSSAntennaInfoComparer.Instance.Equals(i.Track.AntennaInfo, gnssInterval.Track.AntennaInfo)))
                    {
                        // Example: if A (height 1.2) and B (height 1.5) are both listed under
                        // track T and heightReading is 1.5, then while processing A this loop
                        // skips A because it is already recorded and skips B because its height
                        // already matches.
                        if (intervalsToUpdate.Contains(interval) == false && !interval.AntennaHeight.AlmostEqual(heightReading))
                        {
                            var newInterval = interval.CreateWritableClone();
                            newInterval.AntennaHeight = heightReading;

                            operations.Add(
                                Operation.Factory.NewModifyOperation(
                                    interval,
                                    newInterval));

                            intervalsToUpdate.Add(interval);
                            // Setups are reached here only through a sibling interval that was
                            // itself changed, so a sibling already at heightReading leaves its
                            // setups for the per-interval pass.
                            if (applyToAutoPoints || applyToEvents)
                            {
                                var gnssInstrumentSetups = documentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[interval];
                                // The exact type check leaves out setups whose runtime type is a
                                // subclass of GNSSInstrumentSetupEntity.
                                foreach (var gnssInstrumentSetup in gnssInstrumentSetups.Where(i => i.GetType() == typeof(GNSSInstrumentSetupEntity)))
                                {
                                    // The height comparison means setups already at heightReading
                                    // get no operation from this branch.
                                    if (gnssInstrumentSetup.IsAutomatic() && applyToAutoPoints)
                                    {
                                        if (!heightReading.AlmostEqual(gnssInstrumentSetup.AntennaHeight))
                                        {
                                            var newInstrumentSetup = gnssInstrumentSetup.CreateWritableClone();
                                            newInstrumentSetup.AntennaHeight = heightReading;
                                            operations.Add(Operation.Factory.NewModifyOperation(
                                                gnssInstrumentSetup,
                                                newInstrumentSetup));
                                            setupsToUpdate.Add(gnssInstrumentSetup);
                                        }
                                    }

                                    if (gnssInstrumentSetup.IsEvent() && applyToEvents)
                                    {
                                        if (!heightReading.AlmostEqual(gnssInstrumentSetup.AntennaHeight))
                                        {
                                            var newInstrumentSetup = gnssInstrumentSetup.CreateWritableClone();
                                            newInstrumentSetup.AntennaHeight = heightReading;
                                            operations.Add(Operation.Factory.NewModifyOperation(
                                                gnssInstrumentSetup,
                                                newInstrumentSetup));
                                            setupsToUpdate.Add(gnssInstrumentSetup);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Marked after the loop, so every later interval on this track skips the whole
                    // branch.
                    tracksToUpdate.Add(gnssTrack);
                }

                // loop through the setups for this interval and update as required
                // a track can be used and its gnssintervals can have two different offset values so we need to control that we only update it once.
                if (applyToAutoPoints || applyToEvents)
                {
                    // Runs for every selected interval whether or not applyToTrack is set, and its
                    // setupsToUpdate checks skip setups the track branch already changed.
                    var gnssInstrumentSetups = documentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[gnssInterval];
                    // Unlike the track branch, this loop does not check the current height. A
                    // setup already at heightReading still gets a modify operation here.
                    foreach (var gnssInstrumentSetup in gnssInstrumentSetups.Where(i => i.GetType() == typeof(GNSSInstrumentSetupEntity)))
                    {
                        // update autopoints
                        if (gnssInstrumentSetup.IsAutomatic() && applyToAutoPoints && setupsToUpdate.Contains(gnssInstrumentSetup) == false)
                        {
                            var newInstrumentSetup = gnssInstrumentSetup.CreateWritableClone();
                            newInstrumentSetup.AntennaHeight = heightReading;
                            operations.Add(Operation.Factory.NewModifyOperation(
                                            gnssInstrumentSetup,
                                            newInstrumentSetup));
                            // Once added, the event block below also skips this setup, so a setup
                            // that is both automatic and an event gets one operation here.
                            setupsToUpdate.Add(gnssInstrumentSetup);

                        }

                        // update events
                        if (gnssInstrumentSetup.IsEvent() && applyToEvents && setupsToUpdate.Contains(gnssInstrumentSetup) == false)
                        {
                            var newInstrumentSetup = gnssInstrumentSetup.CreateWritableClone();
                            newInstrumentSetup.AntennaHeight = heightReading;
                            operations.Add(Operation.Factory.NewModifyOperation(
                                            gnssInstrumentSetup,
                                            newInstrumentSetup));
                            // Later selected intervals that share this setup will skip it.
                            setupsToUpdate.Add(gnssInstrumentSetup);
                        }
                    }
                }


            }

            // commit the changes via history
            if (operations.Any())
            {
                // Only reached when at least one change was built, for example not when every
                // height already matched, and the whole batch goes to history as a single
                // operation.
                var compositeOperation = Operation.Factory.NewCompositeOperation(operations);
                documentContext.Catalog.History.Do(compositeOperation);
            }
        }

        /// <summary>
        /// Uses the same batching pattern as the moving variant, but only instrument setups change:
        /// the direct pass covers each selected interval's setups, then the optional track pass
        /// covers setups of matching sibling intervals.
        /// </summary>
        private void UpdateAntennaHeightStatic(
            IDocumentContext documentContext,
          List<GNSSInterval> gnssIntervals,
          double heightReading,
          bool applyToTrack)
        {
            // Shared by both passes, so a setup linked to several intervals or reached again
            // through the track pass gets only one operation.
            var setupsToUpdate = new HashSet<GNSSInstrumentSetupEntity>(EntityIdComparer.Instance);
            var tracksToUpdate = new HashSet<GNSSTrack>(EntityIdComparer.Instance);

            var operations = new List<Operation>();
            foreach (var gnssInterval in gnssIntervals)
            {
                // No setup type filter here: every setup the cache links to this interval is a
                // candidate.
                var gnssInstrumentSetups = documentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[gnssInterval];
                foreach (var gnssInstrumentSetup in gnssInstrumentSetups)
                {
                    // Example: with heightReading 2.0, a setup at 2.0 is skipped, and one at 1.8
                    // is cloned, set to 2.0 and recorded so no later interval changes it again.
                    if (setupsToUpdate.Contains(gnssInstrumentSetup) == false && !gnssInstrumentSetup.AntennaHeight.AlmostEqual(heightReading))
                    {
                        var newInstrumentSetup = gnssInstrumentSetup.CreateWritableClone();
                        newInstrumentSetup.AntennaHeight = heightReading;
                        operations.Add(Operation.Factory.NewModifyOperation(
                            gnssInstrumentSetup,
                            newInstrumentSetup));

                        setupsToUpdate.Add(gnssInstrumentSetup);
                    }
                }

                // Handled after the interval's own setups, so those are already in setupsToUpdate
                // and the track pass skips them.
                var gnssTrack = gnssInterval.Track as GNSSTrack;
                if (applyToTrack && tracksToUpdate.Contains(gnssTrack) == false)
                {
                    // Same antenna-info filter as the moving variant; intervals on the track whose
                    // track antenna info differs keep their setups unchanged.
                    foreach (var interval in documentContext.QueryCache.GNSSTrackToGNSSIntervals[gnssTrack].Where(i => GNSSAntennaInfoComparer.Instance.Equals(i.Track.AntennaInfo, gnssInterval.Track.AntennaInfo)))
                    {
                        foreach (var gnssInstrumentSetup in documentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[interval])
                        {
                            if (setupsToUpdate.Contains(gnssInstrumentSetup) == false && !gnssInstrumentSetup.AntennaHeight.AlmostEqual(heightReading))
                            {
                                var newInstrumentSetup = gnssInstrumentSetup.CreateWritableClone();
                                newInstrumentSetup.AntennaHeight = heightReading;
                                operations.Add(Operation.Factory.NewModifyOperation(
                                    gnssInstrumentSetup,
                                    newInstrumentSetup));

                                setupsToUpdate.Add(gnssInstrumentSetup);
                            }
                        }
                    }

                    // Later selected intervals on the same track skip the track pass entirely.
                    tracksToUpdate.Add(gnssTrack);
                }
            }

            // commit the changes via history
            if (operations.Any())
            {
                // History receives nothing when every setup already matched heightReading.
                var compositeOperation = Operation.Factory.NewCompositeOperation(operations);
                documentContext.Catalog.History.Do(compositeOperation);
            }
        }
    }
}
