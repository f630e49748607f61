namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
    using Alrinor.Sprout.Windows.UserControls.Wizard;

    public partial class WizardPageTransformationResultViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Stored in the shared transformation settings rather than a field, so the choice carries
        /// over to the rest of the wizard.
        /// </summary>
        public ResidualDistributionKind SelectedResidualDistributionKind
        {
            get => this.TransformationWizardContext.TransformationSettings.ResidualDistribution;
            set
            {
                if (Equals(this.TransformationWizardContext.TransformationSettings.ResidualDistribution, value))
                {
                    return;
                }

                this.TransformationWizardContext.TransformationSettings.ResidualDistribution = value;
                this.NotifyOfPropertyChange("SelectedResidualDistributionKind");
            }
        }

        /// <summary>
        /// The enum view model is kept in step with this value. Rotation inputs are then
        /// re-initialized before the transformation is recomputed, so the new mode's inputs are in
        /// place first.
        /// </summary>
        public RotationDeterminationKind SelectedRotationDeterminationKind
        {
            get => this.selectedRotationDeterminationKind;
            set
            {
                if (this.selectedRotationDeterminationKind == value)
                {
                    return;
                }

                this.selectedRotationDeterminationKind = value;

                if (this.RotationDeterminationKindViewModel != null)
                {
                    // FirstOrDefault leaves the selection null if the value is not among the
                    // offered entries.
                    this.RotationDeterminationKindViewModel.SelectedItem = this.RotationDeterminationKindViewModel.Values.FirstOrDefault(item => (RotationDeterminationKind)item.Value == value);
                }

                // Re-initialize before determining, because the determination reads the inputs
                // this prepares.
                this.InitializeRotationDetermination();
                this.DetermineTransformation();
            }
        }

        /// <summary>
        /// Any change of the first rotation point recomputes the transformation. The equality guard
        /// prevents a recomputation when the same point is set again.
        /// </summary>
        public ExtendedTechnicalPointGridViewModel SelectedRotationFirstPoint
        {
            get => this.selectedRotationFirstPoint;
            set
            {
                if (this.selectedRotationFirstPoint == value)
                {
                    return;
                }

                this.selectedRotationFirstPoint = value;
                this.DetermineTransformation();
            }
        }

        public ExtendedTechnicalPointGridViewModel SelectedRotationSecondPoint
        {
            get => this.selectedRotationSecondPoint;
            set
            {
                if (this.selectedRotationSecondPoint == value)
                {
                    return;
                }

                this.selectedRotationSecondPoint = value;
                this.DetermineTransformation();
            }
        }

        /// <summary>
        /// Changing the reference set for rotation recomputes the transformation, as the point
        /// selections do.
        /// </summary>
        public ITransformationSet SelectedRotationTransformationSet
        {
            get => this.selectedRotationTransformationSet;
            set
            {
                if (this.selectedRotationTransformationSet == value)
                {
                    return;
                }

                this.selectedRotationTransformationSet = value;
                this.DetermineTransformation();
            }
        }

        /// <summary>
        /// Mirrors the rotation kind: sync the enum view model, re-initialize scale inputs, then
        /// recompute, in that order.
        /// </summary>
        public ScaleDeterminationKind SelectedScaleDeterminationKind
        {
            get => this.selectedScaleDeterminationKind;
            set
            {
                if (this.selectedScaleDeterminationKind == value)
                {
                    return;
                }

                this.selectedScaleDeterminationKind = value;

                if (this.ScaleDeterminationKindViewModel != null)
                {
                    this.ScaleDeterminationKindViewModel.SelectedItem = this.ScaleDeterminationKindViewModel.Values.FirstOrDefault(item => (ScaleDeterminationKind)item.Value == value);
                }

                this.InitializeScaleDetermination();
                this.DetermineTransformation();
            }
        }

        public TransformationMethod SelectedTransformationMethod
        {
            get => this.selectedTransformationMethod;
            set
            {
                if (selectedTransformationMethod == value)
                {
                    return;
                }

                this.selectedTransformationMethod = value;
                this.NotifyOfPropertyChange("SelectedTransformationMethod");
            }
        }

        public LocalGridTechnicalPointSelectorFlyoutViewModel SelectGroundBasePointFlyoutViewModel
        {
            get => this.selectGroundBasePointFlyoutViewModel;
            private set => this.selectGroundBasePointFlyoutViewModel = value;
        }

        /// <summary>
        /// Toggling the shift changes the computed result, so it triggers a fresh determination.
        /// </summary>
        public bool ShiftGroundCoordinates
        {
            get => this.shiftGroundCoordinates;
            set
            {
                if (this.shiftGroundCoordinates == value)
                {
                    return;
                }

                this.shiftGroundCoordinates = value;
                this.DetermineTransformation();
            }
        }

        /// <summary>
        /// Persisted on the wizard context so later steps see the choice.
        /// </summary>
        public bool ShowReport
        {
            get => this.TransformationWizardContext.ShowReport;
            set
            {
                if (this.TransformationWizardContext.ShowReport == value)
                {
                    return;
                }

                this.TransformationWizardContext.ShowReport = value;
                this.NotifyOfPropertyChange("ShowReport");
                // This property depends on ShowReport, so the view is told it changed too.
                this.NotifyOfPropertyChange("IsChangeReportViewDesiredVisible");
            }
        }

        public TransformationParamViewModel TransformationParamViewModel
        {
            get => this.transformationParamViewModel;
            set
            {
                if (Equals(this.transformationParamViewModel, value))
                {
                    return;
                }

                this.transformationParamViewModel = value;
                this.NotifyOfPropertyChange("TransformationParamViewModel");
            }
        }

        public IEnumerable<ITransformationSet> TransformationSets
        {
            get => this.transformationSets;
            private set => this.transformationSets = value;
        }

        public TransformationWizardContext TransformationWizardContext => this.transformationWizardContext;

        /// <summary>
        /// Without a context, default unit settings are returned so bindings still get a value.
        /// </summary>
        public IUnitSettings UnitSettings => this.TransformationWizardContext != null ? this.TransformationWizardContext.UnitSettings.Current : new UnitSettings();

        /// <summary>
        /// Validation is switched on only here, when the user tries to leave the page. OnActivate
        /// switches it off, so a fresh page shows no errors until Next is pressed.
        /// </summary>
        public override bool CanGoNext()
        {
            this.ValidationContext.EnableValidation();
            return !this.ValidationContext.HasAnyErrors;
        }

        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
