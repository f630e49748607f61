/*
 * Bulk edits for selected document items, each driven by a modal dialog. Each method reads
 * starting values from the first suitable selected item, or from adjustment defaults, and shows
 * the dialog through windowManager. On confirmation it boxes each item into a view model, writes
 * the dialog values and commits them. It then passes the resulting modify operations to the
 * document history's Do as one single or composite operation. Anything but a confirmed dialog
 * returns before any item is touched. The private helpers at the end read antenna carrier offsets
 * and height readings for GNSS tracks and intervals from the document's query cache.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Windows.Level;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Dom.Cache;
using System.Windows;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    public sealed partial class MultiEditProvider
    {
        /// <summary>Prompts a dialog for user to enter the missing timeoffset and applies the user input.</summary>
        /// <exception cref="System.ArgumentNullException">documentContext</exception>
        public void EditTimeOffset(IDocumentContext documentContext, IEnumerable<IFreeCode> freeCodes)
        {
            // Only documentContext is checked here; the history call at the end of the method
            // depends on it.
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            // One boxing context serves every free code boxed in this call.
            var boxingContext = BoxingContextFactory.CreateEntityAware();
            // ToList fixes the boxed view models, so the instances edited and committed below are
            // the ones created here.
            var freeCodesVm = freeCodes.Select((Func<IFreeCode, FreeCodeViewModel>)(e => boxingContext.Box<FreeCodeViewModel>(e))).ToList();
            // The first free code supplies the dialog's initial date and time offset; an empty
            // selection returns before any dialog is shown.
            var singleSelection = freeCodesVm.FirstOrDefault();
            if (singleSelection == null)
            {
                return;
            }

            var vm = new ChangeTimeOffsetViewModel(singleSelection.DateTime, singleSelection.TimeOffset)
            {
                DisplayName = Properties.Resources.MultiEditProvider_EditTimeOffset
            };

            // The result is a nullable bool, so a cancelled dialog and a null result both leave
            // every free code unchanged.
            var result = windowManager.ShowRadWindow(vm, global::Alrinor.Sprout.ComponentModel.DialogStyle.Modal, null, true);
            if (result != true)
            {
                return;
            }

            var operations = new List<Operation>();
            var updatedFreeCode = new List<FreeCodeViewModel>();

            // Every selected free code receives the same offset, whatever its previous value.
            foreach (var viewModel in freeCodesVm)
            {
                viewModel.TimeOffset = vm.TimeOffset;
                updatedFreeCode.Add(viewModel);
            }

            // Each view model is committed before its modify operation is built, and AddIfNotNull
            // drops any null operation.
            foreach (var e in updatedFreeCode)
            {
                e.Commit();
                operations.AddIfNotNull(Operation.Factory.NewModifyOperation(e));
            }

            documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        /// <summary>Prompts a dialog for user to enter the missing tps setup quality and applies the user input.</summary>
        public void EditTpsSetupQuality(IDocumentContext documentContext, IEnumerable<ITPSInstrumentSetup> setups)
        {
            // The selection is materialized once, because it is searched several times and then
            // iterated.
            var setupsList = setups.ToList();

            // A null documentContext or missing settings gives null defaults, so the fallbacks
            // below end at NaN.
            var defaults = documentContext?.AdjustmentSettings?.Current;

            // Take the value of the first if mixed values
            var tpsVmSetup = setupsList.FirstOrDefault(e => e is TPSInstrumentSetupViewModel);
            // The first selected item that is a TPSInstrumentSetupViewModel wins; with none, the
            // settings value is used, else NaN. For example, a selection with no such view model
            // and a setup height error of 0.001 in the settings opens the dialog with 0.001.
            var heightError = tpsVmSetup?.CenteringHeightAccuracy ?? defaults?.TPSInstrumentSetupHeightError ?? double.NaN;

            // This search and the two below repeat the same predicate, so they return the same
            // element as tpsVmSetup, or null for all of them.
            var tpsVmSetup1 = setupsList.FirstOrDefault(e => e is TPSInstrumentSetupViewModel);
            var positionError = tpsVmSetup1?.CenteringPositionAccuracy ?? defaults?.TPSInstrumentSetupCentringError ?? double.NaN;

            var tpsSetup = setupsList.FirstOrDefault(e => e is TPSInstrumentSetupViewModel);
            var horizontalAngleAccuracy = tpsSetup?.InstrumentInfo?.HorizontalAngleAccuracy ?? defaults?.AbsoluteStandardDeviationDirection ?? double.NaN;

            var tpsSetup1 = setupsList.FirstOrDefault(e => e is TPSInstrumentSetupViewModel);
            var verticalAngleAccuracy = tpsSetup1?.InstrumentInfo?.VerticalAngleAccuracy ?? defaults?.AbsoluteStandardDeviationZenithAngle ?? double.NaN;

            var vm = new ChangeTpsSetupQualityViewModel
            {
                CenteringHeightAccuracy = heightError,
                CenteringPositionAccuracy = positionError,
            };

            // The angle accuracies are only filled and shown when a setup view model was found;
            // otherwise HasInstrumentInfo keeps its initial value.
            if (tpsSetup != null && tpsSetup1 != null)
            {
                vm.HasInstrumentInfo = true;
                vm.HorizontalAngleAccuracy = horizontalAngleAccuracy;
                vm.VerticalAngleAccuracy = verticalAngleAccuracy;
            }

            var result = windowManager.ShowRadWindow(vm, global::Alrinor.Sprout.ComponentModel.DialogStyle.Modal, null, true);
            if (result != true)
            {
                return;
            }

            var operations = new List<Operation>();
            foreach (var setup in setupsList)
            {
                // Each setup is boxed here without a shared boxing context, unlike the other
                // edits.
                var viewModel = SproutDomainViewModel.TryBox<TPSInstrumentSetupViewModel>(setup);
                viewModel.CenteringHeightAccuracy = vm.CenteringHeightAccuracy;
                viewModel.CenteringPositionAccuracy = vm.CenteringPositionAccuracy;
                // Angle accuracies are written only when the dialog offered them and this setup
                // has instrument info; the centering values go to every setup.
                if (vm.HasInstrumentInfo && viewModel.InstrumentInfo != null)
                {
                    viewModel.InstrumentInfo.HorizontalAngleAccuracy = vm.HorizontalAngleAccuracy;
                    viewModel.InstrumentInfo.VerticalAngleAccuracy = vm.VerticalAngleAccuracy;
                }

                viewModel.Commit();
                var modifyOperation = Operation.Factory.NewModifyOperation(viewModel);
                if (modifyOperation != null)
                {
                    operations.Add(modifyOperation);
                }
            }

            // NewCompositeOperation is used even for a single operation, and history is updated
            // only when an operation exists and a context was given.
            var compositeOperation = Operation.Factory.NewCompositeOperation(operations);
            if (compositeOperation != null && documentContext != null)
            {
                documentContext.Catalog.History.Do(compositeOperation);
            }
        }

        /// <summary>
        /// Prompts a dialog for user to enter the missing TPS measurement quality and applies the user input.
        /// </summary>
        public void EditTpsMeasurementQuality(IDocumentContext documentContext, IEnumerable<ITPSInstrumentMeasurement> selectedItems)
        {
            // Materialized once so the four searches and the update loop see the same items.
            var observations = selectedItems.ToList();

            var vm = new ChangeTpsMeasurementQualityViewModel();

            // As with setups, these four searches share one predicate and return the same
            // measurement, or null when no element is a TPSInstrumentMeasurementViewModel.
            var tpsInstrumentMeasurement = observations.FirstOrDefault(e => e is TPSInstrumentMeasurementViewModel);
            var heightError = tpsInstrumentMeasurement?.TargetCenteringHeightAccuracy ?? double.NaN;

            var tpsInstrumentMeasurement1 = observations.FirstOrDefault(e => e is TPSInstrumentMeasurementViewModel);
            var positionError = tpsInstrumentMeasurement1?.TargetCenteringPositionAccuracy ?? double.NaN;

            var tpsInstrumentMeasurement2 = observations.FirstOrDefault(e => e is TPSInstrumentMeasurementViewModel);
            var relError = tpsInstrumentMeasurement2?.RelDistanceAccuracy ?? double.NaN;

            var tpsInstrumentMeasurement3 = observations.FirstOrDefault(e => e is TPSInstrumentMeasurementViewModel);
            var absError = tpsInstrumentMeasurement3?.AbsDistanceAccuracy ?? double.NaN;

            // NaN, from no matching item or an unset value, is replaced by the dialog's own
            // DefaultAdjustmentSettings rather than the document's settings. For example, a
            // selection with no measurement view model opens with all four default values.
            if (double.IsNaN(heightError))
            {
                heightError = vm.DefaultAdjustmentSettings.TPSTargetHeightError;
            }

            if (double.IsNaN(positionError))
            {
                positionError = vm.DefaultAdjustmentSettings.TPSTargetCentringError;
            }

            if (double.IsNaN(absError))
            {
                absError = vm.DefaultAdjustmentSettings.AbsoluteStandardDeviationDistance;
            }

            if (double.IsNaN(relError))
            {
                relError = vm.DefaultAdjustmentSettings.RelativeStandardDeviationDistance;
            }

            vm.TargetCenteringHeightAccuracy = heightError;
            vm.TargetCenteringPositionAccuracy = positionError;
            vm.AbsDistanceAccuracy = absError;
            vm.RelDistanceAccuracy = relError;

            var result = windowManager.ShowRadWindow(vm, global::Alrinor.Sprout.ComponentModel.DialogStyle.Modal, null, true);
            if (result != true)
            {
                return;
            }

            var operations = new List<Operation>();
            // A default boxing context is shared by all measurements boxed in this call.
            var boxingContext = BoxingContextFactory.CreateDefault();
            var updatedMeasurements = new List<TPSInstrumentMeasurementViewModel>();

            // All values are written first and commits follow in a second pass, so no measurement
            // is committed until every one has been boxed and updated.
            foreach (var source in observations)
            {
                var viewModel = SproutDomainViewModel.TryBox<TPSInstrumentMeasurementViewModel>(source, boxingContext);
                viewModel.TargetCenteringHeightAccuracy = vm.TargetCenteringHeightAccuracy;
                viewModel.TargetCenteringPositionAccuracy = vm.TargetCenteringPositionAccuracy;

                viewModel.AbsDistanceAccuracy = vm.AbsDistanceAccuracy;
                viewModel.RelDistanceAccuracy = vm.RelDistanceAccuracy;
                updatedMeasurements.Add(viewModel);
            }

            foreach (var viewModel in updatedMeasurements)
            {
                viewModel.Commit();
                operations.AddIfNotNull(Operation.Factory.NewModifyOperation(viewModel));
            }

            documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        /// <summary>
        /// Prompts a dialog for user to enter a new Antennaheight and changes all selected Antennaheights accordingly
        /// </summary>
        internal void ChangeAntennaHeight(IDocumentContext documentContext, IEnumerable<ITechnicalPoint> technicalPoints)
        {
            // Only technical points with GNSS PPP measurement info take part; the rest are
            // ignored, including in the update loop.
            var trackPoints = technicalPoints.Where(e => e.GNSSPppMeasurementInfo != null).ToList();

            // These are the dialog values when no point qualifies: a zero reading, a zero carrier
            // offset, and a NaN offset that hides the offset field.
            var antennaHeightReading = 0.0;
            var carrierOffset = 0.0;
            var antennaHeightOffset = double.NaN;

            if (trackPoints.Count > 0)
            {
                var meas = trackPoints.FirstOrDefault(e => e.GNSSPppMeasurementInfo != null)?.GNSSPppMeasurementInfo;
                if (meas != null)
                {
                    carrierOffset = meas.AntennaCarrierOffset;
                    // The offset field shows only for a single point that is not tilt compensated
                    // and has a known offset; a multi-selection passes NaN, which hides it.
                    antennaHeightOffset = trackPoints.Count > 1 || meas.IsTiltCompensated || double.IsNaN(meas.AntennaHeightOffset) ? double.NaN : meas.AntennaHeightOffset;
                    // The reading excludes the offset when one applies. For example, an antenna
                    // height of 1.80 with offset 0.10 and no tilt compensation shows 1.70; a
                    // tilt-compensated point shows 1.80.
                    antennaHeightReading = meas.IsTiltCompensated || double.IsNaN(meas.AntennaHeightOffset) ? meas.AntennaHeight : meas.AntennaHeight - meas.AntennaHeightOffset;
                }
            }

            var vm = new EditAntennaHeightViewModel
            {
                DisplayName = Properties.Resources.MultiEditProvider_Edit_Antenna_Height,
                HeightReading = antennaHeightReading,
                AntennaHeightOffset = antennaHeightOffset,
                IsAntennaHeightOffsetVisible = !double.IsNaN(antennaHeightOffset),
                CarrierOffset = carrierOffset,
                ShowApplyToTrack = false,
                ShowApplyToAutoPoints = false,
                ShowApplyToEvents = false
            };

            var result = windowManager.ShowRadWindow(vm, global::Alrinor.Sprout.ComponentModel.DialogStyle.Modal, null, true);
            if (result != true)
            {
                return;
            }

            var boxingContext = BoxingContextFactory.CreateEntityAware();
            var updatedTechPoints = new List<TechnicalPointViewModel>();

            foreach (var techPoint in trackPoints)
            {
                TechnicalPointViewModel tp = SproutDomainViewModel.TryBox<TechnicalPointViewModel>(techPoint, boxingContext);
                var meas = tp.GNSSPppMeasurementInfo;
                if (meas == null)
                {
                    continue;
                }

                // This reverses the split above: tilt-compensated points or points with NaN offset
                // take the reading as is. Others add the dialog offset, or their own offset when
                // the dialog offset is NaN. For example, entering 1.70 for two points with offsets
                // 0.10 and 0.05 gives 1.80 and 1.75.
                meas.AntennaHeight = meas.IsTiltCompensated || double.IsNaN(meas.AntennaHeightOffset) ? vm.HeightReading : vm.HeightReading + (double.IsNaN(vm.AntennaHeightOffset) ? meas.AntennaHeightOffset : vm.AntennaHeightOffset);
                meas.AntennaCarrierOffset = vm.CarrierOffset;
                updatedTechPoints.Add(tp);
            }

            var operations = new List<Operation>();

            foreach (TechnicalPointViewModel e in updatedTechPoints)
            {
                e.Commit();
                operations.AddIfNotNull(Operation.Factory.NewModifyOperation(e));
            }

            var singleorcomposite = Operation.Factory.NewSingleOrCompositeOperation(operations);
            // Feedback is suppressed only when more than one point was modified.
            singleorcomposite.SuppressFeedback = operations.Count > 1;
            documentContext.Catalog.History.Do(singleorcomposite);
        }

        /// <summary>
        /// Prompts a dialog for user to enter a Targetcode and changes all Targetcodes accordingly
        /// </summary>
        internal void EditLevelMeasurementTargetCode<TEntity, TViewModel>(IDocumentContext documentContext, IEnumerable<IObjectReference> objectReferences)
            where TEntity : ApplicationEntity
            where TViewModel : ApplicationEntityViewModel
        {
            // Null input returns silently instead of throwing.
            if (documentContext == null || objectReferences == null)
            {
                return;
            }

            var boxingContext = BoxingContextFactory.CreateEntityAware();

            // Find roots/parents
            EntityDictionary<TEntity, TViewModel> trackDictionary = new EntityDictionary<TEntity, TViewModel>();
            List<IAbstractPointViewModel> allAbstractPoints = new List<IAbstractPointViewModel>();
            foreach (var objectReference in objectReferences)
            {
                // References are skipped unless the root is a TEntity and the leaf is an
                // ILevelMeasurement.
                if (objectReference == null || !typeof(TEntity).IsAssignableFrom(objectReference.RootType) || !typeof(ILevelMeasurement).IsAssignableFrom(objectReference.LeafType))
                {
                    continue; // Skip impossible combinations that should never occur
                }

                var root = documentContext.Resolver.FindRoot<TEntity>(objectReference);
                if (root == null)
                {
                    continue;
                }

                // GetOrAdd boxes a root only on its first reference.
                var rootViewModel = trackDictionary.GetOrAdd(root, _ => SproutDomainViewModel.TryBox<TViewModel>(root, boxingContext));

                // Load leaf
                var leaf = objectReference.GetLeaf<ILevelMeasurement>(rootViewModel);
                if (leaf != null)
                {
                    allAbstractPoints.AddIfNotNull(leaf.TargetAbstractPoint() as IAbstractPointViewModel);
                }
            }

            // Update abstract points
            var updatedList = UpdateAbstractPoints(allAbstractPoints);
            // When UpdateAbstractPoints yields no items, nothing is committed or recorded.
            if (updatedList.Count() == 0)
            {
                return;
            }

            var operations = new List<Operation>();

            // Execute command
            foreach (var item in trackDictionary.Values)
            {
                item.Commit();
                operations.AddIfNotNull(Operation.Factory.NewModifyOperation(item));
            }

            documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        private static double GetAntennaCarrierOffset(object documentContext, object track)
        {
            // Both parameters are typed object and cast here, so arguments of another type throw
            // InvalidCastException.
            var trackviewmodel = (IGNSSTrack)track;
            var doc = (IDocumentContext)documentContext;
            // Only the track's first interval is used; a track without intervals passes null,
            // which yields NaN below.
            var interval = doc.QueryCache.GNSSTrackToGNSSIntervals[trackviewmodel].FirstOrDefault();
            return GetIntervalCarrierOffset(documentContext, interval);
        }

        private static double GetIntervalCarrierOffset(object documentContext, object intreval)
        {
            if (intreval == null)
            {
                return double.NaN;
            }

            // Intervals that are not static take their offset from interpolation rather than from
            // a setup.
            if (((IGNSSInterval)intreval).OccupationKind != OccupationKind.Static)
            {
                return GetInterpolatedCarrierOffset(intreval);
            }

            double? setupHeight = null;

            // For a static interval the offset comes from its single instrument setup. With no
            // setup the result is 0 through GetValueOrDefault, and more than one setup makes
            // SingleOrDefault throw InvalidOperationException.
            var setUps = ((IDocumentContext)documentContext).QueryCache.GNSSIntervalToGNSSInstrumentSetups[(IGNSSInterval)intreval];

            if (setUps != null)
            {
                var setup = setUps.SingleOrDefault();
                if (setup != null)
                {
                    setupHeight = setup.AntennaCarrierOffset;
                }
            }

            return setupHeight.GetValueOrDefault();
        }

        private static double GetAntennaHeightReading(object documentContext, object track)
        {
            var trackviewmodel = (IGNSSTrack)track;
            // First, unlike the FirstOrDefault in GetAntennaCarrierOffset, throws
            // InvalidOperationException when the track has no intervals.
            var interval = ((IDocumentContext)documentContext).QueryCache.GNSSTrackToGNSSIntervals[trackviewmodel].First();
            return GetIntervalAntennaHeightReading(documentContext, interval);
        }
    }
}
