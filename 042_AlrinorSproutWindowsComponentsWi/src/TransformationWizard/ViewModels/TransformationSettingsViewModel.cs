namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Windows.Components.Wizards.Properties;

    /// <summary>
    /// ViewModel class to support input and definition of <see cref="ICoordinateSystem"/> properties.
    /// </summary>
    /// <seealso cref="Caliburn.Micro.PropertyChangedBase" />
    public class TransformationSettingsViewModel : PropertyChangedBase, IDataValidator, INotifyDataErrorInfoEx, INotifyDataErrorInfo, IValidationAggregator, IValidationRuleProvider
    {
        #region Fields

        /// <summary>
        /// Indicates whether the rotation terms can be computed.
        /// </summary>
        private bool canComputeRotation;

        /// <summary>
        /// Indicates whether the scaling terms can be computed.
        /// </summary>
        private bool canComputeScale;

        /// <summary>
        /// Indicates whether the shift terms can be computed.
        /// </summary>
        private bool canComputeShift;

        /// <summary>
        /// Indicates whether it is possible to create a <see cref="ICoordinateSystem"/>.
        /// </summary>
        private bool canCreatecoordinateSystem;

        /// <summary>
        /// Indicates whether it is possible to select an <see cref="IEllipsoid"/>.
        /// </summary>
        private bool canSelectEllipsoid = true;

        /// <summary>
        /// Indicates whether the verification process is currently running.
        /// </summary>
        private bool isValidating;

        /// <summary>
        /// Backing field for selected local coordinate system model property.
        /// </summary>
        private ICscsModel selectedCscsModel;

        /// <summary>
        /// Backing field for selected datum transformation.
        /// </summary>
        private ITransformation selectedDatumTransformation;

        /// <summary>
        /// Backing field for selected ellipsoid property.
        /// </summary>
        private IEllipsoid selectedEllipsoid;

        /// <summary>
        /// Backing field for selected geoid model property.
        /// </summary>
        private IGeoidModel selectedGeoidModel;

        /// <summary>
        /// Backing field for selected projection property.
        /// </summary>
        private IProjection selectedProjection;

        /// <summary>
        /// Backing field for selected parameter sets property.
        /// </summary>
        private ITransformationSet selectedTransformationSet;

        /// <summary>
        /// Backing field for the <see cref="ErrorsChanged"/> event.
        /// </summary>
        private EventHandler<DataErrorsChangedEventArgs> errorsChanged = (sender, args) => { };

        /// <summary>
        /// Contains the user defined name of the <see cref="ICoordinateSystem"/> that has to be created, if any.
        /// </summary>
        private string coordinateSystemName;

        /// <summary>
        /// Backing field for selected height handling type.
        /// </summary>
        private readonly EnumViewModel averageHeightModeEnumViewModel;

        /// <summary>
        /// Backing field for selected residual distribution kind property.
        /// </summary>
        private ResidualDistributionKind residualDistribution;

        /// <summary>
        /// Backing field for selection of computation method.
        /// </summary>
        private readonly TransformationMethod transformationMethod;

        /// <summary>
        /// Backing field for selected height kind property.
        /// </summary>
        private readonly EnumViewModel heightKindEnumViewModel;

        /// <summary>
        /// Backing field for selected transformation model kind property.
        /// </summary>
        private readonly EnumViewModel transformationModelKindEnumViewModel;

        /// <summary>
        /// Backing field for transformation wizard context.
        /// </summary>
        private readonly TransformationWizardContext transformationWizardContext;

        /// <summary>
        /// Backing field for validation context object.
        /// </summary>
        private readonly ValidationContext validationContext;

        /// <summary>
        /// Lazy backing field for validation rule property.
        /// </summary>
        private Lazy<IList<ValidationRuleContainer>> validationRules;

        #endregion Fields

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationSettingsViewModel"/> class.
        /// </summary>
        /// <param name="transformationWizardContext">The transformation wizard context.</param>
        /// <param name="transformationMethod">Selected transformation method.</param>
        /// <param name="validationContext">The validation context.</param>
        /// <exception cref="ArgumentNullException">
        /// transformationWizardContext
        /// </exception>
        public TransformationSettingsViewModel(
            TransformationWizardContext transformationWizardContext,
            TransformationMethod transformationMethod,
            ValidationContext validationContext)
        {
            if (transformationWizardContext == null)
             {
                 throw new ArgumentNullException(nameof(transformationWizardContext));
             }

            this.transformationWizardContext = transformationWizardContext;

            this.transformationMethod = transformationMethod;

            this.validationContext = validationContext;

            // The context's average height mode is forced to Plane before the enum view model is
            // built, so the view model starts from that value whatever the context held before.
            this.TransformationWizardContext.AverageHeightMode = AverageHeightMode.Plane;

            this.averageHeightModeEnumViewModel = new EnumViewModel(typeof(AverageHeightMode), this.TransformationWizardContext.AverageHeightMode);
            this.heightKindEnumViewModel = new EnumViewModel(typeof(HeightKind), HeightKind.Orthometric, this.DisplayFilterHeightKind);
            this.transformationModelKindEnumViewModel = new EnumViewModel(typeof(TransformationModelKind), TransformationModelKind.Affine, DisplayFilterTransformationModelKind);

            // The three checkboxes start from the options already stored in the context: rotation
            // is checked if any of its three rotation flags is set, shift if any of its three
            // shift flags is set.
            this.canComputeRotation = TransformationCalculationOptions.HasFlag(TransformationCalculationOptions.Rotation) || TransformationCalculationOptions.HasFlag(TransformationCalculationOptions.RotationFourParameter) || TransformationCalculationOptions.HasFlag(TransformationCalculationOptions.RotationSevenParameter);
            this.canComputeScale = TransformationCalculationOptions.HasFlag(TransformationCalculationOptions.Scale);
            this.canComputeShift = TransformationCalculationOptions.HasFlag(TransformationCalculationOptions.Shift) || TransformationCalculationOptions.HasFlag(TransformationCalculationOptions.ShiftGeocentric) || TransformationCalculationOptions.HasFlag(TransformationCalculationOptions.ShiftThreeParameter);
        }
        #endregion

        /// <summary>
        /// Occurs when validation errors have changed.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            // The add and remove accessors combine and remove handlers in a compare-exchange loop,
            // so concurrent subscribers cannot overwrite one another; the loop retries whenever
            // another thread replaced the delegate between the read and the exchange.
            add
            {
                EventHandler<DataErrorsChangedEventArgs> oldHandler;
                EventHandler<DataErrorsChangedEventArgs> currentHandler = this.errorsChanged;
                do
                {
                    oldHandler = currentHandler;
                    // Delegate.Combine builds a new delegate each time, so the stored instance is
                    // never mutated and readers holding the old one stay consistent.
                    EventHandler<DataErrorsChangedEventArgs> newHandler = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.errorsChanged, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }

            remove
            {
                EventHandler<DataErrorsChangedEventArgs> oldHandler;
                EventHandler<DataErrorsChangedEventArgs> currentHandler = this.errorsChanged;
                do
                {
                    oldHandler = currentHandler;
                    // Removing a handler that was never added leaves the delegate unchanged, and
                    // the exchange then succeeds on the first try.
                    EventHandler<DataErrorsChangedEventArgs> newHandler = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.errorsChanged, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the average height mode.
        /// </summary>
        /// <value>
        /// The average height mode.
        /// </value>
        public AverageHeightMode AverageHeightMode
        {
            get => this.TransformationWizardContext.AverageHeightMode;
            set
            {
                if (Equals(this.TransformationWizardContext.AverageHeightMode, value))
                {
                    return;
                }

                this.TransformationWizardContext.AverageHeightMode = value;
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets the height handling type enumeration view model.
        /// </summary>
        /// <value>
        /// The height handling type enumeration view model.
        /// </value>
        public EnumViewModel AverageHeightModeEnumViewModel => this.averageHeightModeEnumViewModel;

        /// <summary>
        /// Gets or sets a value indicating whether this instance of <see cref="TransformationSettingsViewModel"/> class can compute rotation.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance of <see cref="TransformationSettingsViewModel"/> class can compute rotation; otherwise, <c>false</c>.
        /// </value>
        public bool CanComputeRotation
        {
            get => this.canComputeRotation;
            set
            {
                if (object.Equals(this.canComputeRotation, value))
                 {
                     return;
                 }

                // One checkbox drives all three rotation flags together, so a partial combination
                // read at construction is widened to all three or cleared to none on the first
                // toggle.
                this.canComputeRotation = value;
                if (value)
                {
                    // Each assignment goes through the TransformationCalculationOptions setter,
                    // which writes to the context and raises a change notification per step.
                    this.TransformationCalculationOptions |= TransformationCalculationOptions.Rotation;
                    this.TransformationCalculationOptions |= TransformationCalculationOptions.RotationFourParameter;
                    this.TransformationCalculationOptions |= TransformationCalculationOptions.RotationSevenParameter;
                }
                else
                {
                    this.TransformationCalculationOptions &= ~TransformationCalculationOptions.Rotation;
                    this.TransformationCalculationOptions &= ~TransformationCalculationOptions.RotationFourParameter;
                    this.TransformationCalculationOptions &= ~TransformationCalculationOptions.RotationSevenParameter;
                }

                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="TransformationSettingsViewModel" /> class can compute scale.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can compute scale; otherwise, <c>false</c>.
        /// </value>
        public bool CanComputeScale
        {
            get => this.canComputeScale;
            set
            {
                if (object.Equals(this.canComputeScale, value))
                {
                    return;
                }

                this.canComputeScale = value;

                if (value)
                {
                    this.TransformationCalculationOptions |= TransformationCalculationOptions.Scale;
                }
                else
                {
                    this.TransformationCalculationOptions &= ~TransformationCalculationOptions.Scale;
                }

                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="TransformationSettingsViewModel" /> class can compute shift.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can compute shift; otherwise, <c>false</c>.
        /// </value>
        public bool CanComputeShift
        {
            get => this.canComputeShift;
            set
            {
                if (object.Equals(this.canComputeShift, value))
                {
                    return;
                }

                this.canComputeShift = value;

                if (value)
                {
                    // As with rotation, the three shift flags are always set or cleared together.
                    this.TransformationCalculationOptions |= TransformationCalculationOptions.Shift;
                    this.TransformationCalculationOptions |= TransformationCalculationOptions.ShiftGeocentric;
                    this.TransformationCalculationOptions |= TransformationCalculationOptions.ShiftThreeParameter;
                }
                else
                {
                    this.TransformationCalculationOptions &= ~TransformationCalculationOptions.Shift;
                    this.TransformationCalculationOptions &= ~TransformationCalculationOptions.ShiftGeocentric;
                    this.TransformationCalculationOptions &= ~TransformationCalculationOptions.ShiftThreeParameter;
                }

                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether it is allowed to create and save a coordinate system.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it is allowed to create and save a coordinate system; otherwise, <c>false</c>.
        /// </value>
        public bool CanCreateCoordinateSystem
        {
            get => this.canCreatecoordinateSystem;
            set
            {
                if (object.Equals(this.canCreatecoordinateSystem, value))
                {
                    return;
                }

                this.canCreatecoordinateSystem = value;

                this.NotifyOfPropertyChange(nameof(this.CanCreateCoordinateSystem));
            }
        }

        /// <summary>
        /// Gets a value indicating whether it is possible to select the <see cref="P:TransformationSettingsViewModel.AverageHeightMode" />.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it is possible to select the <see cref="P:TransformationSettingsViewModel.AverageHeightMode" />; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// Setting of <see cref="P:TransformationSettingsViewModel.AverageHeightMode" /> allows to use system average height mode.
        /// </remarks>
        public bool CanSelectAverageHeightMode
        {
            // With no context the UI stays editable so an empty page can still be shown; in edit
            // mode selection is always disabled. Average height mode is selectable only for the
            // OneStep and TwoStep methods.
            get
            {
                // allow selection if no context-object is assigned
                // this enables display of emtpy UI in case no Context is given
                if (this.TransformationWizardContext == null || this.TransformationWizardContext.IsCreateMode)
                {
                    if (this.TransformationMethod == TransformationMethod.OneStep)
                    {
                        return true;
                    }

                    return this.TransformationMethod == TransformationMethod.TwoStep;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether it is possible to select the <see cref="P:TransformationSettingsViewModel.SelectedCscsModel" />.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it is possible to select the <see cref="P:TransformationSettingsViewModel.SelectedCscsModel" />; otherwise, <c>false</c>.
        /// </value>
        public bool CanSelectCscsModel
        {
            get
            {
                // allow selection if no context-object is assigned
                // this enables display of emtpy UI in case no Context is given
                if (this.TransformationWizardContext == null || this.TransformationWizardContext.IsCreateMode)
                {
                    // A local coordinate system is selectable only for the Classical3D method.
                    return this.TransformationMethod == TransformationMethod.Classical3D;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether it is possible to select the <see cref="P:TransformationSettingsViewModel.SelectedDatumTransformation" />.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it is possible to select the <see cref="P:TransformationSettingsViewModel.SelectedDatumTransformation" />; otherwise, <c>false</c>.
        /// </value>
        public bool CanSelectDatumTransformation
        {
            get
            {
                // allow selection if no context-object is assigned
                // this enables display of emtpy UI in case no Context is given
                if (this.TransformationWizardContext == null || 
                    this.TransformationWizardContext.IsCreateMode)
                {
                    // A datum transformation is selectable only for the TwoStep method.
                    return this.TransformationMethod == TransformationMethod.TwoStep;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether it is possible to select the <see cref="P:TransformationSettingsViewModel.SelectedEllipsoid" />.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it is possible to select the <see cref="P:TransformationSettingsViewModel.SelectedEllipsoid" />; otherwise, <c>false</c>.
        /// </value>
        public bool CanSelectEllipsoid
        {
            get
            {
                // allow selection if no context-object is assigned
                // this enables display of emtpy UI in case no Context is given
                if (this.TransformationWizardContext == null || this.TransformationWizardContext.IsCreateMode)
                {
                    // The lock set by a customized projection overrides the method check below.
                    if (!this.canSelectEllipsoid)
                    {
                        return false;
                    }

                    if (this.TransformationMethod == TransformationMethod.OneStep)
                    {
                        return true;
                    }

                    return this.TransformationMethod == TransformationMethod.TwoStep;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether it is possible to select the <see cref="P:TransformationSettingsViewModel.SelectedGeoidModel" />.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it is possible to select the <see cref="P:TransformationSettingsViewModel.SelectedGeoidModel" />; otherwise, <c>false</c>.
        /// </value>
        public bool CanSelectGeoidModel
        {
            get
            {
                // allow selection if no context-object is assigned
                // this enables display of emtpy UI in case no Context is given
                if (this.TransformationWizardContext == null)
                {
                    return true;
                }

                return this.TransformationWizardContext.IsCreateMode;
            }
        }

        /// <summary>
        /// Gets a value indicating whether it is possible to select the <see cref="P:TransformationSettingsViewModel.SelectedProjection" />.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it is possible to select the <see cref="P:TransformationSettingsViewModel.SelectedProjection" />; otherwise, <c>false</c>.
        /// </value>
        public bool CanSelectProjection
        {
            get
            {
                // allow selection if no context-object is assigned
                // this enables display of emtpy UI in case no Context is given
                if (this.TransformationWizardContext == null ||
                    this.TransformationWizardContext.IsCreateMode)
                {
                    if (this.TransformationMethod == TransformationMethod.OneStep)
                    {
                        return true;
                    }

                    return this.TransformationMethod == TransformationMethod.TwoStep;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets user defined name of coordinate system to be created.
        /// </summary>
        /// <value>The user defined name of coordinate system to be created.</value>
        public string CoordinateSystemName
        {
            get => this.coordinateSystemName;
            set => this.coordinateSystemName = value;
        }

        /// <summary>
        /// Gets model based <see cref="BindableCollection{T}" /> of local coordinate system models that a user can <see cref="P:TransformationSettingsViewModel.SelectedCscsModel" />.
        /// </summary>
        /// <value>The model based <see cref="BindableCollection{T}"/> of local coordinate system models that a user can <see cref="P:TransformationSettingsViewModel.SelectedCscsModel" />.</value>
        public BindableCollection<ICscsModel> CscsModels => this.TransformationWizardContext.CSCSModels.Value;

        /// <summary>
        /// Gets the datum transformations.
        /// </summary>
        /// <value>
        /// The datum transformations.
        /// </value>
        public BindableCollection<ITransformation> DatumTransformations => this.TransformationWizardContext.DatumTransformations.Value;

        /// <summary>
        /// Gets model based <see cref="BindableCollection{T}" /> of ellipsoid models that a user can <see cref="P:TransformationSettingsViewModel.SelectedEllipsoid" />.
        /// </summary>
        /// <value>The model based <see cref="BindableCollection{T}"/> of ellipsoid models that a user can <see cref="P:TransformationSettingsViewModel.SelectedEllipsoid" />.</value>
        public BindableCollection<IEllipsoid> Ellipsoids => this.TransformationWizardContext.Ellipsoids.Value;

        /// <summary>
        /// Gets the geoid model collection.
        /// </summary>
        /// <value>The geoid model collection.</value>
        public virtual BindableCollection<IGeoidModel> GeoidModels => this.TransformationWizardContext.GeoidModels.Value;

        /// <summary>
        /// Gets a value indicating whether this instance has errors.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has errors; otherwise, <c>false</c>.
        /// </value>
        public bool HasErrors => this.isValidating ? this.ValidationContext.HasValidationErrors(this) : false;

        /// <summary>
        /// Gets the height kind enumeration view model.
        /// </summary>
        /// <value>
        /// The height kind enumeration view model.
        /// </value>
        public EnumViewModel HeightKindEnumViewModel => this.heightKindEnumViewModel;

        /// <summary>
        /// Gets the projections.
        /// </summary>
        /// <value>
        /// The projections.
        /// </value>
        public BindableCollection<IProjection> Projections => this.TransformationWizardContext.Projections?.Value;

        /// <summary>
        /// Gets or sets the residual distribution.
        /// </summary>
        /// <value>
        /// The residual distribution.
        /// </value>
        public ResidualDistributionKind ResidualDistribution
        {
            get => this.residualDistribution;
            set
            {
                this.residualDistribution = value;
            }
        }

        /// <summary>
        /// Gets or sets the height handling mode.
        /// </summary>
        /// <value>The height handling mode.</value>
        public AverageHeightMode SelectedAverageHeightMode
        {
            get => this.TransformationWizardContext.AverageHeightMode;
            set
            {
                if (object.Equals(this.TransformationWizardContext.AverageHeightMode, value))
                {
                    return;
                }

                this.TransformationWizardContext.AverageHeightMode = value;

                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets or sets the selected local coordinate system model.
        /// </summary>
        /// <value>The selected local coordinate system model.</value>
        public ICscsModel SelectedCscsModel
        {
            // The first read with nothing selected stores the first entry of the list, or the
            // empty placeholder when the list is null, so the getter does not return null unless
            // the list itself is empty. The same lazy default is used by the other selection
            // getters.
            get => this.selectedCscsModel ??
                   (this.selectedCscsModel = CscsModels != null
                       ? CscsModels.FirstOrDefault()
                       : TransformationWizardContext.EmptyCscsModel);

            set
            {
                // Re-selecting the same model neither resets the control point pairs nor raises
                // notifications.
                if (object.Equals(value, this.selectedCscsModel))
                {
                    return;
                }

                this.selectedCscsModel = value;

                this.OnSelectedCscsModelChanged();

                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets or sets the selected datum transformation.
        /// </summary>
        /// <value>
        /// The selected datum transformation.
        /// </value>
        public ITransformation SelectedDatumTransformation
        {
            get => this.selectedDatumTransformation ?? 
                   (this.selectedDatumTransformation = DatumTransformations != null
                       ? DatumTransformations.FirstOrDefault()
                       : TransformationWizardContext.EmptyTransformation);
            set
            {
                if (object.Equals(value, this.selectedDatumTransformation))
                {
                    return;
                }

                this.selectedDatumTransformation = value;

                this.OnSelectedDatumTransformationChanged();

                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets or sets the selected ellipsoid.
        /// </summary>
        /// <value>The selected ellipsoid.</value>
        public IEllipsoid SelectedEllipsoid
        {
            get => this.selectedEllipsoid ?? 
                   (this.selectedEllipsoid = Ellipsoids != null
                       ? Ellipsoids.FirstOrDefault()
                       : TransformationWizardContext.EmptyEllipsoid);

            set
            {
                if (object.Equals(value, this.selectedEllipsoid))
                {
                    return;
                }

                this.selectedEllipsoid = value;

                this.OnSelectedEllipsoidChanged();
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets or sets the selected geoid model.
        /// </summary>
        /// <value>The selected geoid model.</value>
        public IGeoidModel SelectedGeoidModel
        {
            get => this.selectedGeoidModel ?? 
                  (this.selectedGeoidModel = GeoidModels != null
                      ? GeoidModels.FirstOrDefault()
                      : TransformationWizardContext.EmptyGeoidModel);

            set
            {
                if (!Equals(value, this.selectedGeoidModel))
                {
                    this.selectedGeoidModel = value;

                    this.OnSelectedGeoidModelChanged();

                    this.NotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected projection.
        /// </summary>
        /// <value>
        /// The selected projection.
        /// </value>
        public IProjection SelectedProjection
        {
            get => this.selectedProjection ??
                   (this.selectedProjection = Projections != null
                       ? Projections.FirstOrDefault()
                       : TransformationWizardContext.EmptyProjection);

            set
            {
                if (!Equals(value, this.selectedProjection))
                {
                    this.selectedProjection = value;

                    this.OnSelectedProjectionChanged();

                    this.NotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected parameter set.
        /// </summary>
        /// <value>The selected parameter set.</value>
        public ITransformationSet SelectedTransformationSet
        {
            get => this.selectedTransformationSet ??
                   (this.selectedTransformationSet = 
                       TransformationSets != null 
                       ? TransformationSets.FirstOrDefault() 
                       : TransformationWizardContext.EmptyTransformationSet);
            set
            {
                // Reference comparison here, unlike the Equals used by the other selection
                // setters.
                if (value == this.selectedTransformationSet)
                {
                    return;
                }

                this.selectedTransformationSet = value;

                this.OnSelectedTransformationSetChanged();

                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets or sets the transformation calculation options.
        /// </summary>
        /// <value>
        /// The transformation calculation options.
        /// </value>
        public TransformationCalculationOptions TransformationCalculationOptions
        {
            get => this.TransformationWizardContext.TransformationCalculationOptions;
            set
            {
                if (object.Equals(value, this.TransformationWizardContext.TransformationCalculationOptions))
                {
                    return;
                }

                this.TransformationWizardContext.TransformationCalculationOptions = value;
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets the transformation method.
        /// </summary>
        /// <value>
        /// The transformation kind.
        /// </value>
        public TransformationMethod TransformationMethod => transformationMethod;

        /// <summary>
        /// Gets the transformation model enumeration view model.
        /// </summary>
        /// <value>The transformation model enumeration view model.</value>
        public EnumViewModel TransformationModelKindEnumViewModel => this.transformationModelKindEnumViewModel;

        /// <summary>
        /// Gets the transformation sets.
        /// </summary>
        /// <value>
        /// The transformation sets.
        /// </value>
        public virtual BindableCollection<ITransformationSet> TransformationSets
            => this.TransformationWizardContext.TransformationSets?.Value;

        /// <summary>
        /// Gets the transformation wizard context.
        /// </summary>
        /// <value>
        /// The transformation wizard context.
        /// </value>
        public TransformationWizardContext TransformationWizardContext => transformationWizardContext;

        /// <summary>
        /// Gets the unit settings.
        /// </summary>
        /// <value>
        /// The unit settings.
        /// </value>
        public IUnitSettings UnitSettings => 
            this.TransformationWizardContext == null 
            ? new UnitSettings() 
            : this.TransformationWizardContext.UnitSettings.Current;

        /// <summary>
        /// Gets the validation context.
        /// </summary>
        /// <value>
        /// The validation context.
        /// </value>
        public ValidationContext ValidationContext => validationContext;

        /// <summary>
        /// Gets or sets a value indicating whether this instance of <see cref="TransformationSettingsViewModel" /> currently running the validation process.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is validating; otherwise, <c>false</c>.
        /// </value>
        bool IDataValidator.IsValidating
        {
            get => this.isValidating;
            set
            {
                if (this.isValidating == value)
                {
                    return;
                }

                this.isValidating = value;

                // Toggling validation raises ErrorsChanged for every validated property so bound
                // controls show or hide their errors at once.
                foreach (string propertyName in this.ValidationContext.GetValidatedProperties(this))
                {
                    this.errorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
                }
            }
        }

        /// <summary>
        /// Gets or sets lazy validation rules initialization.
        /// </summary>
        /// <value>
        /// The validation rules.
        /// </value>
        protected internal Lazy<IList<ValidationRuleContainer>> ValidationRules
        {
            get => this.validationRules;
            set => this.validationRules = value;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the validation rules.
        /// </summary>
        /// <returns>
        /// An instance of <see cref="ValidationRuleContainer"/> class.
        /// </returns>
        public virtual IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield break;
        }

        /// <summary>
        /// Notifies the UI that an error changed for the property identified by <paramref name="propertyName"/>.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <remarks>Call this method for initializing validation for certain property. This is intended for initialization of the UI for immediate validation checks.</remarks>
        public void NotifyOfErrorChange(string propertyName)
        {
            this.errorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Gets the validation errors.
        /// </summary>
        /// <param name="propertyName">Property identifier.</param>
        /// <returns>Returns validation errors.</returns>
        IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            // While validation is off, no errors are returned for any property.
            if (!this.isValidating)
            {
                return Enumerable.Empty<string>();
            }

            // A null property name is passed as an empty string, which INotifyDataErrorInfo uses
            // for object-level errors.
            return this.ValidationContext.GetValidationErrors(this, propertyName ?? string.Empty);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Display filter method for <see cref="HeightKind"/> enum providing <see cref="HeightKind.Orthometric"/> and <see cref="HeightKind.Ellipsoidal"/>.
        /// </summary>
        /// <param name="o">The object to be filtered.</param>
        /// <returns>Returns <c>true</c> if item isn't filtered, otherwise <c>false</c>.</returns>
        protected bool DisplayFilterHeightKind(object o)
        {
            // The cast throws if the object is not a HeightKind.
            var heightKind = (HeightKind)o;

            switch (heightKind)
            {
                case HeightKind.Orthometric:
                case HeightKind.Ellipsoidal:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Method for performing actions upon selected local coordinate system is changed.
        /// </summary>
        protected virtual void OnSelectedCscsModelChanged()
        {
            this.ResetControlPointPairs();

            this.NotifyOfErrorChange(nameof(this.SelectedCscsModel));
        }

        /// <summary>
        /// Method for performing actions upon selected datum transformation is changed.
        /// </summary>
        protected virtual void OnSelectedDatumTransformationChanged()
        {
            this.ResetControlPointPairs();

            this.NotifyOfErrorChange(nameof(this.SelectedDatumTransformation));
        }

        /// <summary>
        /// Method for performing actions upon selected ellipsoid is changed.
        /// </summary>
        protected virtual void OnSelectedEllipsoidChanged()
        {
            this.ResetControlPointPairs();
            this.NotifyOfErrorChange(nameof(this.SelectedEllipsoid));
        }

        /// <summary>
        /// Method for performing actions upon selected geoid model is changed.
        /// </summary>
        protected virtual void OnSelectedGeoidModelChanged()
        {
            this.ResetControlPointPairs();
            this.NotifyOfErrorChange(nameof(this.SelectedGeoidModel));
        }

        /// <summary>
        /// Method for performing actions upon height mode is changed.
        /// </summary>
        protected virtual void OnSelectedHeightModeChanged()
        {
            this.ResetControlPointPairs();
        }

        /// <summary>
        /// Method for performing actions upon selected projection is changed.
        /// </summary>
        protected virtual void OnSelectedProjectionChanged()
        {
            this.ResetControlPointPairs();

            this.NotifyOfErrorChange(nameof(this.SelectedProjection));

            // This reads the backing field, not the property, so a null selection does not trigger
            // the lazy default in the getter; the control point pairs have already been reset
            // above.
            if (this.selectedProjection == null)
            {
                return;
            }

            var customized = this.selectedProjection.ProjectionParam as ICustomized;

            // A projection without customized parameters places no constraint on the ellipsoid, so
            // the lock set by an earlier customized projection is lifted here.
            if (customized == null)
            {
                this.canSelectEllipsoid = true;
                this.NotifyOfPropertyChange(nameof(this.CanSelectEllipsoid));
                return;
            }

            // Projections with customized parameters fix the ellipsoid: each group below selects
            // the first entry of Ellipsoids whose flattening matches the constant to 10 decimal
            // places. Assigning SelectedEllipsoid goes through its setter, so
            // OnSelectedEllipsoidChanged runs again and clears the control point pairs a second
            // time.
            switch (customized.ProjectionKind)
            {
                case CustomizedProjectionKind.SwissObliqueMercator:
                case CustomizedProjectionKind.CzechKrovak:
                case CustomizedProjectionKind.NetherlandsRd:
                case CustomizedProjectionKind.SwedishRt90:
                case CustomizedProjectionKind.AustrianGaussKrueger:
                case CustomizedProjectionKind.SoldnerCassini:
                    this.SelectedEllipsoid =
                        this.Ellipsoids.FirstOrDefault(e =>
                            MathPrecision.AlmostEqualInDecimalPlaces(e.Flattening, 0.0033427731816160996, 10));
                    break;
                case CustomizedProjectionKind.DanishSystem34Jylland:
                case CustomizedProjectionKind.DanishSystem34Sjaelland:
                case CustomizedProjectionKind.DanishSystem34Bornholm:
                case CustomizedProjectionKind.DanishSystem45Bornholm:
                case CustomizedProjectionKind.BelgianLambert72:
                case CustomizedProjectionKind.FinnishKkj:
                case CustomizedProjectionKind.ItalianGaussBoaga:
                case CustomizedProjectionKind.PortugueseHayfordGauss:
                    this.SelectedEllipsoid =
                        this.Ellipsoids.FirstOrDefault(e =>
                            MathPrecision.AlmostEqualInDecimalPlaces(e.Flattening, 0.003367003367003367, 10));
                    break;
                case CustomizedProjectionKind.RectifiedSkewOrthomorphic:
                    this.SelectedEllipsoid =
                        this.Ellipsoids.FirstOrDefault(e =>
                            MathPrecision.AlmostEqualInDecimalPlaces(e.Flattening, 0.003324449296662885, 10));
                    break;
                case CustomizedProjectionKind.HungarianEov:
                    this.SelectedEllipsoid =
                        this.Ellipsoids.FirstOrDefault(e =>
                            MathPrecision.AlmostEqualInDecimalPlaces(e.Flattening, 0.003352923712962688, 10));
                    break;
                case CustomizedProjectionKind.RomanianStereo70:
                    this.SelectedEllipsoid =
                        this.Ellipsoids.FirstOrDefault(e =>
                            MathPrecision.AlmostEqualInDecimalPlaces(e.Flattening, 0.003352329869259135, 10));
                    break;
                // Customized kinds not listed keep the current ellipsoid but still lock selection
                // below.
                default:
                    break;
            }

            // FirstOrDefault yields null when no ellipsoid in the list matches the required
            // flattening. The getter would then lazily pick the first ellipsoid, so the empty
            // placeholder is stored instead, which makes ValidateSelectedEllipsoid report the
            // selection as invalid rather than silently using a wrong ellipsoid.
            if (this.selectedEllipsoid == null)
            {
                this.SelectedEllipsoid = TransformationWizardContext.EmptyEllipsoid;
            }

            // Ellipsoid selection is locked for every customized projection, including kinds that
            // fall through the default branch without choosing an ellipsoid.
            this.canSelectEllipsoid = false;
            this.NotifyOfPropertyChange(nameof(this.CanSelectEllipsoid));
        }

        /// <summary>
        /// Method for performing actions upon selected transformation parameters is changed.
        /// </summary>
        protected virtual void OnSelectedTransformationSetChanged()
        {
        }

        /// <summary>
        /// Verifies that <see cref="P:TransformationSettingsViewModel.SelectedDatumTransformation" /> refers to a valid <see cref="ITransformation" /> object.
        /// </summary>
        /// <returns>Returns an empty <see cref="string" />, if <see cref="P:TransformationSettingsViewModel.SelectedDatumTransformation" /> refers to a valid <see cref="ITransformation" /> object, an error indication text otherwise.</returns>
        protected string ValidateSelectedDatumTransformation()
        {
            // Only the empty placeholder counts as invalid; any other transformation passes.
            if (object.Equals(TransformationWizardContext.EmptyTransformation, this.SelectedDatumTransformation))
            {
                return Resources.ToolTip_InvalidDatumTransformation;
            }

            return string.Empty;
        }

        /// <summary>
        /// Verifies that <see cref="P:TransformationSettingsViewModel.SelectedEllipsoid" /> refers to a valid <see cref="IEllipsoid" /> object.
        /// </summary>
        /// <returns>Returns an empty <see cref="string" />, if <see cref="P:TransformationSettingsViewModel.SelectedEllipsoid" /> refers to a valid <see cref="IEllipsoid" /> object, an error indication text otherwise.</returns>
        protected string ValidateSelectedEllipsoid()
        {
            // The empty placeholder is what OnSelectedProjectionChanged stores when no ellipsoid
            // matches, so that case is reported here.
            if (object.Equals(TransformationWizardContext.EmptyEllipsoid, this.SelectedEllipsoid))
            {
                return Resources.ToolTip_InvalidEllipsoid;
            }

            return string.Empty;
        }

        /// <summary>
        /// Verifies that <see cref="P:TransformationSettingsViewModel.SelectedProjection" /> refers to a valid <see cref="IProjection" /> object.
        /// </summary>
        /// <returns>Returns an empty <see cref="string" />, if <see cref="P:TransformationSettingsViewModel.SelectedProjection" /> refers to a valid <see cref="IProjection" /> object, an error indication text otherwise.</returns>
        protected virtual string ValidateSelectedProjection()
        {
            if (object.Equals(TransformationWizardContext.EmptyProjection, this.SelectedProjection))
            {
                return Resources.ToolTip_InvalidProjection;
            }

            return string.Empty;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Display filter method for <see cref="TransformationModelKind" /> enum providing <see cref="TransformationModelKind.ShiftOnly" /> and <see cref="TransformationModelKind.Affine" />.
        /// </summary>
        /// <param name="o">The object to be filtered.</param>
        /// <returns>Returns <c>true</c> if item isn't filtered, otherwise <c>false</c>.</returns>
        private static bool DisplayFilterTransformationModelKind(object o)
        {
            // The cast throws if the object is not a TransformationModelKind.
            var transformationModelKind = (TransformationModelKind)o;

            switch (transformationModelKind)
            {
                case TransformationModelKind.ShiftOnly:
                case TransformationModelKind.Affine:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the validation rules.
        /// </summary>
        internal void AddValidationRules()
        {
            // Rules are registered only when a lazy rule list has been assigned; reading Value
            // here creates the list on first use, so adding and removing always work on the same
            // instances.
            if (this.ValidationRules == null)
            {
                return;
            }

            foreach (ValidationRuleContainer validationRule in this.ValidationRules.Value)
            {
                this.ValidationContext.ValidationRules.Add(validationRule);
            }
        }

        /// <summary>
        /// Removes the validation rules.
        /// </summary>
        internal void RemoveValidationRules()
        {
            if (this.ValidationRules == null)
            {
                return;
            }

            // Removal relies on the same container instances that were added, which the lazy list
            // keeps across calls.
            foreach (ValidationRuleContainer validationRule in this.ValidationRules.Value)
            {
                this.ValidationContext.ValidationRules.Remove(validationRule);
            }
        }

        /// <summary>
        /// Resets the control point pairs.
        /// </summary>
        internal void ResetControlPointPairs()
        {
            // Control point pairs are cleared only while the wizard is creating a new system; with
            // no context, or in edit mode, changes leave the existing pairs untouched.
            if (this.TransformationWizardContext == null || !this.TransformationWizardContext.IsCreateMode)
            {
                return;
            }

            // The context's transformation view model is cast to the concrete type; if it is some
            // other implementation this cast throws rather than yielding null, and only a null
            // view model makes the null-conditional return null.
            var ctrlPairs =
                ((Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations.TransformationViewModel)
                (this.TransformationWizardContext.TransformationViewModel))?.ControlPointPairs;

            if (ctrlPairs == null)
            {
                return;
            }

            if (((Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations.TransformationViewModel)
                (this.TransformationWizardContext.TransformationViewModel)).ControlPointPairs.Count <= 0)
            {
                return;
            }

            ((List<IControlPointPair>)((Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations.TransformationViewModel)
                                      (this.TransformationWizardContext.TransformationViewModel))
                                      .ControlPointPairs).Clear();
        }

        #endregion
    }
}
