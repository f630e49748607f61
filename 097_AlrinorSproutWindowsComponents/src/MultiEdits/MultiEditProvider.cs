/*
 * Lets the user edit antenna type, antenna carrier offset and antenna height for several selected
 * GNSS intervals, tracks or baselines at once, through one modal dialog per edit. Each public
 * method works in the same order. It gathers current values, boxing domain objects into view
 * models through a boxing context, and seeds a dialog view model from the first item. It shows the
 * dialog through the shared window manager and stops unless the result is true. It then clones or
 * edits the affected entities and records the changes in the document history. Callers reach the
 * class only through the lazily created Instance.
 */
namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Caliburn.Micro;

    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Windows.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Windows.Components.Contracts;

    /// <summary>
    /// Represents the multiple edits provider.
    /// </summary>
    public sealed partial class MultiEditProvider
    {
        /// <summary>
        /// The window manager.
        /// </summary>
        private readonly ISproutWindowManager windowManager;

        /// <summary>
        /// The single instance of this class.
        /// </summary>
        private static readonly Lazy<MultiEditProvider> InstanceField;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiEditProvider"/> class.
        /// </summary>
        /// <param name="sproutWindowManager">
        /// The sprout window manager.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Throws when argument sproutWindowManager is null.
        /// </exception>
        internal MultiEditProvider(ISproutWindowManager sproutWindowManager)
        {
            // A null window manager is rejected at once with ArgumentNullException, so every
            // dialog call later can rely on the field being set.
            this.windowManager = sproutWindowManager ?? throw new ArgumentNullException("sproutWindowManager");
        }

        /// <summary>
        /// Gets the single instance of <see cref="MultiEditProvider"/> class.
        /// </summary>
        public static MultiEditProvider Instance
        {
            // The first read forces the Lazy to build the shared instance; every later read
            // returns that same object.
            get { return InstanceField.Value; }
        }

        /// <summary>
        /// The change antenna.
        /// </summary>
        /// <param name="documentContext">
        /// The document Context.
        /// </param>
        /// <param name="intervals">
        /// The intervals.
        /// </param>
        public void ChangeAntenna(
            IDocumentContext documentContext, IEnumerable<GNSSInterval> intervals)
        {
            // One boxing context serves every TryBox call in this method, so all antenna view
            // models in the list come from the same context.
            var boxingContext = BoxingContextFactory.CreateDefault();
            var antennaInfoComparer = GNSSAntennaInfoComparer.Instance;
            // Because the set uses the antenna comparer, an antenna found both on a selected
            // interval and among the document's antennas appears only once in the dialog list.
            var items = new HashSet<IGNSSAntennaInfo>(antennaInfoComparer);
            // The input is materialized once because it is read again by the loop, by First() for
            // the dialog defaults and by the apply loop.
            var gnssIntervals =
                intervals as IList<GNSSInterval> ?? intervals.ToList();
            foreach (var antennaInfo in gnssIntervals.Select(
                x => x.Track.AntennaInfo)
                .Select(y => SproutDomainViewModel.TryBox<IGNSSAntennaInfo>(y, boxingContext)))
            {
                // HashSet.Add silently ignores an antenna the comparer already holds.
                items.Add(antennaInfo);
            }

            items.AddRange(GetAntennaInfos(documentContext, boxingContext));
            // The selection and carrier offset come from the first interval only. An empty
            // interval list makes First() throw, so callers must pass at least one interval.
            var viewModel = new EditAntennaViewModel
                                {
                                    AvailableAntennas = items
                                        .OrderBy(x => x.GetDisplayIGSName(), NaturalStringComparer.DefaultInstance),
                                    SelectedAntenna =
                                        items.First(x => antennaInfoComparer.Equals(x, gnssIntervals.First().Track.AntennaInfo)),
                                    CarrierOffset = GetAntennaCarrierOffset(
                                        documentContext, gnssIntervals.First())
                                };
            var dialogResult = this.windowManager
                .ShowRadWindow(viewModel);
            // ShowRadWindow returns a nullable bool, so both false and null (closed without a
            // choice) leave the document unchanged.
            if (dialogResult != true)
            {
                return;
            }

            var operations = new List<Operation>();
            // These sets compare by entity id, so a track, interval or setup reached through
            // several selected intervals is modified at most once.
            var handledIntervals = new HashSet<GNSSInterval>(EntityIdComparer.Instance);
            var handledSetups = new HashSet<GNSSInstrumentSetupEntity>(EntityIdComparer.Instance);
            var handledTracks = new HashSet<GNSSTrack>(EntityIdComparer.Instance);
            foreach (var interval in gnssIntervals)
            {
                var track = interval.Track as GNSSTrack;
                // Intervals whose track is not a GNSSTrack are skipped. So is a track already
                // processed for an earlier interval, so its other intervals are not revisited.
                if (track == null || handledTracks.Contains(track))
                {
                    continue;
                }

                if (!antennaInfoComparer.Equals(track.AntennaInfo, viewModel.SelectedAntenna))
                {
                    var writableTrack = track.CreateWritableClone();
                    // The track receives the domain object behind the selected antenna view model;
                    // if the selection is not a GNSSAntennaInfoViewModel, the ?. yields null and
                    // null is assigned.
                    writableTrack.AntennaInfo = (IGNSSAntennaInfo)
                                                (viewModel.SelectedAntenna as GNSSAntennaInfoViewModel)?.BoxedObject;
                    operations.Add(
                        Operation.Factory.NewModifyOperation(track, writableTrack));
                    // A track is marked here only when its antenna changed. A track whose antenna
                    // already matched stays unmarked, so the offset test below still runs for it.
                    handledTracks.Add(track);
                }

                // The offset test uses this interval, but a difference updates every interval of
                // the whole track. For example, selecting one interval of a three-interval track
                // with offset 0.05 when the dialog says 0.07 changes all three.
                if (!MathPrecision.AlmostEqual(GetAntennaCarrierOffset(documentContext, interval), viewModel.CarrierOffset))
                {
                    foreach (var i in documentContext.QueryCache.GNSSTrackToGNSSIntervals[track])
                    {
                        if (!handledIntervals.Contains(i))
                        {
                            // Dynamic intervals keep their own offset, but their instrument setups
                            // below are still updated.
                            if (i.OccupationKind != OccupationKind.Dynamic)
                            {
                                var writableInterval = i.CreateWritableClone();
                                writableInterval.AntennaCarrierOffset = viewModel.CarrierOffset;
                                operations.Add(Operation.Factory.NewModifyOperation(i, writableInterval));
                                handledIntervals.Add(i);
                            }
                        }

                        // Setups are changed only when their offset differs from the dialog value
                        // beyond MathPrecision tolerance, and only once across all intervals.
                        foreach (var setup in documentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[i])
                        {
                            if (!handledSetups.Contains(setup) && !MathPrecision.AlmostEqual(
                                    viewModel.CarrierOffset, setup.AntennaCarrierOffset))
                            {
                                var writableSetup = setup.CreateWritableClone();
                                writableSetup.AntennaCarrierOffset = viewModel.CarrierOffset;
                                operations.Add(Operation.Factory.NewModifyOperation(
                                                   setup,
                                                   writableSetup));
                                handledSetups.Add(setup);
                            }
                        }
                    }

                    // After the offset pass the track is marked, so later intervals of the same
                    // track are skipped by the check at the top of the loop.
                    handledTracks.Add(track);
                }
            }

            // All collected changes go into the history as one composite operation. If nothing
            // differed, no history entry is made.
            if (operations.Any())
            {
                documentContext.Catalog.History.Do(Operation.Factory.NewCompositeOperation(operations));
            }
        }

        /// <summary>
        /// The change antenna.
        /// </summary>
        /// <param name="documentContext">
        /// The document context.
        /// </param>
        /// <param name="tracks">
        /// The tracks.
        /// </param>
        public void ChangeAntenna(
            IDocumentContext documentContext, IEnumerable<GNSSTrack> tracks)
        {
            var boxingContext = BoxingContextFactory.CreateDefault();
            var antennaInfoComparer = GNSSAntennaInfoComparer.Instance;
            var items = new HashSet<IGNSSAntennaInfo>(antennaInfoComparer);
            var domainTracks =
                tracks as IList<GNSSTrack> ?? tracks.ToList();

            foreach (var track in domainTracks)
            {
                // AddIfNotNull drops tracks whose antenna info cannot be boxed, so such tracks add
                // nothing to the list.
                items.AddIfNotNull(SproutDomainViewModel.TryBox<IGNSSAntennaInfo>(track.AntennaInfo, boxingContext));
            }

            items.AddRange(GetAntennaInfos(documentContext, boxingContext));
            var viewModel = new EditAntennaViewModel
                                {
                                    AvailableAntennas =
                                        items.OrderBy(x => x.GetDisplayIGSName(), NaturalStringComparer.DefaultInstance)
                                };
            // The preselected antenna comes from the first track that has one. If no track has an
            // antenna, SelectedAntenna is left unset.
            var antennaInfo =
                domainTracks.FirstOrDefault(x => x.AntennaInfo != null)?.AntennaInfo;
            if (antennaInfo != null)
            {
                viewModel.SelectedAntenna = items.First(x => antennaInfoComparer.Equals(x, antennaInfo));
            }

            // The offset default comes from the first track, so an empty track list makes First()
            // throw.
            viewModel.CarrierOffset = GetAntennaCarrierOffset(documentContext, domainTracks.First());
            var dialogResult = this.windowManager
                .ShowRadWindow(viewModel);
            if (dialogResult != true)
            {
                return;
            }

            var operations = new List<Operation>();
            var handledIntervals = new HashSet<GNSSInterval>(EntityIdComparer.Instance);
            var handledSetups = new HashSet<GNSSInstrumentSetupEntity>(EntityIdComparer.Instance);
            // Unlike the interval overload, there is no handled-track set here, and every track in
            // the list is visited.
            foreach (var track in domainTracks)
            {
                //// Change the antenna in track
                if (!antennaInfoComparer.Equals(track.AntennaInfo, viewModel.SelectedAntenna))
                {
                    var writableTrack = track.CreateWritableClone();
                    writableTrack.AntennaInfo = (IGNSSAntennaInfo)
                                                (viewModel.SelectedAntenna as GNSSAntennaInfoViewModel)?.BoxedObject;
                    operations.Add(
                        Operation.Factory.NewModifyOperation(track, writableTrack));
                }

                //// Change the antenna carrier offset in intervals and setups
                foreach (var interval in documentContext.QueryCache.GNSSTrackToGNSSIntervals[track])
                {
                    // For a non-dynamic interval that was already handled or already matches the
                    // offset, continue also skips its setups. A dynamic interval always goes on to
                    // its setups.
                    if (interval.OccupationKind != OccupationKind.Dynamic)
                    {
                        if (handledIntervals.Contains(interval) || MathPrecision.AlmostEqual(
                                viewModel.CarrierOffset, interval.AntennaCarrierOffset))
                        {
                            continue;
                        }

                        var writableInterval = interval.CreateWritableClone();
                        writableInterval.AntennaCarrierOffset = viewModel.CarrierOffset;
                        operations.Add(
                            Operation.Factory.NewModifyOperation(
                                interval, writableInterval));
                        handledIntervals.Add(interval);
                    }

                    // Setups shared by several intervals or tracks are cloned once, guarded by
                    // handledSetups and the tolerance comparison.
                    foreach (var setup in documentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[interval])
                    {
                        if (!handledSetups.Contains(setup)
                            && !MathPrecision.AlmostEqual(viewModel.CarrierOffset, setup.AntennaCarrierOffset))
                        {
                            var writableSetup = setup.CreateWritableClone();
                            writableSetup.AntennaCarrierOffset = viewModel.CarrierOffset;
                            operations.Add(
                                Operation.Factory.NewModifyOperation(
                                    setup, writableSetup));
                            handledSetups.Add(setup);
                        }
                    }
                }
            }

            if (operations.Any())
            {
                documentContext.Catalog.History.Do(Operation.Factory.NewCompositeOperation(operations));
            }
        }

        /// <summary>
        /// Change the antenna.
        /// </summary>
        /// <param name="documentContext">
        /// The Document Context.
        /// </param>
        /// <param name="selectedItems">
        /// The selected items.
        /// </param>
        public void ChangeAntennaHeight(IDocumentContext documentContext, IEnumerable<GNSSBaseline> selectedItems)
        {
            var baselines = selectedItems.ToList();
            // Each baseline contributes its target instrument setup; baselines without one are
            // dropped, and Distinct removes repeats so several baselines on one setup count once.
            var instrumentSettings =
                baselines.Select(x => MeasurementExtensions.TargetGNSSInstrumentSetup(x))
                    .WhereNotNull()
                    .Distinct()
                    .ToList();
            // With no setup found, the dialog opens with reading 0, carrier offset 0 and a NaN
            // height offset, which hides the offset field.
            double antennaHeightReading = 0d;
            double antennaCarrierOffset = 0d;
            double antennaHeightOffset = double.NaN;
            if (instrumentSettings.Count > 0)
            {
                // Nulls were already removed, so this is simply the first setup; it alone seeds
                // the dialog values.
                var oldestIs = instrumentSettings.FirstOrDefault(x => x != null);
                if (oldestIs != null)
                {
                    antennaCarrierOffset = oldestIs.AntennaCarrierOffset;
                    // The offset is shown only for exactly one setup that is not tilt compensated
                    // and has a numeric offset; any other case gives NaN and hides the field.
                    antennaHeightOffset =
                        instrumentSettings.Count > 1 || oldestIs.IsTiltCompensated
                                                     || double.IsNaN(oldestIs.AntennaHeightOffset)
                            ? double.NaN
                            : oldestIs.AntennaHeightOffset;
                    // The reading shown excludes the offset. For example, height 1.60 with offset
                    // 0.10 shows 1.50. Tilt-compensated setups, or a NaN offset, show the raw
                    // height.
                    antennaHeightReading = oldestIs.IsTiltCompensated
                                           || double.IsNaN(oldestIs.AntennaHeightOffset)
                                               ? oldestIs.AntennaHeight
                                               : oldestIs.AntennaHeight - oldestIs.AntennaHeightOffset;
                }
            }

            // Baselines offer none of the apply-to options, so all three are hidden.
            var viewModel = new EditAntennaHeightViewModel
                                {
                                    DisplayName = Properties.Resources.MultiEditProvider_Edit_Antenna_Height,
                                    HeightReading = antennaHeightReading,
                                    AntennaHeightOffset = antennaHeightOffset,
                                    IsAntennaHeightOffsetVisible = !double.IsNaN(antennaHeightOffset),
                                    CarrierOffset = antennaCarrierOffset,
                                    ShowApplyToTrack = false,
                                    ShowApplyToAutoPoints = false,
                                    ShowApplyToEvents = false
            };

            bool? dialogResult = this.windowManager
                .ShowRadWindow(viewModel);
            if (dialogResult != true)
            {
                return;
            }

            // Boxing happens only after confirmation, so a cancelled dialog creates no view
            // models.
            var boxingContext = BoxingContextFactory.CreateDefault();
            var operations = new List<Operation>();
            var boxedBaselines =
                new List<GNSSBaselineViewModel>();
            foreach (var baseline in baselines)
            {
                var boxedBaseline = SproutDomainViewModel.TryBox<GNSSBaselineViewModel>(baseline, boxingContext);
                // The setup is taken from the boxed baseline, so the height is written into
                // view-model state that becomes real only at Commit below.
                var instrumentSetup = MeasurementExtensions.TargetGNSSInstrumentSetup(boxedBaseline);
                if (instrumentSetup != null)
                {
                    // Tilt-compensated setups, or a NaN offset, take the reading as is. Otherwise
                    // the reading is added to the dialog offset when shown, else to the setup's
                    // own offset. For example, reading 1.50 with the offset field hidden and a
                    // setup offset of 0.12 gives 1.62.
                    instrumentSetup.AntennaHeight = instrumentSetup.IsTiltCompensated
                                                    || double.IsNaN(instrumentSetup.AntennaHeightOffset)
                                                        ? viewModel.HeightReading
                                                        : viewModel.HeightReading
                                                          + (double.IsNaN(
                                                              viewModel.AntennaHeightOffset)
                                                                 ? instrumentSetup.AntennaHeightOffset
                                                                 : viewModel.AntennaHeightOffset);
                    // Only baselines that have a target setup are committed and turned into
                    // operations.
                    boxedBaselines.Add(boxedBaseline);
                }
            }

            foreach (var baseline in boxedBaselines)
            {
                // Commit must come before NewModifyOperation so the operation is built from the
                // edited values; AddIfNotNull drops baselines that yield no operation.
                baseline.Commit();
                operations.AddIfNotNull(Operation.Factory.NewModifyOperation(baseline));
            }

            // NewSingleOrCompositeOperation records either one operation or a composite, depending
            // on how many were collected.
            documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));

        }

        /// <summary>
        /// Change the antenna height.
        /// </summary>
        /// <param name="documentContext">
        /// The document context.
        /// </param>
        /// <param name="tracks">
        /// The tracks.
        /// </param>
        public void ChangeAntennaHeight(IDocumentContext documentContext, IEnumerable<GNSSTrack> tracks)
        {
            var viewModel = new EditAntennaHeightViewModel();
            var domainTracks = tracks as IList<GNSSTrack> ?? tracks.ToList();
            // The track kind is worked out from the first track and its intervals only, and every
            // selected track is then updated under that kind. An empty list makes First() throw.
            var trackKind = GNSSTrackExtensions.TrackKind(
                domainTracks.First(),
                documentContext.QueryCache.GNSSTrackToGNSSIntervals[domainTracks.First()]);
            // The reading and carrier offset shown in the dialog come from the first track only.
            viewModel.HeightReading =
                GetAntennaHeightReading(documentContext, domainTracks.First());
            viewModel.CarrierOffset = GetAntennaCarrierOffset(documentContext, domainTracks.First());
            viewModel.ShowApplyToTrack = false;
            // Static setups show no apply-to options, and IsStaticInterval tells the dialog it is
            // editing a static interval.
            if (trackKind == GNSSTrackKind.StaticSetup)
            {
                viewModel.IsStaticInterval = true;
                viewModel.ShowApplyToAutoPoints = false;
                viewModel.ShowApplyToEvents = false;
            }

            if (trackKind == GNSSTrackKind.KinematicRun)
            {
                // Each call overwrites both out flags, so after the loop they hold the result for
                // the track where the loop stopped. The loop stops at the first track having both,
                // or else at the last track.
                bool anyAutoPoints = false;
                bool anyAutoEvents = false;
                foreach (var track in domainTracks)
                {
                    HasAutoPointsOrEvents(documentContext, track, out anyAutoPoints, out anyAutoEvents);
                    if (anyAutoPoints && anyAutoEvents)
                    {
                        break;
                    }
                }

                viewModel.ShowApplyToAutoPoints = anyAutoPoints;
                viewModel.ShowApplyToEvents = anyAutoEvents;
            }

            var dialogResult = this.windowManager
                .ShowRadWindow(viewModel);
            if (dialogResult != true)
            {
                return;
            }

            // Track kinds other than static setup and kinematic run show the dialog but apply
            // nothing.
            switch (trackKind)
            {
                case GNSSTrackKind.StaticSetup:
                    // Only the height reading is passed on for static tracks.
                    UpdateAntennaHeightStatic(documentContext, domainTracks, viewModel.HeightReading);
                    break;
                case GNSSTrackKind.KinematicRun:
                    // An apply option counts only if its checkbox was shown, so a value left on a
                    // hidden option has no effect.
                    UpdateAntennaHeightMoving(
                        documentContext,
                        domainTracks,
                        viewModel.HeightReading,
                        viewModel.ShowApplyToAutoPoints && viewModel.ApplyToAutoPoints,
                        viewModel.ShowApplyToEvents && viewModel.ApplyToEvents);
                    break;
            }
        }
    }
}
