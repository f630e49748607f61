/*
 * Backs the traverse wizard's processing-parameters page. It edits the adjustment method, the
 * tolerance checks, the closing point and the least-squares settings for the traverse that the
 * owning TraverseWizardViewModel holds. On the first activation, InitializeFirstOnActivate fills
 * local tolerance fields from the traverse, falling back to project TPS settings, and builds four
 * child settings view models; many properties just forward to those children. Choosing an
 * adjustment method goes through SetAdjustmentMethod, which toggles which parameter groups are
 * editable and can clear the closing-point calculation. OnDeactivate writes the local tolerances
 * back onto the traverse, using NaN for every check that is switched off.
 */
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Adjustment.ViewModels;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Workspace;
using System;
using System.Windows.Input;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Caliburn.Micro;
using TPSTraverseNumerics = Alrinor.Sprout.Geomatics.Tps.TPSTraverseNumerics;
using ComponentResources = Alrinor.Sprout.Windows.Components.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    /// <summary>
    /// Wizard page view model; Caliburn's OnActivate/OnDeactivate pair loads and saves its state,
    /// and the page is reused across activations, so one-time setup is guarded by isVisited.
    /// </summary>
    public class ProcessingParameterViewModel : WizardPageViewModelBase
    {
        #region Fields

        /// <summary>
        /// This and the general-settings, testing-criteria and TPS-accuracy view models are created
        /// in InitializeFirstOnActivate; every property forwarding to them throws until the page
        /// has been activated once.
        /// </summary>
        private AdvancedTerrestrialParametersViewModel advancedTerrestrialParametersViewModel;
        private bool canChangeAdjustmentMethodViewModel;
        private bool canSetLeastSquaresParameters;
        private bool canSetTraverseParameters;
        private bool canSetUseTPSReducedMeasurement;
        /// <summary>
        /// Backing field for ClosingPoint; InitializeClosingPoint and ResetCalculateByClosingPoint
        /// write it directly, bypassing the setter's side effects and change notification.
        /// </summary>
        private ITechnicalPoint closingPoint;
        /// <summary>
        /// Read from the project's coordinate system settings in OnActivate (EastingNorthing when
        /// absent); it decides which of northing or easting the "first" and "second" ordinate
        /// properties map to.
        /// </summary>
        private CoordinateOrder coordinateOrder;
        /// <summary>
        /// Per-angle and per-distance tolerances shown to the user; OnDeactivate turns them into
        /// the traverse's MaxAngularError and MaxLinearError through TPSTraverseNumerics.
        /// </summary>
        private double defaultErrorPerAngleValue;
        private double defaultErrorPerDistanceValue;
        private GeneralSettingsViewModel generalSettingsViewModel;
        private bool isNotHelmert2DMethode;
        private bool isSelectClosingPointFlyoutOpen;
        /// <summary>
        /// Set at the end of InitializeFirstOnActivate so that values loaded from the traverse and
        /// edited by the user survive later re-activations of the same page.
        /// </summary>
        private bool isVisited;
        /// <summary>
        /// These tolerance fields hold NaN until InitializeTraverseParameters loads them; NaN is
        /// also what OnDeactivate writes to the traverse for a disabled check.
        /// </summary>
        private double maxHeightErrorPerTraversePointValue;
        private double maxStationDifferenceEasting;
        private double maxStationDifferenceHeight;
        private double maxStationDifferenceNorthing;
        private double minAccuracy1D;
        private double minAccuracy2D;
        private TestingCriteriaViewModel testingCriteriaViewModel;
        private TPSAccuracyInformationViewModel tpsAccuracyInformationViewModel;
        /// <summary>
        /// Cached from the wizard in OnActivate and null before that; ResetCalculateByClosingPoint
        /// returns early on null, but most getters dereference it without a check.
        /// </summary>
        private TPSTraverseApplication traverseApplication;

        private ICommand acceptSelectClosingPointCommand;
        private EnumViewModel adjustmentMethodViewModel;
        private ICommand cancelSelectClosingPointCommand;
        private SelectTechnicalPointFlyoutViewModel selectClosingPointFlyout;
        /// <summary>
        /// Owning wizard; supplies the traverse, its application, project settings and the other
        /// pages, and is the only constructor dependency.
        /// </summary>
        private readonly TraverseWizardViewModel traverseWizardViewModel;

        #endregion

        #region Constructor

        /// <summary>
        /// Only sets defaults; tolerance fields start as NaN meaning "not loaded", and all settings
        /// loading is deferred to OnActivate.
        /// </summary>
        public ProcessingParameterViewModel(TraverseWizardViewModel traverseWizardViewModel)
        {
            DisplayName = Resources.Wizard_Traverse_ProcessingParameters;

            this.traverseWizardViewModel = traverseWizardViewModel;

            this.canSetTraverseParameters = true;
            this.defaultErrorPerAngleValue = double.NaN;
            this.defaultErrorPerDistanceValue = double.NaN;
            this.isNotHelmert2DMethode = true;
            this.maxHeightErrorPerTraversePointValue = double.NaN;
            this.maxStationDifferenceEasting = double.NaN;
            this.maxStationDifferenceHeight = double.NaN;
            this.maxStationDifferenceNorthing = double.NaN;
            this.minAccuracy1D = double.NaN;
            this.minAccuracy2D = double.NaN;
            // Both commands close the closing-point flyout; accept also adopts the flyout's
            // selection when there is one.
            this.acceptSelectClosingPointCommand = new DelegateCommand(this.OnAcceptSelectClosingPoint);
            this.cancelSelectClosingPointCommand = new DelegateCommand(this.OnCancelSelectClosingPoint);
        }

        #endregion Constructor

        #region Properties

        public ICommand AcceptSelectClosingPointCommand
        {
            get { return this.acceptSelectClosingPointCommand; }
            private set { this.acceptSelectClosingPointCommand = value; }
        }

        /// <summary>
        /// Forwarded from the general-settings child, so available only after the first activation.
        /// </summary>
        public System.Collections.Generic.IList<EnumValue> AdjustmentDimensionsValues
        {
            get { return this.generalSettingsViewModel.AdjustmentDimensionsValues; }
        }

        public EnumViewModel AdjustmentMethodViewModel
        {
            get { return this.adjustmentMethodViewModel; }
            private set { this.adjustmentMethodViewModel = value; }
        }

        /// <summary>
        /// Forwarded from the testing-criteria child, which exists only after the first activation.
        /// </summary>
        public EnumViewModel AposterioriValues
        {
            get { return this.testingCriteriaViewModel.AdjustmentAposterioriUsageViewModel; }
        }

        public ICommand CancelSelectClosingPointCommand
        {
            get { return this.cancelSelectClosingPointCommand; }
            private set { this.cancelSelectClosingPointCommand = value; }
        }

        /// <summary>
        /// Raises the change for AdjustmentMethodViewModel rather than for itself, so views bound
        /// to the method selector re-read it when this flag flips.
        /// </summary>
        public bool CanChangeAdjustmentMethodViewModel
        {
            get { return this.canChangeAdjustmentMethodViewModel; }
            set
            {
                if (this.canChangeAdjustmentMethodViewModel != value)
                {
                    this.canChangeAdjustmentMethodViewModel = value;
                    this.NotifyOfPropertyChange(() => this.AdjustmentMethodViewModel);
                }
            }
        }

        /// <summary>
        /// True only when the centring/height-error usage is UserDefined; the
        /// SelectedTPSCentringAndHeightErrorsUsage setter raises this property's change as well.
        /// </summary>
        public bool CanEditTPSCentringAndHeightErrors 
        { 
            get 
            { 
                return this.SelectedTPSCentringAndHeightErrorsUsage == CentringAndHeightErrorUsage.UserDefined; 
            } 
        }

        /// <summary>
        /// True only for a UserDefined standard-deviation usage; kept in step by the
        /// SelectedTPSStandardDeviationUsage setter notifying it.
        /// </summary>
        public bool CanEditTPSStandardDeviation 
        { 
            get 
            { 
                return this.SelectedTPSStandardDeviationUsage == StandardDeviationUsage.UserDefined; 
            } 
        }

        /// <summary>
        /// Notifies on every assignment, even an unchanged value; SetAdjustmentMethod and
        /// OnActivate keep it the opposite of CanSetTraverseParameters.
        /// </summary>
        public bool CanSetLeastSquaresParameters
        {
            get { return this.canSetLeastSquaresParameters; }
            set
            {
                this.canSetLeastSquaresParameters = value;
                this.NotifyOfPropertyChange(() => this.CanSetLeastSquaresParameters);
            }
        }

        /// <summary>
        /// Enabled for every non-least-squares method; starts true from the constructor before any
        /// method is known.
        /// </summary>
        public bool CanSetTraverseParameters
        {
            get { return this.canSetTraverseParameters; }
            set
            {
                this.canSetTraverseParameters = value;

                this.NotifyOfPropertyChange(() => this.CanSetTraverseParameters);
            }
        }

        public bool CanSetUseTPSReducedMeasurement
        {
            get { return this.canSetUseTPSReducedMeasurement; }
        }

        /// <summary>
        /// Selector for how centring and height errors are used, taken from the TPS-accuracy child.
        /// </summary>
        public EnumViewModel CentringAndHeightErrorsUsages
        {
            get { return this.tpsAccuracyInformationViewModel.AdjustmentCentringAndHeightErrorUsageViewModel; }
        }

        /// <summary>
        /// Changing the point only affects the traverse when the calculation method is
        /// MeasuredClosingPoint; otherwise only the local value and the view change.
        /// </summary>
        public ITechnicalPoint ClosingPoint
        {
            get { return this.closingPoint; }
            set
            {
                if (this.closingPoint != value)
                {
                    this.closingPoint = value;

                    if (this.traverseApplication.Parameter != null)
                    {
                        if (this.traverseApplication.Parameter.CalculationMethod == TPSTraverseCalculationMethod.MeasuredClosingPoint)
                        {
                            // The parameter stores the point's id, not the point; IdNoThrow is
                            // used so a point without a usable id does not abort the assignment.
                            this.traverseApplication.Parameter.ClosingPoint = this.closingPoint == null ? null : this.closingPoint.IdNoThrow();

                            // The wizard's traverse is rebuilt from the changed parameters, so any
                            // object read from TraverseWizardViewModel.Traverse earlier is
                            // replaced.
                            this.TraverseWizardViewModel.Traverse = this.TraverseWizardViewModel.CreateTraverse();
                        }
                    }

                    this.NotifyOfPropertyChange(() => this.ClosingPoint);
                }
            }
        }

        /// <summary>
        /// Reads the method stored on the wizard's traverse, not the selector's current value; the
        /// two can differ until LoadAdjustmentMethod or deactivation copies it over.
        /// </summary>
        public TPSTraverseAdjustmentMethod CurrentAdjustmentMethod
        {
            get { return this.TraverseWizardViewModel.Traverse.AdjustmentMethod; }
        }

        public AdjustmentSettings DefaultAdjustmentSettings
        {
            get { return this.TraverseWizardViewModel.DefaultAdjustmentSettings; }
        }

        public double DefaultErrorPerAngleValue
        {
            get { return this.defaultErrorPerAngleValue; }
            set
            {
                this.defaultErrorPerAngleValue = value;
                this.NotifyOfPropertyChange(() => this.DefaultErrorPerAngleValue);
            }
        }

        public double DefaultErrorPerDistanceValue
        {
            get { return this.defaultErrorPerDistanceValue; }
            set
            {
                this.defaultErrorPerDistanceValue = value;
                this.NotifyOfPropertyChange(() => this.DefaultErrorPerDistanceValue);
            }
        }

        /// <summary>
        /// Column header for the ordinate listed first: with NorthingEasting order it is the
        /// northing header, otherwise easting, e.g. EastingNorthing gives "Easting" first.
        /// </summary>
        public string FirstOrdinateHeader
        {
            get
            {
                if (this.coordinateOrder == CoordinateOrder.NorthingEasting)
                    return Resources.Header_Northing;

                return Resources.Header_Easting;
            }
        }

        /// <summary>
        /// Reports false while the application has no parameter, and setting it then is silently
        /// ignored.
        /// </summary>
        public bool IsApplyCurvatureCorrectionEnabled
        {
            get
            {
                ITPSTraverseParameter tpsTraverseParameter = this.traverseApplication.Parameter;

                if (tpsTraverseParameter == null)
                    return false;

                return tpsTraverseParameter.ApplyCurvatureCorrection;
            }
            set
            {
                if (this.traverseApplication.Parameter != null && this.traverseApplication.Parameter.ApplyCurvatureCorrection != value)
                {
                    this.traverseApplication.Parameter.ApplyCurvatureCorrection = value;
                    this.NotifyOfPropertyChange(() => this.IsApplyCurvatureCorrectionEnabled);
                }
            }
        }

        /// <summary>
        /// Unlike curvature correction, reports true when the parameter is missing, so the check
        /// box shows ticked before parameters exist.
        /// </summary>
        public bool IsApplyDistanceBalanceEnabled
        {
            get
            {
                ITPSTraverseParameter tpsTraverseParameter = this.traverseApplication.Parameter;
                if (tpsTraverseParameter == null)
                    return true;

                return tpsTraverseParameter.ApplyDistanceBalance;
            }
            set
            {
                if (this.traverseApplication.Parameter != null && this.traverseApplication.Parameter.ApplyDistanceBalance != value)
                {
                    this.traverseApplication.Parameter.ApplyDistanceBalance = value;
                    this.NotifyOfPropertyChange(() => this.IsApplyDistanceBalanceEnabled);
                }
            }
        }

        /// <summary>
        /// No local copy and no change check: reads and writes the height-tolerance flag on the
        /// traverse's application parameter, which also gates MinAccuracy1D and MaxHeightError on
        /// deactivation.
        /// </summary>
        public bool IsMax1DErrorEnabled
        {
            get { return this.traverseWizardViewModel.Traverse.Application.Parameter.UseHeightToleranceChecks; }
            set
            {
                this.traverseWizardViewModel.Traverse.Application.Parameter.UseHeightToleranceChecks = value;
                this.NotifyOfPropertyChange(() => this.IsMax1DErrorEnabled);
            }
        }

        /// <summary>
        /// Flag for the position tolerance checks on the application parameter; OnDeactivate uses
        /// it to decide whether angular and linear maximum errors are computed or set to NaN.
        /// </summary>
        public bool IsMax2DErrorEnabled
        {
            get { return this.traverseWizardViewModel.Traverse.Application.Parameter.UsePositionToleranceChecks; }
            set
            {
                this.traverseWizardViewModel.Traverse.Application.Parameter.UsePositionToleranceChecks = value;
                this.NotifyOfPropertyChange(() => this.IsMax2DErrorEnabled);
            }
        }

        /// <summary>
        /// Switching to false also forces compensated angles on the traverse and turns off the 2D
        /// tolerance checks; switching back to true restores neither.
        /// </summary>
        public bool IsNotHelmert2DMethode
        {
            get { return this.isNotHelmert2DMethode; }
            set
            {
                if (this.isNotHelmert2DMethode != value)
                {
                    this.isNotHelmert2DMethode = value;
                    // Only the transition to false has side effects, e.g. on a first activation
                    // with Helmert2D the value goes from the constructor's true to false and both
                    // changes run.
                    if (!this.isNotHelmert2DMethode)
                    {
                        this.traverseWizardViewModel.Traverse.AngleBalanceMethod = TPSTraverseBalanceMethod.CompensatedAngles;
                        this.IsMax2DErrorEnabled = false;
                    }

                    this.NotifyOfPropertyChange(() => this.IsNotHelmert2DMethode);
                }
            }
        }

        /// <summary>
        /// Derived from the parameter's calculation method rather than a field, so it is false
        /// whenever the parameter is missing.
        /// </summary>
        public bool IsSelectClosingPointEnabled
        {
            get
            {
                if (this.traverseApplication.Parameter != null)
                {
                    return this.traverseApplication.Parameter.CalculationMethod == TPSTraverseCalculationMethod.MeasuredClosingPoint;
                }

                return false;
            }
            set
            {
                if (this.traverseApplication.Parameter != null)
                {
                    // True selects the measured-closing-point calculation, false falls back to
                    // View; without a parameter nothing is stored and no change is raised.
                    this.traverseApplication.Parameter.CalculationMethod = value ? TPSTraverseCalculationMethod.MeasuredClosingPoint : TPSTraverseCalculationMethod.View;
                    // Measured-closing-point calculation is paired with compensated angles;
                    // turning it off leaves the balance method as it was.
                    if (value)
                        this.traverseApplication.Parameter.AngleBalanceMethod = TPSTraverseBalanceMethod.CompensatedAngles;
                    this.NotifyOfPropertyChange(() => this.IsSelectClosingPointEnabled);
                }
            }
        }

        public bool IsSelectClosingPointFlyoutOpen
        {
            get { return this.isSelectClosingPointFlyoutOpen; }
            set
            {
                if (this.isSelectClosingPointFlyoutOpen != value)
                {
                    this.isSelectClosingPointFlyoutOpen = value;
                    this.NotifyOfPropertyChange(() => this.IsSelectClosingPointFlyoutOpen);
                }
            }
        }

        /// <summary>
        /// Station-review flag on the application parameter; OnDeactivate writes the three
        /// station-difference maxima only when it is set.
        /// </summary>
        public bool IsStationDifferenceEnabled
        {
            get
            {
                return this.traverseWizardViewModel.Traverse.Application.Parameter.UseStationReview;
            }
            set
            {
                this.traverseWizardViewModel.Traverse.Application.Parameter.UseStationReview = value;
                this.NotifyOfPropertyChange(() => this.IsStationDifferenceEnabled);
            }
        }

        /// <summary>
        /// Stored in the general-settings child; zero is treated as "use the default".
        /// </summary>
        public double IterationCriteria
        {
            get { return this.generalSettingsViewModel.IterationCriteria; }
            set
            {
                // Equals is used so that a NaN written over NaN counts as unchanged and does not
                // raise a change.
                if (!value.Equals(this.generalSettingsViewModel.IterationCriteria))
                {
                    // An entry of 0 is replaced by the default adjustment settings' criterion,
                    // e.g. typing 0 stores that default rather than 0.
                    this.generalSettingsViewModel.IterationCriteria = value.Equals(0) ? this.generalSettingsViewModel.DefaultAdjustmentSettings.IterationCriteria : value;
                    this.NotifyOfPropertyChange(() => this.IterationCriteria);
                }
            }
        }

        public EnumViewModel LevelofConfidence1D
        {
            get { return this.generalSettingsViewModel.AdjustmentLevelofConfidence1DValueViewModel; }
        }

        public EnumViewModel LevelofConfidence2D
        {
            get { return this.generalSettingsViewModel.AdjustmentLevelofConfidence2DValueViewModel; }
        }

        public EnumViewModel LevelofSignificanceValues
        {
            get { return this.testingCriteriaViewModel.AdjustmentLevelofSignificanceValueViewModel; }
        }

        public double MaxHeightErrorPerTraversePointValue
        {
            get { return this.maxHeightErrorPerTraversePointValue; }
            set
            {
                this.maxHeightErrorPerTraversePointValue = value;
                this.NotifyOfPropertyChange(() => this.MaxHeightErrorPerTraversePointValue);
            }
        }

        /// <summary>
        /// Forwarded to the general-settings child; only a different value is stored and notified.
        /// </summary>
        public int MaxNumberOfIterations
        {
            get { return this.generalSettingsViewModel.MaxNumberOfIterations; }
            set
            {
                if (value != this.generalSettingsViewModel.MaxNumberOfIterations)
                {
                    this.generalSettingsViewModel.MaxNumberOfIterations = value;
                    this.NotifyOfPropertyChange(() => this.MaxNumberOfIterations);
                }
            }
        }

        /// <summary>
        /// Stored locally and copied to the traverse's MaxEastDifference in OnDeactivate when
        /// station review is on.
        /// </summary>
        public double MaxStationDifferenceEasting
        {
            get
            {
                return this.maxStationDifferenceEasting;
            }
            set
            {
                this.maxStationDifferenceEasting = value;
                this.NotifyOfPropertyChange(() => this.MaxStationDifferenceEasting);
            }
        }

        /// <summary>
        /// Maps the first displayed ordinate to a field: with NorthingEasting, editing the first
        /// column writes maxStationDifferenceNorthing; with EastingNorthing it writes
        /// maxStationDifferenceEasting.
        /// </summary>
        public double MaxStationDifferenceFirstOrdinate
        {
            get
            {
                if (this.coordinateOrder == CoordinateOrder.NorthingEasting)
                    return this.maxStationDifferenceNorthing;

                return this.maxStationDifferenceEasting;
            }
            set
            {
                // Only MaxStationDifferenceFirstOrdinate is notified here, not the underlying
                // northing or easting property.
                if (this.coordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    this.maxStationDifferenceNorthing = value;
                    this.NotifyOfPropertyChange(() => this.MaxStationDifferenceFirstOrdinate);
                }
                else
                {
                    this.maxStationDifferenceEasting = value;
                    this.NotifyOfPropertyChange(() => this.MaxStationDifferenceFirstOrdinate);
                }
            }
        }

        /// <summary>
        /// Tooltip follows the same ordinate mapping as the value it describes.
        /// </summary>
        public string MaxStationDifferenceFirstOrdinateToolTip
        {
            get
            {
                if (this.coordinateOrder == CoordinateOrder.NorthingEasting)
                    return ComponentResources.ToolTip_TPS_StationDifferences_Northing;

                return ComponentResources.ToolTip_TPS_StationDifferences_Easting;
            }
        }

        public double MaxStationDifferenceHeight
        {
            get { return this.maxStationDifferenceHeight; }
            set
            {
                this.maxStationDifferenceHeight = value;
                this.NotifyOfPropertyChange(() => this.MaxStationDifferenceHeight);
            }
        }

        public double MaxStationDifferenceNorthing
        {
            get
            {
                return this.maxStationDifferenceNorthing;
            }
            set
            {
                this.maxStationDifferenceNorthing = value;
                this.NotifyOfPropertyChange(() => this.MaxStationDifferenceNorthing);
            }
        }

        /// <summary>
        /// Mirror of the first ordinate: with NorthingEasting the second column is easting,
        /// otherwise northing.
        /// </summary>
        public double MaxStationDifferenceSecondOrdinate
        {
            get
            {
                if (this.coordinateOrder == CoordinateOrder.NorthingEasting)
                    return this.maxStationDifferenceEasting;

                return this.maxStationDifferenceNorthing;
            }
            set
            {
                if (this.coordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    this.maxStationDifferenceEasting = value;
                    this.NotifyOfPropertyChange(() => this.MaxStationDifferenceSecondOrdinate);
                }
                else
                {
                    this.maxStationDifferenceNorthing = value;
                    this.NotifyOfPropertyChange(() => this.MaxStationDifferenceSecondOrdinate);
                }
            }
        }

        /// <summary>
        /// Swapped the same way as MaxStationDifferenceSecondOrdinate so the tooltip matches its
        /// field.
        /// </summary>
        public string MaxStationDifferenceSecondOrdinateToolTip
        {
            get
            {
                if (this.coordinateOrder == CoordinateOrder.NorthingEasting)
                    return ComponentResources.ToolTip_TPS_StationDifferences_Easting;

                return ComponentResources.ToolTip_TPS_StationDifferences_Northing;
            }
        }

        /// <summary>
        /// Local value written to the parameter's MinAccuracy1D in OnDeactivate only when height
        /// checks are enabled, NaN otherwise.
        /// </summary>
        public double MinAccuracy1D
        {
            get { return this.minAccuracy1D; }
            set
            {
                this.minAccuracy1D = value;
                this.NotifyOfPropertyChange(() => this.MinAccuracy1D);
            }
        }

        public double MinAccuracy2D
        {
            get { return this.minAccuracy2D; }
            set
            {
                this.minAccuracy2D = value;
                this.NotifyOfPropertyChange(() => this.MinAccuracy2D);
            }
        }

        /// <summary>
        /// The wizard may move on once the method selector exists, which happens on the first
        /// OnActivate.
        /// </summary>
        public override bool PageFinished
        {
            get { return this.AdjustmentMethodViewModel != null; }
        }

        public EnumViewModel PowerOfTestValues
        {
            get { return this.testingCriteriaViewModel.AdjustmentPowerOfTestViewModel; }
        }

        public ProjectSettings ProjectSettings
        {
            get { return this.traverseWizardViewModel.ProjectSettings; }
        }

        /// <summary>
        /// Equals is used so NaN written over NaN is seen as unchanged; the value lives in the
        /// advanced-terrestrial child.
        /// </summary>
        public double RefractionCoefficientCorrection
        {
            get { return this.advancedTerrestrialParametersViewModel.RefractionCoefficientCorrection; }
            set
            {
                if (value.Equals(this.advancedTerrestrialParametersViewModel.RefractionCoefficientCorrection))
                    return;

                this.advancedTerrestrialParametersViewModel.RefractionCoefficientCorrection = value;
                this.NotifyOfPropertyChange(() => this.RefractionCoefficientCorrection);
            }
        }

        public double ScaleFactorCorrection
        {
            get { return this.advancedTerrestrialParametersViewModel.ScaleFactorCorrection; }
            set
            {
                if (value.Equals(this.advancedTerrestrialParametersViewModel.ScaleFactorCorrection))
                    return;

                this.advancedTerrestrialParametersViewModel.ScaleFactorCorrection = value;
                this.NotifyOfPropertyChange(() => this.ScaleFactorCorrection);
            }
        }

        /// <summary>
        /// Selector for how the scale factor correction is used, taken from the
        /// advanced-terrestrial child.
        /// </summary>
        public EnumViewModel ScaleFactorCorrectionUsages
        {
            get { return this.advancedTerrestrialParametersViewModel.AdjustmentScaleFactorCorrectionUsageViewModel; }
        }

        public string SecondOrdinateHeader
        {
            get
            {
                if (this.coordinateOrder == CoordinateOrder.NorthingEasting)
                    return Resources.Header_Easting;

                return Resources.Header_Northing;
            }
        }

        public SelectTechnicalPointFlyoutViewModel SelectClosingPointFlyout
        {
            get { return this.selectClosingPointFlyout; }
            private set { this.selectClosingPointFlyout = value; }
        }

        /// <summary>
        /// Forwarded to the general-settings child; an unchanged value returns before any change is
        /// raised.
        /// </summary>
        public DimensionKind SelectedAdjustmentDimension
        {
            get { return this.generalSettingsViewModel.SelectedAdjustmentDimension; }
            set
            {
                if (value == this.generalSettingsViewModel.SelectedAdjustmentDimension)
                    return;

                this.generalSettingsViewModel.SelectedAdjustmentDimension = value;
                this.NotifyOfPropertyChange(() => this.SelectedAdjustmentDimension);
            }
        }

        /// <summary>
        /// The selector's Value must be a TPSTraverseAdjustmentMethod; the cast throws otherwise
        /// and the selector is null before first activation.
        /// </summary>
        public TPSTraverseAdjustmentMethod SelectedAdjustmentMethod
        {
            get { return (TPSTraverseAdjustmentMethod)this.AdjustmentMethodViewModel.Value; }
            set
            {
                TPSTraverseAdjustmentMethod tpsTraverseAdjustmentMethod = (TPSTraverseAdjustmentMethod)this.AdjustmentMethodViewModel.Value;

                if (tpsTraverseAdjustmentMethod.Equals(value))
                    return;

                // All editability flags and closing-point resets are done in SetAdjustmentMethod;
                // this setter only short-circuits an unchanged value and notifies the selector.
                this.SetAdjustmentMethod(value);
                this.NotifyOfPropertyChange(() => this.AdjustmentMethodViewModel);
            }
        }

        /// <summary>
        /// Forwarded to the general-settings child with an unchanged-value short circuit.
        /// </summary>
        public LevelOfConfidence1D SelectedLevelofConfidence1D
        {
            get { return this.generalSettingsViewModel.SelectedLevelofConfidence1D; }
            set
            {
                if (value == this.generalSettingsViewModel.SelectedLevelofConfidence1D)
                    return;

                this.generalSettingsViewModel.SelectedLevelofConfidence1D = value;
                this.NotifyOfPropertyChange(() => this.SelectedLevelofConfidence1D);
            }
        }

        public LevelOfConfidence2D SelectedLevelofConfidence2D
        {
            get { return this.generalSettingsViewModel.SelectedLevelofConfidence2D; }
            set
            {
                if (value == this.generalSettingsViewModel.SelectedLevelofConfidence2D)
                    return;

                this.generalSettingsViewModel.SelectedLevelofConfidence2D = value;
                this.NotifyOfPropertyChange(() => this.SelectedLevelofConfidence2D);
            }
        }

        /// <summary>
        /// Level of significance is held by the testing-criteria child; only a different value is
        /// stored and notified.
        /// </summary>
        public LevelOfSignificance SelectedLevelOfSignificance
        {
            get { return this.testingCriteriaViewModel.SelectedLevelOfSignificance; }
            set
            {
                if (value == this.testingCriteriaViewModel.SelectedLevelOfSignificance)
                    return;

                this.testingCriteriaViewModel.SelectedLevelOfSignificance = value;
                this.NotifyOfPropertyChange(() => this.SelectedLevelOfSignificance);
            }
        }

        public PowerOfTest SelectedPowerOfTest
        {
            get { return this.testingCriteriaViewModel.SelectedPowerOfTest; }
            set
            {
                if (value == this.testingCriteriaViewModel.SelectedPowerOfTest)
                    return;

                this.testingCriteriaViewModel.SelectedPowerOfTest = value;
                this.NotifyOfPropertyChange(() => this.SelectedPowerOfTest);
            }
        }

        /// <summary>
        /// ParameterUsage is compared with Equals; a repeated value returns without notifying.
        /// </summary>
        public ParameterUsage SelectedRefractionCoefficientCorrectionUsage
        {
            get { return this.advancedTerrestrialParametersViewModel.SelectedRefractionCoefficientCorrectionUsage; }
            set
            {
                if (value.Equals(this.advancedTerrestrialParametersViewModel.SelectedRefractionCoefficientCorrectionUsage))
                    return;

                this.advancedTerrestrialParametersViewModel.SelectedRefractionCoefficientCorrectionUsage = value;
                this.NotifyOfPropertyChange(() => this.SelectedRefractionCoefficientCorrectionUsage);
            }
        }

        public ParameterUsage SelectedScaleFactorCorrectionUsage
        {
            get { return this.advancedTerrestrialParametersViewModel.SelectedScaleFactorCorrectionUsage; }
            set
            {
                if (value.Equals(this.advancedTerrestrialParametersViewModel.SelectedScaleFactorCorrectionUsage))
                    return;

                this.advancedTerrestrialParametersViewModel.SelectedScaleFactorCorrectionUsage = value;
                this.NotifyOfPropertyChange(() => this.SelectedScaleFactorCorrectionUsage);
            }
        }

        /// <summary>
        /// The a-posteriori usage lives in the testing-criteria child; unchanged values are
        /// ignored.
        /// </summary>
        public AposterioriUsage SelectedSigmaAposteriori
        {
            get { return this.testingCriteriaViewModel.SelectedSigmaAposteriori; }
            set
            {
                if (value == this.testingCriteriaViewModel.SelectedSigmaAposteriori)
                    return;

                this.testingCriteriaViewModel.SelectedSigmaAposteriori = value;
                this.NotifyOfPropertyChange(() => this.SelectedSigmaAposteriori);
            }
        }

        /// <summary>
        /// Raises CanEditTPSCentringAndHeightErrors as well, because that property is derived from
        /// this selection.
        /// </summary>
        public CentringAndHeightErrorUsage SelectedTPSCentringAndHeightErrorsUsage
        {
            get { return this.tpsAccuracyInformationViewModel.SelectedTPSCentringAndHeightErrorsUsage; }
            set
            {
                if (value == this.tpsAccuracyInformationViewModel.SelectedTPSCentringAndHeightErrorsUsage)
                    return;

                this.tpsAccuracyInformationViewModel.SelectedTPSCentringAndHeightErrorsUsage = value;
                this.NotifyOfPropertyChange(() => this.SelectedTPSCentringAndHeightErrorsUsage);
                this.NotifyOfPropertyChange(() => this.CanEditTPSCentringAndHeightErrors);
            }
        }

        /// <summary>
        /// Raises CanEditTPSStandardDeviation too, since that flag depends on whether the usage is
        /// UserDefined.
        /// </summary>
        public StandardDeviationUsage SelectedTPSStandardDeviationUsage
        {
            get { return this.tpsAccuracyInformationViewModel.SelectedTPSStandardDeviationUsage; }
            set
            {
                if (value == this.tpsAccuracyInformationViewModel.SelectedTPSStandardDeviationUsage)
                    return;

                this.tpsAccuracyInformationViewModel.SelectedTPSStandardDeviationUsage = value;
                this.NotifyOfPropertyChange(() => this.SelectedTPSStandardDeviationUsage);
                this.NotifyOfPropertyChange(() => this.CanEditTPSStandardDeviation);
            }
        }

        /// <summary>
        /// The standard deviations and centring errors below all forward to the TPS-accuracy child
        /// and skip equal values, NaN included.
        /// </summary>
        public double StandardDeviationDirection
        {
            get { return this.tpsAccuracyInformationViewModel.StandardDeviationDirection; }
            set
            {
                if (value.Equals(this.tpsAccuracyInformationViewModel.StandardDeviationDirection))
                    return;

                this.tpsAccuracyInformationViewModel.StandardDeviationDirection = value;
                this.NotifyOfPropertyChange(() => this.StandardDeviationDirection);
            }
        }

        public double StandardDeviationSlopeDistanceAbsolute
        {
            get { return this.tpsAccuracyInformationViewModel.StandardDeviationSlopeDistanceAbsolute; }
            set
            {
                if (value.Equals(this.tpsAccuracyInformationViewModel.StandardDeviationSlopeDistanceAbsolute))
                    return;

                this.tpsAccuracyInformationViewModel.StandardDeviationSlopeDistanceAbsolute = value;
                this.NotifyOfPropertyChange(() => this.StandardDeviationSlopeDistanceAbsolute);
            }
        }

        public double StandardDeviationSlopeDistanceRelative
        {
            get { return this.tpsAccuracyInformationViewModel.StandardDeviationSlopeDistanceRelative; }
            set
            {
                if (value.Equals(this.tpsAccuracyInformationViewModel.StandardDeviationSlopeDistanceRelative))
                    return;

                this.tpsAccuracyInformationViewModel.StandardDeviationSlopeDistanceRelative = value;
                this.NotifyOfPropertyChange(() => this.StandardDeviationSlopeDistanceRelative);
            }
        }

        public EnumViewModel StandardDeviationUsages
        {
            get { return this.tpsAccuracyInformationViewModel.AdjustmentStandardDeviationUsageViewModel; }
        }

        public double StandardDeviationVerticalAngle
        {
            get { return this.tpsAccuracyInformationViewModel.StandardDeviationVerticalAngle; }
            set
            {
                if (value.Equals(this.tpsAccuracyInformationViewModel.StandardDeviationVerticalAngle))
                    return;

                this.tpsAccuracyInformationViewModel.StandardDeviationVerticalAngle = value;
                this.NotifyOfPropertyChange(() => this.StandardDeviationVerticalAngle);
            }
        }

        public double TPSInstrumentSetupCentringError
        {
            get { return this.tpsAccuracyInformationViewModel.TPSInstrumentSetupCentringError; }
            set
            {
                if (value.Equals(this.tpsAccuracyInformationViewModel.TPSInstrumentSetupCentringError))
                    return;

                this.tpsAccuracyInformationViewModel.TPSInstrumentSetupCentringError = value;
                this.NotifyOfPropertyChange(() => this.TPSInstrumentSetupCentringError);
            }
        }

        public double TPSInstrumentSetupHeightError
        {
            get { return this.tpsAccuracyInformationViewModel.TPSInstrumentSetupHeightError; }
            set
            {
                if (value.Equals(this.tpsAccuracyInformationViewModel.TPSInstrumentSetupHeightError))
                    return;

                this.tpsAccuracyInformationViewModel.TPSInstrumentSetupHeightError = value;
                this.NotifyOfPropertyChange(() => this.TPSInstrumentSetupHeightError);
            }
        }

        /// <summary>
        /// Project-level TPS settings supplied by the wizard; used as defaults whenever the
        /// traverse has no value of its own.
        /// </summary>
        public TPSSettings TPSSettings
        {
            get { return this.traverseWizardViewModel.ProjectTPSSettings; }
        }

        /// <summary>
        /// Project default for the first displayed ordinate, swapped by coordinate order just like
        /// MaxStationDifferenceFirstOrdinate.
        /// </summary>
        public double TPSSettingsMaxStationDifferenceFirstOrdinate
        {
            get
            {
                if (this.coordinateOrder == CoordinateOrder.NorthingEasting)
                    return this.TPSSettings.MaxStationDifferenceNorthing;

                return this.TPSSettings.MaxStationDifferenceEasting;
            }
        }

        /// <summary>
        /// Project default for the second displayed ordinate: easting for NorthingEasting order,
        /// northing otherwise.
        /// </summary>
        public double TPSSettingsMaxStationDifferenceSecondOrdinate
        {
            get
            {
                if (this.coordinateOrder == CoordinateOrder.NorthingEasting)
                    return this.TPSSettings.MaxStationDifferenceEasting;

                return this.TPSSettings.MaxStationDifferenceNorthing;
            }
        }

        public double TPSTargetCentringError
        {
            get { return this.tpsAccuracyInformationViewModel.TPSTargetCentringError; }
            set
            {
                if (value.Equals(this.tpsAccuracyInformationViewModel.TPSTargetCentringError))
                    return;

                this.tpsAccuracyInformationViewModel.TPSTargetCentringError = value;
                this.NotifyOfPropertyChange(() => this.TPSTargetCentringError);
            }
        }

        public double TPSTargetHeightError
        {
            get { return this.tpsAccuracyInformationViewModel.TPSTargetHeightError; }
            set
            {
                if (value.Equals(this.tpsAccuracyInformationViewModel.TPSTargetHeightError))
                    return;

                this.tpsAccuracyInformationViewModel.TPSTargetHeightError = value;
                this.NotifyOfPropertyChange(() => this.TPSTargetHeightError);
            }
        }

        public TraverseWizardViewModel TraverseWizardViewModel
        {
            get { return this.traverseWizardViewModel; }
        }

        /// <summary>
        /// Stored in the advanced-terrestrial child; a repeated value is ignored.
        /// </summary>
        public bool UseTPSReducedMeasurement
        {
            get { return this.advancedTerrestrialParametersViewModel.UseTPSReducedMeasurement; }
            set
            {
                if (value == this.advancedTerrestrialParametersViewModel.UseTPSReducedMeasurement)
                    return;

                this.advancedTerrestrialParametersViewModel.UseTPSReducedMeasurement = value;
                this.NotifyOfPropertyChange(() => this.UseTPSReducedMeasurement);
            }
        }

        public EnumViewModel VerticalRefractionUsages
        {
            get { return this.advancedTerrestrialParametersViewModel.AdjustmentRefractionCoefficientsUsageViewModel; }
        }

        /// <summary>
        /// Filter handed to the closing-point flyout; each read creates a delegate bound to this
        /// instance.
        /// </summary>
        private Func<ITechnicalPoint, bool> SelectClosingPointFilter
        {
            get { return this.IsClosingPointCandidate; }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Opens the flyout first, then activates its view model when one exists; the flyout is
        /// created in OnActivate.
        /// </summary>
        public void OnSelectClosingPoint()
        {
            this.IsSelectClosingPointFlyoutOpen = true;

            var flyout = this.SelectClosingPointFlyout;

            if (flyout == null)
                return;

            ((IActivate)flyout).Activate();
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Order matters: child view models must exist before the selector and flags are set, and
        /// coordinateOrder must be known before Refresh re-reads the ordinate-dependent properties.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Does real work only on the first activation; later activations keep the values
            // already loaded or edited.
            this.InitializeFirstOnActivate();

            // InitializeFirstOnActivate reads the application through the wizard, so this cached
            // field only needs to be set before the code below.
            this.traverseApplication = this.TraverseWizardViewModel.TraverseApplication;
            // The selector is created once and survives re-activation; its initial value comes
            // from the application parameter, which ApplyTraverseProjectSettings has already
            // overwritten for a new traverse.
            if (this.AdjustmentMethodViewModel == null)
            {
                this.AdjustmentMethodViewModel = new EnumViewModel(typeof(TPSTraverseAdjustmentMethod), this.traverseApplication.Parameter.AdjustmentMethod, FilterTPSTraverseAdjustmentMethod, o => null,
                    TPSTraverseAdjustmentMethodToolTipSelector, TPSTraverseAdjustmentMethodIsEnabledSelector);
            }

            // Subscribed on every activation and removed in OnDeactivate, keeping exactly one
            // handler across repeated visits.
            this.AdjustmentMethodViewModel.PropertyChanged += this.OnAdjustmentSettingControlPropertyChanged;

            // The flags are set here directly rather than through SetAdjustmentMethod, so
            // activating the page never clears an existing closing-point calculation.
            this.CanSetLeastSquaresParameters = this.SelectedAdjustmentMethod == TPSTraverseAdjustmentMethod.LeastSquares_3D;
            this.CanSetTraverseParameters = !this.CanSetLeastSquaresParameters;
            // For Helmert2D this also forces compensated angles and disables 2D checks through the
            // property setter, but only if the flag actually changes.
            this.IsNotHelmert2DMethode = (TPSTraverseAdjustmentMethod)this.AdjustmentMethodViewModel.Value != TPSTraverseAdjustmentMethod.Helmert2D;
            this.CanChangeAdjustmentMethodViewModel = true;
            // Copies the selector's method into the wizard so other pages see the current choice
            // from the start.
            this.LoadAdjustmentMethod();

            ProjectSettings projectSettings = this.TraverseWizardViewModel.ProjectSettings;
            var coordinateSystemSettings = projectSettings == null ? null : projectSettings.CoordinateSystemSettings;
            // With no project settings or no coordinate system settings, EastingNorthing is
            // assumed.
            this.coordinateOrder = coordinateSystemSettings == null ? CoordinateOrder.EastingNorthing : coordinateSystemSettings.CoordinateOrder;

            // A new flyout is built each activation, filtering candidates with
            // IsClosingPointCandidate.
            this.SelectClosingPointFlyout = new SelectTechnicalPointFlyoutViewModel(this.SelectClosingPointFilter);
            // Must run after the selector exists, because it reads SelectedAdjustmentMethod.
            this.InitializeClosingPoint();

            // Notifies all properties at once, since many changed above without their own
            // notifications.
            this.Refresh();
        }

        /// <summary>
        /// Writes the page's tolerances onto the traverse; every switched-off check is stored as
        /// NaN so InitializeTraverseParameters later falls back to project defaults.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            this.traverseWizardViewModel.Traverse.AdjustmentMethod = this.CurrentAdjustmentMethod;
            
            // Guarded because deactivation can in principle come before the selector is created.
            if (this.AdjustmentMethodViewModel != null)
                this.AdjustmentMethodViewModel.PropertyChanged -= this.OnAdjustmentSettingControlPropertyChanged;

            // With 2D checks on, the per-angle and per-distance values are scaled into
            // traverse-wide maxima, the reverse of the
            // DefaultErrorPerAngle/DefaultErrorPerDistance calls in InitializeTraverseParameters.
            if (this.IsMax2DErrorEnabled)
            {
                this.traverseWizardViewModel.Traverse.MaxAngularError = TPSTraverseNumerics.MaxAngularError(this.TraverseWizardViewModel.TraverseApplication, this.DefaultErrorPerAngleValue);
                this.traverseWizardViewModel.Traverse.MaxLinearError = TPSTraverseNumerics.MaxLengthError(this.TraverseWizardViewModel.TraverseApplication, this.DefaultErrorPerDistanceValue, this.traverseWizardViewModel.Traverse.IsClosedLoopOnConstrains);
            }
            else
            {
                // NaN marks the angular and linear checks as disabled on the traverse.
                this.traverseWizardViewModel.Traverse.MaxAngularError = double.NaN;
                this.traverseWizardViewModel.Traverse.MaxLinearError = double.NaN;
            }

            // Minimum accuracies go to the application parameter, not the traverse, and only for
            // enabled checks.
            this.traverseApplication.Parameter.MinAccuracy1D = this.IsMax1DErrorEnabled ? this.MinAccuracy1D : double.NaN;

            this.traverseApplication.Parameter.MinAccuracy2D = this.IsMax2DErrorEnabled ? this.MinAccuracy2D : double.NaN;

            // The height check flag gates both MinAccuracy1D and the per-point maximum height
            // error.
            this.traverseWizardViewModel.Traverse.MaxHeightError = this.IsMax1DErrorEnabled ? this.MaxHeightErrorPerTraversePointValue : double.NaN;

            // The local northing/easting fields are written directly, independent of the
            // first/second ordinate mapping used by the view.
            if (this.IsStationDifferenceEnabled)
            {
                this.traverseWizardViewModel.Traverse.MaxEastDifference = this.MaxStationDifferenceEasting;
                this.traverseWizardViewModel.Traverse.MaxNorthDifference = this.MaxStationDifferenceNorthing;
                this.traverseWizardViewModel.Traverse.MaxHeightDifference = this.MaxStationDifferenceHeight;
            }
            else
            {
                this.traverseWizardViewModel.Traverse.MaxEastDifference = double.NaN;
                this.traverseWizardViewModel.Traverse.MaxNorthDifference = double.NaN;
                this.traverseWizardViewModel.Traverse.MaxHeightDifference = double.NaN;
            }

            // Base deactivation runs last so the traverse is fully updated first.
            base.OnDeactivate(close);
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Decides which methods the selector lists: OneDMean and any unlisted value are hidden,
        /// the other five are shown.
        /// </summary>
        private static bool FilterTPSTraverseAdjustmentMethod(object o)
        {
            TPSTraverseAdjustmentMethod tpsTraverseAdjustmentMethod = (TPSTraverseAdjustmentMethod)o;
            switch (tpsTraverseAdjustmentMethod)
            {
                case TPSTraverseAdjustmentMethod.OneDMean:
                    return false;
                case TPSTraverseAdjustmentMethod.ClosureMethod1D:
                case TPSTraverseAdjustmentMethod.Helmert2D:
                case TPSTraverseAdjustmentMethod.WeightedMean1D:
                case TPSTraverseAdjustmentMethod.None:
                case TPSTraverseAdjustmentMethod.LeastSquares_3D:
                    return true; //No filter
                default:
                    return false;
            }
        }

        /// <summary>
        /// Methods for which a stored or derived closing point is loaded on activation; Helmert2D
        /// and LeastSquares_3D are excluded.
        /// </summary>
        private static bool IsApplicableForClosingOnPositionOnly(TPSTraverseAdjustmentMethod tpsTraverseAdjustmentMethod)
        {
            switch (tpsTraverseAdjustmentMethod)
            {
                case TPSTraverseAdjustmentMethod.ClosureMethod1D:
                case TPSTraverseAdjustmentMethod.WeightedMean1D:
                case TPSTraverseAdjustmentMethod.OneDMean:
                case TPSTraverseAdjustmentMethod.None:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Decides which listed methods can be picked; LeastSquares_3D depends on a license
        /// checkout and any other value is disabled.
        /// </summary>
        private static bool TPSTraverseAdjustmentMethodIsEnabledSelector(object o)
        {
            TPSTraverseAdjustmentMethod applicationMethod = (TPSTraverseAdjustmentMethod)o;

            switch (applicationMethod)
            {
                case TPSTraverseAdjustmentMethod.ClosureMethod1D:
                case TPSTraverseAdjustmentMethod.WeightedMean1D:
                case TPSTraverseAdjustmentMethod.Helmert2D:
                case TPSTraverseAdjustmentMethod.None:
                    return true;
                case TPSTraverseAdjustmentMethod.LeastSquares_3D:
                    // The license is checked each time the selector asks, so availability can
                    // change while the wizard is open.
                    return LicenseMonitor.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.Adjustment3D);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Picks an enabled or disabled tooltip per method from a license checkout: Processing_TPS
        /// for four methods, Adjustment3D for least squares; other values get no tooltip.
        /// </summary>
        private static string TPSTraverseAdjustmentMethodToolTipSelector(object o)
        {
            TPSTraverseAdjustmentMethod applicationMethod = (TPSTraverseAdjustmentMethod)o;
            switch (applicationMethod)
            {
                case TPSTraverseAdjustmentMethod.ClosureMethod1D:
                    if (LicenseMonitor.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.Processing_TPS))
                        return ComponentResources.ToolTip_TPS_Adjustment_Method_CompassRule_Enabled;
                    return ComponentResources.ToolTip_TPS_Adjustment_Method_CompassRule_Disabled;
                case TPSTraverseAdjustmentMethod.WeightedMean1D:
                    if (LicenseMonitor.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.Processing_TPS))
                        return ComponentResources.ToolTip_TPS_Adjustment_Method_TransitRule_Enabled;
                    return ComponentResources.ToolTip_TPS_Adjustment_Method_TransitRule_Disabled;
                case TPSTraverseAdjustmentMethod.Helmert2D:
                    if (LicenseMonitor.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.Processing_TPS))
                        return ComponentResources.ToolTip_TPS_Adjustment_Method_2DHelmert_Enabled;
                    return ComponentResources.ToolTip_TPS_Adjustment_Method_2DHelmert_Disabled;
                case TPSTraverseAdjustmentMethod.None:
                    if (LicenseMonitor.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.Processing_TPS))
                        return ComponentResources.ToolTip_TPS_Adjustment_Method_NoAdjustment_Enabled;
                    return ComponentResources.ToolTip_TPS_Adjustment_Method_NoAdjustment_Disabled;
                case TPSTraverseAdjustmentMethod.LeastSquares_3D:
                    if (LicenseMonitor.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.Adjustment3D))
                        return ComponentResources.ToolTip_TPS_Adjustment_Method_LeastSquares_Enabled;
                    return ComponentResources.ToolTip_TPS_Adjustment_Method_LeastSquares_Disabled;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Overrides loaded values with project TPS defaults for a new traverse; it only touches
        /// local fields and the application parameter, so it can run before the child view models
        /// exist.
        /// </summary>
        private void ApplyTraverseProjectSettings()
        {
            this.TraverseWizardViewModel.TraverseApplication.Parameter.AdjustmentMethod = this.TPSSettings.TraverseAdjustmentMethod;
            this.DefaultErrorPerAngleValue = this.TPSSettings.ErrorPerAngleValue;
            this.DefaultErrorPerDistanceValue = this.TPSSettings.ErrorPerDistanceValue;
            this.IsMax1DErrorEnabled = this.TPSSettings.IsMax1DErrorEnabled;
            this.IsMax2DErrorEnabled = this.TPSSettings.IsMax2DErrorEnabled;
            this.MaxStationDifferenceNorthing = this.TPSSettings.MaxStationDifferenceNorthing;
            this.MaxStationDifferenceEasting = this.TPSSettings.MaxStationDifferenceEasting;
            this.MaxStationDifferenceHeight = this.TPSSettings.MaxStationDifferenceHeight;
            this.IsStationDifferenceEnabled = this.TPSSettings.IsStationDifferenceEnabled;
            this.MinAccuracy1D = this.TPSSettings.MinAccuracy1D;
            this.MinAccuracy2D = this.TPSSettings.MinAccuracy2D;
            // Sets the project's computed-scale flag on the application parameter after
            // InitializeTraverseParameters cleared ApplyComputedScale on the traverse.
            this.TraverseWizardViewModel.TraverseApplication.Parameter.ApplyComputedScale = this.TPSSettings.ApplyComputedScale;
        }

        /// <summary>
        /// Only fills an empty closing point, and only for methods that close on position; a point
        /// already chosen is kept.
        /// </summary>
        private void InitializeClosingPoint()
        {
            if (this.closingPoint == null)
            {
                if (IsApplicableForClosingOnPositionOnly(this.SelectedAdjustmentMethod))
                {
                    ITPSTraverseParameter tpsTraverseParameter = this.traverseApplication.Parameter;

                    // A stored closing-point id is looked up in the perspective's library
                    // technical points; a missing id skips the lookup.
                    if (!string.IsNullOrEmpty(tpsTraverseParameter == null ? null : tpsTraverseParameter.ClosingPoint))
                        this.closingPoint = this.TraverseWizardViewModel.Perspective.QueryCache.LibraryTechnicalPoints.Find(this.traverseApplication.Parameter.ClosingPoint);

                    // Falls back to the end target point of the extract-traverse page when the
                    // lookup finds nothing or there was no id.
                    if (this.closingPoint == null)
                    {
                        var extractTraversePage = this.TraverseWizardViewModel.ExtractTraversePage;
                        this.closingPoint = extractTraversePage == null ? null : extractTraversePage.EndTargetPoint;
                    }
                }
            }
        }

        /// <summary>
        /// One-time setup: loads tolerances, applies project defaults for a new traverse, then
        /// builds the four child settings view models from project and adjustment settings.
        /// </summary>
        private void InitializeFirstOnActivate()
        {
            if (this.isVisited)
                return;

            this.InitializeTraverseParameters();

            // For a new traverse this overrides most values just loaded; the maximum height error
            // is not among them and keeps its loaded value.
            if (this.TraverseWizardViewModel.IsNewTraverse)
                this.ApplyTraverseProjectSettings();

            // Each child receives the same project and adjustment settings; the properties
            // forwarding to them become usable from here on.
            this.tpsAccuracyInformationViewModel = new TPSAccuracyInformationViewModel(this.TraverseWizardViewModel.ProjectSettings, this.TraverseWizardViewModel.AdjustmentSettings);
            this.generalSettingsViewModel = new GeneralSettingsViewModel(this.TraverseWizardViewModel.ProjectSettings, this.TraverseWizardViewModel.AdjustmentSettings);
            this.testingCriteriaViewModel = new TestingCriteriaViewModel(this.TraverseWizardViewModel.ProjectSettings, this.TraverseWizardViewModel.AdjustmentSettings);

            this.advancedTerrestrialParametersViewModel = new AdvancedTerrestrialParametersViewModel(this.TraverseWizardViewModel.ProjectSettings, this.TraverseWizardViewModel.AdjustmentSettings);

            this.isVisited = true;
        }

        /// <summary>
        /// Each value follows one rule: take the traverse's own value and use the project TPS
        /// default when it is NaN, e.g. a traverse MaxEastDifference of NaN with a project value of
        /// 0.02 loads 0.02.
        /// </summary>
        private void InitializeTraverseParameters()
        {
            this.MinAccuracy1D = this.traverseWizardViewModel.Traverse.Application.Parameter.MinAccuracy1D;

            if (double.IsNaN(this.MinAccuracy1D))
                this.MinAccuracy1D = this.TraverseWizardViewModel.ProjectTPSSettings.MinAccuracy1D;

            this.MinAccuracy2D = this.traverseWizardViewModel.Traverse.Application.Parameter.MinAccuracy2D;

            if (double.IsNaN(this.MinAccuracy2D))
                this.MinAccuracy2D = this.TraverseWizardViewModel.ProjectTPSSettings.MinAccuracy2D;

            // Derives a per-angle value from the traverse's total angular maximum using the
            // traverse application.
            this.DefaultErrorPerAngleValue = TPSTraverseNumerics.DefaultErrorPerAngle(this.TraverseWizardViewModel.TraverseApplication, this.TraverseWizardViewModel.Traverse.MaxAngularError);

            // The project value is also used when the stored maximum is almost equal to the
            // project's per-angle value.
            if (double.IsNaN(this.DefaultErrorPerAngleValue)
                || MathPrecision.AlmostEqual(this.TraverseWizardViewModel.Traverse.MaxAngularError, this.TraverseWizardViewModel.ProjectTPSSettings.ErrorPerAngleValue))
                this.DefaultErrorPerAngleValue = this.TraverseWizardViewModel.ProjectTPSSettings.ErrorPerAngleValue;

            // Same derivation for distance, which also depends on whether the traverse closes on
            // its constraints.
            this.DefaultErrorPerDistanceValue = TPSTraverseNumerics.DefaultErrorPerDistance(this.TraverseWizardViewModel.TraverseApplication, this.TraverseWizardViewModel.Traverse.MaxLinearError, this.TraverseWizardViewModel.Traverse.IsClosedLoopOnConstrains);

            if (double.IsNaN(this.DefaultErrorPerDistanceValue)
                || MathPrecision.AlmostEqual(this.TraverseWizardViewModel.Traverse.MaxLinearError, this.TraverseWizardViewModel.ProjectTPSSettings.ErrorPerDistanceValue))
                this.DefaultErrorPerDistanceValue = this.TraverseWizardViewModel.ProjectTPSSettings.ErrorPerDistanceValue;

            // Per-point height maximum taken from the traverse, with the project's per-station
            // value when unset.
            this.MaxHeightErrorPerTraversePointValue = this.TraverseWizardViewModel.Traverse.MaxHeightError;

            if (double.IsNaN(this.MaxHeightErrorPerTraversePointValue))
                this.MaxHeightErrorPerTraversePointValue = this.TraverseWizardViewModel.ProjectTPSSettings.MaxHeightErrorPerTraverseStation;

            this.MaxStationDifferenceEasting = this.traverseWizardViewModel.Traverse.MaxEastDifference;

            if (double.IsNaN(this.MaxStationDifferenceEasting))
                this.MaxStationDifferenceEasting = this.TraverseWizardViewModel.ProjectTPSSettings.MaxStationDifferenceEasting;

            this.MaxStationDifferenceNorthing = this.traverseWizardViewModel.Traverse.MaxNorthDifference;

            if (double.IsNaN(this.MaxStationDifferenceNorthing))
                this.MaxStationDifferenceNorthing = this.TraverseWizardViewModel.ProjectTPSSettings.MaxStationDifferenceNorthing;

            this.MaxStationDifferenceHeight = this.traverseWizardViewModel.Traverse.MaxHeightDifference;

            if (double.IsNaN(this.MaxStationDifferenceHeight))
                this.MaxStationDifferenceHeight = this.TraverseWizardViewModel.ProjectTPSSettings.MaxStationDifferenceHeight;

            // Computed scale is switched off on the traverse each time this runs.
            this.traverseWizardViewModel.Traverse.ApplyComputedScale = false;
        }

        /// <summary>
        /// Pushes the selector's method into the wizard's CurrentAdjustmentMethod; runs on
        /// activation and whenever the selector raises the adjustment-method property change.
        /// </summary>
        private void LoadAdjustmentMethod()
        {
            if (this.AdjustmentMethodViewModel == null)
                return;

            object selection = this.AdjustmentMethodViewModel.Value;

            // A Value that is null or of another type leaves the wizard's method unchanged.
            if (!(selection is TPSTraverseAdjustmentMethod))
            {
                return;
            }

            this.TraverseWizardViewModel.CurrentAdjustmentMethod = (TPSTraverseAdjustmentMethod)selection;
        }

        /// <summary>
        /// Accept with nothing selected keeps the previous closing point but still closes the
        /// flyout.
        /// </summary>
        private void OnAcceptSelectClosingPoint(object obj)
        {
            if (this.SelectClosingPointFlyout.SelectedTechnicalPoint != null)
            {
                // Goes through the ClosingPoint setter so a measured-closing-point calculation
                // updates the parameter and rebuilds the traverse.
                this.ClosingPoint = (ITechnicalPoint)this.SelectClosingPointFlyout.SelectedTechnicalPoint;
            }

            this.IsSelectClosingPointFlyoutOpen = false;

            var selectClosingPointFlyout = this.SelectClosingPointFlyout;

            if (selectClosingPointFlyout == null)
                return;

            ((IDeactivate)selectClosingPointFlyout).Deactivate(true);
        }

        /// <summary>
        /// Reacts only to the property name held in the Wizard_PART_AdjustmentMethod resource;
        /// other changes on the selector are ignored.
        /// </summary>
        private void OnAdjustmentSettingControlPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Resources.Wizard_PART_AdjustmentMethod)
            {
                this.LoadAdjustmentMethod();
            }
        }

        /// <summary>
        /// Deactivates the flyout before clearing the open flag, the reverse of the accept path,
        /// and changes no point.
        /// </summary>
        private void OnCancelSelectClosingPoint(object obj)
        {
            var selectClosingPointFlyout = this.SelectClosingPointFlyout;

            if (selectClosingPointFlyout != null)
                ((IDeactivate)selectClosingPointFlyout).Deactivate(true);

            this.IsSelectClosingPointFlyoutOpen = false;
        }

        /// <summary>
        /// Drops any measured-closing-point calculation: the method returns to View and the point
        /// and its stored id are cleared; used when switching to Helmert2D or least squares.
        /// </summary>
        private void ResetCalculateByClosingPoint()
        {
            var traverserApp = this.traverseApplication;
            if (traverserApp == null)
            {
                return;
            }

            if (traverserApp.Parameter != null)
            {
                this.traverseApplication.Parameter.CalculationMethod = TPSTraverseCalculationMethod.View;

                // Cleared through the field, so no ClosingPoint change is raised and the traverse
                // is not rebuilt here.
                this.closingPoint = null;

                this.traverseApplication.Parameter.ClosingPoint = null;
            }

            // Writes View again through the property and raises the change so the closing-point
            // controls disable.
            this.IsSelectClosingPointEnabled = false;
        }

        /// <summary>
        /// Applies a new method: stores it on the selector, switches which parameter groups are
        /// editable, and tells the wizard whether the calculate-traverse page is shown.
        /// </summary>
        private void SetAdjustmentMethod(TPSTraverseAdjustmentMethod adjustmentMethod)
        {
            // Written before the switch so SelectedAdjustmentMethod and LoadAdjustmentMethod see
            // the new method while the flags change.
            this.AdjustmentMethodViewModel.Value = adjustmentMethod;
            switch (adjustmentMethod)
            {
                case TPSTraverseAdjustmentMethod.None:
                case TPSTraverseAdjustmentMethod.ClosureMethod1D:
                case TPSTraverseAdjustmentMethod.WeightedMean1D:
                case TPSTraverseAdjustmentMethod.OneDMean:
                    this.CanSetLeastSquaresParameters = false;
                    this.CanSetTraverseParameters = true;
                    this.IsNotHelmert2DMethode = true;
                    // The 1D-style methods re-enable the 2D tolerance checks that Helmert2D or
                    // least squares turned off.
                    this.IsMax2DErrorEnabled = true;
                    break;
                case TPSTraverseAdjustmentMethod.Helmert2D:
                    this.CanSetLeastSquaresParameters = false;
                    this.CanSetTraverseParameters = true;
                    this.IsNotHelmert2DMethode = false;
                    // Helmert2D also clears the closing-point calculation; via
                    // IsNotHelmert2DMethode it forces compensated angles and disables 2D checks.
                    this.ResetCalculateByClosingPoint();
                    break;
                case TPSTraverseAdjustmentMethod.LeastSquares_3D:
                    this.CanSetTraverseParameters = false;
                    this.CanSetLeastSquaresParameters = true;
                    // Least squares also clears the Helmert flag, which disables the 2D traverse
                    // tolerances handled by the traverse parameters.
                    this.IsNotHelmert2DMethode = false;
                    this.ResetCalculateByClosingPoint();
                    break;
            }

            // The calculate-traverse page is hidden only for LeastSquares_3D.
            this.TraverseWizardViewModel.SetCalculateTraversePageVisibility(adjustmentMethod != TPSTraverseAdjustmentMethod.LeastSquares_3D);
        }

        /// <summary>
        /// A closing-point candidate needs XY coordinates, a local grid position and an orthometric
        /// height in the wizard's perspective; all three must hold.
        /// </summary>
        private bool IsClosingPointCandidate(ITechnicalPoint tp)
        {
            return tp.HasXY() && ExtendedTechnicalPoint.HasLocalGridPosition(tp, this.TraverseWizardViewModel.Perspective) &&
                   ExtendedTechnicalPoint.HasOrthometricHeight(tp, this.TraverseWizardViewModel.Perspective);
        }

        #endregion Private Methods
    }
}