#if OTHER_DOMAIN_VERSION
            var resourceProvider = WizardResourceProvider.Instance;
#endif

            #region ValidationRule for CoordinateSystemName

            // The name must be 1 to 256 characters long. An empty name fails, so Next is blocked
            // until a name is entered.
#if OTHER_DOMAIN_VERSION
            var coordinateSystemNameValidationRuleValidateCoordinateSystemName = new ValidationRuleContainer("CoordinateSystemName", new StringLengthValidationRule(this.CoordinateSystemName, 1, 256, resourceProvider.WizardTransformationResult_CoordinateSystemNameRuleCaption, resourceProvider.WizardTransformationResult_CoordinateSystemNameRuleValidateCoordinateSystemName));

            yield return coordinateSystemNameValidationRuleValidateCoordinateSystemName;
#else
            yield break;
#endif

            #endregion
        }

        public void OnSelectGroundBasePoint()
        {
            // The flyout view model exists only for QuickGround, hence the null-conditional call.
            this.IsSelectGroundBasePointFlyoutOpen = true;
            this.SelectGroundBasePointFlyoutViewModel?.InFlight();
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // Suppresses error display while the fields below are filled in programmatically.
            this.ValidationContext.DisableValidation();

            this.SelectedTransformationMethod = this.TransformationWizardContext.TransformationSettings.TransformationMethod;
            this.TransformationParamViewModel = (TransformationParamViewModel)this.TransformationWizardContext.TransformationParamViewModel;

            if (this.TransformationWizardContext.TransformationSettings != null)
            {
                this.CanCreateCoordinateSystem = this.TransformationWizardContext.TransformationSettings.CanCreateCoordinateSystem;

                // An empty name, or one still containing the default transformation name
                // (case-insensitive, invariant culture), is replaced by the proposed coordinate
                // system name. A name the user chose is kept.
                if (string.IsNullOrEmpty(this.TransformationWizardContext.TransformationViewModel.Name)
                    || this.TransformationWizardContext.TransformationViewModel.Name.IndexOf(Properties.Resources.Wizard_Transformation_DefaultName, StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    this.CoordinateSystemName = this.TransformationWizardContext.GetDefaultCoordinateSystemName();
                }
                else
                {
                    this.CoordinateSystemName = this.TransformationWizardContext.TransformationViewModel.Name;
                }
            }

            // Done after the name is settled, so the details reflect it.
            this.TransformationWizardContext.UpdateInfo(this.GetDetails());

            switch (this.selectedTransformationMethod)
            {
                // Classical 3D offers no rotation or scale options on this page and is treated as
                // valid as is.
                case TransformationMethod.Classical3D:
                    this.isValidTransformationDetermination = true;
                    break;
                case TransformationMethod.OneStep:
                case TransformationMethod.TwoStep:
                    this.isValidTransformationDetermination = true;

                    // The options are built only when the context can determine a transformation.
                    // Otherwise the page shows no choices, but the method still counts as valid.
                    if (this.TransformationWizardContext.CanDetermineTransformation)
                    {
                        // The enum view models are created before the Initialize calls, which sync
                        // their selections.
                        this.RotationDeterminationKindViewModel = new EnumViewModel(typeof(RotationDeterminationKind), this.selectedRotationDeterminationKind, value => true, value => value.ToString(), value => value.ToString());
                        this.ScaleDeterminationKindViewModel = new EnumViewModel(typeof(ScaleDeterminationKind), this.selectedScaleDeterminationKind, value => true, value => value.ToString(), value => value.ToString());
                        this.HeightScaleDeterminationKindViewModel = new EnumViewModel(typeof(ScaleDeterminationKind), this.selectedHeightScaleDeterminationKind, value => true, value => value.ToString(), this.GetHeightScaleDeterminationKindDescription);
                        this.GridScaleDeterminationKindViewModel = new EnumViewModel(typeof(ScaleDeterminationKind), this.selectedGridScaleDeterminationKind, value => true, value => value.ToString(), value => value.ToString());

                        // Sets are loaded before rotation initialization, since rotation can be
                        // based on a chosen transformation set.
                        this.TransformationSets = this.TransformationWizardContext.TransformationSets.Value;

                        this.InitializeRotationDetermination();

                        this.InitializeScaleDetermination();

                        this.DetermineTransformation();
                    }

                    break;
                case TransformationMethod.QuickGround:
                    // QuickGround starts with unit scale, and only None, Unit and ScaleFactor are
                    // offered.
                    this.selectedScaleDeterminationKind = ScaleDeterminationKind.Unit;
                    this.ScaleDeterminationKindViewModel = new EnumViewModel(typeof(ScaleDeterminationKind), this.selectedScaleDeterminationKind, value =>
                        {
                            ScaleDeterminationKind item = (ScaleDeterminationKind)value;
                            switch (item)
                            {
                                case ScaleDeterminationKind.None:
                                case ScaleDeterminationKind.Unit:
                                case ScaleDeterminationKind.ScaleFactor:
                                    return true;
                            }

                            return false;
#if OTHER_DOMAIN_VERSION
                        }, item => WizardResourceProvider.Instance.ScaleDeterminationKind(item.ToString(), ScaleDeterminationKind.Empty, (ScaleDeterminationKind)item), value => value.ToString());
#else
                        }, item => item.ToString(), value => value.ToString());
#endif

                    // Only a local coordinate system can be created by a quick ground
                    // transformation.
                    this.CoordinateSystemKindViewModel = new EnumViewModel(typeof(CoordinateSystemKind), this.selectedCoordinateSystemKind, value => CoordinateSystemKind.Local == (CoordinateSystemKind)value);

                    // A page can be activated more than once. The previous evaluator is disposed
                    // before a new one is made, so it does not outlive its set.
                    if (this.groundTransformationSetEvaluator != null)
                    {
                        this.groundTransformationSetEvaluator.Value?.Dispose();
                        this.groundTransformationSetEvaluator = null;
                    }

                    var transformationSet = (ITransformationSet)this.TransformationWizardContext.TransformationSettings.SelectedTransformationSet;

                    // Without a selected ground set no evaluator exists, and code using it must
                    // handle null.
                    if (transformationSet != null)
                    {
                        // Lazy, so the evaluator is only built when it is first needed.
                        this.groundTransformationSetEvaluator = new Lazy<TransformationSetEvaluator>(() => new TransformationSetEvaluator(transformationSet));
                    }

                    this.SelectGroundBasePointFlyoutViewModel = new LocalGridTechnicalPointSelectorFlyoutViewModel(this.TransformationWizardContext, Properties.Resources.Wizard_Transformation_LocalSystem, Properties.Resources.Wizard_Transformation_SelectGroundPoint_ToolTip);

                    this.AcceptSelectGroundBasePointCommand = new DelegateCommand(this.OnAcceptSelectGroundBasePoint);
                    this.CancelSelectGroundBasePointCommand = new DelegateCommand(this.OnCancelSelectGroundBasePoint);
                    break;
            }

            // Raises change notification for every property at once, since many were set without
            // individual notifications.
            this.Refresh();
        }

        protected override void OnDeactivate(bool close)
        {
            // The evaluator is disposed when leaving the page and is rebuilt on the next
            // activation.
            if (this.groundTransformationSetEvaluator?.Value != null)
            {
                this.groundTransformationSetEvaluator.Value.Dispose();
                this.groundTransformationSetEvaluator = null;
            }
        }

    }

}
