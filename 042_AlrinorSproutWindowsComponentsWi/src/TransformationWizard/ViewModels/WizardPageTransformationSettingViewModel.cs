using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    /// <summary>
    /// View-model of the Transformation Wizard's 1 page: Settings.
    /// Here the transformation method, name, and method-specific settings can be set.
    /// </summary>
    public class WizardPageTransformationSettingViewModel : WizardPageViewModelBase
    {
        #region Fields

        private HashSet<string> existingTransformationNames;

        private bool isCreateMode;

        private TransformationMethod selectedTransformationMethod;

        private readonly EnumViewModel transformationMethodViewModel;

        private TransformationSettingsClassical3DViewModel transformationSettingsClassical3DViewModel;

        private TransformationSettingsOneStepViewModel transformationSettingsOneStepViewModel;

        private TransformationSettingsTwoStepViewModel transformationSettingsTwoStepViewModel;

        private TransformationSettingsQuickGroundViewModel transformationSettingsQuickGroundViewModel;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardPageTransformationSettingViewModel"/> class.
        /// </summary>
        /// <param name="transformationWizardContext">Context of the Transformation wizard.</param>
        public WizardPageTransformationSettingViewModel(TransformationWizardContext transformationWizardContext)
        {
            this.isCreateMode = true;

            // Classical3D is the initial choice offered by the method selector.
            this.transformationMethodViewModel =
                new EnumViewModel(typeof(TransformationMethod), TransformationMethod.Classical3D);

            this.TransformationWizardContext = transformationWizardContext;

            this.DisplayName = Properties.Resources.Wizard_Transformation_SettingsPageName;
        }

        #endregion Constructors

        #region Public properties

        /// <summary>
        /// Gets a value indicating whether the transformation calculation can use the one-point localization method.
        /// </summary>
        public bool CanUseOnePointLocalizationMethod
        {
            // QuickGround is the only method that cannot use one-point localization.
            get { return this.selectedTransformationMethod != TransformationMethod.QuickGround; }
        }

        /// <summary>
        /// Gets a value indicating whether the selected transformation method equals Classical 3D.
        /// </summary>
        public bool IsClassical3D
        {
            get { return this.selectedTransformationMethod == TransformationMethod.Classical3D; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance sets all relevant parameters for transformation creation mode.
        /// </summary>
        public bool IsCreateMode
        {
            get { return this.isCreateMode; }
            
            set
            {
                if (value.Equals(this.isCreateMode))
                {
                    return;
                }

                this.isCreateMode = value;
                this.NotifyOfPropertyChange(() => this.IsCreateMode);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="TransformationMethod.OneStep"/> calculation is selected.
        /// </summary>
        public bool IsOneStep
        {
            get { return this.selectedTransformationMethod == TransformationMethod.OneStep; }
        }

        /// <summary>
        /// Gets a value indicating whether the quick ground method is selected.
        /// </summary>
        public bool IsQuickGround
        {
            get { return this.selectedTransformationMethod == TransformationMethod.QuickGround; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="TransformationMethod.TwoStep"/> calculation is selected.
        /// </summary>
        public bool IsTwoStep
        {
            get { return this.selectedTransformationMethod == TransformationMethod.TwoStep; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is the wizard's welcome page.
        /// </summary>
        public override bool IsWelcomePage
        {
            // Returning false would make the back button visible which goes to previous page which is null in the beginning causing null-reference exceptions.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the selected transformation method.
        /// </summary>
        public TransformationMethod SelectedTransformationMethod
        {
            get { return this.selectedTransformationMethod; }

            set
            {
                if (value == this.selectedTransformationMethod)
                {
                    return;
                }

                this.selectedTransformationMethod = value;
                this.OnTransformationMethodChanged(value);
            }
        }

        /// <summary>
        /// Gets the transformation method view-model.
        /// </summary>
        public EnumViewModel TransformationMethodViewModel
        {
            get { return this.transformationMethodViewModel; }
        }

        /// <summary>
        /// Gets or sets the name of the selected transformation.
        /// </summary>
        public string TransformationName
        {
            get
            {
                return this.TransformationWizardContext.TransformationViewModel.Name;
            }

            set
            {
                if (string.Equals(value, this.TransformationWizardContext.TransformationViewModel.Name))
                {
                    return;
                }

                this.TransformationWizardContext.TransformationViewModel.Name = value;
                // The error state is raised before the value change, so the view binds against a
                // current validation result.
                this.NotifyOfErrorChange("TransformationName");
                this.NotifyOfPropertyChange("TransformationName");
            }
        }

        /// <summary>
        /// Gets the Classical 3D transformation settings view-model.
        /// </summary>
        public TransformationSettingsClassical3DViewModel TransformationSettingsClassical3DViewModel
        {
            get
            {
                return this.transformationSettingsClassical3DViewModel;
            }

            private set
            {
                this.transformationSettingsClassical3DViewModel = value;
            }
        }

        /// <summary>
        /// Gets the <see cref="TransformationMethod.OneStep"/>  transformation settings view-model.
        /// </summary>
        public TransformationSettingsOneStepViewModel TransformationSettingsOneStepViewModel
        {
            get
            {
                return this.transformationSettingsOneStepViewModel;
            }

            private set
            {
                this.transformationSettingsOneStepViewModel = value;
            }
        }

        /// <summary>
        /// Gets the <see cref="TransformationMethod.TwoStep"/> transformation settings view-model.
        /// </summary>
        public TransformationSettingsTwoStepViewModel TransformationSettingsTwoStepViewModel
        {
            get
            {
                return this.transformationSettingsTwoStepViewModel;
            }

            private set
            {
                this.transformationSettingsTwoStepViewModel = value;
            }
        }

        /// <summary>
        /// Gets the quick ground transformation settings view-model.
        /// </summary>
        public TransformationSettingsQuickGroundViewModel TransformationSettingsQuickGroundViewModel
        {
            get
            {
                return this.transformationSettingsQuickGroundViewModel;
            }

            private set
            {
                this.transformationSettingsQuickGroundViewModel = value;
            }
        }

        /// <summary>
        /// Gets the transformation wizard context.
        /// </summary>
        public TransformationWizardContext TransformationWizardContext { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the transformation calculation will try to use the one-point localization method.
        /// </summary>
        public bool UseOnePointLocalizationMethod
        {
            get
            {
                return this.TransformationWizardContext.UseOnePointLocalizationMethod;
            }

            set
            {
                if (this.TransformationWizardContext.UseOnePointLocalizationMethod == value)
                {
                    return;
                }

                this.TransformationWizardContext.UseOnePointLocalizationMethod = value;
                // When one-point localization is switched either way, the current settings get
                // weighted control point residual distribution. If no settings exist yet, nothing
                // is changed.
                if (this.TransformationWizardContext.TransformationSettings != null)
                {
                    this.TransformationWizardContext.TransformationSettings.ResidualDistribution = ResidualDistributionKind.WeightedControlPoint;
                }

                this.NotifyOfPropertyChange("UseOnePointLocalizationMethod");
            }
        }

        #endregion Public properties

        #region Public methods

        /// <summary>
        /// Determines whether all fields are valid and the wizard should allow moving to the next page.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can go next; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanGoNext()
        {
            // this makes sure all fields are marked as dirty
            this.ValidationContext.EnableValidation();

            // EnableValidation runs first, so that fields the user never touched are also checked
            // and shown as errors.
            return !this.ValidationContext.HasAnyErrors;
        }

        /// <summary>
        /// Gets the validation rules.
        /// </summary>
        /// <returns>
        /// The validation rules for this instance.
        /// </returns>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // The name rule runs ValidateTransformationName. The second rule blocks the page until
            // the context holds transformation parameters.
            yield return ValidationRuleContainer.Simple(this, () => this.TransformationName, this.ValidateTransformationName);
            yield return ValidationRuleContainer.NotNull(this, () => this.TransformationWizardContext.TransformationParamViewModel);
        }

        /// <summary>
        /// Determines whether the transformation has a unique name.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if transformation has a unique name; otherwise, <c>false</c>.
        /// </returns>
        public bool IsTransformationNameUnique()
        {
            var perspective = this.TransformationWizardContext.Perspective;
            // Without a perspective there is nothing to compare against, so any name counts as
            // unique.
            if (perspective == null)
            {
                return true;
            }

            // The set of names is built once per page instance and cached. Transformations added
            // to the query cache afterwards are not seen. Names compare without regard to case, so
            // "Local" and "LOCAL" count as the same name.
            if (this.existingTransformationNames == null)
            {
                // dirty workaround to not count the currently selected transformation when editing,
                // which would result in a false-negative error
                var transformation = this.TransformationWizardContext.TransformationViewModel;
                // When an existing transformation is edited, it is left out of the set by entity
                // id, so keeping its own name does not fail the uniqueness check. A transient,
                // unsaved transformation has no stored entry to exclude.
                if (!transformation.IsTransient())
                {
                    this.existingTransformationNames = perspective.QueryCache.Transformations
                        .Where(l => !EntityIdComparer.Instance.Equals(transformation, l))
                        .Select(l => l.Name)
                        .ToHashSet(StringComparer.InvariantCultureIgnoreCase);
                }
                else
                {
                    this.existingTransformationNames = perspective.QueryCache.Transformations
                        .Select(l => l.Name)
                        .ToHashSet(StringComparer.InvariantCultureIgnoreCase);
                }
            }

            return !this.existingTransformationNames.Contains(this.TransformationName);
        }

        #endregion Public methods

        #region Protected methods

        /// <summary>
        /// Called when activating.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Passing an empty dictionary clears the info held from another transformation before
            // this page sets up the context.
            this.TransformationWizardContext.UpdateInfo(new Dictionary<string, object>()); // clear other transformation info

            // Copied from the context on every activation, so the page follows whichever mode the
            // wizard was opened in.
            this.IsCreateMode = this.TransformationWizardContext.IsCreateMode;

            // With no parameters in the context, the method falls back to Classical3D, so a
            // selection left over from an earlier run does not stick.
            if (this.TransformationWizardContext.TransformationParamViewModel == null)
            {
                // this prevents a possibly wrong transformation method selected at current activation time
                this.SelectedTransformationMethod = TransformationMethod.Classical3D;
            }

            // since OnTransformationMethodChanged() is only called when the selection of the method changes,
            // manually call it whenever the wizards sets this page active, to ensure correct setup of the wizard context
            this.OnTransformationMethodChanged(this.SelectedTransformationMethod);
        }

        #endregion Protected methods

        #region Private methods

        /// <summary>
        /// The default parameters are a Bursha-Wolf Helmert 3D with orthometric heights. The result
        /// of TryBoxAdditional goes through "as", so if it is not a TransformationParamViewModel,
        /// the parameters become null and the NotNull rule blocks the page.
        /// </summary>
        private void CreateTransformationSettingsClassical3D()
        {
            this.TransformationWizardContext.TransformationViewModel.TransformationParam =
                (ITransformationParam)(this.TransformationWizardContext.TransformationViewModel.TryBoxAdditional<IHelmert3D>(
                    new Helmert3D { HeightKind = HeightKind.Orthometric, ModelKind = TransformationModelKind.BurshaWolf }) as TransformationParamViewModel);

            this.TransformationSettingsClassical3DViewModel = new TransformationSettingsClassical3DViewModel(
                this.TransformationWizardContext, this.ValidationContext);
        }

        private void CreateTransformationSettingsOneStep()
        {
            // OneStep defaults use orthometric heights, a weighted Bursha-Wolf Helmert 2D for
            // position and a transverse Mercator projection.
            var onestep = new Onestep
            {
                HeightKind = HeightKind.Orthometric,
                HeightTransformation = new Approx1D { HeightKind = HeightKind.Orthometric },
                PositionTransformation = new Helmert2D { ModelKind = TransformationModelKind.BurshaWolfWeighted },
                Projection = new TransverseMercator()
            };

            this.TransformationWizardContext.TransformationViewModel.TransformationParam =
                (ITransformationParam)(this.TransformationWizardContext.TransformationViewModel.TryBoxAdditional<IOnestep>(onestep) as TransformationParamViewModel);
            this.TransformationSettingsOneStepViewModel = new TransformationSettingsOneStepViewModel(
                this.TransformationWizardContext, this.ValidationContext);
        }

        private void CreateTransformationSettingsTwoStep()
        {
            // TwoStep defaults match OneStep without a projection.
            var twoStepTransformation = new Twostep { HeightKind = HeightKind.Orthometric };

            twoStepTransformation.HeightTransformation = new Approx1D { HeightKind = HeightKind.Orthometric };

            twoStepTransformation.PositionTransformation = new Helmert2D { ModelKind = TransformationModelKind.BurshaWolfWeighted };

            this.TransformationWizardContext.TransformationViewModel.TransformationParam =
                (ITransformationParam)(this.TransformationWizardContext.TransformationViewModel.TryBoxAdditional<ITwostep>(twoStepTransformation) as TransformationParamViewModel);

            this.TransformationSettingsTwoStepViewModel = new TransformationSettingsTwoStepViewModel(
                this.TransformationWizardContext, this.ValidationContext);
        }

        private void CreateTransformationSettingsQuickGround()
        {
            // QuickGround is a Twostep whose parts are set to identity. The height plane
            // coefficients are zero, rotation and shift are zero and scale is 1, so before any
            // control points are applied a coordinate passes through unchanged.
            var quickGroundTransformation = new Twostep();
            quickGroundTransformation.HeightKind = HeightKind.Orthometric;

            quickGroundTransformation.HeightTransformation = new Approx1D
            {
                HeightKind = HeightKind.Orthometric, 
                A = 0,
                B = 0,
                C = 0,
                Barycentre = Vector2D.Zero
            };

            quickGroundTransformation.PositionTransformation = new Helmert2D
            {
                ModelKind = TransformationModelKind.BurshaWolf, 
                Rotation = 0,
                RotationOrigin = Vector2D.Zero,
                Scale = 1,
                Shift = Vector2D.Zero
            };

            quickGroundTransformation.DatumTransformation = new Helmert3D()
            {
                ModelKind = TransformationModelKind.BurshaWolf, 
                HeightKind = HeightKind.Orthometric,
                Rotation = Vector3D.Zero,
                RotationOrigin = Vector3D.Zero,
                Shift = Vector3D.Zero,
                Scale = 1
            };

            // This datum name marks the identity datum transformation of a QuickGround setup.
            quickGroundTransformation.OriginalDatumTransformationName = "BUSINESS-RULES";

            this.TransformationWizardContext.TransformationViewModel.TransformationParam =
                (ITransformationParam)(this.TransformationWizardContext.TransformationViewModel.TryBoxAdditional<ITwostep>(quickGroundTransformation) as TransformationParamViewModel);

            this.TransformationSettingsQuickGroundViewModel = new TransformationSettingsQuickGroundViewModel(
                this.TransformationWizardContext, this.ValidationContext);
        }

        /// <summary>
        /// Rebuilds the wizard context for the given method. Validation stays off while the
        /// settings view-models are swapped, so rules of the old method are not checked against the
        /// new parameters. Only the chosen method's settings keep their validation rules, so
        /// CanGoNext reports errors for that method alone. Any other enum value throws.
        /// </summary>
        private void OnTransformationMethodChanged(TransformationMethod value)
        {
            this.ValidationContext.DisableValidation();

            switch (value)
            {
                case TransformationMethod.Classical3D:
                    // A settings view-model is rebuilt when none exists yet or when the context's
                    // parameters belong to another method. Switching from Classical3D to OneStep
                    // and back therefore creates fresh Classical3D defaults instead of reusing the
                    // old panel with mismatched parameters.
                    if (this.TransformationSettingsClassical3DViewModel == null
                        || TransformationWizardContext.GetTransformationMethod(this.TransformationWizardContext.TransformationParamViewModel) != value)
                    {
                        this.CreateTransformationSettingsClassical3D();
                    }

                    this.TransformationWizardContext.TransformationSettings = this.TransformationSettingsClassical3DViewModel;
                    this.NotifyOfPropertyChange("TransformationSettingsClassical3DViewModel");

                    // validate the selected method only
                    this.TransformationSettingsClassical3DViewModel?.AddValidationRules();
                    this.TransformationSettingsOneStepViewModel?.RemoveValidationRules();
                    this.TransformationSettingsTwoStepViewModel?.RemoveValidationRules();
                    this.TransformationSettingsQuickGroundViewModel?.RemoveValidationRules();
                    break;

                case TransformationMethod.OneStep:
                    if (this.TransformationSettingsOneStepViewModel == null
                        || TransformationWizardContext.GetTransformationMethod(this.TransformationWizardContext.TransformationParamViewModel) != value)
                    {
                        this.CreateTransformationSettingsOneStep();
                    }

                    this.TransformationWizardContext.TransformationSettings = this.TransformationSettingsOneStepViewModel;
                    this.NotifyOfPropertyChange("TransformationSettingsOneStepViewModel");

                    this.TransformationSettingsClassical3DViewModel?.RemoveValidationRules();
                    this.TransformationSettingsOneStepViewModel?.AddValidationRules();
                    this.TransformationSettingsTwoStepViewModel?.RemoveValidationRules();
                    this.TransformationSettingsQuickGroundViewModel?.RemoveValidationRules();
                    break;

                case TransformationMethod.TwoStep:
                    if (this.TransformationSettingsTwoStepViewModel == null
                        || TransformationWizardContext.GetTransformationMethod(this.TransformationWizardContext.TransformationParamViewModel) != value)
                    {
                        this.CreateTransformationSettingsTwoStep();
                    }

                    this.TransformationWizardContext.TransformationSettings = this.TransformationSettingsTwoStepViewModel;
                    this.NotifyOfPropertyChange("TransformationSettingsTwoStepViewModel");

                    this.TransformationSettingsClassical3DViewModel?.RemoveValidationRules();
                    this.TransformationSettingsOneStepViewModel?.RemoveValidationRules();
                    this.TransformationSettingsTwoStepViewModel?.AddValidationRules();
                    this.TransformationSettingsQuickGroundViewModel?.RemoveValidationRules();
                    break;

                case TransformationMethod.QuickGround:
                    // Like the other methods, QuickGround is rebuilt when the parameters belong to
                    // another method. QuickGround parameters are a
                    // Twostep, the same shape as TwoStep, so the settings in use tell them apart.
                    if (this.TransformationSettingsQuickGroundViewModel == null
                        || this.TransformationWizardContext.TransformationSettings != this.TransformationSettingsQuickGroundViewModel)
                    {
                        this.CreateTransformationSettingsQuickGround();
                    }

                    this.TransformationWizardContext.TransformationSettings = this.TransformationSettingsQuickGroundViewModel;
                    this.NotifyOfPropertyChange("TransformationSettingsQuickGroundViewModel");

                    this.TransformationSettingsClassical3DViewModel?.RemoveValidationRules();
                    this.TransformationSettingsOneStepViewModel?.RemoveValidationRules();
                    this.TransformationSettingsTwoStepViewModel?.RemoveValidationRules();
                    this.TransformationSettingsQuickGroundViewModel?.AddValidationRules();
                    break;

                default:
                    throw new ArgumentOutOfRangeException("value");
            }

            this.TransformationWizardContext.RaiseTransformationCalculationOptionsChanged();

            // In create mode every method change clears the control point pairs of the new
            // settings. In edit mode the existing pairs are kept.
            if (this.TransformationWizardContext != null && this.TransformationWizardContext.IsCreateMode)
            {
                var transformationSettings = this.TransformationWizardContext.TransformationSettings;
                if (transformationSettings != null)
                {
                    transformationSettings.ResetControlPointPairs();
                }
            }

            // Refresh notifies all properties, so IsClassical3D, IsOneStep, IsTwoStep,
            // IsQuickGround and CanUseOnePointLocalizationMethod follow the new method.
            this.Refresh();
        }

        /// <summary>
        /// Validates the name of the selected transformation against naming conventions.
        /// </summary>
        /// <returns>
        /// The error message, or string.Empty if valid.
        /// </returns>
        private string ValidateTransformationName()
        {
            // An empty or null name, a duplicate, or a name equal to the "none" resource text all
            // give the same error message.
            if (string.IsNullOrEmpty(this.TransformationName)
                || !this.IsTransformationNameUnique())
            {
                return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            if (string.Equals(this.TransformationName, Properties.Resources.Wizard_Transformation_Settings_NoneValue))
            {
                return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            return string.Empty;
        }

        #endregion Private methods
    }
}
