using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Wizards.GeoreferencingWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    /// <summary>
    ///   Provides the view model for the calculation page of the georeferencing wizard.
    /// </summary>
    public sealed class WizardPageCalculationViewModel : WizardPageViewModelBase
    {
        #region Constants and Fields

        private readonly GeoreferencingWizardContext georeferencingWizardContext;

        private readonly IHelmert2D helmert2D;

        private bool hasCalculationSucceeded;

        private byte[] imageData;

        private ExtendedControlPointPairGridViewModel selectedControlPointPair;

        private ITransformationDetermination transformationDetermination;

        private readonly BindableCollection<ExtendedControlPointPairGridViewModel> bindableControlPointPairGridViewModels;

        private readonly string residualFirstHeader;

        private readonly string residualSecondHeader;

        private readonly DomainItemViewModelContext viewModelContext;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardPageCalculationViewModel"/> class.
        /// </summary>
        /// <param name="georeferencingWizardContext">The georeferencing wizard context.</param>
        /// <exception cref="ArgumentNullException"><paramref name="georeferencingWizardContext"/> is <c>null</c>.</exception>
        public WizardPageCalculationViewModel(GeoreferencingWizardContext georeferencingWizardContext)
        {
            // The context supplies every delegated property, so it is required.
            if (georeferencingWizardContext == null)
            {
                throw new ArgumentNullException("georeferencingWizardContext");
            }

            this.georeferencingWizardContext = georeferencingWizardContext;
            this.DisplayName = Resources.Wizard_Georeferencing_Calculation_PageName;
            this.bindableControlPointPairGridViewModels = new BindableCollection<ExtendedControlPointPairGridViewModel>();
            // One Helmert2D instance is reused, and each determination overwrites its results.
            this.helmert2D = new Helmert2D { ModelKind = TransformationModelKind.Helmert2D };

            // Residual column headers follow the coordinate order. NE puts northing first;
            // otherwise easting comes first.
            this.residualFirstHeader = (this.CoordinateOrder == CoordinateOrder.NorthingEasting)
                                           ? Resources.Wizard_Georeferencing_Calculation_ResidualNorthing
                                           : Resources.Wizard_Georeferencing_Calculation_ResidualEasting;
            this.residualSecondHeader = (this.CoordinateOrder == CoordinateOrder.NorthingEasting)
                                            ? Resources.Wizard_Georeferencing_Calculation_ResidualEasting
                                            : Resources.Wizard_Georeferencing_Calculation_ResidualNorthing;
            this.viewModelContext = georeferencingWizardContext.ToViewModelContext();
        }

        #endregion

        #region Properties

        /// <summary>
        ///   Gets the wizard adjustment settings grid view models.
        /// </summary>
        /// <value>The wizard adjustment settings grid view models.</value>
        public BindableCollection<ExtendedControlPointPairGridViewModel> ControlPointPairGridViewModels
        {
            get
            {
                return this.bindableControlPointPairGridViewModels;
            }
        }

        /// <summary>
        ///   Gets the control point pairs.
        /// </summary>
        /// <value>The control point pairs.</value>
        public IList<IControlPointPair> ControlPointPairs
        {
            get
            {
                return this.ImageTransformationViewModel.ControlPointPairs;
            }
        }

        /// <summary>
        /// Gets the coordinate order.
        /// </summary>
        /// <value>The coordinate order.</value>
        public CoordinateOrder CoordinateOrder
        {
            get { return this.georeferencingWizardContext.CoordinateOrder; }
        }

        /// <summary>
        ///   Gets the georeferenced image.
        /// </summary>
        /// <value>The image.</value>
        public GeoreferencedImageViewModel GeoreferencedImageViewModel
        {
            get { return this.georeferencingWizardContext.GeoreferencedImageViewModel; }
        }

        /// <summary>
        /// Gets the wizard context.
        /// </summary>
        /// <value>The wizard context.</value>
        public GeoreferencingWizardContext GeoreferencingWizardContext
        {
            get
            {
                return this.georeferencingWizardContext;
            }
        }

        /// <summary>
        /// Gets the image data.
        /// </summary>
        /// <value>The image data.</value>
        public byte[] ImageData
        {
            get
            {
                return this.imageData;
            }
        }

        /// <summary>
        /// Gets the image transformation.
        /// </summary>
        /// <value>The image transformation.</value>
        public ImageTransformationViewModel ImageTransformationViewModel
        {
            get { return this.georeferencingWizardContext.ImageTransformationViewModel; }
        }

        /// <summary>
        ///  Gets a value indicating whether this is the last page of the wizard.
        /// </summary>
        public override bool IsLastPage
        {
            get
            {
                // This is the final page, so going next finishes the wizard.
                return true;
            }
        }

        /// <summary>
        /// Gets the ordinate provider.
        /// </summary>
        /// <value>The ordinate provider.</value>
        public OrdinateProvider OrdinateProvider
        {
            get { return this.georeferencingWizardContext.OrdinateProvider; }
        }

        /// <summary>
        /// Gets the predefined layers.
        /// </summary>
        /// <value>The predefined layers.</value>
        public PredefinedLayers PredefinedLayers
        {
            get { return this.georeferencingWizardContext.PredefinedLayers; }
        }

        /// <summary>
        /// Gets the predefined overlays.
        /// </summary>
        /// <value>The predefined overlays.</value>
        public PredefinedOverlays PredefinedOverlays
        {
            get { return this.georeferencingWizardContext.PredefinedOverlays; }
        }

        /// <summary>
        /// Gets the header of the first residual column.
        /// </summary>
        /// <value>The header of the first residual column.</value>
        public string ResidualFirstHeader
        {
            get
            {
                return this.residualFirstHeader;
            }
        }

        /// <summary>
        /// Gets the header of the second residual column.
        /// </summary>
        /// <value>The header of the second residual column.</value>
        public string ResidualSecondHeader
        {
            get
            {
                return this.residualSecondHeader;
            }
        }

        /// <summary>
        ///   Gets or sets the selected control point pair.
        /// </summary>
        /// <value>The selected control point pair.</value>
        public ExtendedControlPointPairGridViewModel SelectedControlPointPair
        {
            get
            {
                return this.selectedControlPointPair;
            }

            set
            {
                // Setting the same row again raises no change notification.
                if (Equals(value, this.selectedControlPointPair))
                {
                    return;
                }

                this.selectedControlPointPair = value;
                this.NotifyOfPropertyChange("SelectedControlPointPair");
            }
        }

        /// <summary>
        /// Gets the transformation param.
        /// </summary>
        public ITransformationParam TransformationParam
        {
            get
            {
                // Returns null when the context has no image transformation view model.
                if (this.ImageTransformationViewModel != null)
                {
                    return this.ImageTransformationViewModel.TransformationParam;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the unit converter parameter group id.
        /// </summary>
        /// <value>The unit converter parameter group id.</value>
        public string UnitConverterParameterGroupId
        {
            get { return this.georeferencingWizardContext.UnitConverterParameterGroupId; }
        }

        /// <summary>
        /// Gets the unit settings.
        /// </summary>
        /// <value>The unit settings.</value>
        public IUnitSettings UnitSettings
        {
            get { return this.georeferencingWizardContext.CurrentUnitSettings; }
        }

        private DomainItemViewModelContext ViewModelContext
        {
            get { return this.viewModelContext; }
        }

        #endregion

        #region Implemented Interfaces

        #region IWizardPage

        /// <summary>
        ///   Determines whether this instance can go next.
        /// </summary>
        /// <returns><c>true</c> if this instance can go next; otherwise, <c>false</c>.</returns>
        public override bool CanGoNext()
        {
            // Validation is enabled here, so errors appear once the wizard asks whether it may
            // proceed.
            base.ValidationContext.EnableValidation();
            if (this.ValidationContext.HasAnyErrors)
            {
                return false;
            }

            return this.hasCalculationSucceeded;
        }

        /// <summary>
        /// Gets the validation rules.
        /// </summary>
        /// <returns>The validation rules.</returns>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // The validation result is attached to the grid collection property, so the grid shows
            // the message from ValidateResult.
            yield return ValidationRuleContainer.Simple(this, () => this.ControlPointPairGridViewModels, this.ValidateResult);
        }

        /// <summary>
        /// Called when activating.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // The image is loaded only on the first activation. If it cannot be read from the
            // catalog, the thumbnail is shown instead.
            if (this.imageData == null)
            {
                using (ICatalogOperationUnit catalogOperationUnit = this.georeferencingWizardContext.Perspective.Catalog.BeginRead())
                {
                    if (!this.GeoreferencedImageViewModel.TryGetImage(catalogOperationUnit, out this.imageData))
                    {
                        this.imageData = this.GeoreferencedImageViewModel.Thumbnail;
                    }
                }
            }

            //Initialize and calculate points
            using (var controlPointPairsGridViewAppender = new BindableCollectionAppender<ExtendedControlPointPairGridViewModel>(ControlPointPairGridViewModels))
            {
                // The grid is rebuilt on every activation, so it reflects pairs added or changed
                // on earlier pages.
                controlPointPairsGridViewAppender.Clear();
                // Natural ordering sorts point ids such as P2 before P10.
                foreach (var viewModel in ControlPointPairs.OrderBy(cpp => cpp.DestinationPoint.PointId, NaturalStringComparer.DefaultInstance))
                {
                    // Pairs that are not ControlPointPairViewModel instances get no grid row, but
                    // they still take part in the calculation.
                    var cppViewModel = viewModel as ControlPointPairViewModel;
                    if (cppViewModel == null)
                    {
                        continue;
                    }

                    var controlPointPairGridViewModel = new ExtendedControlPointPairGridViewModel(
                        this.ViewModelContext, cppViewModel, string.Empty, this.CoordinateOrder, null, this.georeferencingWizardContext.Perspective);
                    // The handler recalculates when a row's usage changes, or it turns active or inactive (a location picked on the image, Use or Do not use).
                    controlPointPairGridViewModel.PropertyChanged += this.OnControlPointUsageChanged;

                    controlPointPairsGridViewAppender.Add(controlPointPairGridViewModel);
                }
            }

            // The page computes its result immediately on activation, so CanGoNext and validation
            // reflect the current pairs.
            this.hasCalculationSucceeded = this.TryDetermineTransformation();
        }

        /// <summary>
        /// Called when a control point usage changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnControlPointUsageChanged(
            object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is ExtendedControlPointPairGridViewModel))
            {
                return;
            }

            if (string.Equals(e.PropertyName, "IsActive")
                || string.Equals(e.PropertyName, "ControlPointUsage"))
            {
                // A change to one row's usage or position alters the solution for every pair. So
                // the transformation is recomputed first, and then the residuals of all rows are
                // refreshed from the new result.
                this.hasCalculationSucceeded = this.TryDetermineTransformation();
                // CanGoNext depends on hasCalculationSucceeded, so the wizard is told to re-query
                // it after each recalculation.
                this.NotifyOfPropertyChange("CanGoNext");

                foreach (var controlPointPair in this.ControlPointPairGridViewModels)
                {
                    controlPointPair.UpdateResidualsControlPointPair();
                    controlPointPair.Refresh();
                }
            }

            // The error notification is raised for any property change on a grid row, not only for
            // the two that trigger a recalculation. Validation is switched off afterwards and is
            // switched back on by CanGoNext.
            this.NotifyOfErrorChange("ControlPointPairGridViewModels");
            this.ValidationContext.DisableValidation();
        }

        /// <summary>
        /// Tries to determine a transformation. 
        /// </summary>
        /// <returns>
        ///   <c>true</c> if a transformation could be determined; otherwise, <c>false</c>.
        /// </returns>
        private bool TryDetermineTransformation()
        {
            // The determination service is created once, on first use, and kept for later
            // recalculations.
            if (this.transformationDetermination == null)
            {
                this.transformationDetermination = new TransformationDetermination();
            }

            // Only an affine parameter can hold the result. With any other kind, the calculation
            // fails without changing it.
            var affine2DContainer = this.ImageTransformationViewModel.TransformationParam as IAffine2D;
            if (affine2DContainer == null)
            {
                return false;
            }

            // Both vectors are reset to NaN before any check. Whatever path returns false, the
            // parameter then holds no stale coefficients from an earlier calculation.
            affine2DContainer.A = Vector3D.NaN;
            affine2DContainer.B = Vector3D.NaN;

            // Pairs missing XY on either side are dropped here. This filter runs over all control
            // point pairs, including those left out of the grid because they are not
            // ControlPointPairViewModel instances.
            var filteredPairs =
                this.ControlPointPairs.Where(cpp => cpp.SourcePoint.Position.HasXY() && cpp.DestinationPoint.Position.HasXY()).ToList();
            // At least four pairs with XY positions on both the source and destination point are
            // required before a determination is attempted. With three, for example, this returns
            // false without calling the solver.
            if (filteredPairs.Count < 4)
            {
                return false;
            }

            if (!this.transformationDetermination.TryDetermineHelmert2D(
                filteredPairs, TransformationCalculationOptions.CalculateBackTransformation, this.helmert2D))
            {
                return false;
            }

            // The transform is built before the statistics are checked, but it is only used once
            // they all pass.
            Matrix4D forwardTransformation = this.helmert2D.CreateTransform();

            // A NaN variance or a NaN standard deviation of shift, rotation or scale counts as a
            // failed determination, even though the solver reported success.
            double variance = this.helmert2D.Variance;
            if (double.IsNaN(variance))
            {
                return false;
            }

            Vector2D std = this.helmert2D.StandardDeviationShift;
            if (std.IsNaN)
            {
                return false;
            }

            double stdRot = this.helmert2D.StandardDeviationRotation;
            if (double.IsNaN(stdRot))
            {
                return false;
            }

            double stdScale = this.helmert2D.StandardDeviationScale;
            if (double.IsNaN(stdScale))
            {
                return false;
            }

            // This check counts only pairs whose usage is not Excluded. The earlier count of four
            // includes every pair with XY on both sides, whatever its usage, so both checks are
            // needed.
            if (filteredPairs.Count(cpp => cpp.ControlPointUsage != ControlPointUsage.Excluded) < 4)
            {
                return false;
            }

            // The forward matrix coefficients are copied into A and B only after every check above
            // has passed. On any earlier return both stay NaN, so a failed run never leaves the
            // previous result in the transformation parameter.
            affine2DContainer.A = new Vector3D(forwardTransformation.M42, forwardTransformation.M22, forwardTransformation.M12);
            affine2DContainer.B = new Vector3D(forwardTransformation.M41, forwardTransformation.M21, forwardTransformation.M11);

            return true;
        }

        /// <summary>
        /// Validates the result.
        /// </summary>
        /// <returns>Message of determination of transformation.</returns>
        private string ValidateResult()
        {  
            // "> 3" means at least four active rows, matching the four-pair minimum in
            // TryDetermineTransformation. An empty string tells the validation rule the result is
            // valid.
            if (this.hasCalculationSucceeded && this.ControlPointPairGridViewModels.Count(cpp => cpp.IsActive) > 3)
            {
                return string.Empty;
            }

            return Resources.Wizard_Georeferencing_Calculation_ToolTip_Invalid_Result;
        }
        #endregion

        #endregion
    }
}
