/*
 * Runs the station-setup computation on the wizard's last page and shows its results. On
 * activation it copies the parent wizard's setup observations into the instrument setup's
 * application and wraps each one for display. It then calls OnSet, which picks the calculation
 * options, clears old deltas, builds or updates a StationSetup and tries to calculate. A
 * successful result is written back to the parent and allows the wizard to finish; a failed one
 * resets the setup application. The parameter, tolerance and result child view models are created
 * lazily. OnSetupMethodChanged switches which panels and delta columns are visible, and
 * OnToleranceChanged re-checks each observation's deltas against the tolerances.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.ViewModels
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using Caliburn.Micro;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Tps;
	using Alrinor.Sprout.Dom.Tps.Applications;
	using Alrinor.Sprout.Dom.Windows.Tps;
	using Alrinor.Sprout.Dom.Windows.Tps.Applications;
	using Alrinor.Sprout.Geomatics.Tps;
	using Alrinor.Sprout.Model.Windows;
	using Alrinor.Sprout.Windows.Components.Contracts;
	using Alrinor.Sprout.Windows.Components.Wizards.Properties;
	using Alrinor.Sprout.Windows.UserControls.Wizard;
	using Alrinor.Sprout.Workspace;

	public partial class StationSetupComputationViewModel : WizardPageViewModelBase
	{
		/// <summary>
		/// The wizard state that every step reads and writes: setup method, instrument setup,
		/// observation lists and document context.
		/// </summary>
		private readonly StationSetupWizardViewModel parent;
		private bool areParametersVisible;
		private bool areTolerancesVisible;
		private bool isDeltaDistVisible;
		private bool isDeltaOrdinateVisible;
		private bool isDeltaHeightVisible;
		private bool isDeltaHzVisible;
		private bool isTargetInfoVisible;
		/// <summary>
		/// Backs PageFinished, so it decides whether the wizard may finish from this page.
		/// </summary>
		private bool isValidToFinish;
		/// <summary>
		/// Each *Control field holds the same object as its view-model field; the getter refreshes
		/// it on every read.
		/// </summary>
		private PropertyChangedBase parametersControl;
		private StationSetupParametersViewModel parametersViewModel;
		private PropertyChangedBase stationControl;
		/// <summary>
		/// Created on the first OnSet and reused after that, so later runs go through Update
		/// instead of a new constructor call.
		/// </summary>
		private StationSetup stationSetup;
		private StationSetupResultViewModel stationViewModel;
		private PropertyChangedBase tolerancesControl;
		private StationSetupTolerancesViewModel tolerancesViewModel;
		public StationSetupComputationViewModel(StationSetupWizardViewModel stationSetupWizardViewModel)
		{
			this.DisplayName = Resources.StationSetup_SetupComputation_PageName;

			this.parent = stationSetupWizardViewModel;
			// Starts with an empty list so OnToleranceChanged and RefreshAzimuths can loop before
			// OnActivate fills it.
			this.tpsSetupObservations = new List<CustomTPSSetupObservationViewModel>();
		}

		/// <summary>
		/// The observation whose target info was last requested through OnTargetInfo; it is set
		/// even when that observation has no flyout.
		/// </summary>
		public CustomTPSSetupObservationViewModel ActiveObservation { get; private set; }

		public bool AreParametersVisible
		{
			get
			{
				return this.areParametersVisible;
			}
			set
			{
				this.areParametersVisible = value;
				// IsTargetUsageActive is computed from this flag, so it is notified here as well.
				this.NotifyOfPropertyChange("AreParametersVisible");
				this.NotifyOfPropertyChange("IsTargetUsageActive");
			}
		}

		public bool AreTolerancesVisible
		{
			get
			{
				return this.areTolerancesVisible;
			}
			set
			{
				this.areTolerancesVisible = value;
				this.NotifyOfPropertyChange("AreTolerancesVisible");
			}
		}

		public bool IsDeltaDistVisible
		{
			get
			{
				return this.isDeltaDistVisible;
			}
			set
			{
				this.isDeltaDistVisible = value;
				this.NotifyOfPropertyChange("IsDeltaDistVisible");
			}
		}

		public bool IsDeltaOrdinateVisible
		{
			get
			{
				return this.isDeltaOrdinateVisible;
			}
			set
			{
				this.isDeltaOrdinateVisible = value;
				this.NotifyOfPropertyChange("IsDeltaOrdinateVisible");
			}
		}

		public bool IsDeltaHeightVisible
		{
			get
			{
				return this.isDeltaHeightVisible;
			}
			set
			{
				this.isDeltaHeightVisible = value;
				this.NotifyOfPropertyChange("IsDeltaHeightVisible");
			}
		}

		public bool IsDeltaHzVisible
		{
			get
			{
				return this.isDeltaHzVisible;
			}
			set
			{
				this.isDeltaHzVisible = value;
				this.NotifyOfPropertyChange("IsDeltaHzVisible");
			}
		}

		public override bool IsLastPage
		{
			get
			{
				return true;
			}
		}

		public bool IsTargetInfoVisible
		{
			get
			{
				return this.isTargetInfoVisible;
			}
			set
			{
				this.isTargetInfoVisible = value;
				this.NotifyOfPropertyChange("IsTargetInfoVisible");
			}
		}

		public bool IsTargetUsageActive
		{
			get
			{
				return !this.areParametersVisible;
			}
		}

		public bool IsValidToFinish
		{
			get
			{
				return this.isValidToFinish;
			}
			set
			{
				this.isValidToFinish = value;
				this.NotifyOfPropertyChange("IsValidToFinish");
				// PageFinished only returns this flag, so the wizard must be told that it changed
				// too.
				this.NotifyOfPropertyChange("PageFinished");
			}
		}

		public override bool PageFinished
		{
			get
			{
				return this.IsValidToFinish;
			}
		}

		public PropertyChangedBase ParametersControl
		{
			get
			{
				// Created on the first read. Until the view binds this property, OnSet builds the
				// instance itself and seeds its selected options.
				if (this.parametersViewModel == null)
				{
					this.parametersViewModel = new StationSetupParametersViewModel(this.parent);
				}

				this.parametersControl = this.parametersViewModel;

				return this.parametersControl;
			}
		}

		public PropertyChangedBase StationControl
		{
			// Always returns the result view model and creates it if needed, so a value given to
			// the setter is replaced on the next read.
			get
			{
				if (this.stationViewModel == null)
				{
					this.stationViewModel = new StationSetupResultViewModel(this.parent);
				}

				this.stationControl = this.StationViewModel;

				return this.stationControl;
			}

			set
			{
				this.stationControl = value;
				this.NotifyOfPropertyChange("StationControl");
			}
		}

		public StationSetupResultViewModel StationViewModel
		{
			get
			{
				return this.stationViewModel;
			}
		}

		public List<CustomTPSSetupObservationViewModel> TPSSetupObservations
		{
			get
			{
				return this.tpsSetupObservations;
			}

			set
			{
				this.tpsSetupObservations = value;
				this.NotifyOfPropertyChange(() => this.TPSSetupObservations);
			}
		}

		public PropertyChangedBase TolerancesControl
		{
			get
			{
				// Until this getter has run, no tolerances view model exists: OnSet then passes
				// NaN tolerances and OnToleranceChanged does nothing.
				if (this.tolerancesViewModel == null)
				{
					this.tolerancesViewModel = new StationSetupTolerancesViewModel(this.parent);
				}

				this.tolerancesControl = this.tolerancesViewModel;

				return this.tolerancesControl;
			}
		}

		public void OnSet()
		{
			// Does nothing until the parent holds an instrument setup and its observation list.
			if (this.parent == null || this.parent.TPSInstrumentSetup == null || this.parent.StationSetupObservations == null)
			{
				return;
			}

			// NaN tolerances are passed to StationSetup when no tolerances view model exists yet.
			double tolerancePosition = double.NaN;
			double toleranceOrientation = double.NaN;
			double toleranceHeight = double.NaN;

			if (this.tolerancesViewModel != null)
			{
				tolerancePosition = this.tolerancesViewModel.TolerancePosition;
				toleranceOrientation = this.tolerancesViewModel.ToleranceOrientation;
				toleranceHeight = this.tolerancesViewModel.ToleranceHeight;
			}

			SetupCalculationOptions setupCalculationOptions = ((ITPSSetupApplication)this.parent.TPSInstrumentSetup.SetupApplication).SetupCalculationOptions;

			// When the stored options contain none of Position, Height or Scale, defaults are
			// taken from the setup method. For the four listed methods, Orientation is added when
			// the application already holds a Scale value.
			if (!setupCalculationOptions.HasFlag(SetupCalculationOptions.Position)
				&& !setupCalculationOptions.HasFlag(SetupCalculationOptions.Height)
				&& !setupCalculationOptions.HasFlag(SetupCalculationOptions.Scale))
			{
				setupCalculationOptions = TPSSetupNumerics.ToSetupComputationParameters(this.parent.TPSSetupMethod);

				if (!double.IsNaN(((ITPSSetupApplication)this.parent.TPSInstrumentSetup.SetupApplication).Scale)
					&& (this.parent.TPSSetupMethod == TPSSetupMethod.SetupDeltas
						|| this.parent.TPSSetupMethod == TPSSetupMethod.FreeStationAzRo
						|| this.parent.TPSSetupMethod == TPSSetupMethod.AddSetupDeltaToEntered
						|| this.parent.TPSSetupMethod == TPSSetupMethod.VirtualStationSetting))
				{
					setupCalculationOptions |= SetupCalculationOptions.Orientation;
				}
			}

			// These two methods always have Orientation added to the options worked out above.
			if (this.parent.TPSSetupMethod == TPSSetupMethod.HzVvDistance || this.parent.TPSSetupMethod == TPSSetupMethod.KnownAzimuth)
			{
				setupCalculationOptions |= SetupCalculationOptions.Orientation;
			}

			// A user selection in an existing parameters view model overrides all of the options
			// worked out above and is written back to the setup application. Otherwise the derived
			// options only seed a new parameters view model and are not stored on the application.
			if (this.parametersViewModel != null)
			{
				setupCalculationOptions = this.parametersViewModel.SelectedSetupCalculationOptions;

				((ITPSSetupApplication)this.parent.TPSInstrumentSetup.SetupApplication).SetupCalculationOptions = setupCalculationOptions;
			}
			else
			{
				this.parametersViewModel = new StationSetupParametersViewModel(this.parent) { SelectedSetupCalculationOptions = setupCalculationOptions };
			}

			// ImagingScale keeps the deltas from earlier runs. Every other method clears them
			// before recalculating.
			if (this.parent.TPSSetupMethod != TPSSetupMethod.ImagingScale)
			{
				foreach (ITPSSetupObservation tpsSetupObservation in ((ITPSSetupApplication)this.parent.TPSInstrumentSetup.SetupApplication).SetupObservations)
				{
					this.ResetStandardDeviations(tpsSetupObservation);
				}
			}

			((ISproutDomainViewModel)this.parent.TPSInstrumentSetup.TechnicalPoint).Revert();

			// Tolerances reach StationSetup only when it is created. Later runs pass just the
			// setup and the options.
			if (this.stationSetup == null)
			{
				this.stationSetup = new StationSetup(this.parent.TransformationSetProvider, this.parent.TPSInstrumentSetup, tolerancePosition, toleranceHeight, toleranceOrientation, setupCalculationOptions);
			}
			else
			{
				this.stationSetup.Update(this.parent.TPSInstrumentSetup, setupCalculationOptions);
			}

			// On success, the computed setup replaces the parent's instrument setup. The parent's
			// observation list is cleared and refilled from the computation's observations, so the
			// two lists match in content and order.
			if (this.stationSetup.TryCalculate())
			{
				this.StationViewModel.IsValid = true;
				this.StationViewModel.Station = this.stationSetup.TPSInstrumentSetup as TPSInstrumentSetupViewModel;
				this.parent.TPSInstrumentSetup = this.stationSetup.TPSInstrumentSetup as TPSInstrumentSetupViewModel;

				this.parent.TPSSetupObservations.Clear();

				foreach (ITPSSetupObservation tpsSetupObservation in this.stationSetup.TPSSetupObservations)
				{
					this.parent.TPSSetupObservations.Add(tpsSetupObservation);
				}

				this.IsValidToFinish = true;
			}
			else
			{
				// For ImagingScale a failed calculation still shows the result as valid and leaves
				// the setup untouched, but the page still cannot finish.
				if (this.parent.TPSSetupMethod == TPSSetupMethod.ImagingScale)
				{
					this.StationViewModel.IsValid = true;
				}
				else
				{
					ResetSetupApplication(this.parent.TPSInstrumentSetup);
					this.StationViewModel.IsValid = false;
				}

				this.IsValidToFinish = false;
			}

			// These steps run on success and on failure alike, so the delta columns, tolerance
			// flags and scale source always reflect the latest attempt.
			this.RefreshAzimuths();

			this.OnToleranceChanged();

			// This uses the field directly, so it relies on OnActivate having created the result
			// view model first.
			this.stationViewModel.OnUpdateScaleSourceTechnicalPoint();
		}

		public void OnSetupMethodChanged()
		{
			// Sets which panels and delta columns are shown for each method. Unknown leaves every
			// flag as it was, and any value not listed throws.
			switch (this.parent.TPSSetupMethod)
			{
				case TPSSetupMethod.Unknown: break;
				case TPSSetupMethod.KnownAzimuth: this.AreParametersVisible = false; this.AreTolerancesVisible = false; this.IsTargetInfoVisible = false; this.IsDeltaDistVisible = false; this.IsDeltaHzVisible = false; this.IsDeltaOrdinateVisible = false; this.IsDeltaHeightVisible = false; break;
				case TPSSetupMethod.HzVvDistance: this.AreParametersVisible = false; this.AreTolerancesVisible = true; this.IsTargetInfoVisible = true; this.IsDeltaDistVisible = true; this.IsDeltaHzVisible = false; this.IsDeltaOrdinateVisible = false; this.IsDeltaHeightVisible = true; break;
				case TPSSetupMethod.FreeStationAzRo:
				case TPSSetupMethod.AddSetupDeltaToEntered: this.AreParametersVisible = true; this.AreTolerancesVisible = true; this.IsTargetInfoVisible = true; this.IsDeltaDistVisible = true; this.IsDeltaHzVisible = true; this.IsDeltaOrdinateVisible = true; this.IsDeltaHeightVisible = true; break;
				case TPSSetupMethod.SetupDeltas: this.AreParametersVisible = true; this.AreTolerancesVisible = true; this.IsTargetInfoVisible = true; this.IsDeltaDistVisible = true; this.IsDeltaHzVisible = true; this.IsDeltaOrdinateVisible = false; this.IsDeltaHeightVisible = true; break;
				case TPSSetupMethod.DifferentialLeveling: this.AreParametersVisible = false; this.AreTolerancesVisible = false; this.IsTargetInfoVisible = true; this.IsDeltaDistVisible = false; this.IsDeltaHzVisible = false; this.IsDeltaOrdinateVisible = false; this.IsDeltaHeightVisible = true; break;
				case TPSSetupMethod.VirtualStationSetting: this.AreParametersVisible = true; this.AreTolerancesVisible = true; this.IsTargetInfoVisible = false; this.IsDeltaDistVisible = true; this.IsDeltaHzVisible = true; this.IsDeltaOrdinateVisible = true; this.IsDeltaHeightVisible = true; break;
				case TPSSetupMethod.ImagingScale: this.AreParametersVisible = false; this.AreTolerancesVisible = true; this.IsTargetInfoVisible = false; this.IsDeltaDistVisible = true; this.IsDeltaHzVisible = true; this.IsDeltaOrdinateVisible = true; this.IsDeltaHeightVisible = true; break;
				default:
					throw new InvalidOperationException();
			}

			// Only child view models that already exist are told. Raising ParametersControl and
			// TolerancesControl makes the view re-read them.
			if (this.parametersViewModel != null)
			{
				this.parametersViewModel.OnSetupMethodChanged();
				this.NotifyOfPropertyChange("ParametersControl");
			}

			if (this.tolerancesViewModel != null)
			{
				this.tolerancesViewModel.OnSetupMethodChanged();
				this.NotifyOfPropertyChange("TolerancesControl");
			}

			if (this.stationViewModel != null)
			{
				this.stationViewModel.OnSetupMethodChanged();
			}
		}

		public void OnStationChanged()
		{
			// Nothing is rebuilt before the first activation; OnActivate creates the result view
			// model then.
			if (this.stationViewModel == null)
			{
				return;
			}

			// A new result view model replaces the old one, and StationControl is raised so the
			// view binds to it.
			this.stationViewModel = new StationSetupResultViewModel(this.parent);

			this.StationControl = this.StationViewModel;
		}

		public void OnTargetInfo(object o)
		{
			// Command parameter from the view; any other type is ignored.
			var targetInfo = o as CustomTPSSetupObservationViewModel;

			if (targetInfo == null)
			{
				return;
			}

			this.ActiveObservation = targetInfo;

			if (targetInfo.SelectTechnicalPointFlyout == null)
			{
				return;
			}

			// Opens the observation's flyout and activates its view model through Caliburn's
			// IActivate so it can run its activation logic.
			targetInfo.IsFlyoutOpen = true;

			var flyoutViewModel = targetInfo.SelectTechnicalPointFlyout;
			if (flyoutViewModel != null)
			{
				((IActivate)flyoutViewModel).Activate();
			}
		}

		public void OnToleranceChanged()
		{
			if (this.tolerancesViewModel == null)
			{
				return;
			}

			// Each observation gets a pass flag for each kind of delta. An unchecked tolerance, or
			// a NaN delta from a cleared or missing value, counts as a pass.
			foreach (var customTpsObs in this.tpsSetupObservations)
			{
				var observation = customTpsObs.TPSSetupObservationViewModel;

				customTpsObs.ToleranceAzimuth = !this.tolerancesViewModel.UseToleranceOrientation
					|| double.IsNaN(observation.DeltaAzimuth)
					|| Math.Abs(observation.DeltaAzimuth) <= this.tolerancesViewModel.ToleranceOrientation;

				// The single position tolerance applies to easting, northing, horizontal distance
				// and slope distance alike.
				if (!this.tolerancesViewModel.UseTolerancePosition)
				{
					customTpsObs.ToleranceEasting = true;
					customTpsObs.ToleranceNorthing = true;
					customTpsObs.ToleranceHorizontalDistance = true;
					customTpsObs.ToleranceSlopeDistance = true;
				}
				else
				{
					customTpsObs.ToleranceEasting = double.IsNaN(observation.DeltaEasting) || Math.Abs(observation.DeltaEasting) <= this.tolerancesViewModel.TolerancePosition;
					customTpsObs.ToleranceNorthing = double.IsNaN(observation.DeltaNorthing) || Math.Abs(observation.DeltaNorthing) <= this.tolerancesViewModel.TolerancePosition;
					customTpsObs.ToleranceHorizontalDistance = double.IsNaN(observation.DeltaHorizontalDistance) || Math.Abs(observation.DeltaHorizontalDistance) <= this.tolerancesViewModel.TolerancePosition;
					customTpsObs.ToleranceSlopeDistance = double.IsNaN(observation.DeltaSlopeDistance) || Math.Abs(observation.DeltaSlopeDistance) <= this.tolerancesViewModel.TolerancePosition;
				}

				customTpsObs.ToleranceHeight = !this.tolerancesViewModel.UseToleranceHeight
					|| double.IsNaN(observation.DeltaHeight)
					|| Math.Abs(observation.DeltaHeight) <= this.tolerancesViewModel.ToleranceHeight;

				// With all three checks switched off, the overall status is null, meaning not
				// evaluated, instead of true.
				if (!this.tolerancesViewModel.UseToleranceOrientation && !this.tolerancesViewModel.UseTolerancePosition && !this.tolerancesViewModel.UseToleranceHeight)
				{
					customTpsObs.ToleranceStatus = null;
					continue;
				}

				// Overall pass only when every flag passes. Example: position tolerance 0.02,
				// DeltaEasting -0.015 passes because 0.015 ≤ 0.02, while DeltaNorthing 0.03 fails,
				// so the status is false.
				customTpsObs.ToleranceStatus = customTpsObs.ToleranceAzimuth && customTpsObs.ToleranceEasting && customTpsObs.ToleranceNorthing && customTpsObs.ToleranceHorizontalDistance && customTpsObs.ToleranceSlopeDistance && customTpsObs.ToleranceHeight;
			}
		}

		protected override void OnActivate()
		{
			base.OnActivate();

			// Without the parent's setup or observations there is nothing to compute, so the
			// wizard steps back a page.
			if (this.parent == null || this.parent.TPSInstrumentSetup == null || this.parent.TPSSetupObservations == null)
			{
				if (this.parent != null)
				{
					this.parent.GoBack();
				}

				return;
			}

			// On first activation the result view model is created and marked valid before any
			// calculation runs.
			if (this.stationViewModel == null)
			{
				this.stationViewModel = new StationSetupResultViewModel(this.parent);

				this.StationControl = this.StationViewModel;

				this.StationViewModel.IsValid = true;
			}

			var setupApplication = (ITPSSetupApplication)this.parent.TPSInstrumentSetup.SetupApplication;

			// The application's observation list is replaced with the parent's current list so the
			// computation sees the observations chosen on earlier pages.
			if (setupApplication.SetupObservations != null)
			{
				setupApplication.SetupObservations.Clear();
				setupApplication.SetupObservations.AddRange(this.parent.TPSSetupObservations);
			}

			// An empty list gives an empty collection, so the loops below simply do nothing.
			this.TPSSetupObservations = this.GetMeasurements(this.parent.TPSSetupObservations) ?? new List<CustomTPSSetupObservationViewModel>();

			// A free-station solution kind needs at least two observations, so the choice is
			// disabled below that. This only applies when the parameters view model already
			// exists.
			if (this.tpsSetupObservations.Count < 2 && this.parametersViewModel != null)
			{
				this.parametersViewModel.IsSelectedFreeStationSolutionKindEnabled = false;
			}

			// For KnownAzimuth with no scale source yet, the first observation's target is used:
			// its abstract point is looked up in the document query cache for its highest
			// technical point, which becomes the scale source.
			if (this.parent.TPSSetupMethod == TPSSetupMethod.KnownAzimuth)
			{
				ITechnicalPoint targetTechnicalPoint = this.parent.TPSSetupObservations.Count > 0 ? this.parent.TPSSetupObservations[0].TargetSource : null;

				if (this.parent.TPSInstrumentSetup.ScaleSourceTechnicalPoint() == null && targetTechnicalPoint != null && targetTechnicalPoint.AbstractPoint != null)
				{
					this.parent.TPSInstrumentSetup.UpdateScaleSourceTechnicalPoint(((IDocumentContext)this.parent.DocumentContext).QueryCache.AbstractPointToHighestTechnicalPoint[targetTechnicalPoint.AbstractPoint]);
				}
			}

			// Activation always ends with a calculation, so results are fresh each time the page
			// is shown.
			this.OnSet();
		}

		/// <summary>
		/// Called after a failed calculation. It sets the orientation to an entered azimuth of NaN
		/// and clears the scale, standard deviations and user azimuth to NaN.
		/// </summary>
		private static void ResetSetupApplication(object tpsInstrumentSetup)
		{
			if (tpsInstrumentSetup == null)
			{
				return;
			}

			// The argument is cast directly, so any object that does not implement
			// ITPSInstrumentSetup throws here.
			var instrumentSetup = (ITPSInstrumentSetup)tpsInstrumentSetup;

			instrumentSetup.Update(OrientationAzimuthSource.EnteredUserAzimuth, double.NaN);
			instrumentSetup.SdOrientationAzimuth = double.NaN;

			var setupApplication = (ITPSSetupApplication)instrumentSetup.SetupApplication;
			if (setupApplication == null)
			{
				return;
			}

			setupApplication.Scale = double.NaN;
			setupApplication.SdEasting = double.NaN;
			setupApplication.SdHeight = double.NaN;
			setupApplication.SdHorizontalAngle = double.NaN;
			setupApplication.SdNorthing = double.NaN;
			setupApplication.UserEnteredAzimuth = double.NaN;

			// Only the view-model form is refreshed, so bound views pick up the cleared values.
			var instrumentSetupViewModel = tpsInstrumentSetup as TPSInstrumentSetupViewModel;
			if (instrumentSetupViewModel != null)
			{
				instrumentSetupViewModel.Refresh();
			}
		}

		private List<CustomTPSSetupObservationViewModel> GetMeasurements(IList<ITPSSetupObservation> setupObservations)
		{
			// Returns null, not an empty list, for a null or empty input; the caller replaces it
			// with an empty list.
			if (setupObservations == null || setupObservations.Count == 0)
			{
				return null;
			}

			var customTpsObservations = new List<CustomTPSSetupObservationViewModel>();
			// Null entries are skipped. The image key comes from the target source, or from the
			// measurement's target technical point when there is no target source.
			foreach (var observation in setupObservations.Where(obs => obs != null))
			{
				var tpsSetupObservationViewModel = observation as TPSSetupObservationViewModel;
				var obsVm = new CustomTPSSetupObservationViewModel(this.parent.DomainItemViewModelContext, tpsSetupObservationViewModel, this, this.parent.TPSSetupMethod, observation.TargetSource != null ? observation.TargetSource.Representation().ImageKey : observation.Measurement.TargetTechnicalPoint().Representation().ImageKey);

				// Each wrapper's CanRefresh is called before it is added to the result.
				obsVm.CanRefresh();

				customTpsObservations.Add(obsVm);
			}

			return customTpsObservations;
		}

		/// <summary>
		/// Raises MaxDeltaAzimuth on each measurement view model because OnSet may have changed the
		/// azimuth deltas. Measurements of any other type are skipped.
		/// </summary>
		private void RefreshAzimuths()
		{
			foreach (var vm in this.tpsSetupObservations)
			{
				if (!(vm.TPSSetupObservationViewModel.Measurement is TPSMeasurementViewModel meas))
				{
					continue;
				}

				meas.Refresh("MaxDeltaAzimuth");
			}
		}

		/// <summary>
		/// Despite its name, this clears the observation's delta values to NaN rather than standard
		/// deviations.
		/// </summary>
		private void ResetStandardDeviations(ITPSSetupObservation tpsSetupObservation)
		{
			if (tpsSetupObservation == null)
			{
				return;
			}

			tpsSetupObservation.DeltaAzimuth = double.NaN;
			tpsSetupObservation.DeltaEasting = double.NaN;
			tpsSetupObservation.DeltaHorizontalDistance = double.NaN;
			tpsSetupObservation.DeltaNorthing = double.NaN;
			tpsSetupObservation.DeltaSlopeDistance = double.NaN;

			// For SetupDeltas without Height in the application's options, DeltaHeight keeps its
			// old value; every other case clears it.
			if (this.parent.TPSSetupMethod == TPSSetupMethod.SetupDeltas
				&& !((ITPSSetupApplication)this.parent.TPSInstrumentSetup.SetupApplication).SetupCalculationOptions.HasFlag(SetupCalculationOptions.Height))
			{
				return;
			}

			tpsSetupObservation.DeltaHeight = double.NaN;
		}
	}
}
