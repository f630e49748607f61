/*
 * Bulk edits for a selection: antenna height on GNSS intervals, atmospheric PPM on TPS
 * measurements, and the code assigned to abstract points, features and free codes. Most methods
 * seed a dialog view model from the first or common item and show it modally through
 * windowManager.ShowRadWindow, returning unless the result is true. They then box the entities
 * into view models within one entity-aware boxing context, change and commit them, and record one
 * single-or-composite operation in the catalog history so the whole edit undoes as one step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.ViewModels;

using IDocumentContext = Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
	public sealed partial class MultiEditProvider
	{
		/// <summary>
		/// Builds the antenna height dialog from the first interval, then hands the confirmed
		/// values to the static or moving update helper.
		/// </summary>
		public void ChangeAntennaHeight(IDocumentContext documentContext, IEnumerable<GNSSInterval> intervals)
		{
			// Reuses the caller's list when it already is one; an empty sequence makes the First()
			// calls below throw.
			var targetIntervals = intervals as List<GNSSInterval> ?? intervals.ToList();
			// Static or moving, height reading and carrier offset all come from the first interval
			// only. The track option is offered if any interval has a track.
			var editViewModel = new EditAntennaHeightViewModel
			{
				IsStaticInterval = targetIntervals.First().OccupationKind == OccupationKind.Static,
				HeightReading = GetIntervalAntennaHeightReading(documentContext, targetIntervals.First()),
				CarrierOffset = GetIntervalCarrierOffset(documentContext, targetIntervals.First()),
				ShowApplyToTrack = targetIntervals.Any(interval => interval.Track != null)
			};

			// Static intervals never offer auto points or events, so both options stay hidden and
			// the track option gets its static label.
			if (editViewModel.IsStaticInterval)
			{
				editViewModel.ShowApplyToAutoPoints = false;
				editViewModel.ShowApplyToEvents = false;
				editViewModel.ApplyToTrackLabel = Properties.Resources.GNSSTrackAntennaHeightFlyout_ApplyToTrack_Static;
			}
			else
			{
				var showApplyToAutoPoints = false;
				var showApplyToEvents = false;

				// Each HasAutoPointsOrEvents call overwrites both flags. The loop stops early once
				// one interval reports both auto points and events.
				foreach (var interval in targetIntervals)
				{
					HasAutoPointsOrEvents(documentContext, interval.Track, out showApplyToAutoPoints, out showApplyToEvents);

					if (showApplyToAutoPoints && showApplyToEvents)
					{
						break;
					}
				}
				editViewModel.ShowApplyToAutoPoints = showApplyToAutoPoints;
				editViewModel.ShowApplyToEvents = showApplyToEvents;
			}

			var result = windowManager.ShowRadWindow(editViewModel, global::Alrinor.Sprout.ComponentModel.DialogStyle.WithCancel);
			// ShowRadWindow returns a nullable bool, so both false and null count as cancel.
			if (result != true)
			{
				return;
			}

			// Each apply flag is ANDed with its Show flag, so a checked option that was never
			// shown cannot take effect.
			if (editViewModel.IsStaticInterval)
			{
				UpdateAntennaHeightStatic(documentContext, targetIntervals, editViewModel.HeightReading, editViewModel.ShowApplyToTrack && editViewModel.ApplyToTrack);
			}
			else
			{
				UpdateAntennaHeightMoving(documentContext, targetIntervals, editViewModel.HeightReading, editViewModel.ShowApplyToTrack && editViewModel.ApplyToTrack, editViewModel.ShowApplyToAutoPoints && editViewModel.ApplyToAutoPoints,
					editViewModel.ShowApplyToEvents && editViewModel.ApplyToEvents);
			}
		}

		/// <summary>
		/// Lets the user pick atmospheric values once, then writes them into the correction of
		/// every given measurement, sharing or copying corrections as needed.
		/// </summary>
		public void ChangeAtmosphericPpmOfMeasurements(IDocumentContext documentContext, IList<TPSMeasurement> measurements)
		{
			if (documentContext == null)
			{
				throw new ArgumentNullException("documentContext");
			}
			// An empty list or a list without any correction returns before the dialog opens.
			if (measurements.Count == 0)
			{
				return;
			}
			// use only the first Correction for initialization
			var firstCorrection = measurements.FirstOrDefault(measurement => measurement.Correction != null);
			if (firstCorrection == null)
			{
				return;
			}
			// The dialog edits a clone of the first measurement that has a correction, so
			// cancelling leaves the live data as it was.
			firstCorrection = firstCorrection.Clone();

			var editViewModel = new ChangeAtmosphericalPpmViewModel(firstCorrection)
			{
				DisplayName = Properties.Resources.MultiEditProvider_Edit_Atmospheric_PPM
			};
			var result = windowManager.ShowRadWindow(editViewModel, global::Alrinor.Sprout.ComponentModel.DialogStyle.WithCancel);
			if (result != true)
			{
				return;
			}

			// ApplyChanges pushes the dialog values into the clone; its Correction then supplies
			// the four values copied below.
			editViewModel.EditViewModel.ApplyChanges();

			var atmosphericPpm = firstCorrection.Correction;

			// group measurements by same correction (or no correction)
			// must use a QueryCache
			var queryCache = documentContext.QueryCache;
			var operations = new List<Operation>();
			var boxingContext = BoxingContextFactory.CreateEntityAware();
			// Groups the measurements by correction entity id, so measurements that share a
			// correction are handled together. Measurements without a correction fall into the
			// group keyed by null.
			var viewModels = measurements
					.GroupBy(measurement => measurement.Correction, EntityIdComparer<ITPSCorrection>.Instance)
					.Select(groupedMeasurements =>
					{
						var groupedViewModels = groupedMeasurements.Select(measurement => measurement.BoxTo<TPSMeasurementViewModel>(boxingContext)).ToList();

						// Checks whether measurements outside the selection also use this
						// correction.
						var isStillReferenced = queryCache.TPSCorrectionToTPSMeasurement[groupedMeasurements.Key].Except(groupedMeasurements).Any();
						// Example: correction C is used by A, B and X, and only A and B are
						// selected. X remains, so a copy of C is made and X keeps the old values.
						// If only A and B use C, C itself is edited. A null key gets a fresh
						// TPSCorrection.
						var measurementCorrection = isStillReferenced ? new TPSCorrection((TPSCorrection)groupedMeasurements.Key) : groupedMeasurements.Key ?? new TPSCorrection();
						var measurementCorrectionViewModel = SproutDomainViewModel.TryBox<TPSCorrectionViewModel>(measurementCorrection, boxingContext);
						measurementCorrectionViewModel.AtmosphericPPM = atmosphericPpm.AtmosphericPPM;
						measurementCorrectionViewModel.Pressure = atmosphericPpm.Pressure;
						measurementCorrectionViewModel.DryTemperature = atmosphericPpm.DryTemperature;
						measurementCorrectionViewModel.WetTemperature = atmosphericPpm.WetTemperature;

						var viewModelsToModify = new List<ISproutDomainViewModel>();
						// An existing (non-transient) correction is modified once, and every
						// measurement that refers to it sees the change. A new copy or fresh
						// correction must instead be attached to each measurement of the group,
						// and those measurements become the modified entities.
						if (!measurementCorrectionViewModel.IsTransient())
						{
							viewModelsToModify.Add(measurementCorrectionViewModel);
						}
						else
						{
							foreach (var groupedViewModel in groupedViewModels)
							{
								groupedViewModel.Correction = measurementCorrectionViewModel;
								viewModelsToModify.Add(groupedViewModel);
							}
						}
						return viewModelsToModify;
					}).ToList();
			// Each view model is committed before its modify operation is built. All operations go
			// into one history entry.
			foreach (var model in viewModels.SelectMany(viewModel => viewModel))
			{
				model.Commit();
				operations.AddIfNotNull(Operation.Factory.NewModifyOperation(model));
			}
			documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
		}

		/// <summary>
		/// Edits the code of each measurement's target abstract point, skipping measurements that
		/// have none.
		/// </summary>
		public void EditTargetAbstractPointCode(IDocumentContext documentContext, IEnumerable<IMeasurement> measurements)
		{
			EditCode(documentContext, measurements.Select(m => m.TargetAbstractPoint()).WhereNotNull());
		}

		/// <summary>
		/// UpdateAbstractPoints returns the view models to change. An empty result ends here
		/// without touching history.
		/// </summary>
		public void EditCode(IDocumentContext documentContext, IEnumerable<IAbstractPoint> abstractPoints)
		{
			if (documentContext == null)
			{
				throw new ArgumentNullException("documentContext");
			}
			var boxingContext = BoxingContextFactory.CreateEntityAware();
			var targetAbstractPoints = abstractPoints.Select(abstractPoint => abstractPoint.BoxTo<AbstractPointViewModel>(boxingContext)).ToList();
			var abstractPointViewModels = UpdateAbstractPoints(targetAbstractPoints);
			if (abstractPointViewModels.Count == 0)
			{
				return;
			}
			var operations = new List<Operation>();
			foreach (var abstractPointViewModel in abstractPointViewModels)
			{
				abstractPointViewModel.Commit();
				operations.AddIfNotNull(Operation.Factory.NewModifyOperation(abstractPointViewModel));
			}
			documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
		}

		/// <summary>
		/// Lets the user assign one code to a set of features, chosen from codeInfoViewModels. A
		/// feature keeps at most one code instance.
		/// </summary>
		public void EditCode(IDocumentContext documentContext, IEnumerable<FeatureEntity> features, IList<CodeInfoViewModel> codeInfoViewModels)
		{
			if (documentContext == null)
			{
				throw new ArgumentNullException("documentContext");
			}
			var boxingContext = BoxingContextFactory.CreateEntityAware();
			var targetFeatures = features.Select(featureEntity => featureEntity.BoxTo<FeatureEntityViewModel>(boxingContext)).ToList();
			var currentCodeName = string.Empty;
			var sourceFeature = targetFeatures.FirstOrDefault();
			// A current code is preselected only when every feature has a code and all first codes
			// share one id. For example, "A","A" preselects "A"; "A","B", or one feature without a
			// code, preselects nothing.
			if (targetFeatures.All(feature => feature.CodeInstances != null && feature.CodeInstances.Count > 0))
			{
				var codeNames = targetFeatures.Select(feature => feature.CodeInstances[0].CodeId).Distinct().ToList();
				if (codeNames.Count == 1)
				{
					currentCodeName = codeNames[0];
				}
			}
			CodeInfoViewModel currentCodeInfo = null;
			if (!string.IsNullOrEmpty(currentCodeName))
			{
				currentCodeInfo = codeInfoViewModels.FirstOrDefault(codeInfoViewModel => codeInfoViewModel.Name == currentCodeName);
			}
			// The code list is shown in natural string order, so "P2" comes before "P10".
			// sourceFeature is null when no features are given.
			var viewModel = new ChangeCodeViewModel(codeInfoViewModels.OrderBy(codeInfoViewModel => codeInfoViewModel.Name, NaturalStringComparer.DefaultInstance), currentCodeInfo, sourceFeature);
			var result = windowManager.ShowRadWindow(viewModel, global::Alrinor.Sprout.ComponentModel.DialogStyle.WithCancel);
			// Cancel, or closing without a selection, leaves the features untouched.
			if (result != true || viewModel.SelectedCode == null)
			{
				return;
			}
			var destinationCode = viewModel.SelectedCode;
			// The same destinationCodeInstance object is added to every feature that receives the
			// code.
			var destinationCodeInstance = viewModel.CodeContainer.CodeInstance;
			var operations = new List<Operation>();
			var viewModelsToModify = new List<FeatureEntityViewModel>();
			foreach (var targetFeature in targetFeatures)
			{
				// only one code per feature, we enforce this.
				var oldCodeInstance = targetFeature.CodeInstances?.FirstOrDefault();
				// Four cases: no code and NoCode chosen is skipped. No code before adds the chosen
				// one. NoCode chosen clears the code. A different code id or an unequal instance
				// replaces the old one.
				if (oldCodeInstance == null && destinationCode == CodeInfoViewModel.NoCode)
				{
					continue; // nothing to do (no change)
				}
				if (oldCodeInstance == null)
				{
					if (targetFeature.CodeInstances == null)
					{
						targetFeature.CodeInstances = new List<ICodeInstance>(1);
					}
					targetFeature.CodeInstances.Add(destinationCodeInstance);
				}
				else if (destinationCode == CodeInfoViewModel.NoCode)
				{
					targetFeature.CodeInstances.Clear();
				}
				else if (destinationCode.Name != oldCodeInstance.CodeId || !Equals(destinationCodeInstance, oldCodeInstance))
				{
					// tricky: we are not replacing, but removing and adding new code instance, 
					// because we cannot change the code id / container of the current code instance.
					// this implies modifying the destination codeInstance in the viewmodel layer,
					// not the current one.
					targetFeature.CodeInstances.Clear();
					targetFeature.CodeInstances.Add(destinationCodeInstance);
				}
				// Features whose code id and instance both already match reach this point too, so
				// they are still committed and get a modify operation.
				viewModelsToModify.Add(targetFeature);
			}
			// Commit and operation creation follow the same order as in the other edits, ending in
			// one undoable history entry.
			foreach (var targetFeature in viewModelsToModify)
			{
				targetFeature.Commit();
				operations.AddIfNotNull(Operation.Factory.NewModifyOperation(targetFeature));
			}
			documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
		}

		/// <summary>
		/// Same flow as the feature overload, but for free codes. The choices come from
		/// CodeViewModelProvider.Instance.FreeCodes instead of a caller-supplied list.
		/// </summary>
		public void EditCode(IDocumentContext documentContext, IEnumerable<IFreeCode> freeCodes)
		{
			if (documentContext == null)
			{
				throw new ArgumentNullException("documentContext");
			}
			var boxingContext = BoxingContextFactory.CreateEntityAware();

			var targetFreeCodes = freeCodes.Select(freeCode => freeCode.BoxTo<FreeCodeViewModel>(boxingContext)).ToList();
			var currentCodeName = string.Empty;
			var sourceFreeCode = targetFreeCodes.FirstOrDefault();
			// Preselection rule as for features: every free code must carry a code, and all first
			// code ids must be identical.
			if (targetFreeCodes.All(freeCode => freeCode.CodeInstances != null && freeCode.CodeInstances.Count > 0))
			{
				var codeNames = targetFreeCodes.Select(freeCode => freeCode.CodeInstances[0].CodeId).Distinct().ToList();
				if (codeNames.Count == 1)
				{
					currentCodeName = codeNames[0];
				}
			}
			var codeInfoViewModels = CodeViewModelProvider.Instance.FreeCodes;
			CodeInfoViewModel currentCodeInfo = null;
			if (!string.IsNullOrEmpty(currentCodeName))
			{
				currentCodeInfo = codeInfoViewModels.FirstOrDefault(codeInfoViewModel => codeInfoViewModel.Name == currentCodeName);
			}
			var viewModel = new ChangeCodeViewModel(codeInfoViewModels.OrderBy(codeInfoViewModel => codeInfoViewModel.Name, NaturalStringComparer.DefaultInstance), currentCodeInfo, sourceFreeCode);

			var result = windowManager.ShowRadWindow(viewModel, global::Alrinor.Sprout.ComponentModel.DialogStyle.WithCancel);
			if (result != true || viewModel.SelectedCode == null)
			{
				return;
			}
			var destinationCode = viewModel.SelectedCode;
			var destinationCodeInstance = viewModel.CodeContainer.CodeInstance;
			var operations = new List<Operation>();
			var viewModelsToModify = new List<FreeCodeViewModel>();
			foreach (var targetFreeCode in targetFreeCodes)
			{
				// only one code per entity, we enforce this.
				var oldCodeInstance = targetFreeCode.CodeInstances?.FirstOrDefault();
				// The same four cases as for features decide whether a free code's single code
				// instance is added, cleared, replaced or left alone.
				if (oldCodeInstance == null && destinationCode == CodeInfoViewModel.NoCode)
				{
					continue; // nothing to do (no change)
				}
				if (oldCodeInstance == null)
				{
					if (targetFreeCode.CodeInstances == null)
					{
						targetFreeCode.CodeInstances = new List<ICodeInstance>(1);
					}
					targetFreeCode.CodeInstances.Add(destinationCodeInstance);
				}
				else if (destinationCode == CodeInfoViewModel.NoCode)
				{
					targetFreeCode.CodeInstances.Clear();
				}
				else if (destinationCode.Name != oldCodeInstance.CodeId || !Equals(destinationCodeInstance, oldCodeInstance))
				{
					// tricky: we are not replacing, but removing and adding new code instance, 
					// because we cannot change the code id / container of the current code instance.
					// this implies modifying the destination codeInstance in the viewmodel layer,
					// not the current one.
					targetFreeCode.CodeInstances.Clear();
					targetFreeCode.CodeInstances.Add(destinationCodeInstance);
				}
				viewModelsToModify.Add(targetFreeCode);
			}
			// Each collected free code is committed, and its modify operation joins the single
			// history entry.
			foreach (var targetFreeCode in viewModelsToModify)
			{
				targetFreeCode.Commit();
				operations.AddIfNotNull(Operation.Factory.NewModifyOperation(targetFreeCode));
			}
			documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
		}
	}
}
