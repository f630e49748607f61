/*
 * Backs the wizard step that edits settings for a two-step transformation. It stores every edit in
 * the TwostepViewModel held by the wizard context, in its Helmert2D position part and its Approx1D
 * height part. Rotation, scale and shift read and write the position part. Projection, ellipsoid
 * and datum-transformation selections are copied into the two-step model through the base class
 * change hooks. In edit mode the constructor first restores the selections that match the stored
 * parameters. Geoid models are offered through a lazily filtered list that depends on a
 * transformation set, and both are rebuilt whenever the ellipsoid changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    /// <summary>
    /// View model that is responsible for the logic of the transformation workflow step that allows to set the transformation settings for the two step transformation.
    /// </summary>
    public class TransformationSettingsTwoStepViewModel : TransformationSettingsViewModel
    {
        #region Fields

        /// <summary>
        /// Height part of the two-step model. Its HeightKind is kept equal to the two-step model's
        /// own HeightKind by SelectedHeightKind.
        /// </summary>
        private readonly Approx1DViewModel heightTransformationViewModel;
        private readonly Helmert2DViewModel positionTransformationViewModel;
        /// <summary>
        /// Two-step model taken from the wizard context. Every setting edited on this page ends up
        /// here.
        /// </summary>
        private readonly TwostepViewModel twostepViewModel;

        /// <summary>
        /// Null until GeoidModels is first read, and reset to null after each ellipsoid change so
        /// the next read filters the list again.
        /// </summary>
        private Lazy<BindableCollection<IGeoidModel>> geoidModels;
        /// <summary>
        /// Null until the first ellipsoid change. While it is null, FilterGeoidModels rejects every
        /// Local geoid model.
        /// </summary>
        private Lazy<ITransformationSet> transformationSet;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationSettingsTwoStepViewModel"/> class.
        /// </summary>
        /// <param name="transformationWizardContext">
        /// The transformation wizard context that provides configuration elements for the transformation wizard.
        /// </param>
        /// <param name="validationContext"> The validation context. </param>
        public TransformationSettingsTwoStepViewModel(TransformationWizardContext transformationWizardContext, ValidationContext validationContext)
            : base(transformationWizardContext, TransformationMethod.TwoStep, validationContext)
        {
            // The base constructor has already received the context before this check runs.
            if (transformationWizardContext == null)
            {
                throw new ArgumentNullException("transformationWizardContext");
            }

            // Each of the three casts must succeed, otherwise construction fails with an
            // ArgumentException naming the missing part.
            twostepViewModel = transformationWizardContext.TransformationParamViewModel as TwostepViewModel;
            if (twostepViewModel == null)
            {
                throw new ArgumentException("transformationWizardContext.TransformationParamViewModel");
            }

            positionTransformationViewModel = twostepViewModel.PositionTransformation as Helmert2DViewModel;
            if (positionTransformationViewModel == null)
            {
                throw new ArgumentException("twostepViewModel.PositionTransformation");
            }

            heightTransformationViewModel = twostepViewModel.HeightTransformation as Approx1DViewModel;
            if (heightTransformationViewModel == null)
            {
                throw new ArgumentException("twostepViewModel.HeightTransformation");
            }

            // In edit mode the selections are restored from the stored two-step parameters. Each
            // restore falls back to the first list entry when nothing matches.
            if (!TransformationWizardContext.IsCreateMode)
            {
                // A projection matches when its parameters equal the stored ones, and also its
                // name when a name was stored.
                SelectedProjection = Projections.FirstOrDefault(IsProjectionRelatedToPredefinedProjection) ?? Projections.FirstOrDefault();

                // The ellipsoid is replaced only when the current selection is the empty
                // placeholder. A real selection is left as it is.
                if (Equals(SelectedEllipsoid, TransformationWizardContext.EmptyEllipsoid))
                {
                    // Try to restore the validity of the ellipsoid selection
                    IEllipsoid ellipsoid = Ellipsoids.FirstOrDefault(IsEllipsoidRelatedToPredefinedEllipsoid) ?? Ellipsoids.FirstOrDefault();
                    SelectedEllipsoid = ellipsoid;
                }

                // The subscription below comes after these assignments, so OnPropertyChanged sees
                // none of the notifications they raise.
                SelectedDatumTransformation = DatumTransformations.FirstOrDefault(IsDatumTransformationRelatedToPredefinedTransformation) ?? DatumTransformations.FirstOrDefault();
            }

            // Subscribe on property changes of this view model
            PropertyChanged += OnPropertyChanged;

            // The rules are built lazily on first use. The three selection rules are keyed to the
            // Ellipsoids, Projections and DatumTransformations collections rather than to the
            // selected items.
            ValidationRules = new Lazy<IList<ValidationRuleContainer>>(() => new List<ValidationRuleContainer>
                {
                    ValidationRuleContainer.Simple(this, () => Ellipsoids, ValidateSelectedEllipsoid),
                    ValidationRuleContainer.Simple(this, () => Projections, ValidateSelectedProjection),
                    ValidationRuleContainer.Simple(this, () => DatumTransformations, ValidateSelectedDatumTransformation),
                    ValidationRuleContainer.Simple(this, () => Rotation, ValidateRotation),
                    ValidationRuleContainer.Simple(this, () => ShiftX, ValidateShiftX),
                    ValidationRuleContainer.Simple(this, () => ShiftY, ValidateShiftY),
                    ValidationRuleContainer.Simple(this, () => Scale, ValidateScale)
                });
        }

        #endregion

        #region Public Properties

        #region TransformationSettingsViewModel Overrides

        /// <summary><para>
        /// Gets the geoid models available in the current persistence. </para><para>
        /// If needed the dependent transformations might not be included in the transformation set as well. </para></summary>
        public override BindableCollection<IGeoidModel> GeoidModels
        {
            get
            {
                if (geoidModels == null)
                {
                    // After the list is rebuilt, a selected geoid model that is no longer offered
                    // is reset to the empty placeholder. When the selection is already the
                    // placeholder, the short-circuit skips the Contains check, and the lazy list
                    // is first evaluated at the return instead.
                    FilterGeoidModels();

                    // Try to restore the validity of the geoid model selection.
                    if (!Equals(TransformationWizardContext.EmptyGeoidModel, SelectedGeoidModel) && !geoidModels.Value.Contains(SelectedGeoidModel))
                    {
                        SelectedGeoidModel = TransformationWizardContext.EmptyGeoidModel;
                    }
                }

                return geoidModels?.Value;
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the rotation.
        /// </summary>
        /// <value>
        /// The rotation.
        /// </value>
        public double Rotation
        {
            get
            {
                // While the rotation can be computed, the getter reports NaN instead of the stored
                // value, so the field shows no number. OnPropertyChanged raises Rotation again
                // whenever this flag changes.
                if (CanComputeRotation)
                {
                    return double.NaN;
                }

                return positionTransformationViewModel.Rotation;
            }

            set
            {
                // The values are boxed before comparing, so NaN equals NaN here. Assigning NaN
                // over a stored NaN therefore raises no change or error notification.
                if (!Equals(positionTransformationViewModel.Rotation, value))
                {
                    positionTransformationViewModel.Rotation = value;
                    NotifyOfPropertyChange(() => Rotation);
                    NotifyOfErrorChange("Rotation");
                }
            }
        }

        /// <summary>
        /// Gets or sets the scale.
        /// </summary>
        /// <value>
        /// The scale.
        /// </value>
        public double Scale
        {
            get
            {
                // Works the same way as Rotation: NaN while the scale can be computed, otherwise
                // the stored Helmert2D scale.
                if (CanComputeScale)
                {
                    return double.NaN;
                }

                return positionTransformationViewModel.Scale;
            }

            set
            {
                // The boxed comparison makes writing the same value, NaN included, a no-op.
                if (!object.Equals(positionTransformationViewModel.Scale, value))
                {
                    positionTransformationViewModel.Scale = value;
                    NotifyOfPropertyChange("Scale");
                    NotifyOfErrorChange("Scale");
                }
            }
        }

        /// <summary>
        /// Gets or sets the height method.
        /// </summary>
        /// <value>
        /// The height method.
        /// </value>
        public HeightKind SelectedHeightKind
        {
            get
            {
                return twostepViewModel.HeightKind;
            }

            set
            {
                // Both models receive the new kind before OnSelectedHeightModeChanged runs, so
                // that hook already sees a consistent state.
                if (!Equals(twostepViewModel.HeightKind, value))
                {
                    twostepViewModel.HeightKind = value;
                    heightTransformationViewModel.HeightKind = value;
                    OnSelectedHeightModeChanged();
                    NotifyOfPropertyChange("SelectedHeightKind");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected position transformation kind.
        /// </summary>
        /// <value>
        /// The selected position transformation kind.
        /// </value>
        public TransformationModelKind SelectedTransformationModelKind
        {
            get { return positionTransformationViewModel.ModelKind; }
            set
            {
                // Raises no error notification, unlike the numeric setters, because no validation
                // rule is registered for the model kind.
                if (!Equals(positionTransformationViewModel.ModelKind, value))
                {
                    positionTransformationViewModel.ModelKind = value;
                    NotifyOfPropertyChange(() => SelectedTransformationModelKind);
                }
            }
        }

        /// <summary>
        /// Gets or sets the shift x.
        /// </summary>
        /// <value>
        /// The shift x.
        /// </value>
        public double ShiftX
        {
            get
            {
                // Both shift components report NaN together, because a single CanComputeShift flag
                // governs both.
                if (CanComputeShift)
                {
                    return double.NaN;
                }

                return positionTransformationViewModel.Shift.X;
            }

            set
            {
                if (!Equals(positionTransformationViewModel.Shift.X, value))
                {
                    // The shift is replaced as a whole vector and the Y component is kept. For
                    // example, shift (10, 20) with ShiftX set to 5 becomes (5, 20).
                    Vector2D actShift = positionTransformationViewModel.Shift;
                    positionTransformationViewModel.Shift = new Vector2D(value, actShift.Y);
                    NotifyOfPropertyChange("ShiftX");
                    NotifyOfErrorChange("ShiftX");
                }
            }
        }

        /// <summary>
        /// Gets or sets the shift y.
        /// </summary>
        /// <value>
        /// The shift y.
        /// </value>
        public double ShiftY
        {
            get
            {
                if (CanComputeShift)
                {
                    return double.NaN;
                }

                return positionTransformationViewModel.Shift.Y;
            }

            set
            {
                if (!Equals(positionTransformationViewModel.Shift.Y, value))
                {
                    // Keeps X and replaces Y. For example, (10, 20) with ShiftY set to 7 becomes
                    // (10, 7).
                    Vector2D actShift = positionTransformationViewModel.Shift;
                    positionTransformationViewModel.Shift = new Vector2D(actShift.X, value);
                    NotifyOfPropertyChange("ShiftY");
                    NotifyOfErrorChange("ShiftY");
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Occurs when the selected datum transformation has changed.
        /// </summary>
        protected override void OnSelectedDatumTransformationChanged()
        {
            base.OnSelectedDatumTransformationChanged();

            // A real selection is copied into the two-step model only when its parameters are a
            // Helmert3D. Otherwise the model keeps its previous datum transformation and name.
            if (!Equals(SelectedDatumTransformation, TransformationWizardContext.EmptyTransformation))
            {
                ITransformation transformation = twostepViewModel.TryBoxAdditional<ITransformation>(SelectedDatumTransformation);

                if (transformation.TransformationParam is IHelmert3D)
                {
                    twostepViewModel.DatumTransformation = (IHelmert3D)transformation.TransformationParam;
                    twostepViewModel.OriginalDatumTransformationName = transformation.Name;
                }
            }
            else
            {
                // Choosing the empty placeholder clears both the parameters and the stored name,
                // so a later edit-mode restore compares parameters only.
                twostepViewModel.DatumTransformation = null;
                twostepViewModel.OriginalDatumTransformationName = string.Empty;
            }
        }

        /// <summary>
        /// Occurs when the selected ellipsoid has changed.
        /// </summary>
        protected override void OnSelectedEllipsoidChanged()
        {
            base.OnSelectedEllipsoidChanged();

            // The empty placeholder is stored as null in the two-step model.
            twostepViewModel.Ellipsoid = Equals(SelectedEllipsoid, TransformationWizardContext.EmptyEllipsoid) ? null : twostepViewModel.TryBoxAdditional<IEllipsoid>(SelectedEllipsoid);

            // The set is only wrapped here. GetTransformationSet runs on first access, so it reads
            // SelectedEllipsoid and the context's transformation at that later time.
            transformationSet = new Lazy<ITransformationSet>(GetTransformationSet);

            // The list must be reset after the set is replaced, so the refilter started by the
            // notification below tests assignability against the new set.
            geoidModels = null;
            NotifyOfPropertyChange(() => GeoidModels);
        }

        /// <summary>
        /// Gets called when the selected projection has changed.
        /// </summary>
        protected override void OnSelectedProjectionChanged()
        {
            base.OnSelectedProjectionChanged();

            // Mirrors the datum handling, except that any non-placeholder projection is copied
            // without a type check.
            if (!Equals(SelectedProjection, TransformationWizardContext.EmptyProjection))
            {
                IProjection projection = twostepViewModel.TryBoxAdditional<IProjection>(SelectedProjection);

                twostepViewModel.Projection = projection.ProjectionParam;
                twostepViewModel.OriginalProjectionName = projection.Name;
            }
            else
            {
                twostepViewModel.Projection = null;
                twostepViewModel.OriginalProjectionName = string.Empty;
            }
        }

        #endregion

        #region Private Methods

        private void FilterGeoidModels()
        {
            // The filter runs when Value is first read, not here. It then uses whatever
            // transformationSet holds at that moment.
            geoidModels = new Lazy<BindableCollection<IGeoidModel>>(() =>
                {
                    // The empty placeholder is always the first entry, so the user can always
                    // choose no geoid model.
                    BindableCollection<IGeoidModel> list = new BindableCollection<IGeoidModel> { TransformationWizardContext.EmptyGeoidModel };

                    list.AddRange(base.GeoidModels.Where(geoidModel =>
                        {
                            if (geoidModel.CoordinateSystem == CoordinateSystemKind.Wgs84)
                            {
                                // These are always assignable
                                return true;
                            }

                            // A Local model is kept only if the manager knows its field file and
                            // that file is assignable to the current transformation set. Models in
                            // any other coordinate system are dropped.
                            if (geoidModel.CoordinateSystem == CoordinateSystemKind.Local)
                            {
                                GeoidFieldFileInfo geoidFieldFileInfo;
                                if (GeoidModelManager.Instance.TryGetGeoidFieldFileInfo(geoidModel, out geoidFieldFileInfo))
                                {
                                    if (transformationSet != null)
                                    {
                                        return geoidFieldFileInfo.IsAssignable(transformationSet.Value);
                                    }
                                }
                            }

                            return false;
                        }));

                    return list;
                });
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Maps each CanCompute flag to the properties whose getters depend on it. A change to
            // CanComputeShift therefore refreshes both ShiftX and ShiftY.
            if (string.Equals(e.PropertyName, "CanComputeScale"))
            {
                NotifyOfPropertyChange("Scale");
            }
            else if (string.Equals(e.PropertyName, "CanComputeRotation"))
            {
                NotifyOfPropertyChange("Rotation");
            }
            else if (string.Equals(e.PropertyName, "CanComputeShift"))
            {
                NotifyOfPropertyChange("ShiftX");
                NotifyOfPropertyChange("ShiftY");
            }
        }

        private TransformationSet GetTransformationSet()
        {
            // Describes a user-entered two-step set. The context's transformation view model must
            // box an ITransformation, otherwise the cast throws when the lazy set is evaluated.
            var transformationSet = new TransformationSet
                {
                    Name = TransformationWizardContext.GetDefaultCoordinateSystemName(),
                    ResidualDistributionKind = ResidualDistributionKind.MapChange,
                    DataSource = DataSource.UserEntered,
                    TransformationSetKind = TransformationSetKind.TwoStep,
                    Ellipsoid = Equals(SelectedEllipsoid, TransformationWizardContext.EmptyEllipsoid) ? null : SelectedEllipsoid,
                    ProjectedTransformation = (ITransformation)TransformationWizardContext.TransformationViewModel.BoxedObject,
                };

            return transformationSet;
        }

        private bool IsProjectionRelatedToPredefinedProjection(IProjection projection)
        {
            // When a name was stored it must match exactly (ordinal, case-sensitive) before the
            // parameters are compared. With no stored name, only the parameters decide.
            if (!string.IsNullOrEmpty(twostepViewModel.OriginalProjectionName) && !string.Equals(projection.Name, twostepViewModel.OriginalProjectionName))
            {
                return false;
            }

            return ProjectionParamMetadata.AreEqual(projection.ProjectionParam, twostepViewModel.Projection);
        }

        private bool IsEllipsoidRelatedToPredefinedEllipsoid(IEllipsoid ellipsoid)
        {
            // Compares parameter values only. Ellipsoids carry no stored name to match.
            return EllipsoidMetadata.AreEqual(ellipsoid, twostepViewModel.Ellipsoid);
        }

        private bool IsDatumTransformationRelatedToPredefinedTransformation(ITransformation transformation)
        {
            // Follows the same name-then-parameters rule as the projection match.
            if (!string.IsNullOrEmpty(twostepViewModel.OriginalDatumTransformationName))
            {
                if (!string.Equals(transformation.Name, twostepViewModel.OriginalDatumTransformationName))
                {
                    return false;
                }
            }

            // Every candidate must carry Helmert3D parameters. Any other parameter type makes this
            // cast throw during the edit-mode restore.
            return Helmert3DMetadata.AreEqual((IHelmert3D)transformation.TransformationParam, twostepViewModel.DatumTransformation);
        }

        #endregion

        #region String Formatting Methods

        private string ValidateRotation()
        {
            // With the one-point localization method the rotation is never required. Otherwise it
            // is required unless it can be computed.
            if (!TransformationWizardContext.UseOnePointLocalizationMethod)
            {
                if (CanComputeRotation)
                {
                    return string.Empty;
                }

                // This is reached only when CanComputeRotation is false, so NaN here means the
                // stored rotation itself is unset.
                if (double.IsNaN(Rotation))
                {
                    return Resources.ToolTip_Field_Must_Not_Be_Empty;
                }
            }

            return string.Empty;
        }

        private string ValidateShiftX()
        {
            // Follows the same rule as ValidateRotation, governed by CanComputeShift.
            if (!TransformationWizardContext.UseOnePointLocalizationMethod)
            {
                if (CanComputeShift)
                {
                    return string.Empty;
                }

                if (double.IsNaN(ShiftX))
                {
                    return Resources.ToolTip_Field_Must_Not_Be_Empty;
                }
            }

            return string.Empty;
        }

        private string ValidateShiftY()
        {
            // Follows the same rule as ValidateShiftX, so both shift components are validated
            // together.
            if (!TransformationWizardContext.UseOnePointLocalizationMethod)
            {
                if (CanComputeShift)
                {
                    return string.Empty;
                }

                if (double.IsNaN(ShiftY))
                {
                    return Resources.ToolTip_Field_Must_Not_Be_Empty;
                }
            }

            return string.Empty;
        }

        private string ValidateScale()
        {
            // Follows the same rule as ValidateRotation, governed by CanComputeScale.
            if (!TransformationWizardContext.UseOnePointLocalizationMethod)
            {
                if (CanComputeScale)
                {
                    return string.Empty;
                }

                if (double.IsNaN(Scale))
                {
                    return Resources.ToolTip_Field_Must_Not_Be_Empty;
                }
            }

            return string.Empty;
        }

        #endregion
    }
}
