/*
 * Applies one dialog-chosen value to a whole selection of TPS measurements. Each public method
 * checks the document context, seeds a modeless dialog view model from the measurements' current
 * values, and stops without changes unless the dialog returns true. On acceptance, each
 * measurement is boxed into a view model through a boxing context and given the new value, and
 * each changed model is committed and turned into a modify operation. The collected operations go
 * to the document history through one Do call. The geometric PPM edit also splits shared
 * corrections, so measurements outside the selection keep their old value.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.MultiEdits.ViewModels;
using Alrinor.Sprout.Windows.Components.Properties;

#endregion

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
	public sealed partial class MultiEditProvider
	{
		#region Public Methods and Operators

		/// <summary>
		/// Returns before any dialog is shown when the list is empty or no measurement has a
		/// correction. The first measurement with a correction serves as the template for the
		/// dialog.
		/// </summary>
		public void ChangeGeometricalPpmOfMeasurements(IDocumentContext documentContext, IList<TPSMeasurement> measurements)
		{
			if (documentContext == null)
			{
				throw new ArgumentNullException(nameof(documentContext));
			}

			if (measurements.Count == 0)
			{
				return;
			}

			TPSMeasurement firstMeasurement = measurements.FirstOrDefault(x => x.Correction != null);
			if (firstMeasurement == null)
			{
				return;
			}

			// The dialog edits a clone, so the real measurement stays unchanged. The new PPM is
			// read back from this copy.
			firstMeasurement = firstMeasurement.Clone();
			ChangeGeometricPpmViewModel viewModel = new ChangeGeometricPpmViewModel(documentContext, firstMeasurement);
			viewModel.DisplayName = Properties.Resources.MultiEditProvider_Edit_Geometric_PPM;
			
			if (windowManager.ShowRadWindow(viewModel, global::Alrinor.Sprout.ComponentModel.DialogStyle.Modeless) != true)
			{
				return;
			}

			// ApplyChanges writes the dialog's edits into the clone's correction, so it must run
			// before GeometricPPM is read on the next line.
			viewModel.EditViewModel.ApplyChanges();
			double newGeometricPpm = firstMeasurement.Correction.GeometricPPM;

			IQueryCache queryCache = documentContext.QueryCache;
			var compositeOperation = new List<Operation>();
			// Groups measurements by the id of their correction, so measurements that share one
			// correction entity fall into the same group.
			var tpsCorrectionGroups = measurements.GroupBy(x => x.Correction, EntityIdComparer<ITPSCorrection>.Instance);
			var unattachedEntities = new List<ISproutDomainViewModel>();
			var boxingContext = BoxingContextFactory.CreateEntityAware();
			foreach (var tpsCorrectionGroup in tpsCorrectionGroups)
			{
				var measurementViewModels = tpsCorrectionGroup.Select(x => SproutDomainViewModel.TryBox<TPSMeasurementViewModel>(x, boxingContext)).ToList();
				// The query cache lists every measurement that references this correction.
				// Removing the selected ones leaves only the measurements outside the selection.
				var currentReferences = queryCache.TPSCorrectionToTPSMeasurement[tpsCorrectionGroup.Key].ToHashSet(EntityIdComparer<ITPSMeasurement>.Instance);
				currentReferences.RemoveRange(tpsCorrectionGroup);

				// Example: if a correction is shared by A, B and C and only A and B are selected,
				// one reference (C) remains. A copy is made for A and B, and C keeps the original
				// value. With no outside references, the existing correction is edited in place,
				// or a new one is made when the group key is null.
				var correction = currentReferences.Count > 0 ? new TPSCorrection((TPSCorrection)tpsCorrectionGroup.Key) : tpsCorrectionGroup.Key ?? new TPSCorrection();
				var correctionViewModel = SproutDomainViewModel.TryBox<TPSCorrectionViewModel>(correction, boxingContext);
				correctionViewModel.GeometricPPM = newGeometricPpm;
				if (correctionViewModel.IsTransient())
				{
					// In the case of a transient correction object, we need to attach the measurements individual instead, as the correction
					// will be attached automatically.
					foreach (TPSMeasurementViewModel measurementViewModel in measurementViewModels)
					{
						measurementViewModel.Correction = correctionViewModel;
						unattachedEntities.Add(measurementViewModel);
					}
				}
				else
				{
					// A persisted correction is modified directly, and its measurements keep
					// referencing it, so only the correction needs a modify operation.
					unattachedEntities.Add(correctionViewModel);
				}
			}

			// Commit pushes each view model's pending changes before its modify operation is
			// built. A null operation is not added.
			foreach (var model in unattachedEntities)
			{
				model.Commit();
				compositeOperation.AddIfNotNull(Operation.Factory.NewModifyOperation(model));
			}

			documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(compositeOperation));
		}

		/// <summary>
		/// The dialog starts at the common reflector height, or at 0 when heights differ or the
		/// list is empty. Example: heights 1.5, 1.5 and 2.0 give two distinct values, so 0 is
		/// shown.
		/// </summary>
		public void ChangeHeightOfMeasurementTargetPoints(IDocumentContext documentContext, IList<TPSMeasurement> measurements)
		{
			if (documentContext == null)
			{
				throw new ArgumentNullException(nameof(documentContext));
			}

			var currentTargetPointHeights = measurements.Select(measurement => measurement.ReflectorHeight()).Distinct().ToList();

			ChangeDoubleViewModel viewModel = new ChangeDoubleViewModel();
			viewModel.DisplayName = Properties.Resources.MultiEditProvider_Edit_Target_Height;
			viewModel.Text = Properties.Resources.MultiEditProvider_Target_height_;
			viewModel.Value = currentTargetPointHeights.Count == 1 ? currentTargetPointHeights[0] : 0;
			viewModel.Precision = ProjectSettingsViewModel.Instance.Settings.UnitSettings.DistanceUnitPrecision;
			viewModel.Unit = ProjectSettingsViewModel.Instance.Settings.UnitSettings.DistanceUnit;
			
			if (windowManager.ShowRadWindow(viewModel, global::Alrinor.Sprout.ComponentModel.DialogStyle.Modeless) != true)
			{
				return;
			}

			var viewModels = new List<TPSMeasurementViewModel>();
			var boxingContext = BoxingContextFactory.CreateDefault();
			foreach (TPSMeasurement tpsMeasurement in measurements)
			{
				var tpsMeasurementViewModel = SproutDomainViewModel.TryBox<TPSMeasurementViewModel>(tpsMeasurement, boxingContext);
				var tpsTarget = tpsMeasurementViewModel.Target as ITPSTarget;
				// Measurements whose target is not an ITPSTarget are left untouched and produce no
				// operation.
				if (tpsTarget != null)
				{
					tpsTarget.ReflectorHeight = viewModel.Value;
					viewModels.Add(tpsMeasurementViewModel);
				}
			}

			var compositeOperation = new List<Operation>();

			foreach (var model in viewModels)
			{
				model.Commit();
				compositeOperation.AddIfNotNull(Operation.Factory.NewModifyOperation(model));
			}

			documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(compositeOperation));
		}

		/// <summary>
		/// Only measurements that already have an offset feed the seeded values. Length, cross and
		/// height are seeded separately, each falling back to 0 when its values disagree.
		/// </summary>
		public void ChangeOffsetOfMeasurements(IDocumentContext documentContext, IList<TPSMeasurement> measurements)
		{
			if (documentContext == null)
			{
				throw new ArgumentNullException(nameof(documentContext));
			}
			var allTpsMeasurements = measurements.Where(measurement => (measurement is TPSMeasurement) && measurement.Offset != null).ToArray();

			// Example: offsets (1, 0, 2) and (1, 0, 3) seed length 1 and cross 0. Height gets 0
			// because it has two distinct values.
			var currentLengths = allTpsMeasurements.Select(measurement => measurement.Offset.Length).Distinct().ToArray();
			var currentCrosses = allTpsMeasurements.Select(measurement => measurement.Offset.Right).Distinct().ToArray();
			var currentHeights = allTpsMeasurements.Select(measurement => measurement.Offset.Up).Distinct().ToArray();

			var viewModel = new ChangeOffsetViewModel
			{
				LengthValue = currentLengths.Length == 1 ? currentLengths[0] : 0,
				HeightValue = currentHeights.Length == 1 ? currentHeights[0] : 0,
				CrossValue = currentCrosses.Length == 1 ? currentCrosses[0] : 0,
			};

			viewModel.DisplayName = Properties.Resources.MultiEditProvider_Edit_Offsets;
			viewModel.Precision = ProjectSettingsViewModel.Instance.Settings.UnitSettings.DistanceUnitPrecision;
			viewModel.Unit = ProjectSettingsViewModel.Instance.Settings.UnitSettings.DistanceUnit;

			if (windowManager.ShowRadWindow(viewModel, global::Alrinor.Sprout.ComponentModel.DialogStyle.Modeless) != true)
			{
				return;
			}

			var compositeOperation = new List<Operation>();
			var viewModels = new List<TPSMeasurementViewModel>();
			var boxingContext = BoxingContextFactory.CreateDefault();
			// Unlike the seeding step, every measurement is edited, including those that had no
			// offset.
			foreach (TPSMeasurement measurement in measurements)
			{
				var measurementViewModel = SproutDomainViewModel.TryBox<TPSMeasurementViewModel>(measurement, boxingContext);

				// A missing offset is created first so that all three components can be written.
				if (measurementViewModel.Offset == null)
				{
					measurementViewModel.Offset = SproutDomainViewModel.TryBox<IOffset>(new Offset(), boxingContext);
				}

				measurementViewModel.Offset.Length = viewModel.LengthValue;
				measurementViewModel.Offset.Right = viewModel.CrossValue;
				measurementViewModel.Offset.Up = viewModel.HeightValue;
				viewModels.Add(measurementViewModel);
			}

			foreach (var model in viewModels)
			{
				model.Commit();
				compositeOperation.AddIfNotNull(Operation.Factory.NewModifyOperation(model));
			}

			documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(compositeOperation));
		}

		/// <summary>
		/// A null target or reflector counts as one of the distinct values, so a mix of null and
		/// one reflector prevents preselection.
		/// </summary>
		public void ChangeReflectorTypeOfMeasurements(IDocumentContext documentContext, IList<TPSMeasurement> measurements)
		{
			if (documentContext == null)
			{
				throw new ArgumentNullException(nameof(documentContext));
			}

			var currentReflectorTypes = measurements.Where(measurement => (measurement is TPSMeasurement)).Select(measurement => (measurement as TPSMeasurement)?.Target?.Reflector()).Distinct().ToList();

			var viewModel = new ChangeTargetTypeViewModel(documentContext);
			viewModel.DisplayName = Properties.Resources.MultiEditProvider_Edit_Reflector_Type;
			
			// Preselects only when every measurement shares the same reflector and the dialog
			// offers it. Otherwise the dialog keeps its own default.
			if (currentReflectorTypes.Count == 1 && viewModel.Reflectors.Contains(currentReflectorTypes[0]))
			{
				viewModel.SelectedReflector = currentReflectorTypes[0];
			}

			if (windowManager.ShowRadWindow(viewModel, global::Alrinor.Sprout.ComponentModel.DialogStyle.Modeless) != true)
			{
				return;
			}

			var compositeOperation = new List<Operation>();
			var viewModels = new List<TPSMeasurementViewModel>();
			var boxingContext = BoxingContextFactory.CreateDefault();
			foreach (TPSMeasurement measurement in measurements)
			{
				var measurementViewModel = SproutDomainViewModel.TryBox<TPSMeasurementViewModel>(measurement, boxingContext);

				var tpsTarget = measurementViewModel.Target as ITPSTarget;
				if (tpsTarget != null)
				{
					// Every ITPSTarget is assigned the selected reflector and queued, even when it
					// already had that reflector.
					tpsTarget.Reflector = viewModel.SelectedReflector;
					viewModels.Add(measurementViewModel);
				}
			}

			foreach (var model in viewModels)
			{
				model.Commit();
				compositeOperation.AddIfNotNull(Operation.Factory.NewModifyOperation(model));
			}

			documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(compositeOperation));
		}

		/// <summary>
		/// No current setup is preselected. Cancelling, or accepting without a selected setup,
		/// returns without changes.
		/// </summary>
		public void ChangeTpsInstrumentSetup(IDocumentContext documentContext, IList<TPSMeasurement> measurements)
		{
			if (documentContext == null)
			{
				throw new ArgumentNullException(nameof(documentContext));
			}

			var viewModel = new ChangeTpsInstrumentSetupViewModel(documentContext);
			viewModel.DisplayName = Properties.Resources.ChangeTpsInstrumentSetup_DisplayName;
			
			if (windowManager.ShowRadWindow(viewModel, global::Alrinor.Sprout.ComponentModel.DialogStyle.Modeless) != true || viewModel.SelectedTPSInstrumentSetup == null)
			{
				return;
			}

			var boxingContext = BoxingContextFactory.CreateDefault();
			// The chosen setup is boxed once and the same view model is assigned to every
			// measurement, using the same boxing context as the measurements.
			var boxedTpsInstrumentSetup = (TPSInstrumentSetupViewModel)SproutDomainViewModel.Box((IDomainObject)viewModel.SelectedTPSInstrumentSetup, boxingContext);

			var compositeOperation = new List<Operation>();
			var viewModels = new List<TPSMeasurementViewModel>();

			// Measurements for which IsDisabledAdjustment is true are skipped entirely.
			foreach (TPSMeasurement measurement in measurements.WhereNot(m => m.IsDisabledAdjustment()))
			{
				var measurementViewModel = SproutDomainViewModel.TryBox<TPSMeasurementViewModel>(measurement, boxingContext);

				// Only measurements whose source is missing or not identical to the chosen setup
				// are reassigned. Those already using it produce no operation.
				if (measurementViewModel.Source == null || !measurementViewModel.Source.IsIdentical(boxedTpsInstrumentSetup))
				{
					measurementViewModel.Source = boxedTpsInstrumentSetup;

					viewModels.Add(measurementViewModel);
				}
			}

			foreach (var model in viewModels)
			{
				model.Commit();
				compositeOperation.AddIfNotNull(Operation.Factory.NewModifyOperation(model));
			}

			// If every measurement already used the setup, the list passed here is empty.
			documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(compositeOperation));
		}

		#endregion
	}
}
