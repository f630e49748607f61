/*
 * Backs the result page of a total-station setup wizard. It shows and edits the computed station's
 * orientation, scale and standard deviations, and hosts two flyouts: one computes an orientation
 * azimuth, the other picks a scale point. The parent wizard supplies the setup, the chosen setup
 * method and the computation page. Edits that change the computation (a user azimuth, a scale
 * point) are written into the station's setup application, and then the computation page's OnSet
 * is called. The setup method decides which result fields are visible, and it must be set on the
 * parent before the constructor runs or OnSetupMethodChanged is called. While IsValid is false,
 * Station returns a blank placeholder setup instead of the real one.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Workspace;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    public sealed class StationSetupResultViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Blank setup, boxed once in the constructor, that Station returns while IsValid is false
        /// so bindings show empty values instead of the real result.
        /// </summary>
        private readonly TPSInstrumentSetupViewModel invalidInstrumentSetup;

        private readonly StationSetupWizardViewModel parent;

        private ComputeOrientationAzimuthFlyoutViewModel computeOrientationAzimuthFlyout;

        private bool isComputeOrientaionFlyoutOpen;

        private bool isHeightStandardDeviationVisible;

        private bool isPositionStandardDeviationVisible;

        private bool isScaleEnabled;

        private bool isScaleVisible;

        private bool isSelectScalePointFlyoutOpen;

        private bool isValid;

        private SelectTechnicalPointFlyoutViewModel selectTechnicalPointFlyoutViewModel;

        /// <summary>
        /// The three standard-deviation fields are filled through out parameters in
        /// RefreshStandardDeviations, which bypasses the property setters; NaN means no value.
        /// </summary>
        private double standardDeviationX;

        private double standardDeviationY;

        private double standardDeviationZ;

        private TPSInstrumentSetupViewModel station;

        public StationSetupResultViewModel(StationSetupWizardViewModel stationSetupWizardViewModel)
        {
            // Start with NaN so the deviations read as "no value" until the Station setter below
            // refreshes them from the parent's setup.
            this.StandardDeviationX = double.NaN;
            this.StandardDeviationY = double.NaN;
            this.StandardDeviationZ = double.NaN;
            if (stationSetupWizardViewModel == null)
            {
                throw new ArgumentNullException("stationSetupWizardViewModel");
            }

            this.parent = stationSetupWizardViewModel;
            // Going through the property setter refreshes the point position, resets ApplyScale to
            // false and computes the standard deviations for the parent's setup.
            this.Station = this.parent.TPSInstrumentSetup;
            this.isValid = true;

            // Station is read while isValid is true, so TryBoxAdditional runs on the real station
            // view model.
            this.invalidInstrumentSetup =
                this
                    .Station
                    .TryBoxAdditional<TPSInstrumentSetupViewModel>(
                    new TPSInstrumentSetup());

            // Sets the visibility flags for the parent's current method and, for
            // HelmertTransformation, creates the azimuth flyout; it needs parent and Station,
            // which are assigned above.
            this.OnSetupMethodChanged();

            // A point can be chosen as the scale point only if it has XY, has a local grid
            // position in the current perspective, and has a different point id from the station's
            // own point. The lambda reads the station field each time it runs, so it follows later
            // Station changes.
            this.SelectTechnicalPointFlyout =
                new SelectTechnicalPointFlyoutViewModel(
                    tp =>
                    Alrinor.Sprout.Dom.TechnicalPointExtensions.HasXY(
                            tp)
                        && Alrinor.Sprout.Dom.Extended.ExtendedTechnicalPoint
                            .HasLocalGridPosition(
                            tp,
                            this
                                .parent
                                .DocumentContext
                                .Perspective)
                        && Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(
                            tp) != Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(
                            this
                                .station
                                .TechnicalPoint));

            this.OkComputeOrientationAzimuthCommand =
                new DelegateCommand(
                    this.OnOkComputeOrientationAzimuth);
            this.CancelComputeOrientationAzimuth =
                new DelegateCommand(
                    this.OnCancelComputeOrientationAzimuth);

            this.OkSelectScalePointCommand =
                new DelegateCommand(
                    this.OnOkSelectScalePoint);
            this.CancelSelectScalePointCommand =
                new DelegateCommand(
                    this.OnCancelSelectScalePoint);
        }

        public ICommand CancelComputeOrientationAzimuth { get; private set; }

        public ICommand OkComputeOrientationAzimuthCommand { get; private set; }

        public ICommand CancelSelectScalePointCommand { get; private set; }

        public ICommand OkSelectScalePointCommand { get; private set; }

        /// <summary>
        /// Reads and writes the ApplyScale flag on the real station field, not on the placeholder,
        /// even while IsValid is false.
        /// </summary>
        public bool ApplyScaleToObservations
        {
            get
            {
                return this
                    .station
                    .ApplyScale;
            }

            set
            {
                this
                    .station
                    .ApplyScale = value;
                this
                    .NotifyOfPropertyChange(
                        "ApplyScaleToObservations");
            }
        }

        public string ComputationStationPointLabel
        {
            get
            {
                // Fills the resource format with the station point's label, or with an empty
                // string when there is no station or it has no technical point.
                return string.Format(
                    CultureInfo.CurrentUICulture,
                    Resources.StationSetup_SetupComputation_ComputationStationPointLabel,
                    this.station != null
                    && this.station.HasTechnicalPoint
                        ? this.station.TechnicalPoint
                            .Representation(
                            )
                            .Label
                        : string.Empty);
            }
        }

        public ComputeOrientationAzimuthFlyoutViewModel ComputeOrientationAzimuthFlyout
        {
            get
            {
                return this.computeOrientationAzimuthFlyout;
            }

            private set
            {
                this.computeOrientationAzimuthFlyout =
                    value;
                this
                    .NotifyOfPropertyChange(
                        "ComputeOrientationAzimuthFlyout");
            }
        }

        public bool IsApplyScaleToObservationsEnabled
        {
            get
            {
                // True only when a setup application exists, scale is enabled, and the computed
                // Scale is a number rather than NaN. Setting IsScaleEnabled and choosing a scale
                // point both raise this property so the view re-reads it.
                return this.Station
                    .SetupApplication
                    != null
                    && this.IsScaleEnabled
                    && !double.IsNaN(
                        this
                            .Station
                            .SetupApplication
                            .Scale);
            }
        }

        /// <summary>
        /// Mirrors IsOrientationEnabled; the Station setter raises both names because the view
        /// cannot see the dependency.
        /// </summary>
        public bool IsComputeAzimuthVisible => this.IsOrientationEnabled;

        public bool IsComputeOrientaionFlyoutOpen
        {
            get
            {
                return this.isComputeOrientaionFlyoutOpen;
            }

            set
            {
                // Unchanged values return early so no change notification is raised.
                if (this.isComputeOrientaionFlyoutOpen.Equals(value))
                {
                    return;
                }

                this.isComputeOrientaionFlyoutOpen =
                    value;
                this
                    .NotifyOfPropertyChange(
                        "IsComputeOrientaionFlyoutOpen");
            }
        }

        public bool IsHeightStandardDeviationVisible
        {
            get
            {
                return this.isHeightStandardDeviationVisible;
            }

            set
            {
                this.isHeightStandardDeviationVisible =
                    value;
                this
                    .NotifyOfPropertyChange(
                        "IsHeightStandardDeviationVisible");
            }
        }

        /// <summary>
        /// IsOrientationEnabled and IsPositionEnabled read the station field directly and throw if
        /// it is null.
        /// </summary>
        public bool IsOrientationEnabled { get { return !this.station.IsOrientationReadOnly; } }

        public bool IsPositionEnabled { get { return !this.station.IsPositionReadOnly; } }

        public bool IsPositionStandardDeviationVisible
        {
            get
            {
                return this.isPositionStandardDeviationVisible;
            }

            set
            {
                this.isPositionStandardDeviationVisible =
                    value;
                this
                    .NotifyOfPropertyChange(
                        "IsPositionStandardDeviationVisible");
            }
        }

        public bool IsScaleEnabled
        {
            get
            {
                return this.isScaleEnabled;
            }

            set
            {
                // Also raises IsApplyScaleToObservationsEnabled, whose value depends on this flag.
                this.isScaleEnabled =
                    value;
                this
                    .NotifyOfPropertyChange(
                        "IsScaleEnabled");
                this
                    .NotifyOfPropertyChange(
                        "IsApplyScaleToObservationsEnabled");
            }
        }

        public bool IsScalePointSelectable
        {
            get
            {
                // Selectable only for HelmertTransformation, and only when the setup application
                // has at least one observation and the first observation's horizontal distance is
                // a number. For example, a first observation with a NaN distance keeps the picker
                // disabled.
                return this.parent != null
                       && this.parent.TPSSetupMethod
                       == TPSSetupMethod.HelmertTransformation
                       && this.Station.SetupApplication != null
                       && this.Station
                                .SetupApplication
                                .SetupObservations
                                .Any()
                       && !double.IsNaN(
                                this
                                    .Station
                                    .SetupApplication
                                    .SetupObservations
                                    .First()
                                    .HorizontalDistance());
            }
        }

        public bool IsScalePointVisible
        {
            get
            {
                // Visibility depends only on the method being HelmertTransformation;
                // LocalHelmertTransformation hides the scale point.
                return this.parent != null && this.parent.TPSSetupMethod == TPSSetupMethod.HelmertTransformation;
            }
        }

        public bool IsScaleVisible
        {
            get
            {
                return this.isScaleVisible;
            }

            set
            {
                this.isScaleVisible =
                    value;
                this
                    .NotifyOfPropertyChange(
                        "IsScaleVisible");
            }
        }

        public bool IsSelectScalePointFlyoutOpen
        {
            get
            {
                return this.isSelectScalePointFlyoutOpen;
            }

            set
            {
                if (Equals(this.isSelectScalePointFlyoutOpen, value))
                {
                    return;
                }

                this.isSelectScalePointFlyoutOpen =
                    value;
                this
                    .NotifyOfPropertyChange(
                        "IsSelectScalePointFlyoutOpen");
            }
        }

        /// <summary>
        /// Switches Station between the real setup and the placeholder.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return this.isValid;
            }

            set
            {
                if (this.isValid == value)
                {
                    return;
                }

                this.isValid = value;
                // Raises "Station" rather than "IsValid" because the Station getter's result
                // depends on this flag.
                this
                    .NotifyOfPropertyChange(
                        "Station");
            }
        }

        public SelectTechnicalPointFlyoutViewModel SelectTechnicalPointFlyout
        {
            get
            {
                return this.selectTechnicalPointFlyoutViewModel;
            }

            private set
            {
                this.selectTechnicalPointFlyoutViewModel =
                    value;
                this
                    .NotifyOfPropertyChange(
                        "SelectTechnicalPointFlyout");
            }
        }

        public ITechnicalPoint SelectedScalePoint
        {
            get
            {
                // The scale point is kept on the station setup itself, so this view model holds no
                // copy of it.
                return this
                    .station
                    .ScaleSourceTechnicalPoint();
            }

            set
            {
                // Choosing the point that is already set returns early, so no recomputation runs
                // and no notification is raised.
                if (Equals(
                    value,
                    this
                        .station
                        .ScaleSourceTechnicalPoint()))
                {
                    return;
                }

                this
                    .station
                    .UpdateScaleSourceTechnicalPoint(
                        value);
                // After the scale source changes, the parent's computation page recomputes through
                // OnSet. The cast requires StationSetupComputation to be a
                // StationSetupComputationViewModel.
                StationSetupComputationViewModel itemVm = 
                    (StationSetupComputationViewModel)this.parent.StationSetupComputation;
                itemVm.OnSet(); 
                // The image key derives from the selected point, so it is raised together with it.
                this
                    .NotifyOfPropertyChange(
                        "SelectedScalePoint");
                this
                    .NotifyOfPropertyChange(
                        "SelectedScalePointImageKey");
            }
        }

        public string SelectedScalePointImageKey
        {
            get
            {
                // No point and a Raw point both show the orange dot key. Any other role takes the
                // image key from the perspective's representation provider.
                if (this.SelectedScalePoint == null)
                {
                    return "OrangeDotImageKey";
                }

                return this.SelectedScalePoint.PointRole == PointRole.Raw
                           ? "OrangeDotImageKey"
                           : (string)
                           (this.parent.ViewModelContext.DocumentContext.Perspective
                                .RepresentationProvider.GetRepresentation(
                                this.SelectedScalePoint)).ImageKey;
            }
        }

        public double StandardDeviationX
        {
            get
            {
                return this.standardDeviationX;
            }

            set
            {
                this.standardDeviationX =
                    value;
                this
                    .NotifyOfPropertyChange(
                        "StandardDeviationX");
            }
        }

        public double StandardDeviationY
        {
            get
            {
                return this.standardDeviationY;
            }

            set
            {
                this.standardDeviationY =
                    value;
                this
                    .NotifyOfPropertyChange(
                        "StandardDeviationY");
            }
        }

        public double StandardDeviationZ
        {
            get
            {
                return this.standardDeviationZ;
            }

            set
            {
                this.standardDeviationZ =
                    value;
                this
                    .NotifyOfPropertyChange(
                        "StandardDeviationZ");
            }
        }

        /// <summary>
        /// The getter has a side effect: while IsValid is false, each read recomputes the standard
        /// deviations from the placeholder, so the deviation fields show the placeholder's values
        /// and not the real station's.
        /// </summary>
        public TPSInstrumentSetupViewModel Station
        {
            get
            {
                if (
                    !this
                         .isValid)
                {
                    this
                        .RefreshStandardDeviations(
                        this
                            .invalidInstrumentSetup);
                    return this
                        .invalidInstrumentSetup;
                }

                return this.station;
            }

            set
            {
                // Replacing the station refreshes its point position, clears ApplyScale and raises
                // ApplyScaleToObservations. It then recomputes the deviations and raises every
                // property derived from the station.
                this.station = value;

                if (this.station != null)
                {
                    ((PositionViewModel)this
                        .station
                        .TechnicalPoint
                        .Position)
                        .Refresh();
                    this
                        .station
                        .ApplyScale = false;
                    this
                        .NotifyOfPropertyChange(
                            "ApplyScaleToObservations");
                }

                this
                    .RefreshStandardDeviations(
                    this.station);

                this
                    .NotifyOfPropertyChange(
                        "Station");
                this
                    .NotifyOfPropertyChange(
                        "StationOrientation");
                this
                    .NotifyOfPropertyChange(
                        "IsOrientationEnabled");
                this
                    .NotifyOfPropertyChange(
                        "IsPositionEnabled");
                this
                    .NotifyOfPropertyChange(
                        "IsComputeAzimuthVisible");
                this
                    .NotifyOfPropertyChange(
                        "ComputationStationPointLabel");
            }
        }

        public double StationOrientation
        {
            get
            {
                // NaN stands for "no orientation" when there is no station.
                if (this.station == null)
                {
                    return double.NaN;
                }

                return this.station.Orientation;
            }

            set
            {
                // Values that are almost equal are ignored, and the comparison treats two NaNs as
                // equal, so bindings echoing the same value back cause no recomputation.
                if (this.station == null
                    || MathPrecision.AlmostEqualNaNAware(
                        this
                            .station
                            .Orientation,
                        value))
                {
                    return;
                }

                // Only HelmertTransformation stores the entered value, as the setup application's
                // UserEnteredAzimuth, and then recomputes through the computation page. For other
                // methods the value is not stored here; only the notification below is raised.
                if (this.parent.TPSSetupMethod == TPSSetupMethod.HelmertTransformation)
                {
                    this
                        .Station
                        .SetupApplication
                        .UserEnteredAzimuth =
                        value;

                    StationSetupComputationViewModel stationSetupComputationViewModel =
                    (StationSetupComputationViewModel)this.parent.
                        StationSetupComputation;
                    stationSetupComputationViewModel.OnSet();
                }

                this
                    .NotifyOfPropertyChange(
                        "StationOrientation");
            }
        }

        /// <summary>
        /// The flyout is closed and cancelled before it is deactivated. A missing flyout is
        /// skipped.
        /// </summary>
        public void OnCancelComputeOrientationAzimuth(object sender)
        {
            this.IsComputeOrientaionFlyoutOpen = false;
            this.computeOrientationAzimuthFlyout?.OnCancel();
            IDeactivate d = this.computeOrientationAzimuthFlyout;
            if (d == null)
            {
                return;
            }

            d.Deactivate(true);
        }

        /// <summary>
        /// Sets the open flag first, then activates the flyout. ComputeOrientationAzimuthFlyout is
        /// created only by OnSetupMethodChanged for HelmertTransformation, so for other methods it
        /// may be null.
        /// </summary>
        public void OnComputeAzimuth(object o)
        {
            this.IsComputeOrientaionFlyoutOpen = true;

            IActivate c = this.computeOrientationAzimuthFlyout;
            if (c == null)
            {
                return;
            }

            c.Activate();
        }

        public void OnOkComputeOrientationAzimuth(object sender)
        {
            // The flyout is captured as IDeactivate before it is used, so it can be deactivated
            // after it reports OK.
            IDeactivate obj = this.computeOrientationAzimuthFlyout;
            // GridBearing is read before the flyout's OnOk runs, and the computation page then
            // recomputes with that azimuth.
            this.Station
                .SetupApplication
                .UserEnteredAzimuth =
                this.ComputeOrientationAzimuthFlyout.GridBearing;
            StationSetupComputationViewModel itemVm = 
                (StationSetupComputationViewModel)this.parent.StationSetupComputation;
            itemVm.OnSet(); 
            this.IsComputeOrientaionFlyoutOpen = false;
            this.computeOrientationAzimuthFlyout.OnOk();
            if (obj != null)
            {
                obj.Deactivate(true);
            }

            // The recomputation changes the station's orientation, so both Station and the derived
            // StationOrientation are raised.
            this.NotifyOfPropertyChange("Station");
            this.NotifyOfPropertyChange("StationOrientation");
        }

        public void OnSelectScalePoint(object o)
        {
            this.IsSelectScalePointFlyoutOpen = true;
            // Same open-then-activate order as OnComputeAzimuth, using the scale-point picker
            // built in the constructor.
            IActivate c = this.selectTechnicalPointFlyoutViewModel;
            if (c == null)
            {
                return;
            }

            c.Activate();
        }

        public void OnSetupMethodChanged()
        {
            var tpsSetupMethod =
                this.parent.TPSSetupMethod;

            // Maps each method to the visible result fields. Helmert methods hide the position and
            // height deviations but show scale; height-transfer methods show all three; Horizontal
            // shows only the height deviation; ThreeD methods show both deviations but not scale.
            // Unknown leaves the flags as they were, and a value outside the enum throws.
            switch (tpsSetupMethod)
            {
                case TPSSetupMethod.Unknown:
                    break;

                case TPSSetupMethod.HelmertTransformation:
                case TPSSetupMethod.LocalHelmertTransformation:
                    this.IsPositionStandardDeviationVisible = false;
                    this.IsHeightStandardDeviationVisible = false;
                    this.IsScaleVisible = true;
                    break;

                case TPSSetupMethod.HeightTransfer:
                case TPSSetupMethod.SimpleHeightTransfer:
                case TPSSetupMethod.StationHeightTransfer:
                    this.IsPositionStandardDeviationVisible = true;
                    this.IsHeightStandardDeviationVisible = true;
                    this.IsScaleVisible = true;
                    break;

                case TPSSetupMethod.Horizontal:
                    this.IsPositionStandardDeviationVisible = false;
                    this.IsHeightStandardDeviationVisible = true;
                    this.IsScaleVisible = false;
                    break;

                case TPSSetupMethod.ThreeD:
                case TPSSetupMethod.ThreeDOrienting:
                    this.IsPositionStandardDeviationVisible = true;
                    this.IsHeightStandardDeviationVisible = true;
                    this.IsScaleVisible = false;
                    break;

                default:
                    throw new InvalidOperationException();
            }

            // Every method other than HelmertTransformation, LocalHelmertTransformation included,
            // only re-raises the scale-point properties. An azimuth flyout left from an earlier
            // Helmert selection is kept.
            if (this.parent.TPSSetupMethod != TPSSetupMethod.HelmertTransformation)
            {
                this.OnUpdateScaleSourceTechnicalPoint();
                return;
            }

            // The azimuth flyout takes the first setup observation's target source when one
            // exists; with no observations it gets null.
            ITechnicalPoint selectedTargetSource = null;
            if (this.parent
                    .TPSSetupObservations
                    .Count
                > 0)
            {
                selectedTargetSource =
                    this
                        .parent
                        .TPSSetupObservations[
                            0]
                        .TargetSource;
            }

            // A new flyout is created on each Helmert selection, using the current station point,
            // so the reference point and target are current.
            this.ComputeOrientationAzimuthFlyout =
                new ComputeOrientationAzimuthFlyoutViewModel(
                    this
                        .parent
                        .DocumentContext,
                    this.Station.TechnicalPoint,
                    selectedTargetSource);

            this.OnUpdateScaleSourceTechnicalPoint();
        }

        /// <summary>
        /// Raises every property derived from the station's scale source. Callers use it after the
        /// scale point or setup method changes elsewhere.
        /// </summary>
        internal void OnUpdateScaleSourceTechnicalPoint()
        {
            this
                .NotifyOfPropertyChange(
                    "SelectedScalePoint");
            this
                .NotifyOfPropertyChange(
                    "IsScalePointVisible");
            this
                .NotifyOfPropertyChange(
                    "IsScalePointSelectable");
            this
                .NotifyOfPropertyChange(
                    "SelectedScalePointImageKey");
            this
                .NotifyOfPropertyChange(
                    "IsApplyScaleToObservationsEnabled");
        }

        /// <summary>
        /// Works on any setup passed in, including the placeholder used while IsValid is false.
        /// </summary>
        internal void RefreshStandardDeviations(
            TPSInstrumentSetupViewModel tpsInstrumentSetupViewModel)
        {
            if (tpsInstrumentSetupViewModel.TechnicalPoint
                != null)
            {
                // The deviations are written straight into the backing fields through out
                // parameters, so the setters do not notify; the three notifications below make up
                // for that.
                SetupExtensions.Position(tpsInstrumentSetupViewModel).ComputeStandardDeviations(
                    out this.standardDeviationX,
                    out this.standardDeviationY,
                    out this.standardDeviationZ);
            }
            else
            {
                // A setup without a technical point has no position, so all three deviations
                // become NaN.
                this.standardDeviationX = double.NaN;
                this.standardDeviationY = double.NaN;
                this.standardDeviationZ = double.NaN;
            }
            
            this
                .NotifyOfPropertyChange(
                    "StandardDeviationX");
            this
                .NotifyOfPropertyChange(
                    "StandardDeviationY");
            this
                .NotifyOfPropertyChange(
                    "StandardDeviationZ");
        }

        private void OnCancelSelectScalePoint(
            object sender)
        {
            // Closes first, then cancels the picker and deactivates it.
            this.IsSelectScalePointFlyoutOpen = false;
            this.selectTechnicalPointFlyoutViewModel.OnCancel();

            IDeactivate d = this.selectTechnicalPointFlyoutViewModel;
            if (d == null)
            {
                return;
            }

            d.Deactivate(true);
        }

        private void OnOkSelectScalePoint(object sender)
        {
            // Assigning through SelectedScalePoint stores the point on the station and triggers
            // the computation page's OnSet; the same point twice is ignored by that setter.
            this.SelectedScalePoint =
                this
                    .selectTechnicalPointFlyoutViewModel
                    .SelectedTechnicalPoint;
            this
                .IsSelectScalePointFlyoutOpen = false;
            this
                .selectTechnicalPointFlyoutViewModel
                .OnOk();
            IDeactivate obj =
                this
                    .selectTechnicalPointFlyoutViewModel;
            if (obj != null)
            {
                obj.Deactivate(true);
            }

            // A new scale point can change the computed Scale between NaN and a number, so the
            // dependent enabled flag is raised.
            this
                .NotifyOfPropertyChange(
                    "IsApplyScaleToObservationsEnabled");
        }
    }
}
