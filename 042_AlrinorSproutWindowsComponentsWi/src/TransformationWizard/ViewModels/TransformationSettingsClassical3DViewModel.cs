/*
 * Adapts a Helmert 3D parameter model, taken from the wizard context, into a bindable settings
 * page for the classical 3D transformation. Rotation, shift, scale, height kind and model kind are
 * read from and written straight into that shared model; nothing is copied. The numeric values
 * show as NaN while the matching CanCompute flag is true, and a handler on the page's own
 * PropertyChanged event refreshes them when a flag changes. Geoid models are filtered by the
 * selected ellipsoid into a lazily built list, which is dropped whenever the ellipsoid changes.
 * Validation rules are also built lazily.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    /// <summary>
    /// Settings page for the classical 3D method; the constructor requires the context's parameter
    /// view model to be a Helmert3DViewModel.
    /// </summary>
    public class TransformationSettingsClassical3DViewModel : TransformationSettingsViewModel
    {
        #region Fields

        /// <summary>
        /// Shared parameter model; every numeric, height kind and model kind setter writes into it
        /// directly.
        /// </summary>
        private readonly Helmert3DViewModel helmert3DViewModel;
        /// <summary>
        /// Null means the filtered list must be rebuilt on the next read of GeoidModels; the Lazy
        /// defers the filtering itself until Value is read.
        /// </summary>
        private Lazy<BindableCollection<IGeoidModel>> geoidModels;
        /// <summary>
        /// Kept only on this page, unlike the other selections, which live in the Helmert model.
        /// </summary>
        private HeightSourceKind selectedHeightSourceKind;
        /// <summary>
        /// Built for the HeightSourceKind enum with Local passed as its initial value.
        /// </summary>
        private readonly EnumViewModel heightSourceKindEnumViewModel = new EnumViewModel(typeof (HeightSourceKind), HeightSourceKind.Local);

        #endregion

        #region Constructors

        public TransformationSettingsClassical3DViewModel(TransformationWizardContext transformationWizardContext, ValidationContext validationContext)
            : base(transformationWizardContext, TransformationMethod.Classical3D, validationContext)
        {
            // The check runs only after the base constructor has already been handed the context.
            if (transformationWizardContext == null)
            {
                throw new ArgumentNullException("transformationWizardContext");
            }

            // The 'as' cast gives null for any other parameter view model type, which the next
            // check turns into an ArgumentException.
            helmert3DViewModel = transformationWizardContext.TransformationParamViewModel as Helmert3DViewModel;

            if (helmert3DViewModel == null)
            {
                throw new ArgumentException();
            }

            // Listens to its own notifications so that the base class's CanCompute* changes can be
            // turned into refreshes of the dependent numeric properties.
            PropertyChanged += OnPropertyChanged;

            // The rules are created on the first read of Value, so their delegates capture a fully
            // constructed instance.
            this.ValidationRules = new Lazy<IList<ValidationRuleContainer>>(CreateValidationRules);
        }

        #endregion

        #region Properties

        /// <summary>
        /// On the first read after a reset, it rebuilds the filter and then drops a selected geoid
        /// that is not in the new list. For example, after an ellipsoid change, a geoid tied to the
        /// old ellipsoid is replaced by the empty placeholder.
        /// </summary>
        public override BindableCollection<IGeoidModel> GeoidModels
        {
            get
            {
                if (this.geoidModels == null)
                {
                    this.FilterGeoidModels();

                    if (!Equals(TransformationWizardContext.EmptyGeoidModel, SelectedGeoidModel))
                    {
                        // Contains forces the lazy filter to run at this point; when the selection
                        // is the placeholder, the filter runs at the return instead.
                        if (!this.geoidModels.Value.Contains(SelectedGeoidModel))
                        {
                            SelectedGeoidModel = TransformationWizardContext.EmptyGeoidModel;
                        }
                    }
                }

                return this.geoidModels?.Value;
            }
        }

        public EnumViewModel HeightSourceKindEnumViewModel
        {
            get { return this.heightSourceKindEnumViewModel; }
        }

        /// <summary>
        /// Returns NaN while CanComputeRotation is true, so the stored value is hidden and the
        /// field appears empty.
        /// </summary>
        public double RotationX
        {
            get { return CanComputeRotation ? double.NaN : this.helmert3DViewModel.Rotation.X; }
            set
            {
                // The static Equals boxes both doubles, so NaN equals NaN and writing NaN over a
                // stored NaN does nothing. The comparison is against the stored value, not the NaN
                // that may be displayed.
                if (!Equals(this.helmert3DViewModel.Rotation.X, value))
                {
                    var asdf = this.helmert3DViewModel.Rotation;
                    // Vector3D is rebuilt with only X replaced, keeping the stored Y and Z.
                    this.helmert3DViewModel.Rotation = new Vector3D(value, asdf.Y, asdf.Z);
                    // With no argument, Caliburn's NotifyOfPropertyChange uses the calling
                    // member's name, here RotationX.
                    NotifyOfPropertyChange();
                    NotifyOfErrorChange(nameof(RotationX));
                }
            }
        }

        /// <summary>
        /// Same pattern as RotationX; it replaces only Y.
        /// </summary>
        public double RotationY
        {
            get { return CanComputeRotation ? double.NaN : this.helmert3DViewModel.Rotation.Y; }
            set
            {
                if (!Equals(this.helmert3DViewModel.Rotation.Y, value))
                {
                    var asdf = this.helmert3DViewModel.Rotation;
                    this.helmert3DViewModel.Rotation = new Vector3D(asdf.X, value, asdf.Z);
                    NotifyOfPropertyChange();
                    NotifyOfErrorChange(nameof(RotationY));
                }
            }
        }

        /// <summary>
        /// Same pattern as RotationX; it replaces only Z.
        /// </summary>
        public double RotationZ
        {
            get { return CanComputeRotation ? double.NaN : this.helmert3DViewModel.Rotation.Z; }
            set
            {
                if (!Equals(this.helmert3DViewModel.Rotation.Z, value))
                {
                    var asdf = this.helmert3DViewModel.Rotation;
                    this.helmert3DViewModel.Rotation = new Vector3D(asdf.X, asdf.Y, value);
                    NotifyOfPropertyChange();
                    NotifyOfErrorChange(nameof(RotationZ));
                }
            }
        }

        /// <summary>
        /// Hidden as NaN while CanComputeScale is true; the setter compares against the stored
        /// scale, not the shown value.
        /// </summary>
        public double Scale
        {
            get { return CanComputeScale ? double.NaN : this.helmert3DViewModel.Scale; }
            set
            {
                if (Equals(this.helmert3DViewModel.Scale, value))
                {
                    return;
                }

                this.helmert3DViewModel.Scale = value;
                NotifyOfPropertyChange();
                NotifyOfErrorChange(nameof(Scale));
            }
        }

        /// <summary>
        /// Stored in the Helmert model rather than on this page.
        /// </summary>
        public HeightKind SelectedHeightKind
        {
            get { return this.helmert3DViewModel.HeightKind; }
            set
            {
                if (Equals(this.helmert3DViewModel.HeightKind, value))
                {
                    return;
                }

                this.helmert3DViewModel.HeightKind = value;
                // The base hook runs after the model is updated, so it sees the new height kind,
                // and before the change is announced.
                OnSelectedHeightModeChanged();
                NotifyOfPropertyChange(() => SelectedHeightKind);
            }
        }

        /// <summary>
        /// Plain local property; it raises no error-change notification.
        /// </summary>
        public HeightSourceKind SelectedHeightSourceKind
        {
            get { return this.selectedHeightSourceKind; }
            set
            {
                if (this.selectedHeightSourceKind == value)
                {
                    return;
                }

                this.selectedHeightSourceKind = value;
                NotifyOfPropertyChange(() => SelectedHeightSourceKind);
            }
        }

        /// <summary>
        /// Forwarded to the Helmert model and, unlike the numeric fields, raises no error-change
        /// notification.
        /// </summary>
        public TransformationModelKind SelectedTransformationModelKind
        {
            get { return this.helmert3DViewModel.ModelKind; }
            set
            {
                if (Equals(this.helmert3DViewModel.ModelKind, value))
                {
                    return;
                }

                this.helmert3DViewModel.ModelKind = value;
                NotifyOfPropertyChange(() => SelectedTransformationModelKind);
            }
        }

        /// <summary>
        /// Hidden as NaN while CanComputeShift is true; the setter replaces only X, keeping the
        /// stored Y and Z.
        /// </summary>
        public double ShiftX
        {
            get { return CanComputeShift ? double.NaN : this.helmert3DViewModel.Shift.X; }
            set
            {
                if (!Equals(this.helmert3DViewModel.Shift.X, value))
                {
                    var abc = this.helmert3DViewModel.Shift;
                    this.helmert3DViewModel.Shift = new Vector3D(value, abc.Y, abc.Z);
                    NotifyOfPropertyChange();
                    NotifyOfErrorChange(nameof(ShiftX));
                }
            }
        }

        /// <summary>
        /// Same pattern as ShiftX; it replaces only Y.
        /// </summary>
        public double ShiftY
        {
            get { return CanComputeShift ? double.NaN : this.helmert3DViewModel.Shift.Y; }
            set
            {
                if (!Equals(this.helmert3DViewModel.Shift.Y, value))
                {
                    var abc = this.helmert3DViewModel.Shift;
                    this.helmert3DViewModel.Shift = new Vector3D(abc.X, value, abc.Z);
                    NotifyOfPropertyChange();
                    NotifyOfErrorChange(nameof(ShiftY));
                }
            }
        }

        /// <summary>
        /// Same pattern as ShiftX; it replaces only Z.
        /// </summary>
        public double ShiftZ
        {
            get { return CanComputeShift ? double.NaN : this.helmert3DViewModel.Shift.Z; }
            set
            {
                if (!Equals(this.helmert3DViewModel.Shift.Z, value))
                {
                    var abc = this.helmert3DViewModel.Shift;
                    this.helmert3DViewModel.Shift = new Vector3D(abc.X, abc.Y, value);
                    NotifyOfPropertyChange();
                    NotifyOfErrorChange(nameof(ShiftZ));
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clearing the cache and announcing GeoidModels makes bindings read it again, which
        /// refilters for the new ellipsoid and may reset the selected geoid.
        /// </summary>
        protected override void OnSelectedEllipsoidChanged()
        {
            base.OnSelectedEllipsoidChanged();
            this.geoidModels = null;
            NotifyOfPropertyChange(() => GeoidModels);
        }

        /// <summary>
        /// A real projection is always accepted. With the empty projection, the page is valid only
        /// if neither a geoid nor a CSCS model is chosen; for example, no projection plus a chosen
        /// geoid gives the invalid-projection tooltip.
        /// </summary>
        protected override string ValidateSelectedProjection()
        {
            if (!ReferenceEquals(TransformationWizardContext.EmptyProjection, SelectedProjection))
            {
                return string.Empty;
            }

            // ReferenceEquals tests identity with the context's placeholder instances, not value
            // equality.
            return ReferenceEquals(TransformationWizardContext.EmptyGeoidModel, SelectedGeoidModel)
                && ReferenceEquals(TransformationWizardContext.EmptyCscsModel, SelectedCscsModel)
                ? string.Empty
                : Properties.Resources.ToolTip_InvalidProjection;
        }

        /// <summary>
        /// The list always starts with the empty placeholder, so "none" is the first choice. When
        /// the ellipsoid is the empty placeholder, it is the only entry.
        /// </summary>
        private void FilterGeoidModels()
        {
            this.geoidModels = new Lazy<BindableCollection<IGeoidModel>>
            (
                delegate
                {
                    BindableCollection<IGeoidModel> geoids = new BindableCollection<IGeoidModel>(new[] { TransformationWizardContext.EmptyGeoidModel });
                    if (Equals(SelectedEllipsoid, TransformationWizardContext.EmptyEllipsoid))
                    {
                        return geoids;
                    }

                    // Additions go through the appender, which is disposed before the list is
                    // returned.
                    using (BindableCollectionAppender<IGeoidModel> appender = new BindableCollectionAppender<IGeoidModel>(geoids))
                    {
                        // Reused for each model; TryGetGeoidFieldFileInfo overwrites it on every
                        // call.
                        GeoidFieldFileInfo info = default(GeoidFieldFileInfo);
                        foreach (IGeoidModel model in base.GeoidModels)
                        {
                            switch (model.CoordinateSystem)
                            {
                                // A local model qualifies only if its field file info is found,
                                // names an ellipsoid and that ellipsoid matches the selection.
                                case CoordinateSystemKind.Local:
                                    if (GeoidModelManager.Instance.TryGetGeoidFieldFileInfo(model, out info)
                                        && info.Ellipsoid != null
                                        && EllipsoidComparer.Instance.Equals(info.Ellipsoid, SelectedEllipsoid))
                                    {
                                        // A matching non-WGS84 ellipsoid is always accepted; a
                                        // match with either WGS84 constant needs ApplyOnLocalSide.
                                        if (!(EllipsoidComparer.Instance.Equals(info.Ellipsoid, Ellipsoid.WGS84EllipsoidDeprecated) ||
                                            EllipsoidComparer.Instance.Equals(info.Ellipsoid, Ellipsoid.WGS84Ellipsoid)))
                                        {
                                            appender.Add(model);
                                        }
                                        else if (info.ApplyOnLocalSide)
                                        {
                                            appender.Add(model);
                                        }
                                    }
                                    break;
                                // Ellipsoidal models are added regardless of the selected
                                // ellipsoid; any other coordinate system kind is skipped.
                                case CoordinateSystemKind.Ellip:
                                    appender.Add(model);
                                    break;
                            }
                        }
                    }

                    return geoids;
                }
            );
        }

        /// <summary>
        /// Maps each base CanCompute* flag to the values whose getters switch to NaN. The names are
        /// compared as literal strings, so they must match the base property names exactly.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "CanComputeScale"))
            {
                NotifyOfPropertyChange(() => Scale);
                return;
            }

            if (string.Equals(e.PropertyName, "CanComputeRotation"))
            {
                NotifyOfPropertyChange(() => RotationX);
                NotifyOfPropertyChange(() => RotationY);
                NotifyOfPropertyChange(() => RotationZ);
                return;
            }

            if (string.Equals(e.PropertyName, "CanComputeShift"))
            {
                NotifyOfPropertyChange(() => ShiftX);
                NotifyOfPropertyChange(() => ShiftY);
                NotifyOfPropertyChange(() => ShiftZ);
            }
        }

        /// <summary>
        /// Each container ties a property to its check; an empty string means valid.
        /// </summary>
        private IList<ValidationRuleContainer> CreateValidationRules()
        {
            return new List<ValidationRuleContainer>
            {
                ValidationRuleContainer.Simple(
                    this,
                    () => Ellipsoids,
                    ValidateSelectedEllipsoid),
                ValidationRuleContainer.Simple(
                    this,
                    () => Projections,
                    ValidateSelectedProjection),
                ValidationRuleContainer.Simple(
                    this,
                    () => RotationX,
                    delegate
                    {
                        // With one-point localization, every numeric field is accepted, even if
                        // empty.
                        if (TransformationWizardContext.UseOnePointLocalizationMethod)
                        {
                            return string.Empty;
                        }

                        // The flag must be tested first, because the getter itself returns NaN
                        // while the value is computable. Example: CanComputeRotation false and
                        // RotationX NaN gives "must not be empty".
                        return CanComputeRotation || !double.IsNaN(RotationX)
                                   ? string.Empty
                                   : Properties.Resources.ToolTip_Field_Must_Not_Be_Empty;
                    }),
                ValidationRuleContainer.Simple(
                    this,
                    () => RotationY,
                    delegate
                    {
                        // Same rule as RotationX, applied to Y.
                        if (TransformationWizardContext.UseOnePointLocalizationMethod)
                        {
                            return string.Empty;
                        }

                        return CanComputeRotation || !double.IsNaN(RotationY)
                                   ? string.Empty
                                   : Properties.Resources.ToolTip_Field_Must_Not_Be_Empty;
                    }),
                ValidationRuleContainer.Simple(
                    this,
                    () => RotationZ,
                    delegate
                    {
                        // Same rule as RotationX, applied to Z.
                        if (TransformationWizardContext.UseOnePointLocalizationMethod)
                        {
                            return string.Empty;
                        }

                        return CanComputeRotation || !double.IsNaN(RotationZ)
                                   ? string.Empty
                                   : Properties.Resources.ToolTip_Field_Must_Not_Be_Empty;
                    }),
                ValidationRuleContainer.Simple(
                    this,
                    () => ShiftX,
                    delegate
                    {
                        // Shift uses CanComputeShift. Example: CanComputeShift false and ShiftX
                        // NaN gives "must not be empty"; CanComputeShift true always passes.
                        if (TransformationWizardContext.UseOnePointLocalizationMethod)
                        {
                            return string.Empty;
                        }

                        return CanComputeShift || !double.IsNaN(ShiftX)
                               ? string.Empty
                               : Properties.Resources.ToolTip_Field_Must_Not_Be_Empty;
                    }),
                ValidationRuleContainer.Simple(
                    this,
                    () => ShiftY,
                    delegate
                        {
                            // Same rule as ShiftX, applied to Y.
                            if (TransformationWizardContext.UseOnePointLocalizationMethod)
                            {
                                return string.Empty;
                            }

                            return CanComputeShift || !double.IsNaN(ShiftY)
                                       ? string.Empty
                                       : Properties.Resources.ToolTip_Field_Must_Not_Be_Empty;
                        }),
                ValidationRuleContainer.Simple(
                    this,
                    () => ShiftZ,
                    delegate
                    {
                        // Same rule as ShiftX, applied to Z.
                        if (TransformationWizardContext.UseOnePointLocalizationMethod)
                        {
                            return string.Empty;
                        }

                        return CanComputeShift || !double.IsNaN(ShiftZ)
                                   ? string.Empty
                                   : Properties.Resources.ToolTip_Field_Must_Not_Be_Empty;
                    }),
                ValidationRuleContainer.Simple(
                    this,
                    () => Scale,
                    delegate
                    {
                        // Scale uses CanComputeScale in the same way; a NaN scale is an error only
                        // when it cannot be computed.
                        if (TransformationWizardContext.UseOnePointLocalizationMethod)
                        {
                            return string.Empty;
                        }

                        return CanComputeScale || !double.IsNaN(Scale)
                                   ? string.Empty
                                   : Properties.Resources.ToolTip_Field_Must_Not_Be_Empty;
                    })
            };
        }

        #endregion
    }
}
