/*
 * Handles the settings page's activation and the rules that decide whether an instrument setup and
 * an observation kind can be offered. On activation the page subscribes to its two selection
 * collections and to the application view model's property changes. Deactivation removes the same
 * subscriptions in reverse order. The static helpers work from a setup and a query cache.
 * GetAvailableBacksightMeasurements gathers measurements, CanUseTPSInstrumentSetup checks them
 * together with the foresight measurements, and DisplayFilterObservationKind compares both lists
 * to decide which kinds to show.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;

#endregion

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
	public sealed partial class WizardPageSettingsViewModel : WizardPageViewModelBase
	{
		#region Public Methods and Operators

		/// <summary>
		/// Takes every selected foresight out of the chosen grid and, for each one, re-enables the
		/// rows in the available grid that have the same name, so they can be picked again.
		/// </summary>
		public void RemoveForesights()
		{
			using (var selectedForesights = new BindableCollectionAppender<WizardForesightInfoGridViewModel>(this.ForesightGridViewModels))
			{
				foreach (WizardForesightInfoGridViewModel selectedForesight in this.selectedForesightGridViewModels)
				{
					selectedForesights.Remove(selectedForesight);
					string name = selectedForesight.Name;

					// free selected available foresights
					using (IEnumerator<WizardForesightInfoGridViewModel> items = this.AvailableForesightGridViewModels
						.Where(item => item.Name == name).GetEnumerator())
					{
						while (items.MoveNext())
						{
							items.Current.IsEnabled = true;
						}
					}

					this.Remove(selectedForesight);
				}
			}

			// Runs once after the loop, so the available selection is reset a single time rather
			// than once for each removed foresight.
			ResetSelectedAvailableForesight();
		}

		#endregion

		#region Methods

		protected override void OnActivate()
		{
			base.OnActivate();

			this.selectedAvailableForesightGridViewModels.CollectionChanged += this.OnSelectedAvailableForesightCollectionChanged;
			this.selectedForesightGridViewModels.CollectionChanged += this.OnSelectedForesightCollectionChanged;

			// The flyout is built only in create mode and only once, so a later activation keeps
			// the existing flyout and its state.
			if (this.measureForesightWizardContext.IsCreateMode && this.SelectTPSInstrumentSetupFlyoutViewModel == null)
			{
				this.SelectTPSInstrumentSetupFlyoutViewModel = new SelectSetupFlyoutViewModel(this.measureForesightWizardContext, this.SelectTPSInstrumentSetupFilter);
			}

			// Without a setup or an application view model there is nothing to load. Returning
			// here also skips the PropertyChanged subscription, which is why OnDeactivate checks
			// for null before unsubscribing.
			if (this.TPSInstrumentSetupViewModel == null || this.TPSMeasureForesightApplicationViewModel == null)
			{
				return;
			}

			// The grids are rebuilt only when either one is empty, so entries already present
			// survive a deactivate and reactivate cycle.
			if (this.AvailableForesightGridViewModels.Count == 0 || this.ForesightGridViewModels.Count == 0)
			{
				this.UpdateForesights();
			}

			this.TPSMeasureForesightApplicationViewModel.PropertyChanged += this.TPSMeasureForesightApplicationViewModelPropertiesChanged;
		}

		protected override void OnDeactivate(Boolean close)
		{
			// Removing a handler that was never added is a no-op for C# events, so this also
			// covers an activation that returned early.
			if (this.TPSMeasureForesightApplicationViewModel != null)
			{
				this.TPSMeasureForesightApplicationViewModel.PropertyChanged -= this.TPSMeasureForesightApplicationViewModelPropertiesChanged;
			}

			this.selectedAvailableForesightGridViewModels.CollectionChanged -= this.OnSelectedAvailableForesightCollectionChanged;
			this.selectedForesightGridViewModels.CollectionChanged -= this.OnSelectedForesightCollectionChanged;

			base.OnDeactivate(close);
		}

		/// <summary>
		/// A setup qualifies only if all of these hold: it uses one of the two angular-backsight
		/// methods, it has at least two measurements from GetAvailableBacksightMeasurements, it has
		/// foresight measurements, and some target point has been measured at least twice.
		/// </summary>
		private static Boolean CanUseTPSInstrumentSetup(Object tpsInstrumentSetup, Object queryCache)
		{
			if (tpsInstrumentSetup == null || queryCache == null)
			{
				return false;
			}

			ITPSInstrumentSetup instrumentSetup = (ITPSInstrumentSetup)tpsInstrumentSetup;
			if (instrumentSetup.SetupApplication == null || !CanUseTPSSetupMethod(instrumentSetup.SetupApplication.SetupMethod))
			{
				return false;
			}

			IList<ITPSMeasurement> backsightTPSInstrumentMeasurements = GetAvailableBacksightMeasurements(tpsInstrumentSetup, queryCache);
			if (backsightTPSInstrumentMeasurements == null || backsightTPSInstrumentMeasurements.Count < 2)
			{
				return false;
			}

			IList<ITPSMeasurement> foresightTPSInstrumentMeasurements = GetAvailableForesightMeasurements(tpsInstrumentSetup, null, queryCache);
			if (foresightTPSInstrumentMeasurements == null || foresightTPSInstrumentMeasurements.Count == 0)
			{
				return false;
			}

			// Determine whether there's a single point observed in at leat 2 sets
			Dictionary<String, List<ITPSMeasurement>> pointMeasurements = foresightTPSInstrumentMeasurements.GroupBy(measurement => measurement.TargetPointId()).ToDictionary(grouping => grouping.Key, grouping => grouping.ToList());
			if (pointMeasurements.Values.Count == 0)
			{
				return false;
			}

			// For example, foresights to points A, A and B give groups of two and one, so the
			// setup qualifies. Foresights to A, B and C give no group of two, so it does not.
			return pointMeasurements.Values.Any(measurements => measurements.Count >= 2);
		}

		private static Boolean CanUseTPSSetupMethod(TPSSetupMethod tpsSetupMethod)
		{
			return (tpsSetupMethod == TPSSetupMethod.OneAngularBasedBacksight) ||
					 (tpsSetupMethod == TPSSetupMethod.TwoAngularBasedBacksights);
		}

		private static Boolean DisplayFilterObservationKind(Object obj, ICollection<ITPSMeasurement> backsightTPSInstrumentMeasurements, ICollection<ITPSMeasurement> foresightTPSInstrumentMeasurements)
		{
			ObservationKind observationKind = (ObservationKind)obj;

			// If either list is null or empty, nothing can be compared, so every kind except None
			// is offered.
			if (backsightTPSInstrumentMeasurements == null || backsightTPSInstrumentMeasurements.Count == 0 || foresightTPSInstrumentMeasurements == null || foresightTPSInstrumentMeasurements.Count == 0)
			{
				return observationKind != ObservationKind.None;
			}

			switch (observationKind)
			{
				// Horizontal-angle mode is offered only when both lists contain an angle-only
				// measurement. Distance mode needs a measurement with both angle and distance in
				// both lists. Any other kind is hidden.
				case ObservationKind.HorizontalAngle:
					return backsightTPSInstrumentMeasurements.Count(m => !m.HasDistance() && m.HasHorizontalAngle())
								> 0 &&
							foresightTPSInstrumentMeasurements.Count(m => !m.HasDistance() && m.HasHorizontalAngle())
								> 0;
				case ObservationKind.Distance:
					return backsightTPSInstrumentMeasurements.Count(m => m.HasDistance() && m.HasHorizontalAngle())
								> 0 &&
							foresightTPSInstrumentMeasurements.Count(m => m.HasDistance() && m.HasHorizontalAngle())
								> 0;
			}

			return false;
		}

		/// <summary>
		/// Returns null if either argument is null. Otherwise it returns the setup's measurements
		/// that have both a horizontal angle and a distance and that target a point other than the
		/// target of the first setup observation with a measurement.
		/// </summary>
		private static IList<ITPSMeasurement> GetAvailableBacksightMeasurements(Object tpsInstrumentSetup, Object queryCache)
		{
			if (tpsInstrumentSetup == null || queryCache == null)
			{
				return null;
			}

			// Stays empty when there is no setup application or no setup observation has a
			// measurement, and then only the angle-and-distance filter applies.
			string backsightPointId = String.Empty;
			IEnumerable<ITPSMeasurement> tpsMeasurements = ((IQueryCache)queryCache).SetupToMeasurement[(ISetup)tpsInstrumentSetup].OfType<ITPSMeasurement>();
			if (((ITPSInstrumentSetup)tpsInstrumentSetup).SetupApplication != null)
			{
				ITPSMeasurement firstTPSMeasurement = ((ITPSInstrumentSetup)tpsInstrumentSetup).SetupApplication.SetupObservations
					.Select(setupObservation => setupObservation.Measurement)
					.ToList()
					.FirstOrDefault(tpsMeasurement => tpsMeasurement != null);
				if (firstTPSMeasurement != null)
				{
					backsightPointId = firstTPSMeasurement.TargetPointId();
				}
			}

			return tpsMeasurements
				.Where(measurement => measurement.HasHorizontalAngle() && measurement.HasDistance() && measurement.TargetPointId() != backsightPointId)
				.ToList();
		}

		#endregion
	}
}
