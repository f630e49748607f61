/*
 * Shows the results of a traverse calculation on one wizard page and lets the user change the
 * angle and height balance methods and the start and end azimuth constraints. All calculation
 * state lives on the parent wizard's Traverse object. This view model reads misclosures, limits
 * and azimuths from it, writes user choices back to it, and reruns the calculation through
 * ReCalculate, which also refreshes the tolerance flags and re-raises every property. Activate
 * must run before bound properties are read, because it assigns traverseApplication, the two
 * balance method view models and the coordinate order. Deactivate detaches the handlers that
 * Activate attached.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using System;
using System.ComponentModel;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    using Math = System.Math;
    /// <summary>
    /// Change notification comes from Caliburn.Micro's PropertyChangedBase. Passing an empty name
    /// to NotifyOfPropertyChange, as Activate and ReCalculate do, tells bindings that every
    /// property has changed.
    /// </summary>
    public class CompassRuleCalculateViewModel : PropertyChangedBase, IWizardScreen
    {
        #region Fields

        /// <summary>
        /// Source of the traverse, the other wizard pages and the project settings. The constructor
        /// guarantees it is not null.
        /// </summary>
        private readonly TraverseWizardViewModel parent;
        /// <summary>
        /// Cached in Activate from the project's coordinate system settings, or the enum default
        /// when those settings are null. It decides whether northing or easting is shown in the
        /// first column.
        /// </summary>
        private CoordinateOrder coordinateOrder;
        /// <summary>
        /// In each tolerance flag, null means not evaluated because the value or its limit was NaN,
        /// true means within the limit and false means outside it.
        /// </summary>
        private bool? isAccuracy1DInTolerance;
        private bool? isAccuracy2DInTolerance;
        private bool? isCalculatedAngleMisclosureInTolerance;
        private bool? isCalculatedHeightMisclosureInTolerance;
        private bool? isCalculatedLengthMisclosureInTolerance;
        private bool? isCrossMisclosureInTolerance;
        private bool? isEastingMisclosureInTolerance;
        private bool? isHeightMisclosureInTolerance;
        private bool? isNorthingMisclosureInTolerance;
        /// <summary>
        /// Backs IsPageValid, which is set from the outcome of each calculation.
        /// </summary>
        private bool isPageValid;
        /// <summary>
        /// Makes SetTraverseProjectSettings run only on the first activation, so defaults never
        /// overwrite balance methods chosen on a later visit.
        /// </summary>
        private bool isVisited;
        /// <summary>
        /// Taken from the parent in Activate. ClosingPoint and CheckTolerances read its Parameter,
        /// so both depend on Activate having run.
        /// </summary>
        private TPSTraverseApplication traverseApplication;
        /// <summary>
        /// Both balance method view models are rebuilt on every Activate, and their PropertyChanged
        /// handlers are attached there.
        /// </summary>
        private EnumViewModel currentAngleBalanceMethod;
        private EnumViewModel currentHeightBalanceMethod;

        #endregion

        #region Constructor

        public CompassRuleCalculateViewModel(TraverseWizardViewModel traverseWizardViewModel)
        {
            // The page counts as valid until Activate replaces this with the result of the first
            // calculation.
            this.isPageValid = true;

            if (traverseWizardViewModel == null)
            {
                throw new ArgumentNullException("traverseWizardViewModel");
            }

            this.parent = traverseWizardViewModel;
        }

        #endregion

        #region IWizardScreen Members

        public void Activate()
        {
            // Project defaults for the balance methods are applied once, before the first
            // calculation, and only for a new traverse (see SetTraverseProjectSettings).
            if (!this.isVisited)
            {
                this.SetTraverseProjectSettings(this.parent.IsNewTraverse);
                this.isVisited = true;
            }

            IPosition startAzimuth;
            IPosition userStartAzimuth;
            IPosition endAzimuth;
            IPosition userEndAzimuth;
            // The constraints are fetched and pushed into the traverse before TryCalculate, so the
            // calculation uses the current start and end azimuth settings.
            this.parent.GetTraverseConstrains(this.parent.TraverseApplication, out startAzimuth, out userStartAzimuth, out endAzimuth, out userEndAzimuth);

            this.parent.Traverse.UpdateTraverse(
                 startAzimuth,
                 userStartAzimuth,
                 endAzimuth,
                 userEndAzimuth);
            this.IsPageValid = this.parent.Traverse.TryCalculate(this.parent.CurrentAdjustmentMethod);

            // Must be assigned before CheckTolerances below, which reads
            // traverseApplication.Parameter for the accuracy limits.
            this.traverseApplication = this.parent.TraverseApplication;
            // The initial value comes from the application's parameter, or from the enum default
            // when there is no application. The height list gets no display text override, only
            // tooltips.
            this.CurrentHeightBalanceMethod = new EnumViewModel(typeof(TPSTraverseBalanceMethod), this.traverseApplication == null ? default(TPSTraverseBalanceMethod) : this.traverseApplication.Parameter.HeightBalanceMethod, TPSTraverseParameterViewModel.FilterTPSTraverseBalanceMethod, (v) => null, HeightBalanceMethodToolTipSelector);
            // Only NoAngleDistribution gets a resource display text; the selector returns null for
            // every other value.
            this.CurrentAngleBalanceMethod = new EnumViewModel(typeof(TPSTraverseBalanceMethod), this.traverseApplication == null ? default(TPSTraverseBalanceMethod) : this.traverseApplication.Parameter.AngleBalanceMethod, TPSTraverseParameterViewModel.FilterTPSTraverseBalanceMethod, (v) => (TPSTraverseBalanceMethod)v == TPSTraverseBalanceMethod.NoAngleDistribution ? Resources.TPSTraverseBalanceMethod_NoAngleDistribution : null, AngleBalanceMethodToolTipSelector);
            // Fresh instances are created on each activation. Deactivate removes these same
            // subscriptions from the current instances.
            this.CurrentHeightBalanceMethod.PropertyChanged += this.OnBalanceMethodPropertyChanged;
            this.CurrentAngleBalanceMethod.PropertyChanged += this.OnBalanceMethodPropertyChanged;
            this.CheckTolerances();
            this.coordinateOrder = this.parent.ProjectSettings.CoordinateSystemSettings != null ? this.parent.ProjectSettings.CoordinateSystemSettings.CoordinateOrder : default(CoordinateOrder);
            // The empty name refreshes every binding, including the headers and misclosures that
            // depend on coordinateOrder, which is set just above.
            this.NotifyOfPropertyChange(string.Empty);
        }

        public void Deactivate()
        {
            // The null checks cover Deactivate being called before any Activate has created the
            // view models.
            if (this.CurrentHeightBalanceMethod != null)
            {
                this.CurrentHeightBalanceMethod.PropertyChanged -= this.OnBalanceMethodPropertyChanged;
            }

            if (this.CurrentAngleBalanceMethod != null)
            {
                this.CurrentAngleBalanceMethod.PropertyChanged -= this.OnBalanceMethodPropertyChanged;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Only the magnitude is exposed. CheckTolerances also compares absolute values against the
        /// reciprocal of MinAccuracy1D.
        /// </summary>
        public double Accuracy1D
        {
            get { return Math.Abs(this.parent.Traverse.Accuracy1D); }
        }

        public double Accuracy2D
        {
            get { return Math.Abs(this.parent.Traverse.Accuracy2D); }
        }

        public double CalculatedAngularError
        {
            get
            {
                // Yields NaN when the traverse cannot be calculated with the current adjustment
                // method. CanModifyAngleBalanceMethod and CheckTolerances read NaN as "no value".
                if (this.parent.Traverse.CanCalculate(this.parent.CurrentAdjustmentMethod))
                {
                    return this.parent.Traverse.AngularMisclosure;
                }

                return double.NaN;
            }
        }

        public double CalculatedCrossError
        {
            get { return this.parent.Traverse.CrossError; }
        }

        public double CalculatedHeightError
        {
            get { return this.parent.Traverse.HeightMisclosure; }
        }

        public double CalculatedLengthError
        {
            get { return this.parent.Traverse.LengthError; }
        }

        public bool CanModifyAngleBalanceMethod
        {
            // Angle balancing can be edited only for adjustment methods other than LeastSquares
            // and ClassicalBruns, and only when an angular misclosure exists.
            get { return this.parent.CurrentAdjustmentMethod != TPSTraverseAdjustmentMethod.LeastSquares && this.parent.CurrentAdjustmentMethod != TPSTraverseAdjustmentMethod.ClassicalBruns && !double.IsNaN(this.CalculatedAngularError); }
        }

        public bool CanModifyHeightBalanceMethod
        {
            // Same rule as for angles, except that the NaN test is on the height misclosure.
            get { return this.parent.CurrentAdjustmentMethod != TPSTraverseAdjustmentMethod.LeastSquares && this.parent.CurrentAdjustmentMethod != TPSTraverseAdjustmentMethod.ClassicalBruns && !double.IsNaN(this.CalculatedHeightError); }
        }

        public bool CanShow1DToleranceChecks
        {
            // The three CanShow flags are read straight from the application's parameter through
            // the traverse and are not cached.
            get { return this.parent.Traverse.Application.Parameter.UseHeightToleranceChecks; }
        }

        public bool CanShow2DToleranceChecks
        {
            get { return this.parent.Traverse.Application.Parameter.UsePositionToleranceChecks; }
        }

        public bool CanShowStationToleranceChecks
        {
            get { return this.parent.Traverse.Application.Parameter.UseStationReview; }
        }

        public ITechnicalPoint ClosingPoint
        {
            // CongruentTriangle takes the closing point from the processing parameter page; every
            // other case, including a null Parameter, uses the extract page's end point.
            get { return this.traverseApplication.Parameter != null && this.traverseApplication.Parameter.CalculationMethod == TPSTraverseCalculationMethod.CongruentTriangle ? this.parent.ProcessingParameterPage.ClosingPoint : this.parent.ExtractTraversePage.EndPoint; }
        }

        public double ComputedScale
        {
            get { return this.parent.Traverse.ScaleFactor; }
        }

        public EnumViewModel CurrentAngleBalanceMethod
        {
            get { return this.currentAngleBalanceMethod; }
            private set { this.currentAngleBalanceMethod = value; }
        }

        public EnumViewModel CurrentHeightBalanceMethod
        {
            get { return this.currentHeightBalanceMethod; }
            private set { this.currentHeightBalanceMethod = value; }
        }

        public double DirectionOfError
        {
            get { return this.parent.Traverse.DirectionOfError; }
        }

        public double EastingMisclosure
        {
            get { return this.parent.Traverse.EastingMisclosure; }
        }

        public double EndAzimuth
        {
            get { return this.parent.Traverse.EndAzimuth; }
        }

        public ITechnicalPoint EndPoint
        {
            get { return this.parent.ExtractTraversePage.EndPoint; }
        }

        public string FirstOrdinateHeader
        {
            // For example, with NorthingEasting the first column is headed Northing and shows
            // NorthingMisclosure; any other order puts Easting first.
            get { return this.coordinateOrder == CoordinateOrder.NorthingEasting ? Resources.Header_Northing : Resources.Header_Easting; }
        }

        public double FirstOrdinateMisclosure
        {
            get { return this.coordinateOrder == CoordinateOrder.NorthingEasting ? this.NorthingMisclosure : this.EastingMisclosure; }
        }

        public double HeightMisclosure
        {
            get { return this.parent.Traverse.HeightMisclosure; }
        }

        public bool? IsAccuracy1DInTolerance
        {
            get { return this.isAccuracy1DInTolerance; }
            set
            {
                this.isAccuracy1DInTolerance = value;
                this.NotifyOfPropertyChange("IsAccuracy1DInTolerance");
            }
        }

        public bool? IsAccuracy2DInTolerance
        {
            get { return this.isAccuracy2DInTolerance; }
            set
            {
                this.isAccuracy2DInTolerance = value;
                this.NotifyOfPropertyChange("IsAccuracy2DInTolerance");
            }
        }

        public bool? IsCalculatedAngleMisclosureInTolerance
        {
            get { return this.isCalculatedAngleMisclosureInTolerance; }
            set
            {
                this.isCalculatedAngleMisclosureInTolerance = value;
                this.NotifyOfPropertyChange("IsCalculatedAngleMisclosureInTolerance");
            }
        }

        public bool? IsCalculatedHeightMisclosureInTolerance
        {
            get { return this.isCalculatedHeightMisclosureInTolerance; }
            set
            {
                this.isCalculatedHeightMisclosureInTolerance = value;
                this.NotifyOfPropertyChange("IsCalculatedHeightMisclosureInTolerance");
            }
        }

        public bool? IsCalculatedLengthMisclosureInTolerance
        {
            get { return this.isCalculatedLengthMisclosureInTolerance; }
            set
            {
                this.isCalculatedLengthMisclosureInTolerance = value;
                this.NotifyOfPropertyChange("IsCalculatedLengthMisclosureInTolerance");
            }
        }

        public bool? IsCrossMisclosureInTolerance
        {
            get { return this.isCrossMisclosureInTolerance; }
            set
            {
                this.isCrossMisclosureInTolerance = value;
                this.NotifyOfPropertyChange("IsCrossMisclosureInTolerance");
            }
        }

        public bool? IsEastingMisclosureInTolerance
        {
            get { return this.isEastingMisclosureInTolerance; }
            set
            {
                this.isEastingMisclosureInTolerance = value;
                this.NotifyOfPropertyChange("IsEastingMisclosureInTolerance");
            }
        }

        public bool? IsFirstOrdinateMisclosureInTolerance
        {
            // Read-only, with no notification of its own. It is refreshed by the empty-name
            // notifications that follow every recalculation and activation.
            get { return this.coordinateOrder == CoordinateOrder.NorthingEasting ? this.IsNorthingMisclosureInTolerance : this.IsEastingMisclosureInTolerance; }
        }

        public bool? IsHeightMisclosureInTolerance
        {
            get { return this.isHeightMisclosureInTolerance; }
            set
            {
                this.isHeightMisclosureInTolerance = value;
                this.NotifyOfPropertyChange("IsHeightMisclosureInTolerance");
            }
        }

        public bool? IsNorthingMisclosureInTolerance
        {
            get { return this.isNorthingMisclosureInTolerance; }
            set
            {
                this.isNorthingMisclosureInTolerance = value;
                this.NotifyOfPropertyChange("IsNorthingMisclosureInTolerance");
            }
        }

        public bool IsPageValid
        {
            get { return this.isPageValid; }
            set
            {
                this.isPageValid = value;
                this.NotifyOfPropertyChange("IsPageValid");
                // The type-qualified name, here "CompassRuleCalculateViewModel.IsPageValid", lets
                // listeners that watch page-prefixed property names see the change as well.
                this.NotifyOfPropertyChange(string.Format("{0}.{1}", this.GetType().Name, "IsPageValid"));
                this.NotifyOfPropertyChange(string.Format("{0}.{1}", this.GetType().Name, "IsPageValid"));
            }
        }

        public bool? IsSecondOrdinateMisclosureInTolerance
        {
            get { return this.coordinateOrder == CoordinateOrder.NorthingEasting ? this.IsEastingMisclosureInTolerance : this.IsNorthingMisclosureInTolerance; }
        }

        public double LengthOfError
        {
            get { return this.parent.Traverse.LengthOfError; }
        }

        public double MaxAngularError
        {
            get { return this.parent.Traverse.MaxAngularError; }
        }

        public double MaxCrossError
        {
            // MaxCrossError and MaxLengthError both report MaxLinearError, the same limit
            // CheckTolerances applies to cross and length errors.
            get { return this.parent.Traverse.MaxLinearError; }
        }

        public double MaxHeightError
        {
            get { return this.parent.Traverse.MaxHeightError; }
        }

        public double MaxLengthError
        {
            get { return this.parent.Traverse.MaxLinearError; }
        }

        public double NorthingMisclosure
        {
            get { return this.parent.Traverse.NorthingMisclosure; }
        }

        public string SecondOrdinateHeader
        {
            get { return this.coordinateOrder == CoordinateOrder.NorthingEasting ? Resources.Header_Easting : Resources.Header_Northing; }
        }

        public double SecondOrdinateMisclosure
        {
            get { return this.coordinateOrder == CoordinateOrder.NorthingEasting ? this.EastingMisclosure : this.NorthingMisclosure; }
        }

        public TPSTraverseBalanceMethod SelectedAngleBalanceMethod
        {
            get
            {
                return (TPSTraverseBalanceMethod)this.CurrentAngleBalanceMethod.Value;
            }

            set
            {
                // A change is stored on the EnumViewModel and the traverse is recalculated. The
                // traverse's own AngleBalanceMethod is written only in
                // OnBalanceMethodPropertyChanged, not here.
                var oldValue = (TPSTraverseBalanceMethod)this.CurrentAngleBalanceMethod.Value;

                if (!oldValue.Equals(value))
                {
                    this.CurrentAngleBalanceMethod.Value = value;
                    this.NotifyOfPropertyChange("SelectedAngleBalanceMethod");
                    this.ReCalculate();
                }
            }
        }

        public TPSTraverseBalanceMethod SelectedHeightBalanceMethod
        {
            get
            {
                return (TPSTraverseBalanceMethod)this.CurrentHeightBalanceMethod.Value;
            }

            set
            {
                // Same pattern as the angle setter: an unchanged value returns early with no
                // notification and no recalculation.
                if ((TPSTraverseBalanceMethod)this.CurrentHeightBalanceMethod.Value == value)
                {
                    return;
                }

                this.CurrentHeightBalanceMethod.Value = value;
                this.NotifyOfPropertyChange("SelectedHeightBalanceMethod");
                this.ReCalculate();
            }
        }

        public double StartAzimuth
        {
            get { return this.parent.Traverse.StartAzimuth; }
        }

        public ITechnicalPoint StartPoint
        {
            get { return this.parent.ExtractTraversePage.StartPoint; }
        }

        public double TotalLength
        {
            get { return this.parent.Traverse.Length; }
        }

        public string TotalLengthLabel
        {
            get
            {
                // Uses the start point's and closing point's PointId. Because ClosingPoint reads
                // traverseApplication, this label needs Activate to have run.
                return string.Format(Resources.Wizard_Traverse_TotalLength_WithPointIds, this.StartPoint.AbstractPoint.PointId, this.ClosingPoint.AbstractPoint.PointId);
            }
        }

        public bool UseEndAzimuth
        {
            get
            {
                return this.parent.Traverse.UseEndAzimuth;
            }

            set
            {
                // An unchanged value returns early, so toggling to the same state does not trigger
                // a recalculation.
                if (this.parent.Traverse.UseEndAzimuth == value)
                {
                    return;
                }

                this.parent.Traverse.UseEndAzimuth = value;
                if (value)
                {
                    // When the end azimuth is switched on and no user value exists yet, it is
                    // seeded from the last setup's foresight azimuth, if that setup has a
                    // foresight.
                    if (double.IsNaN(this.parent.Traverse.UserEndAzimuth))
                    {
                        if (this.parent.TraverseApplication.TraverseSetups.Last().Foresight != null)
                        {
                            this.parent.Traverse.UserEndAzimuth = this.parent.TraverseApplication.TraverseSetups.Last().Foresight.Azimuth();
                        }
                    }
                }

                // The recalculation runs before the notification, so bindings read updated
                // results.
                this.ReCalculate();
                this.NotifyOfPropertyChange("UseEndAzimuth");
            }
        }

        public double UserEndAzimuth
        {
            get
            {
                // The getter has a side effect: a NaN user value is replaced by the computed
                // EndAzimuth and stored on the traverse.
                if (double.IsNaN(this.parent.Traverse.UserEndAzimuth))
                {
                    this.parent.Traverse.UserEndAzimuth = this.parent.Traverse.EndAzimuth;
                }

                // If EndAzimuth was NaN too, the getter falls back to the last foresight's azimuth
                // without storing it.
                if (double.IsNaN(this.parent.Traverse.UserEndAzimuth))
                {
                    var lastSetup = this.parent.TraverseApplication.TraverseSetups.LastOrDefault();
                    if (lastSetup == null || lastSetup.Foresight == null)
                    {
                        // 0 is returned when there are no setups or the last one has no foresight.
                        return 0d;
                    }

                    return this.parent.TraverseApplication.TraverseSetups.Last().Foresight.Azimuth();
                }

                return this.parent.Traverse.UserEndAzimuth;
            }

            set
            {
                this.parent.Traverse.UserEndAzimuth = value;
                this.ReCalculate();
                this.NotifyOfPropertyChange("UserEndAzimuth");
            }
        }

        public double UserStartAzimuth
        {
            get
            {
                // As with the end azimuth, the computed StartAzimuth is stored as the user value
                // on first read. There is no further fallback, so NaN can still be returned.
                if (double.IsNaN(this.parent.Traverse.UserStartAzimuth))
                {
                    this.parent.Traverse.UserStartAzimuth = this.parent.Traverse.StartAzimuth;
                }

                return this.parent.Traverse.UserStartAzimuth;
            }

            set
            {
                this.parent.Traverse.UserStartAzimuth = value;
                this.ReCalculate();
                this.NotifyOfPropertyChange("UserStartAzimuth");
            }
        }

        public bool UseStartAzimuth
        {
            get
            {
                return this.parent.Traverse.UseStartAzimuth;
            }

            set
            {
                // An unchanged value returns early. Otherwise the flag is stored on the traverse
                // and the results are recalculated before bindings are notified.
                if (this.parent.Traverse.UseStartAzimuth == value)
                {
                    return;
                }

                this.parent.Traverse.UseStartAzimuth = value;
                this.ReCalculate();
                this.NotifyOfPropertyChange("UseStartAzimuth");
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns null for arguments that are not TPSTraverseBalanceMethod and for any value not
        /// listed, so such entries show no tooltip.
        /// </summary>
        private static string AngleBalanceMethodToolTipSelector(object arg)
        {
            if (!(arg is TPSTraverseBalanceMethod))
            {
                return null;
            }

            var value = (TPSTraverseBalanceMethod)arg;
            switch (value)
            {
                case TPSTraverseBalanceMethod.Compass:
                    return Alrinor.Sprout.Windows.Components.Properties.Resources.ToolTip_TPS_Adjustment_AngleBalance_Equally;
                case TPSTraverseBalanceMethod.Transit:
                    return Alrinor.Sprout.Windows.Components.Properties.Resources.ToolTip_TPS_Adjustment_AngleBalance_ByDistance;
                case TPSTraverseBalanceMethod.NoAngleDistribution:
                    return Alrinor.Sprout.Windows.Components.Properties.Resources.ToolTip_TPS_Adjustment_AngleBalance_NoDistribution;
                default: return null;
            }
        }

        /// <summary>
        /// Mirrors the angle selector, but the no-distribution case is NoHeightDistribution.
        /// </summary>
        private static string HeightBalanceMethodToolTipSelector(object arg)
        {
            if (!(arg is TPSTraverseBalanceMethod))
            {
                return null;
            }

            var value = (TPSTraverseBalanceMethod)arg;
            switch (value)
            {
                case TPSTraverseBalanceMethod.Compass:
                    return Alrinor.Sprout.Windows.Components.Properties.Resources.ToolTip_TPS_Adjustment_HeightBalance_Equally;
                case TPSTraverseBalanceMethod.Transit:
                    return Alrinor.Sprout.Windows.Components.Properties.Resources.ToolTip_TPS_Adjustment_HeightBalance_ByDistance;
                case TPSTraverseBalanceMethod.NoHeightDistribution:
                    return Alrinor.Sprout.Windows.Components.Properties.Resources.ToolTip_TPS_Adjustment_HeightBalance_NoDistribution;
                default: return null;
            }
        }

        private void CheckTolerances()
        {
            // Every flag is reset first, so a check skipped below because of NaN leaves null
            // instead of a stale result from an earlier calculation.
            this.IsNorthingMisclosureInTolerance = null;
            this.IsEastingMisclosureInTolerance = null;
            this.IsHeightMisclosureInTolerance = null;
            this.IsCrossMisclosureInTolerance = null;
            this.IsCalculatedLengthMisclosureInTolerance = null;
            this.IsAccuracy1DInTolerance = null;
            this.IsAccuracy2DInTolerance = null;
            this.IsCalculatedAngleMisclosureInTolerance = null;
            this.IsCalculatedHeightMisclosureInTolerance = null;
            // Each check needs both the value and its limit to be non-NaN and compares absolute
            // values. For example, an angular error of -0.004 against a limit of 0.003 gives 0.004
            // <= 0.003, so false.
            if (!double.IsNaN(this.parent.Traverse.MaxAngularError))
            {
                if (!double.IsNaN(this.CalculatedAngularError))
                {
                    this.IsCalculatedAngleMisclosureInTolerance = Math.Abs(this.CalculatedAngularError) <= Math.Abs(this.parent.Traverse.MaxAngularError);
                }
            }

            // This check uses TraverseResult.HeightError against MaxHeightError, while the height
            // misclosure check below uses Traverse.HeightMisclosure against MaxHeightDifference.
            if (!double.IsNaN(this.parent.Traverse.TraverseResult.HeightError))
            {
                if (!double.IsNaN(this.parent.Traverse.MaxHeightError))
                {
                    this.IsCalculatedHeightMisclosureInTolerance = Math.Abs(this.parent.Traverse.TraverseResult.HeightError) <= Math.Abs(this.parent.Traverse.MaxHeightError);
                }
            }

            // The cross and length checks share the MaxLinearError limit.
            if (!double.IsNaN(this.parent.Traverse.TraverseResult.CrossError))
            {
                if (!double.IsNaN(this.parent.Traverse.MaxLinearError))
                {
                    this.IsCrossMisclosureInTolerance = Math.Abs(this.parent.Traverse.TraverseResult.CrossError) <= Math.Abs(this.parent.Traverse.MaxLinearError);
                }
            }

            if (!double.IsNaN(this.parent.Traverse.TraverseResult.LengthError))
            {
                if (!double.IsNaN(this.parent.Traverse.MaxLinearError))
                {
                    this.IsCalculatedLengthMisclosureInTolerance = Math.Abs(this.parent.Traverse.TraverseResult.LengthError) <= Math.Abs(this.parent.Traverse.MaxLinearError);
                }
            }

            if (!double.IsNaN(this.parent.Traverse.EastingMisclosure))
            {
                if (!double.IsNaN(this.parent.Traverse.MaxEastDifference))
                {
                    this.IsEastingMisclosureInTolerance = Math.Abs(this.parent.Traverse.EastingMisclosure) <= Math.Abs(this.parent.Traverse.MaxEastDifference);
                }
            }

            if (!double.IsNaN(this.parent.Traverse.NorthingMisclosure))
            {
                if (!double.IsNaN(this.parent.Traverse.MaxNorthDifference))
                {
                    this.IsNorthingMisclosureInTolerance = Math.Abs(this.parent.Traverse.NorthingMisclosure) <= Math.Abs(this.parent.Traverse.MaxNorthDifference);
                }
            }

            if (!double.IsNaN(this.parent.Traverse.HeightMisclosure))
            {
                if (!double.IsNaN(this.parent.Traverse.MaxHeightDifference))
                {
                    this.IsHeightMisclosureInTolerance = Math.Abs(this.parent.Traverse.HeightMisclosure) <= Math.Abs(this.parent.Traverse.MaxHeightDifference);
                }
            }

            // The limit is the reciprocal of MinAccuracy1D. For example, 10000 gives 0.0001, so an
            // accuracy of 0.00005 passes. A MinAccuracy1D of 0 gives positive infinity, so any
            // finite accuracy passes.
            if (!double.IsNaN(this.parent.Traverse.Accuracy1D))
            {
                if (!double.IsNaN(this.traverseApplication.Parameter.MinAccuracy1D))
                {
                    this.IsAccuracy1DInTolerance = Math.Abs(this.parent.Traverse.Accuracy1D) <= Math.Abs(1d / this.traverseApplication.Parameter.MinAccuracy1D);
                }
            }

            if (!double.IsNaN(this.parent.Traverse.Accuracy2D))
            {
                // Same reciprocal rule as the 1D check, using MinAccuracy2D and Accuracy2D.
                if (!double.IsNaN(this.traverseApplication.Parameter.MinAccuracy2D))
                {
                    this.IsAccuracy2DInTolerance = Math.Abs(this.parent.Traverse.Accuracy2D) <= Math.Abs(1d / this.traverseApplication.Parameter.MinAccuracy2D);
                }
            }
        }

        /// <summary>
        /// Ignores sender and e. It copies both current selections into the traverse and
        /// recalculates, so a change to either list applies both values.
        /// </summary>
        private void OnBalanceMethodPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.parent.Traverse.AngleBalanceMethod = (TPSTraverseBalanceMethod)this.CurrentAngleBalanceMethod.Value;
            this.parent.Traverse.HeightBalanceMethod = (TPSTraverseBalanceMethod)this.CurrentHeightBalanceMethod.Value;
            this.ReCalculate();
        }

        /// <summary>
        /// The page is valid only when TryCalculate succeeds and CanCalculate also holds. In either
        /// outcome the tolerances are re-checked and every binding is refreshed.
        /// </summary>
        private void ReCalculate()
        {
            if (this.parent.Traverse.TryCalculate(this.parent.CurrentAdjustmentMethod))
            {
                if (this.parent.Traverse.CanCalculate(this.parent.CurrentAdjustmentMethod))
                {
                    this.IsPageValid = true;
                    this.CheckTolerances();
                    this.NotifyOfPropertyChange(string.Empty);
                    return;
                }
            }
            this.IsPageValid = false;
            this.CheckTolerances();
            this.NotifyOfPropertyChange(string.Empty);
        }

        /// <summary>
        /// Applies project defaults for a new traverse only; an existing traverse keeps its stored
        /// balance methods.
        /// </summary>
        private void SetTraverseProjectSettings(bool isNew)
        {
            if (!isNew)
            {
                return;
            }

            // LeastSquares disables both angle and height distribution, whatever the project
            // settings say.
            if (this.parent.TraverseApplication.Parameter.AdjustmentMethod == TPSTraverseAdjustmentMethod.LeastSquares)
            {
                this.parent.TraverseApplication.Parameter.AngleBalanceMethod = TPSTraverseBalanceMethod.NoAngleDistribution;
                this.parent.TraverseApplication.Parameter.HeightBalanceMethod = TPSTraverseBalanceMethod.NoHeightDistribution;
            }
            else
            {
                // A CongruentTriangle calculation forces no angle distribution. Otherwise both
                // balance methods come from the project TPS settings.
                this.parent.TraverseApplication.Parameter.AngleBalanceMethod = this.parent.TraverseApplication.Parameter.CalculationMethod == TPSTraverseCalculationMethod.CongruentTriangle ? TPSTraverseBalanceMethod.NoAngleDistribution : this.parent.ProjectTPSSettings.AngleBalance;
                this.parent.TraverseApplication.Parameter.HeightBalanceMethod = this.parent.ProjectTPSSettings.HeightBalance;
            }
        }
        #endregion
    }
}
