namespace Alrinor.Sprout.Windows.Components.Wizards.GeoreferencingWizard
{
    using System;

    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Windows.Imaging;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.DocumentContext;
    using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;

    /// <summary>
    /// GeoreferencingWizardContext is the context object for the georeferencing wizard.
    /// </summary>
    public partial class GeoreferencingWizardContext : DocumentContext
    {
        /// <summary>
        /// Both governors are resolved lazily on first access to the matching property.
        /// </summary>
        private readonly Lazy<ISettingGovernor<CoordinateSystemSettings>> coordinateSystemSettings;

        private readonly bool isProjectContext;

        private readonly Lazy<ISettingGovernor<UnitSettings>> unitSettings;

        private IUnitSettings currentUnitSettings;

        private OrdinateProvider ordinateProvider;

        private PredefinedLayers predefinedLayers;

        private PredefinedOverlays predefinedOverlays;

        private readonly GeoreferencedImageViewModel georeferencedImageViewModel;

        private bool isCreateMode;

        private readonly IDocumentContext documentContext;

        /// <summary>
        /// Gets the coordinate order.
        /// </summary>
        public CoordinateOrder CoordinateOrder
        {
            get
            {
                var predefinedSettings = this.OrdinateProvider;

                // With no ordinate provider set, northing-easting order is assumed.
                if (predefinedSettings == null)
                {
                    return CoordinateOrder.NorthingEasting;
                }

                return predefinedSettings.CoordinateOrder;
            }
        }

        #region Public Properties

        /// <inheritdoc/>
        public override ISettingGovernor<CoordinateSystemSettings> CoordinateSystemSettings => this.coordinateSystemSettings.Value;

        /// <summary>
        /// Gets the georeferenced image view model.
        /// </summary>
        public GeoreferencedImageViewModel GeoreferencedImageViewModel => this.georeferencedImageViewModel;

        /// <summary>
        /// Gets the image transformation view model.
        /// </summary>
        public ImageTransformationViewModel ImageTransformationViewModel
        {
            get
            {
                var documentViewModel = this.GeoreferencedImageViewModel;

                // Null when there is no image view model, and the transformation parameters then
                // read as null too. The image view model holds its transformation already boxed.
                return documentViewModel?.Transformation as ImageTransformationViewModel;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the context is in create mode.
        /// </summary>
        public bool IsCreateMode
        {
            get
            {
                return this.isCreateMode;
            }

            set
            {
                this.isCreateMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the predefined layers.
        /// </summary>
        public PredefinedLayers PredefinedLayers
        {
            get
            {
                return this.predefinedLayers;
            }

            set
            {
                // Project contexts keep the layers they already have; assignments are silently
                // dropped, and the same rule holds for overlays, the ordinate provider and the
                // unit settings.
                if (this.isProjectContext)
                {
                    return;
                }

                this.predefinedLayers = value;
            }
        }

        /// <summary>
        /// Gets or sets the predefined overlays.
        /// </summary>
        public PredefinedOverlays PredefinedOverlays
        {
            get
            {
                return this.predefinedOverlays;
            }

            set
            {
                if (this.isProjectContext)
                {
                    return;
                }

                this.predefinedOverlays = value;
            }
        }

        /// <summary>
        /// Gets the transformation parameters view model.
        /// </summary>
        public TransformationParamViewModel TransformationParamViewModel
        {
            get
            {
                var imageTransformationViewModel = this.ImageTransformationViewModel;

                return Alrinor.Sprout.Model.Windows.SproutDomainViewModel.TryBox<TransformationParamViewModel>(imageTransformationViewModel?.TransformationParam);
            }
        }

        /// <inheritdoc/>
        public override ISettingGovernor<UnitSettings> UnitSettings => this.unitSettings.Value;

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets or sets the current unit setting.
        /// </summary>
        internal IUnitSettings CurrentUnitSettings
        {
            get
            {
                // The first read caches the governor's current settings, so later changes to the
                // governor are not seen here until this field is replaced through the setter.
                return this.currentUnitSettings
                       ?? (this.currentUnitSettings = this.UnitSettings.Current);
            }

            set
            {
                // In a project context the setter is ignored, so neither the field nor the shared
                // unit parameter changes; the cached value from the getter stays in effect.
                if (this.isProjectContext)
                {
                    return;
                }

                // The value is dereferenced on the next line, so a null assignment throws.
                this.currentUnitSettings = value;

                // Publishes the new distance unit and precision to unit-aware controls; without
                // this they keep showing the previous unit even though this property reports the
                // new one.
                this.SetUnits(
                    this.currentUnitSettings.DistanceUnit,
                    this.currentUnitSettings.DistanceUnitPrecision);
            }
        }

        /// <summary>
        /// Gets the document context.
        /// </summary>
        internal IDocumentContext DocumentContext => this.documentContext;

        /// <summary>
        /// Gets or sets the ordinate provider.
        /// </summary>
        internal OrdinateProvider OrdinateProvider
        {
            get
            {
                return this.ordinateProvider;
            }

            set
            {
                if (this.isProjectContext)
                {
                    return;
                }

                this.ordinateProvider = value;
            }
        }

        /// <summary>
        /// Gets the unit converter parameter group id.
        /// </summary>
        internal string UnitConverterParameterGroupId
        {
            get
            {
                // A project context yields an empty group id, which is the value sent with any
                // unit update built in SetUnits.
                if (this.isProjectContext)
                {
                    return string.Empty;
                }

                return "UNREADABLE_GROUP_ID";
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds one shared parameter from the unit, its precision and this context's group id,
        /// and hands it to the relay that unit-aware controls listen to.
        /// </summary>
        private void SetUnits(LinearUnit linearUnit, int linearUnitPrecision)
        {
            UnitConverterParameter sharedParameter = new UnitConverterParameter
                                                     {
                                                         LinearUnit = linearUnit,
                                                         LinearUnitPrecision = linearUnitPrecision,
                                                         GroupId = this.UnitConverterParameterGroupId
                                                     };

            Alrinor.Sprout.Windows.Controls.UnitSettingRelay.Instance.Update(sharedParameter);
        }

        #endregion
    }
}
