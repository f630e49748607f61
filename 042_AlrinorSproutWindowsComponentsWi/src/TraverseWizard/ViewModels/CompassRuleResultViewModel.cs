namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Wizards.Properties;
    using Alrinor.Sprout.Windows.UserControls.Wizard;
    using Alrinor.Sprout.Workspace.Project;

    /// <summary>
    /// ViewModel for the result page of the traverse wizard.
    /// </summary>
    internal class CompassRuleResultViewModel : PropertyChangedBase, IWizardScreen
    {
        /// <summary>
        /// The parent view model.
        /// </summary>
        private readonly TraverseWizardViewModel parent;

        /// <summary>
        /// A field holding the accuracy of the traverse (1 divided by distance).
        /// </summary>
        private double accuracy2D;

        /// <summary>
        /// A field holding the accuracy of the traverse (horizontal misclosure).
        /// </summary>
        private double accuracy1D;

        /// <summary>
        /// A field holding the angular balance method.
        /// </summary>
        private TPSTraverseBalanceMethod angularBalanceMethod;

        /// <summary>
        /// A field holding the order of coordinates of the current perspective.
        /// </summary>
        private CoordinateOrder coordinateOrder;

        /// <summary>
        /// A field holding the list of computed points during a traverse.
        /// </summary>
        private BindableCollection<CustomTechnicalPointItem> customTechnicalPoints;

        /// <summary>
        /// A field holding the height balance method.
        /// </summary>
        private TPSTraverseBalanceMethod heightBalanceMethod;

        /// <summary>
        /// A field holding the flag whether the accuracy 1D is within a given tolerance, if available.
        /// </summary>
        private bool? isAccuracy1DInTolerance;

        /// <summary>
        /// A field holding the flag whether the accuracy 2D is within a given tolerance, if available.
        /// </summary>
        private bool? isAccuracy2DInTolerance;

        /// <summary>
        /// A field holding the flag whether the calculated height misclosure is within a given tolerance, if available.
        /// </summary>
        private bool? isCalculatedHeightMisclosureInTolerance;

        /// <summary>
        /// A field holding the flag whether the calculated length misclosure is within a given tolerance, if available.
        /// </summary>
        private bool? isCalculatedLengthMisclosureInTolerance;

        /// <summary>
        /// A field holding the flag whether the easting misclosure is within a given tolerance, if available.
        /// </summary>
        private bool? isEastingMisclosureInTolerance;

        /// <summary>
        /// A field holding the flag whether the height misclosure is within a given tolerance, if available.
        /// </summary>
        private bool? isHeightMisclosureInTolerance;

        /// <summary>
        /// A field holding the flag whether the northing misclosure is within a given tolerance, if available.
        /// </summary>
        private bool? isNorthingMisclosureInTolerance;

        /// <summary>
        /// A field holding the flag whether the currently shown page is valid.
        /// </summary>
        private bool isPageValid;

        /// <summary>
        /// A field holding the number of traverse stations.
        /// </summary>
        private double numberOfStations;

        /// <summary>
        /// A field holding the scale of the traverse.
        /// </summary>
        private double scale;

        /// <summary>
        /// A field holding the total length of the traverse.
        /// </summary>
        private double totalLength;

        /// <summary>
        /// A field holding the inverse transformation parameters.
        /// </summary>
        private IHelmertXYH transformationParameters;

        /// <summary>
        /// A field holding the current traverse.
        /// </summary>
        private ITPSTraverseApplication traverseApplication;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompassRuleResultViewModel"/> class.
        /// </summary>
        /// <param name="traverseWizardViewModel">
        /// The parent traverse wizard view model.
        /// </param>
        public CompassRuleResultViewModel(TraverseWizardViewModel traverseWizardViewModel)
        {
            // Every other member dereferences the parent, so a null parent is rejected here.
            if (traverseWizardViewModel == null)
            {
                throw new ArgumentNullException("traverseWizardViewModel");
            }

            this.parent = traverseWizardViewModel;
            // The page starts valid; nothing on this page makes it invalid.
            this.isPageValid = true;
        }

        /// <summary>
        /// Gets accuracy 1D.
        /// </summary>
        public double Accuracy1D
        {
            get
            {
                return this.accuracy1D;
            }

            private set
            {
                this.accuracy1D = value;
                this.NotifyOfPropertyChange("Accuracy1D");
            }
        }

        /// <summary>
        /// Gets accuracy 2D.
        /// </summary>
        public double Accuracy2D
        {
            get
            {
                return this.accuracy2D;
            }

            private set
            {
                this.accuracy2D = value;
                this.NotifyOfPropertyChange("Accuracy2D");
            }
        }

        /// <summary>
        /// Gets the angular balance method.
        /// </summary>
        public TPSTraverseBalanceMethod AngularBalanceMethod
        {
            get
            {
                return this.angularBalanceMethod;
            }

            private set
            {
                this.angularBalanceMethod = value;
                this.NotifyOfPropertyChange("AngularBalanceMethod");
                // The name is derived from the method, so it must be notified alongside it.
                this.NotifyOfPropertyChange("AngularBalanceMethodName");
            }
        }

        /// <summary>
        /// Gets the name of the angular balance method.
        /// </summary>
        public string AngularBalanceMethodName
        {
            get
            {
                return EnumTranslationProvider.GetTranslation(this.angularBalanceMethod);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to apply the scale to the observations.
        /// </summary>
        public bool ApplyScaleToObservations
        {
            get
            {
                return this.traverseApplication.Parameter.ApplyComputedScale;
            }

            set
            {
                // Writing only on a real change avoids redundant notifications. The value lives in
                // the traverse parameter, so it survives leaving the page.
                if (this.traverseApplication.Parameter.ApplyComputedScale != value)
                {
                    this.traverseApplication.Parameter.ApplyComputedScale = value;
                    this.NotifyOfPropertyChange("ApplyScaleToObservations");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the traverse scale is computed, so that apply scale to observation is clickable.
        /// </summary>
        public bool CanApplyScaleToObservations
        {
            get
            {
                // The scale can be applied only when the traverse produced one; a NaN scale
                // disables the option.
                return !double.IsNaN(this.Scale);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the check of the height tolerance is enabled.
        /// </summary>
        public bool CanShow1DToleranceChecks
        {
            get
            {
                return this.parent.Traverse.Application.Parameter.UseHeightToleranceChecks;
            }
        }

        /// <summary>
        /// Gets value indicating whether the tolerance checks in east and north direction can be shown.
        /// </summary>
        public bool CanShow2DToleranceChecks
        {
            get
            {
                return this.parent.Traverse.Application.Parameter.UsePositionToleranceChecks;
            }
        }

        /// <summary>
        /// Gets value indicating whether the tolerance checks in each station can be shown.
        /// </summary>
        public bool CanShowStationToleranceChecks
        {
            get
            {
                return this.parent.Traverse.Application.Parameter.UsePositionToleranceChecks;
            }
        }

        /// <summary>
        /// Gets the closing point of the traverse.
        /// </summary>
        public ITechnicalPoint ClosingPoint
        {
            get
            {
                // Closed traverses take the closing point from the processing parameter page, and
                // other methods take the extraction page's end point. It returns null when the
                // parent or the page is missing.
                if (this.traverseApplication.Parameter != null &&
                    this.traverseApplication.Parameter.CalculationMethod == TPSTraverseCalculationMethod.Closed)
                {
                    if (this.parent != null)
                    {
                        return this.parent.ProcessingParameterPage.ClosingPoint;
                    }

                    return null;
                }

                // get the end point from the traverse extraction page
                var extractTraversePage = this.parent != null ? this.parent.ExtractTraversePage : null;
                return extractTraversePage == null
                           ? null
                           : extractTraversePage.EndPoint;
            }
        }

        /// <summary>
        /// Gets the traverse adjustment method.
        /// </summary>
        public TPSTraverseAdjustmentMethod CurrentAdjustmentMethod
        {
            get
            {
                return this.parent.Traverse.AdjustmentMethod;
            }
        }

        /// <summary>
        /// Gets the adjustment method name.
        /// </summary>
        public string CurrentAdjustmentMethodName
        {
            get
            {
                return EnumTranslationProvider.GetTranslation(this.parent.CurrentAdjustmentMethod);
            }
        }

        /// <summary>
        /// Gets the direction of error (from given to resulting coordinates).
        /// </summary>
        public double DirectionOfError
        {
            get
            {
                // A distributed misclosure is shown as 0 instead of the traverse's raw value.
                if (this.IsPositionMisclosureDistributed)
                {
                    return 0.0;
                }

                return this.parent.Traverse.DirectionOfError;
            }
        }

        /// <summary>
        /// Gets the length misclosure in east coordinate.
        /// </summary>
        public double EastingMisclosure
        {
            get
            {
                if (this.IsPositionMisclosureDistributed)
                {
                    return 0.0;
                }

                return this.parent.Traverse.EastingMisclosure;
            }
        }

        /// <summary>
        /// Gets the end point from the traverse extraction page.
        /// </summary>
        public ITechnicalPoint EndPoint
        {
            get
            {
                var extractTraversePage = this.parent != null ? this.parent.ExtractTraversePage : null;
                return extractTraversePage != null ? extractTraversePage.EndPoint : null;
            }
        }

        /// <summary>
        /// Gets the header of the ordinate shift in first ordinate.
        /// </summary>
        public string FirstHeaderShift
        {
            get
            {
                // This test is keyed on XYH, while the misclosure headers test YXH, so the shift
                // and misclosure columns use different branches for the same order.
                if (this.coordinateOrder == CoordinateOrder.XYH)
                {
                    return Resources.Wizard_Traverse_DeltaEasting;
                }

                return Resources.Wizard_Traverse_DeltaNorthing;
            }
        }

        /// <summary>
        /// Gets the header of the misclosure for the first ordinate.
        /// </summary>
        public string FirstOrdinateHeader
        {
            get
            {
                if (this.coordinateOrder == CoordinateOrder.YXH)
                {
                    return Resources.Header_Northing;
                }

                return Resources.Header_Easting;
            }
        }

        /// <summary>
        /// Gets length misclosure in the first ordinate.
        /// </summary>
        public double FirstOrdinateMisclosure
        {
            get
            {
                // In YXH the first column is northing, and any other order shows easting first.
                if (this.coordinateOrder == CoordinateOrder.YXH)
                {
                    return this.NorthingMisclosure;
                }

                return this.EastingMisclosure;
            }
        }

        /// <summary>
        /// Gets the first value of ordinate.
        /// </summary>
        public double FirstValueShift
        {
            get
            {
                if (this.transformationParameters == null)
                {
                    return 0.0;
                }

                // In XYH order the first shift column is labelled delta easting and shows Shift.Y.
                // In every other order it is labelled delta northing and shows Shift.X.
                if (this.coordinateOrder == CoordinateOrder.XYH)
                {
                    return this.transformationParameters.Shift.Y;
                }

                return this.transformationParameters.Shift.X;
            }
        }

        /// <summary>
        /// Gets the height balance method.
        /// </summary>
        public TPSTraverseBalanceMethod HeightBalanceMethod
        {
            get
            {
                return this.heightBalanceMethod;
            }

            private set
            {
                this.heightBalanceMethod = value;
                this.NotifyOfPropertyChange("HeightBalanceMethod");
                // The name is derived from the method, so it must be notified alongside it.
                this.NotifyOfPropertyChange("HeightBalanceMethodName");
            }
        }

        /// <summary>
        /// Gets the name of the height balance method.
        /// </summary>
        public string HeightBalanceMethodName
        {
            get
            {
                return EnumTranslationProvider.GetTranslation(this.heightBalanceMethod);
            }
        }

        /// <summary>
        /// Gets the length misclosure in height coordinate.
        /// </summary>
        public double HeightMisclosure
        {
            get
            {
                // The height misclosure is reported as 0 when it is distributed, matching
                // IsHeightReadOnly.
                if (this.IsHeightMisclosureDistributed)
                {
                    return 0.0;
                }

                return this.parent.Traverse.HeightMisclosure;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the accuracy 1D is within a given tolerance, if available.
        /// </summary>
        public bool? IsAccuracy1DInTolerance
        {
            get
            {
                return this.isAccuracy1DInTolerance;
            }

            set
            {
                this.isAccuracy1DInTolerance = value;
                this.NotifyOfPropertyChange("IsAccuracy1DInTolerance");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the accuracy 2D is within a given tolerance, if available.
        /// </summary>
        public bool? IsAccuracy2DInTolerance
        {
            get
            {
                return this.isAccuracy2DInTolerance;
            }

            set
            {
                this.isAccuracy2DInTolerance = value;
                this.NotifyOfPropertyChange("IsAccuracy2DInTolerance");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the calculated height misclosure is within a given tolerance, if available.
        /// </summary>
        public bool? IsCalculatedHeightMisclosureInTolerance
        {
            get
            {
                return this.isCalculatedHeightMisclosureInTolerance;
            }

            set
            {
                this.isCalculatedHeightMisclosureInTolerance = value;
                this.NotifyOfPropertyChange("IsCalculatedHeightMisclosureInTolerance");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the calculated length misclosure is within a given tolerance, if available.
        /// </summary>
        public bool? IsCalculatedLengthMisclosureInTolerance
        {
            get
            {
                return this.isCalculatedLengthMisclosureInTolerance;
            }

            set
            {
                this.isCalculatedLengthMisclosureInTolerance = value;
                this.NotifyOfPropertyChange("IsCalculatedLengthMisclosureInTolerance");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the easting misclosure is within a given tolerance, if available.
        /// </summary>
        public bool? IsEastingMisclosureInTolerance
        {
            get
            {
                return this.isEastingMisclosureInTolerance;
            }

            set
            {
                this.isEastingMisclosureInTolerance = value;
                this.NotifyOfPropertyChange("IsEastingMisclosureInTolerance");
            }
        }

        /// <summary>
        /// Gets the flag whether the ordinate misclosure is in the defined tolerance.
        /// </summary>
        public bool? IsFirstOrdinateMisclosureInTolerance
        {
            get
            {
                // This follows the same order mapping as FirstOrdinateMisclosure, so each flag
                // stays beside its value.
                if (this.coordinateOrder == CoordinateOrder.YXH)
                {
                    return this.IsNorthingMisclosureInTolerance;
                }

                return this.IsEastingMisclosureInTolerance;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the height misclosure is within a given tolerance, if available.
        /// </summary>
        public bool? IsHeightMisclosureInTolerance
        {
            get
            {
                return this.isHeightMisclosureInTolerance;
            }

            set
            {
                this.isHeightMisclosureInTolerance = value;
                this.NotifyOfPropertyChange("IsHeightMisclosureInTolerance");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the height is read-only.
        /// </summary>
        public bool IsHeightReadOnly
        {
            get
            {
                return this.IsHeightMisclosureDistributed;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the northing misclosure is within a given tolerance, if available.
        /// </summary>
        public bool? IsNorthingMisclosureInTolerance
        {
            get
            {
                return this.isNorthingMisclosureInTolerance;
            }

            set
            {
                this.isNorthingMisclosureInTolerance = value;
                this.NotifyOfPropertyChange("IsNorthingMisclosureInTolerance");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the currently shown page is valid.
        /// </summary>
        public bool IsPageValid
        {
            get
            {
                return this.isPageValid;
            }

            set
            {
                this.isPageValid = value;
                this.NotifyOfPropertyChange("IsPageValid");
            }
        }

        /// <summary>
        /// Gets the flag whether the ordinate misclosure is in the defined tolerance.
        /// </summary>
        public bool? IsSecondOrdinateMisclosureInTolerance
        {
            get
            {
                // This is the counterpart of IsFirstOrdinateMisclosureInTolerance and picks the
                // other ordinate.
                if (this.coordinateOrder == CoordinateOrder.YXH)
                {
                    return this.IsEastingMisclosureInTolerance;
                }

                return this.IsNorthingMisclosureInTolerance;
            }
        }

        /// <summary>
        /// Gets the direct length of the misclosure vector.
        /// </summary>
        public double LengthOfError
        {
            get
            {
                if (this.IsPositionMisclosureDistributed)
                {
                    return 0.0;
                }

                return this.parent.Traverse.LengthOfError;
            }
        }

        /// <summary>
        /// Gets the length misclosure in north coordinate.
        /// </summary>
        public double NorthingMisclosure
        {
            get
            {
                if (this.IsPositionMisclosureDistributed)
                {
                    return 0.0;
                }

                return this.parent.Traverse.NorthingMisclosure;
            }
        }

        /// <summary>
        /// Gets the number of stations.
        /// </summary>
        public double NumberOfStations
        {
            get
            {
                return this.numberOfStations;
            }

            private set
            {
                this.numberOfStations = value;
                this.NotifyOfPropertyChange("NumberOfStations");
            }
        }

        /// <summary>
        /// Gets the points in the traverse.
        /// </summary>
        public BindableCollection<CustomTechnicalPointItem> Points
        {
            get
            {
                // The collection is created lazily on first access, so bindings and Activate share
                // one instance.
                return this.customTechnicalPoints ?? (this.customTechnicalPoints = new BindableCollection<CustomTechnicalPointItem>());
            }
        }

        /// <summary>
        /// Gets the rotation angle Z.
        /// </summary>
        public double RotationZ
        {
            get
            {
                IHelmertXYH parameter = this.transformationParameters;
                return parameter == null ? 0.0 : parameter.Rotation;
            }
        }

        /// <summary>
        /// Gets the scale.
        /// </summary>
        public double Scale
        {
            get
            {
                return this.scale;
            }

            private set
            {
                this.scale = value;
                this.NotifyOfPropertyChange("Scale");
                // CanApplyScaleToObservations depends on Scale and has no setter of its own.
                this.NotifyOfPropertyChange("CanApplyScaleToObservations");
            }
        }

        /// <summary>
        /// Gets the header of the ordinate shift in second ordinate.
        /// </summary>
        public string SecondHeaderShift
        {
            get
            {
                if (this.coordinateOrder == CoordinateOrder.XYH)
                {
                    return Resources.Wizard_Traverse_DeltaNorthing;
                }

                return Resources.Wizard_Traverse_DeltaEasting;
            }
        }

        /// <summary>
        /// Gets the header of misclosure for the second ordinate.
        /// </summary>
        public string SecondOrdinateHeader
        {
            get
            {
                if (this.coordinateOrder == CoordinateOrder.YXH)
                {
                    return Resources.Header_Easting;
                }

                return Resources.Header_Northing;
            }
        }

        /// <summary>
        /// Gets length misclosure in the second ordinate.
        /// </summary>
        public double SecondOrdinateMisclosure
        {
            get
            {
                if (this.coordinateOrder == CoordinateOrder.YXH)
                {
                    return this.EastingMisclosure;
                }

                return this.NorthingMisclosure;
            }
        }

        /// <summary>
        /// Gets the second value of ordinate.
        /// </summary>
        public double SecondValueShift
        {
            get
            {
                if (this.transformationParameters == null)
                {
                    return 0.0;
                }

                // This mirrors FirstValueShift: XYH shows Shift.X under delta northing, and every
                // other order shows Shift.Y under delta easting.
                if (this.coordinateOrder == CoordinateOrder.XYH)
                {
                    return this.transformationParameters.Shift.X;
                }

                return this.transformationParameters.Shift.Y;
            }
        }

        /// <summary>
        /// Gets the start point.
        /// </summary>
        public ITechnicalPoint StartPoint
        {
            get
            {
                var extractTraversePage = this.parent != null ? this.parent.ExtractTraversePage : null;
                return extractTraversePage != null ? extractTraversePage.StartPoint : null;
            }
        }

        /// <summary>
        /// Gets the header of the misclosure for the third ordinate.
        /// </summary>
        public string ThirdOrdinateHeader
        {
            get
            {
                // The unit is read at call time, so the header follows the current distance unit
                // setting.
                return OrdinateProvider.DefaultThirdHeader + " [" + Abbreviation.Get(this.UnitSettings.DistanceUnit) + "]";
            }
        }

        /// <summary>
        /// Gets the third value of ordinate.
        /// </summary>
        public double ThirdValueShift
        {
            get
            {
                IHelmertXYH parameter = this.transformationParameters;
                return parameter == null ? 0.0 : parameter.HeightShift;
            }
        }

        /// <summary>
        /// Gets the total length of the traverse.
        /// </summary>
        public double TotalLength
        {
            get
            {
                return this.totalLength;
            }

            private set
            {
                this.totalLength = value;
                this.NotifyOfPropertyChange("TotalLength");
            }
        }

        /// <summary>
        /// Gets the label of the total length.
        /// </summary>
        public string TotalLengthLabel
        {
            get
            {
                // Both StartPoint and ClosingPoint must be non-null here, since their point ids
                // are read without checks.
                return string.Format(Resources.Wizard_Traverse_TotalLength_WithPointIds, this.StartPoint.AbstractPoint.PointId, this.ClosingPoint.AbstractPoint.PointId);
            }
        }

        /// <summary>
        /// Gets the transformation parameters.
        /// </summary>
        public IHelmertXYH TransformationParameters
        {
            get
            {
                return this.transformationParameters;
            }
        }

        /// <summary>
        /// Gets the traverse ID.
        /// </summary>
        public string TraverseId
        {
            get
            {
                return this.parent.TraverseApplication.TraverseId;
            }
        }

        /// <summary>
        /// Gets the name of the used traverse technique.
        /// </summary>
        public string TraverseTechnique
        {
            get
            {
                return this.parent.TraverseTechnique;
            }
        }

        /// <summary>
        /// Gets the current unit settings.
        /// </summary>
        public UnitSettings UnitSettings
        {
            get
            {
                return this.parent.DocumentContext.UnitSettings.Current;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the height misclosure is distributed.
        /// </summary>
        private bool IsHeightMisclosureDistributed
        {
            get
            {
                // The height misclosure counts as distributed only for non-Compass methods with a
                // Weighted or Equally height balance. Compass keeps the height misclosure visible
                // whatever the balance method.
                return this.parent.CurrentAdjustmentMethod != TPSTraverseAdjustmentMethod.CompassRule &&
                       (this.HeightBalanceMethod == TPSTraverseBalanceMethod.Weighted ||
                        this.HeightBalanceMethod == TPSTraverseBalanceMethod.Equally);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the position misclosure is distributed by the routine.
        /// </summary>
        private bool IsPositionMisclosureDistributed
        {
            get
            {
                // Any adjustment method other than Compass distributes the position misclosure.
                return !(this.parent.CurrentAdjustmentMethod == TPSTraverseAdjustmentMethod.CompassRule);
            }
        }

        /// <summary>
        /// Called when the view is activated.
        /// </summary>
        public void Activate()
        {
            // This is read first; ApplyScaleToObservations, CheckTolerances and the station loop
            // all go through this field.
            this.traverseApplication = (ITPSTraverseApplication)this.parent.TraverseApplication;

            // go back if the traverse cannot be calculated
            if (!this.parent.Traverse.TryCalculate(this.parent.CurrentAdjustmentMethod))
            {
                this.parent.GoBack();
                return;
            }

            this.TotalLength = this.parent.Traverse.Length;
            // The balance methods are set before the accuracies below, because
            // IsHeightMisclosureDistributed depends on HeightBalanceMethod.
            this.AngularBalanceMethod = this.parent.Traverse.AngleBalanceMethod;
            this.HeightBalanceMethod = this.parent.Traverse.HeightBalanceMethod;

            // fill result page related properties
            this.Accuracy1D = Math.Abs(!this.IsHeightMisclosureDistributed ? this.parent.Traverse.Accuracy1D : double.NaN);
            // Any adjustment method other than Compass distributes the position misclosure, and
            // Accuracy2D is then NaN.
            this.Accuracy2D = Math.Abs(!this.IsPositionMisclosureDistributed ? this.parent.Traverse.Accuracy2D : double.NaN);
            // A NaN scale disables ApplyScaleToObservations through CanApplyScaleToObservations,
            // which the Scale setter notifies.
            this.Scale = this.parent.Traverse.ScaleFactor;

            var viewModelContext = this.parent.ViewModelContext;
            var documentContext = viewModelContext == null ? null : viewModelContext.DocumentContext;
            var perspective = documentContext == null ? null : documentContext.Perspective;
            var ordinateProvider = perspective == null ? null : perspective.OrdinateProvider;
            // When any link in the context chain is null, the order falls back to the enum
            // default. The misclosure headers then follow the non-YXH branch, and the shift
            // headers follow the non-XYH branch.
            this.coordinateOrder = ordinateProvider == null ? default(CoordinateOrder) : ordinateProvider.CoordinateOrder;

            // The appender wraps the bound collection so the clear and the adds below happen while
            // the view is bound to it. Disposing the appender ends the batch.
            using (var points = new BindableCollectionAppender<CustomTechnicalPointItem>(this.Points))
            {
                points.Clear();

                if (this.IsHeightReadOnly)
                {
                    // With the height read-only, the parent shares the traverse's own result list.
                    // Otherwise it gets a separate list holding the same elements, so adding or
                    // removing entries does not change the traverse's list.
                    this.parent.ResultPoints = this.parent.Traverse.ResultPoints;
                }
                else
                {
                    this.parent.ResultPoints = new List<IPosition>(this.parent.Traverse.ResultPoints);
                }

                if (this.traverseApplication != null)
                {
                    for (int index = 0; index < this.traverseApplication.TraverseSetups.Count; index++)
                    {
                        var traverseSetup = this.traverseApplication.TraverseSetups[index];
                        // Setups with no matching result point get no row, so the list can hold
                        // fewer rows than there are setups.
                        if (index >= this.parent.ResultPoints.Count)
                        {
                            continue;
                        }

                        // The delta arrays are indexed like the setups. Each lookup relies on
                        // these arrays having at least as many entries as the result points.
                        double deltaEasting = this.parent.Traverse.DeltaEasting[index];
                        double deltaNorthing = this.parent.Traverse.DeltaNorthing[index];
                        double deltaHeight = this.parent.Traverse.DeltaHeight[index];

                        // check deltas in traverse tolerance limits
                        // checks whether delta easting is within [-maxEast, maxEast]
                        bool? isDeltaEastInLimit = null;
                        // A NaN limit or a NaN delta leaves the flag null, meaning "not checked"
                        // rather than "failed". The limit's sign is ignored, so a limit of -0.05
                        // and one of 0.05 both accept a delta of 0.03.
                        if (!double.IsNaN(this.parent.Traverse.MaxEastDifference) && !double.IsNaN(deltaEasting))
                        {
                            isDeltaEastInLimit = Math.Abs(deltaEasting) <= Math.Abs(this.parent.Traverse.MaxEastDifference);
                        }

                        // checks whether delta northing is within [-maxNorth, maxNorth]
                        bool? isDeltaNorthInLimit = null;
                        if (!double.IsNaN(this.parent.Traverse.MaxNorthDifference) && !double.IsNaN(deltaNorthing))
                        {
                            isDeltaNorthInLimit = Math.Abs(deltaNorthing) <= Math.Abs(this.parent.Traverse.MaxNorthDifference);
                        }

                        // checks whether delta list height is within [-maxHeight, maxHeight]
                        bool? isDeltaHeightInLimit = null;
                        if (!double.IsNaN(this.parent.Traverse.MaxHeightDifference) && !double.IsNaN(deltaHeight))
                        {
                            isDeltaHeightInLimit = Math.Abs(deltaHeight) <= Math.Abs(this.parent.Traverse.MaxHeightDifference);
                        }

                        // The preliminary position is null for setups without a result. Height
                        // values are set here because they do not depend on the coordinate order.
                        CustomTechnicalPointItem customTechnicalPointItem =
                            new CustomTechnicalPointItem(
                                this.parent.ViewModelContext,
                                (TechnicalPoint)traverseSetup.InstrumentSetup.TechnicalPoint,
                                this.parent.ResultPoints[index],
                                traverseSetup.Result == null
                                    ? null
                                    : traverseSetup.Result.PreliminaryPosition)
                                           {
                                               DeltaThirdOrdinate = deltaHeight,
                                               IsDeltaThirdOrdinateInTolerance = isDeltaHeightInLimit
                                           };

                        // set the delta properties with respect to the coordinate order
                        if (this.coordinateOrder == CoordinateOrder.YXH)
                        {
                            customTechnicalPointItem.DeltaFirstOrdinate = deltaNorthing;
                            customTechnicalPointItem.DeltaSecondOrdinate = deltaEasting;
                            customTechnicalPointItem.IsDeltaFirstOrdinateInTolerance = isDeltaNorthInLimit;
                            customTechnicalPointItem.IsDeltaSecondOrdinateInTolerance = isDeltaEastInLimit;
                        }
                        else
                        {
                            customTechnicalPointItem.DeltaFirstOrdinate = deltaEasting;
                            customTechnicalPointItem.DeltaSecondOrdinate = deltaNorthing;
                            customTechnicalPointItem.IsDeltaFirstOrdinateInTolerance = isDeltaEastInLimit;
                            customTechnicalPointItem.IsDeltaSecondOrdinateInTolerance = isDeltaNorthInLimit;
                        }

                        points.Add(customTechnicalPointItem);
                    }
                }
            }

            // This counts the rows actually added, not the setups, because setups without result
            // points are skipped.
            this.NumberOfStations = this.Points.Count;

            var traverseResult = this.parent.Traverse.TraverseResult;
            // Any other transformation type, or a missing result, leaves this null, and the shift
            // and rotation getters then return 0.
            this.transformationParameters = (traverseResult == null ? null : traverseResult.Transformation) as IHelmertXYH;

            this.CheckTolerances();
            // Misclosures, headers, shifts and rotation are computed getters with no notifying
            // setter. A full refresh is the only way the view sees their new values. It comes last
            // so the transformation and the coordinate order are already set.
            this.Refresh();
        }

        /// <summary>
        /// Called when the view is deactivated.
        /// </summary>
        public void Deactivate()
        {
        }

        /// <summary>
        /// Checks whether the misclosures are within the tolerances, if there are any.
        /// </summary>
        private void CheckTolerances()
        {
            // The height flags are cleared first so a distributed height misclosure leaves them
            // null, not holding a stale result from an earlier activation.
            this.IsAccuracy1DInTolerance = null;
            this.IsHeightMisclosureInTolerance = null;
            this.IsCalculatedHeightMisclosureInTolerance = null;

            // check the accuracy tolerances if the traverse application parameters offer such
            ITPSTraverseParameter traverseApplicationParameter = this.traverseApplication.Parameter;

            // The height checks run only when the height misclosure is not distributed. When it is
            // distributed, the displayed height misclosure is 0 and there is nothing to compare.
            if (!this.IsHeightMisclosureDistributed)
            {
                // 1D accuracy check
                if (!double.IsNaN(traverseApplicationParameter.MinAccuracy1D) && !double.IsNaN(this.parent.Traverse.Accuracy1D))
                {
                    // The tolerance is stored as a ratio denominator, so the limit is its
                    // reciprocal. For example, MinAccuracy1D = 5000 gives a limit of 0.0002, and
                    // an Accuracy1D of 0.0001 passes. Both sides go through Math.Abs, so signs
                    // never matter. A MinAccuracy1D of 0 makes the limit infinity, so any finite
                    // accuracy passes.
                    this.IsAccuracy1DInTolerance = Math.Abs(this.parent.Traverse.Accuracy1D) <= Math.Abs(1.0 / traverseApplicationParameter.MinAccuracy1D);
                }

                // check height misclosure tolerance
                if (!double.IsNaN(this.parent.Traverse.MaxHeightDifference) && !double.IsNaN(this.parent.Traverse.HeightMisclosure))
                {
                    this.IsHeightMisclosureInTolerance = Math.Abs(this.parent.Traverse.HeightMisclosure) <= Math.Abs(this.parent.Traverse.MaxHeightDifference);
                }

                // tolerance checks for computed/calculated height misclosure
                if (!double.IsNaN(this.parent.Traverse.MaxHeightError) && !double.IsNaN(this.parent.Traverse.TraverseResult.HeightError))
                {
                    this.IsCalculatedHeightMisclosureInTolerance = Math.Abs(this.parent.Traverse.TraverseResult.HeightError) <=
                                                                   Math.Abs(this.parent.Traverse.MaxHeightError);
                }
            }

            // The position flags are cleared before the early return below, so a distributed
            // position misclosure leaves these flags null.
            this.IsAccuracy2DInTolerance = null;
            this.IsEastingMisclosureInTolerance = null;
            this.IsCalculatedLengthMisclosureInTolerance = null;

            // Under any method other than Compass the position misclosure is distributed, and the
            // displayed misclosures are 0.
            if (this.IsPositionMisclosureDistributed)
            {
                return;
            }

            // 2D accuracy check
            if (!double.IsNaN(traverseApplicationParameter.MinAccuracy2D) && !double.IsNaN(this.parent.Traverse.Accuracy2D))
            {
                // Same reciprocal rule as the 1D check. For example, MinAccuracy2D = 10000 allows
                // an Accuracy2D of at most 0.0001 in absolute value.
                this.IsAccuracy2DInTolerance = Math.Abs(this.parent.Traverse.Accuracy2D) <= Math.Abs(1.0 / traverseApplicationParameter.MinAccuracy2D);
            }

            // check easting and northing misclosures tolerance
            if (!double.IsNaN(this.parent.Traverse.MaxEastDifference) && !double.IsNaN(this.parent.Traverse.EastingMisclosure))
            {
                this.IsEastingMisclosureInTolerance = Math.Abs(this.parent.Traverse.EastingMisclosure) <= Math.Abs(this.parent.Traverse.MaxEastDifference);
            }

            this.IsNorthingMisclosureInTolerance = null;

            if (!double.IsNaN(this.parent.Traverse.MaxNorthDifference) && !double.IsNaN(this.parent.Traverse.NorthingMisclosure))
            {
                this.IsNorthingMisclosureInTolerance = Math.Abs(this.parent.Traverse.NorthingMisclosure) <= Math.Abs(this.parent.Traverse.MaxNorthDifference);
            }

            // tolerance checks for computed/calculated length misclosure
            if (!double.IsNaN(this.parent.Traverse.MaxLinearError) && !double.IsNaN(this.parent.Traverse.TraverseResult.LengthError))
            {
                this.IsCalculatedLengthMisclosureInTolerance = Math.Abs(this.parent.Traverse.TraverseResult.LengthError) <= Math.Abs(this.parent.Traverse.MaxLinearError);
            }
        }
    }
}
