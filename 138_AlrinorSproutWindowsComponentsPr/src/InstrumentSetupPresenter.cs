using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;
using PropertyChangedBase = Caliburn.Micro.PropertyChangedBase;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Presents the properties of <see cref="ITPSInstrumentSetup" />.
    /// </summary>
    internal sealed class InstrumentSetupPresenter : EntityPresenter<ITPSInstrumentSetup>
    {
        #region Fields

        private static readonly PointRole[] WritablePointRoles = { PointRole.Control, PointRole.Needed };

        private ComputeOrientationAzimuthFlyoutViewModel computeOrientationAzimuthFlyoutViewModel;
        private List<PropertyDefinition> imageProperties;
        private List<PropertyDefinition> ordinateProperties;
        private ITechnicalPoint selectedTechnicalPointSource;
        private SelectTechnicalPointFlyoutViewModel selectSourceFlyout;
        private SelectTechnicalPointFlyoutViewModel selectTargetFlyout;
        private TPSInstrumentSetupViewModel setupViewModel;
        private PropertyDefinition stationEastingProperty;
        private PropertyDefinition stationEllipsoidalHeightProperty;
        private PropertyDefinition stationGeoidSeparationProperty;
        private PropertyDefinition stationNorthingProperty;
        private PropertyDefinition targetEastingProperty;
        private PropertyDefinition targetEllipsoidalHeightProperty;
        private PropertyDefinition targetGeoidSeparationProperty;
        private PropertyDefinition targetNorthingProperty;

        #endregion

        #region "Construction and Cleanup"

        /// <summary>
        /// Instantiates a new instance of the <see cref="InstrumentSetupPresenter"/> class.
        /// </summary>
        /// <param name="propertyViewModel">Property view model</param>
        public InstrumentSetupPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Applies all modifications made to this presenter and creates/modifies an operation before.
        /// Will unlock the object before item if lock flag is true and lock it afterwards again.
        /// </summary>
        /// <param name="ignoreValidation">If true ignore validation results.</param>
        /// <param name="createOperationCallback">Callback, if waypoint was not created before.</param>
        /// <param name="modifyOperationCallback">Callback, if waypoint was already created before.</param>
        public override void Apply(bool ignoreValidation, Action<IOperation> createOperationCallback,
            Action<IOperation> modifyOperationCallback)
        {
            // Update delta value
            UpdateDeltas();

            // Update orientation values after delta values have been updated
            UpdateOrientation();

            // Deltas are refreshed before the orientation, and both run before the base class
            // builds the operation, so the committed setup carries values computed from the latest
            // edits.
            base.Apply(ignoreValidation, createOperationCallback, modifyOperationCallback);
        }

        /// <summary>
        /// Applies all modifications.
        /// </summary>
        /// <returns>The list of modifying operations that have been applied.</returns>

        public override ICollection<Operation> ApplyModifications()
        {
            // Update the instrument position.
            if (setupViewModel.TechnicalPoint.Position is PositionViewModel position && position.IsDirty)
                ((Shape)position).Dimension = position.DimensionFromCoordinates();

            // Update the delta values in case coordinates/Z values of measurements and technical points have changed.
            RefreshDeltas();
            // The style is synced from the selected color before the commit below, so a Custom
            // color creates or updates a SetupStyle and any other source drops it.
            UpdateStyle(setupViewModel);

            // In create mode the edited position is moved onto a new user-entered station point
            // with role NewStationPoint. The shown code never writes into the point picked in the
            // source flyout.
            if (IsCreateObjectMode)
            {
                var technicalPoint = new TechnicalPoint
                {
                    DateTime = DateTime.Now,
                    PointRole = PointRole.NewStationPoint
                };

                var stationTechnicalPoint = setupViewModel.TryBoxAdditional<ITechnicalPoint>(technicalPoint);
                stationTechnicalPoint.DataSource = setupViewModel.TryBoxAdditional<IDataSource>(DataSource.UserEntered);
                stationTechnicalPoint.Position = setupViewModel.TechnicalPoint.Position;
                stationTechnicalPoint.AbstractPoint = setupViewModel.TechnicalPoint.AbstractPoint;

                // The new station point is assigned only for the commit. Afterwards the point
                // picked in the flyout is restored; that field is null if no source point was
                // accepted.
                setupViewModel.TechnicalPoint = stationTechnicalPoint;
                setupViewModel.Commit();

                setupViewModel.TechnicalPoint = selectedTechnicalPointSource;
            }

            // Changes go through the view model commit and the base Apply, so no separate
            // operation list is returned.
            return null;
        }

        /// <summary>
        /// Gets a collection of property definition objects
        /// that configure the Property Grid.
        /// </summary>
        /// <returns>List of <see cref="PropertyDefinition"/>.</returns>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            var instrumentSetup = ViewModel;
            // The cast assumes that every presenter of this type wraps a
            // TPSInstrumentSetupViewModel; any other ITPSInstrumentSetup throws here.
            var viewModel = (TPSInstrumentSetupViewModel)instrumentSetup;

            PrepareViewModel(viewModel);

            var list = new List<PropertyDefinition>();

            // Create Enhanced Flyout Editor for the Station ID property if it is not read-only.
            if (viewModel.IsStationIdReadOnly == false && viewModel.IsStationSourceReadOnly)
            {
                // Only the station ID is editable here, so the plain technical point editor is
                // shown without a source picker.
                list.Add(GetPropertyDefinition(nameof(ITPSInstrumentSetup.TechnicalPoint)));
            }
            else if (viewModel.IsStationIdReadOnly && viewModel.IsStationSourceReadOnly == false)
            {
                selectSourceFlyout = new SelectTechnicalPointFlyoutViewModel();
                UpdateSourcePointFilter(instrumentSetup);

                list.Add(GetPropertyDefinition("TechnicalPointSource"));
                var flyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_SelectPositionSource };
                // The flyout is registered under the TechnicalPoint key, because
                // HandleAcceptedFlyout matches on that id, not on TechnicalPointSource. The flyout
                // is attached to list[0], the station entry just added.
                RegisterPropertyFlyout(nameof(ITPSInstrumentSetup.TechnicalPoint), flyout, selectSourceFlyout, list[0]);
            }
            else if (viewModel.IsStationIdReadOnly == false && viewModel.IsStationSourceReadOnly == false &&
                     viewModel.SetupApplicationMethod() != TPSSetupMethod.Manual)
            {
                selectSourceFlyout = new SelectTechnicalPointFlyoutViewModel();
                UpdateSourcePointFilter(instrumentSetup);

                // If both ID and source are editable, one combined editor is used. It is offered
                // only when the setup method is not Manual; otherwise the read-only branch below
                // applies.
                list.Add(GetPropertyDefinition("TechnicalPointCombined"));
                var flyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_SelectPositionSource };
                RegisterPropertyFlyout(nameof(ITPSInstrumentSetup.TechnicalPoint), flyout, selectSourceFlyout, list[0]);
            }
            else
            {
                list.Add(GetPropertyDefinition("TechnicalPointReadOnly"));
            }

            // Create a read-write property for position.
            list.AddRange(GetPropertyDefinitions("Position"));

            // The station height entry is found by its localized display name. Renaming that
            // resource stops the read-only flag from being applied.
            var hr = list.FirstOrDefault(pd => string.Equals(pd.DisplayName, Resources.PropertyDefinitionName_StationHeight));
            if (hr != null)
                hr.IsReadOnly = viewModel.IsStationHeightReadOnly;

            // Ordinate, ellipsoidal height and geoid separation entries exist only outside create
            // mode. Later code that touches these fields must tolerate them staying null.
            if (IsCreateObjectMode == false)
            {
                ordinateProperties = GetPropertyDefinitions("Ordinates");
                // The first two ordinate definitions are taken as easting and then northing.
                // UpdateCoordinateOrder relies on this when it reorders them.
                stationEastingProperty = ordinateProperties[0];
                stationNorthingProperty = ordinateProperties[1];
                stationGeoidSeparationProperty = GetPropertyDefinition("StationGeoidSeparation");
                stationEllipsoidalHeightProperty = GetPropertyDefinition("StationEllipsoidalHeight");

                // The isCreateObjectMode flag is always false here, because this block runs only
                // outside create mode.
                RefreshOrdinates(instrumentSetup, false);

                list.AddRange(ordinateProperties);
                list.Add(stationEllipsoidalHeightProperty);
                list.Add(stationGeoidSeparationProperty);
            }

            var deltaProperty = GetPropertyDefinition("DeltaOrdinates");
            list.Add(deltaProperty);

            if (viewModel.SetupApplication != null && viewModel.SetupApplication.SetupMethod == TPSSetupMethod.ResectionHorizontalVerticalOrientToObject)
            {
                var transformationFlyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_Transformation };
                var transformationViewModel = new OrientToObjectTransformationParamFlyoutViewModel(DocumentContext, viewModel.SetupApplication);
                // The transformation flyout is attached to the delta entry and is shown only for
                // the orient-to-object resection method.
                RegisterPropertyFlyout("OrientToObjectTransformation", transformationFlyout, transformationViewModel, deltaProperty);
            }

            if (instrumentSetup.SetupApplication != null)
            {
                // If the orientation cannot be computed from here, it is shown as a plain entry,
                // and not at all for Manual setups. Otherwise it gets the compute flyout.
                if (viewModel.IsOrientationReadOnly ||
                    viewModel.OrientationAzimuthSource == OrientationAzimuthSource.NotAvailable ||
                    viewModel.OrientationAzimuthSource == OrientationAzimuthSource.SetByCurrentWork)
                {
                    if (instrumentSetup.SetupApplication.SetupMethod != TPSSetupMethod.Manual)
                        list.Add(GetPropertyDefinition(nameof(TPSInstrumentSetupViewModel.OrientationAzimuth)));
                }
                else
                {
                    var computeOrientationAzimuthProperty =
                        GetPropertyDefinition(nameof(TPSInstrumentSetupViewModel.OrientationAzimuth));
                    var computeOrientationFlyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_ComputeOrientationAzimuth };

                    ITechnicalPoint selectedTechnicalPoint = null;
                    if (instrumentSetup.SetupApplication.SetupObservations.Count > 0)
                    {
                        // The first observation seeds the compute flyout: its chosen target source
                        // if set, otherwise the target point of its measurement.
                        selectedTechnicalPoint =
                            instrumentSetup.SetupApplication.SetupObservations[0].TargetSource ??
                            instrumentSetup.SetupApplication.SetupObservations[0].Measurement.TargetTechnicalPoint();
                    }
                    computeOrientationAzimuthFlyoutViewModel = new ComputeOrientationAzimuthFlyoutViewModel(DocumentContext, instrumentSetup.TechnicalPoint, selectedTechnicalPoint);
                    RegisterPropertyFlyout(nameof(TPSInstrumentSetupViewModel.OrientationAzimuth), computeOrientationFlyout, computeOrientationAzimuthFlyoutViewModel, computeOrientationAzimuthProperty);
                    list.Add(computeOrientationAzimuthProperty);
                }

                if (instrumentSetup.SetupApplication.SetupMethod != TPSSetupMethod.Unknown)
                {
                    list.Add(GetPropertyDefinition("ComputationMode"));
                }

                if (instrumentSetup.SetupApplication.SetupMethod == TPSSetupMethod.ResectionHorizontal ||
                    instrumentSetup.SetupApplication.SetupMethod == TPSSetupMethod.ResectionHorizontalVertical ||
                    instrumentSetup.SetupApplication.SetupMethod == TPSSetupMethod.TraverseClosed)
                {
                    if (instrumentSetup.OrientationAzimuthSource == OrientationAzimuthSource.FirstMeasurement)
                    {
                        // Create "Azimuth" and/or "Elevation" property if we are in Horizontal Resection Mode and auto azimuth compute is set.
                        list.Add(GetPropertyDefinition("OrientationAzimuthElevation"));
                    }
                }

                // Create "Horizontal Scale" property if we have set an applied horizontal scale (not 1.0)
                if (!MathPrecision.AlmostEqual(instrumentSetup.AppliedHorizontalDistanceScale, 1.0))
                {
                    list.Add(GetPropertyDefinition(nameof(TPSInstrumentSetupViewModel.AppliedHorizontalDistanceScale)));
                }
            }
            else
            {
                list.Add(GetPropertyDefinition(nameof(TPSInstrumentSetupViewModel.OrientationAzimuth)));
            }

            // The target flyout is created every time, even if it is never registered, because
            // UpdateTargetPointFilter and HandleAcceptedFlyout write to it.
            selectTargetFlyout = new SelectTechnicalPointFlyoutViewModel(p => ExtendedTechnicalPoint.HasLocalGridPosition(p, DocumentContext.Perspective));

            if (instrumentSetup.OrientationAzimuthSource == OrientationAzimuthSource.FirstMeasurement &&
                instrumentSetup.SetupApplication != null &&
                IsCreateObjectMode == false &&
                instrumentSetup.SetupApplication.SetupObservations.Any())
            {
                if (instrumentSetup.SetupApplication.SetupMethod == TPSSetupMethod.KnownBacksight ||
                    instrumentSetup.SetupApplication.SetupMethod == TPSSetupMethod.FromKnownTo)
                {
                    // Create target point selection flyout if Source of Orientation Azimuth is 'First Measurement'.
                    var properties = GetPropertyDefinitions(nameof(TPSInstrumentSetupViewModel.TechnicalPoint));
                    list.AddRange(properties);

                    var targetPropDefs = GetPropertyDefinitions("TechnicalPointTargetIdFirstObservation");
                    // Like the station ordinates, index 0 is easting and index 1 is northing for
                    // the coordinate-order swap.
                    targetEastingProperty = targetPropDefs[0];
                    targetNorthingProperty = targetPropDefs[1];

                    list.AddRange(targetPropDefs);

                    targetGeoidSeparationProperty = GetPropertyDefinition("TargetGeoidSeparationFirstObservation");
                    targetEllipsoidalHeightProperty = GetPropertyDefinition("TargetEllipsoidalHeightFirstObservation");

                    list.Add(targetEllipsoidalHeightProperty);
                    list.Add(targetGeoidSeparationProperty);

                    UpdateTargetPointFilter(instrumentSetup);

                    // Register Target Point Selection Flyout.
                    var flyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_SelectTargetPoint };
                    // This flyout is registered under OrientationExpectedAzimuth, the id that
                    // HandleAcceptedFlyout uses to set the first observation's TargetSource.
                    RegisterPropertyFlyout("OrientationExpectedAzimuth", flyout, selectTargetFlyout, properties[0]);

                    // Create Ordinates PropertyDefinitions for Target coordinates of first observation.
                    var targetOrdinateProperties1 = GetPropertyDefinitions("TargetOrdinatesFirstObservation");
                    foreach (var pd in targetOrdinateProperties1)
                    {
                        // The first observation's target ordinates are shown for reference only;
                        // the target is changed through the flyout.
                        pd.IsReadOnly = true;
                    }

                    list.AddRange(targetOrdinateProperties1);
                }
                else
                {
                    list.AddRange(GetPropertyDefinitions("OrientationExpectedAzimuth"));

                    var targetPropDefs = GetPropertyDefinitions("TechnicalPointTargetIdFirstObservation");
                    targetEastingProperty = targetPropDefs[0];
                    targetNorthingProperty = targetPropDefs[1];
                    list.AddRange(targetPropDefs);

                    targetGeoidSeparationProperty = GetPropertyDefinition("TargetGeoidSeparationFirstObservation");
                    targetEllipsoidalHeightProperty = GetPropertyDefinition("TargetEllipsoidalHeightFirstObservation");

                    list.Add(targetEllipsoidalHeightProperty);
                    list.Add(targetGeoidSeparationProperty);
                }
            }

            // Set the Target Height property read-only as configured by the view model.
            var targetHeightProperty = list.FirstOrDefault(pd => string.Equals(pd.DisplayName, Resources.PropertyDefinitionName_TargetHeight));
            if (targetHeightProperty != null)
            {
                targetHeightProperty.IsReadOnly = viewModel.IsTargetHeightReadOnly;
            }

            if (IsCreateObjectMode == false)
            {
                imageProperties = GetPropertyDefinitions("Images");
                // Image entries start hidden. RefreshImages loads their content in the background.
                PropertyViewModel.SetPropertyVisibility(imageProperties, false);
                list.AddRange(imageProperties);
            }

            // The wizard button is added only when a TPS processing license can be checked out.
            if (LicenseManager.Instance.TryCheckOut(Product.Features.Processing_TPS))
            {
#if OTHER_DOMAIN_VERSION
                RegisterCategoryButton(ApplicationCommand.Create(Commands.Commands.TPSInstrumentSetupOpen, false),
                    new TPSInstrumentSetupParameters(DocumentContext, new[] { ObjectProvider<TPSInstrumentSetup>.TryCreate(viewModel.BoxedObject) }),
                    2, null, Resources.Tooltip_OpenSetupWizard);
#endif
            }

            if (instrumentSetup.SetupApplication != null)
            {
                // Clear old validation results for observation target points
                var validationContext = viewModel.BoxingContext.ValidationContext;
                // Validation results for the observation target points are cleared, so earlier
                // errors do not linger on a grid that has just been rebuilt.
                foreach (ITPSSetupObservation observation in viewModel.SetupApplication.SetupObservations.Where(o => o?.TargetSource != null))
                {
                    validationContext.ClearValidationsOfRoot(
                        ((TechnicalPointViewModel)observation.TargetSource).CreateExtended<ExtendedTechnicalPoint>(
                            DocumentContext.Perspective));
                }
            }

            return list;
        }

        /// <summary>
        /// Handles the accepted flyout assigned to a property.
        /// </summary>
        /// <param name="flyoutId">Identifies the accepted flyout to handle.</param>
        /// <param name="viewModel">The view model bound to the accepted flyout.</param>
        public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
        {
            var setup = ViewModel;
            var instrumentSetupViewModel = setup as TPSInstrumentSetupViewModel;

            if (instrumentSetupViewModel != null)
            {
                if (string.Equals(flyoutId, nameof(ITPSInstrumentSetup.TechnicalPoint)))
                {
                    var tpSource = (SelectTechnicalPointFlyoutViewModel)viewModel;

                    if (tpSource.SelectedTechnicalPoint != null)
                    {
                        // The picked point is kept unboxed for create mode, which reinstates it
                        // after committing the new station point.
                        selectedTechnicalPointSource = tpSource.SelectedTechnicalPoint;
                        instrumentSetupViewModel.TechnicalPoint = instrumentSetupViewModel.TryBoxAdditional<ITechnicalPoint>(tpSource.SelectedTechnicalPoint);

                        if (instrumentSetupViewModel.SetupTechnicalPoint != null)
                        {
                            // Validation of the previous setup point is cleared so that it no
                            // longer reports errors after the station has changed.
                            instrumentSetupViewModel.BoxingContext.ValidationContext.ClearValidationsOfRoot(
                                ((TechnicalPointViewModel)instrumentSetupViewModel.SetupTechnicalPoint).CreateExtended<ExtendedTechnicalPoint>(DocumentContext.Perspective));
                        }

                        if (IsCreateObjectMode == false)
                        {
                            RefreshOrdinates(setup, false);
                            RefreshOrientation(setup);
                            RefreshImages();
                        }

                        // The target filter excludes the station point, so it must be rebuilt
                        // after the station changes.
                        UpdateTargetPointFilter(setup);
                    }

                    // This is raised even when nothing was selected, so the editor shows the
                    // current value again.
                    instrumentSetupViewModel.NotifyOfPropertyChange(nameof(TPSInstrumentSetupViewModel.TechnicalPoint));
                }
                else if (string.Equals(flyoutId, "OrientationExpectedAzimuth"))
                {
                    var tp = (SelectTechnicalPointFlyoutViewModel)viewModel;

                    if (tp.SelectedTechnicalPoint != null)
                    {
                        // Only the first observation gets the picked target; with no observation
                        // the flyout has no effect and the final delta refresh is skipped.
                        var observation = setup.SetupApplication.SetupObservations.FirstOrDefault();
                        if (observation == null)
                            return;

                        // The filter is updated before the measurement check, so it is refreshed
                        // even for an observation without a measurement.
                        UpdateTargetPointFilter(setup);

                        if (observation.Measurement == null)
                            return;

                        observation.TargetSource = instrumentSetupViewModel.TryBoxAdditional<ITechnicalPoint>(tp.SelectedTechnicalPoint);
                        RefreshOrientation(setup);
                    }
                }
                else if (string.Equals(flyoutId, nameof(TPSInstrumentSetupViewModel.OrientationAzimuth)))
                {
                    // Update the orientation azimuth.
                    var computeViewModel = (ComputeOrientationAzimuthFlyoutViewModel)viewModel;
                    instrumentSetupViewModel.Orientation = computeViewModel.GridBearing;
                }
            }

            // Every accepted flyout changes the station, target or orientation, so the deltas are
            // recomputed afterwards.
            RefreshDeltas();
        }

        /// <summary>
        /// Determines whether at least one property that is managed by this presenter was modified.
        /// </summary>
        /// <returns>Returns true if a property is modified by this presenter.</returns>
        public override bool IsModified()
        {
            var viewModel = ViewModel as TPSInstrumentSetupViewModel;
            if (viewModel != null)
                viewModel.Refresh();

            // The result reflects only the style; the other property edits are tracked elsewhere.
            // A null view model throws inside IsStyleModified.
            return IsStyleModified(viewModel);
        }

        /// <summary>
        /// Performs presenter specific actions after the presenter has been paired with its view.
        /// </summary>
        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            // This field is the one that ApplyModifications, RefreshDeltas and the Update helpers
            // read. It is null until the presenter is attached, which is why the Update helpers
            // check for null.
            setupViewModel = (TPSInstrumentSetupViewModel)ViewModel;

            if (IsCreateObjectMode == false)
            {
                RefreshImages();
            }

            RefreshCoordinateProperties(ActiveProject.ProjectSettings.Current);
            UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);
        }

        /// <summary>
        /// Performs presenter specific actions after the presenter has been configured to use a project settings instance.
        /// </summary>
        protected override void OnProjectSettingsChanged()
        {
            // The settings are read before the base call, so the refresh below uses the instance
            // current at this point.
            var settings = ActiveProject.ProjectSettings.Current;

            base.OnProjectSettingsChanged();

            RefreshCoordinateProperties(settings);
            UpdateCoordinateOrder(settings);
        }

        /// <summary>
        /// Called when a <see cref="PropertyDefinition"/> has lost focus.
        /// </summary>
        /// <param name="currentProperty">The lose focus property.</param>
        protected override void OnDefinitionLostFocus(PropertyDefinition currentProperty)
        {
            // Deltas first, then orientation, in the same order as Apply.
            UpdateDeltas();
            UpdateOrientation();
        }

        #endregion Methods

        #region helpers

        /// <summary>
        /// Any non-Custom source on an existing style counts as modified, because UpdateStyle then
        /// removes the style. Without a style, only Custom counts, because a style will be created.
        /// </summary>
        private bool IsStyleModified(TPSInstrumentSetupViewModel viewModel)
        {
            ISetupStyle setupStyle = viewModel.SetupStyle;
            var colorValueSource = viewModel.ColorValueSource as SelectorValueSource?;

            if (setupStyle == null)
                return Equals(colorValueSource, SelectorValueSource.Custom);

            if (Equals(colorValueSource, SelectorValueSource.Custom))
                return setupStyle.StrokeColor != viewModel.SelectedColor;

            return true;
        }

        /// <summary>
        /// Preparation of the view model: sets the ByLayer color and initializes
        /// the selected color and its value source from the setup style.
        /// </summary>
        /// <param name="entity">The instrument setup to prepare.</param>
        private void PrepareViewModel(ITPSInstrumentSetup entity)
        {
            var observationLayer = ((PredefinedLayers)ActiveProject.PredefinedLayers).TPSObservation;

            if (entity is SetupEntityViewModel viewModel)
            {
                // ByLayer is the stroke color of the predefined TPS observation layer.
                viewModel.ByLayerColor = observationLayer.Style.StrokeColor;

                if (viewModel.SetupStyle == null)
                {
                    viewModel.SelectedColor = viewModel.ByLayerColor;
                    viewModel.ColorValueSource = SelectorValueSource.ByLayer;
                }
                else
                {
                    viewModel.SelectedColor = viewModel.SetupStyle.StrokeColor;
                    viewModel.ColorValueSource = SelectorValueSource.Custom;
                }
            }
        }

        /// <summary>
        /// Refreshes the coordinate properties of the property viewer.
        /// </summary>
        private void RefreshCoordinateProperties(IProjectSettings settings)
        {
            // Ellipsoidal height and geoid separation are visible only in geocentric display. The
            // target entries exist only for a first-measurement setup that has observations.
            if (settings.CoordinateSystemSettings.CoordinateDisplay == CoordinateDisplay.Geocentric)
            {
                // In create mode these definitions were never created, so there is nothing to
                // toggle.
                if (IsCreateObjectMode)
                    return;

                if (ViewModel.OrientationAzimuthSource == OrientationAzimuthSource.FirstMeasurement &&
                    ViewModel.SetupApplication != null &&
                    ViewModel.SetupApplication.SetupObservations.Any())
                {
                    PropertyViewModel.SetPropertyVisibility(this, targetGeoidSeparationProperty, true);
                    PropertyViewModel.SetPropertyVisibility(this, targetEllipsoidalHeightProperty, true);
                }

                PropertyViewModel.SetPropertyVisibility(this, stationGeoidSeparationProperty, true);
                PropertyViewModel.SetPropertyVisibility(this, stationEllipsoidalHeightProperty, true);

                return;
            }

            if (IsCreateObjectMode)
                return;

            if (ViewModel.SetupApplication != null && ViewModel.SetupApplication.SetupObservations.Any())
            {
                PropertyViewModel.SetPropertyVisibility(this, targetGeoidSeparationProperty, false);
                PropertyViewModel.SetPropertyVisibility(this, targetEllipsoidalHeightProperty, false);
            }

            PropertyViewModel.SetPropertyVisibility(this, stationGeoidSeparationProperty, false);
            PropertyViewModel.SetPropertyVisibility(this, stationEllipsoidalHeightProperty, false);
        }

        /// <summary>
        /// Refreshes the delta values.
        /// </summary>
        private void RefreshDeltas()
        {
            var application = setupViewModel.SetupApplication as TPSSetupApplicationViewModel;
            if (application == null || application.SetupObservations.Count == 0)
                return;

            // Deltas apply only to FromKnownTo setups oriented by the first measurement. In other
            // cases the existing values are left unchanged.
            if (application.SetupMethod != TPSSetupMethod.FromKnownTo ||
                setupViewModel.OrientationAzimuthSource != OrientationAzimuthSource.FirstMeasurement)
                return;

            var observation = application.CurrentObservation;
            if (observation?.Measurement == null)
                return;

            ITechnicalPoint targetTP = observation.TargetSourceTechnicalPoint();
            ITechnicalPoint stationTP = setupViewModel.TechnicalPoint;

            IPosition stationPosition = stationTP != null ? new ExtendedPosition(stationTP, DocumentContext.Perspective).LocalGridPosition : null;
            IPosition reference = targetTP != null ? new ExtendedPosition(targetTP, DocumentContext.Perspective).LocalGridPosition : null;

            if (stationPosition == null || reference == null)
            {
                // NaN marks a delta that cannot be computed, instead of a zero that would look
                // like a perfect match.
                observation.DeltaHorizontalDistance = double.NaN;
                observation.DeltaHeight = double.NaN;
                return;
            }

            if (stationPosition.HasXY() && reference.HasXY())
            {
                // Calculate horizontal distance from station position to reference
                double dist = Numerics.ComputeHorizontalDistance(stationPosition, reference);

                // Subtract calculated horizontal distance from measurement's horizontal distance
                observation.DeltaHorizontalDistance = observation.Measurement.HorizontalDistance - dist;
            }
            else
            {
                observation.DeltaHorizontalDistance = double.NaN;
            }

            // A height delta needs orthometric heights on both ends, so mixed height kinds are
            // never compared.
            if (stationPosition.HasZ() && stationPosition.IsHeightOrthometric() &&
                reference.HasZ() && reference.IsHeightOrthometric())
            {
                double instrumentHeight = setupViewModel.InstrumentHeight;
                double targetHeight = ((ISetup)observation.Measurement.Target).ReflectorHeight();
                // The measured height rise is VD + HI − HR. For example, 1.200 + 1.500 − 1.700
                // gives 1.000 m; with Z values of 51.000 and 50.000 the delta is 0.
                double measuredHeightDifference = observation.Measurement.VerticalDistance + instrumentHeight - targetHeight;
                double heightDifference = reference.GetZ() - stationPosition.GetZ();
                observation.DeltaHeight = measuredHeightDifference - heightDifference;
            }
            else
            {
                observation.DeltaHeight = double.NaN;
            }
        }

        /// <summary>
        /// Refreshes the image properties.
        /// </summary>
        private void RefreshImages()
        {
            // Provide images for presenting.
            Task.Factory.StartNew(() => LoadImages((TechnicalPointViewModel)setupViewModel.TechnicalPoint)).ContinueWithErrorLogging();
        }

        /// <summary>
        /// Refreshes the ordinate properties.
        /// </summary>
        private void RefreshOrdinates(ITPSInstrumentSetup setup, bool isCreateObjectMode)
        {
            // Creation mode. All station technical point ordinates are writable.
            if (isCreateObjectMode)
            {
                foreach (var pd in ordinateProperties)
                {
                    pd.IsReadOnly = false;
                }
                return;
            }

            var viewModel = (TPSInstrumentSetupViewModel)setup;

            // if the user can overwrite the station and the attached technical point is write-able then ordinates are rw.
            if (viewModel?.TechnicalPoint != null &&
                viewModel.IsPositionReadOnly == false &&
                viewModel.SetupApplicationMethod() != TPSSetupMethod.Manual &&
                System.Linq.Enumerable.Contains(WritablePointRoles, viewModel.TechnicalPoint.PointRole))
            {
                foreach (var pd in ordinateProperties)
                {
                    pd.IsReadOnly = false;
                }
                return;
            }

            foreach (var pd in ordinateProperties)
            {
                pd.IsReadOnly = true;
            }
        }

        /// <summary>
        /// Refreshes the orientation values.
        /// </summary>
        private void RefreshOrientation(ITPSInstrumentSetup setupEntity)
        {
            var setup = setupEntity as TPSInstrumentSetupViewModel;
            var viewModel = setup?.SetupApplication as TPSSetupApplicationViewModel;

            if (viewModel == null || viewModel.SetupObservations.Count == 0)
                return;

            if (viewModel.SetupMethod != TPSSetupMethod.FromKnownTo ||
                setup.OrientationAzimuthSource != OrientationAzimuthSource.FirstMeasurement)
                return;

            // As in RefreshDeltas, only FromKnownTo with a first-measurement source is handled,
            // and the first observation is the reference.
            ITPSSetupObservation refMeasurement = setupEntity.SetupApplication.SetupObservations[0];
            if (refMeasurement.Measurement == null)
                return;

            ITechnicalPoint sTP = setupEntity.TechnicalPoint;
            ITechnicalPoint tTP = setupEntity.SetupApplication.SetupObservations[0].TargetSource;
            if (sTP == null || tTP == null)
                return;

            IPosition stationPosition = new ExtendedPosition(sTP, DocumentContext.Perspective).LocalGridPosition;
            IPosition targetPosition = new ExtendedPosition(tTP, DocumentContext.Perspective).LocalGridPosition;

            if (stationPosition == null || targetPosition == null)
            {
                // Without grid positions the orientation is marked Unknown with NaN, so no stale
                // azimuth remains.
                setup.Update(OrientationAzimuthSource.Unknown, double.NaN);
            }
            else
            {
                double distance, azimuth, zenith;
                Numerics.ComputeAzimuthDistanceZenith(stationPosition, targetPosition, out distance, out azimuth, out zenith);

                if (!double.IsNaN(refMeasurement.Measurement.HorizontalAngle))
                {
                    // Update setup, set calculated values
                    setup.Update(OrientationAzimuthSource.FirstMeasurement, Angle.Subtract(azimuth, refMeasurement.Measurement.HorizontalAngle));
                }
                else
                {
                    // Without a horizontal angle, the raw station-to-target azimuth is used and
                    // the source is left unchanged.
                    setup.OrientationAzimuth = azimuth;
                }
            }

            ((PropertyChangedBase)setup).Refresh();
        }

        /// <summary>
        /// Updates the order of the coordinate properties.
        /// </summary>
        private void UpdateCoordinateOrder(ProjectSettings settings)
        {
            if (settings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.EastingNorthing)
            {
                EnsurePropertyOrder(stationEastingProperty, stationNorthingProperty);
                // The target definitions may be null when no first-observation target entries were
                // built.
                EnsurePropertyOrder(targetEastingProperty, targetNorthingProperty);
            }
            else
            {
                EnsurePropertyOrder(stationNorthingProperty, stationEastingProperty);
                EnsurePropertyOrder(targetNorthingProperty, targetEastingProperty);
            }
        }

        /// <summary>
        /// Updates the delta values.
        /// </summary>
        private void UpdateDeltas()
        {
            if (setupViewModel == null)
            {
                return;
            }

            // Recomputation happens only after real edits, so values loaded from the model are not
            // rewritten.
            if (setupViewModel.IsDirty)
            {
                RefreshDeltas();
            }
        }

        /// <summary>
        /// Updates the orientation values.
        /// </summary>
        private void UpdateOrientation()
        {
            if (setupViewModel == null)
            {
                return;
            }

            if (setupViewModel.IsDirty)
            {
                RefreshOrientation(setupViewModel);
            }
        }

        /// <summary>
        /// Updates the filter of the station source point selection.
        /// </summary>
        private void UpdateSourcePointFilter(ITPSInstrumentSetup setup)
        {
            if (this.selectSourceFlyout == null)
                return;

            if (setup.SetupApplication == null)
                return;

            var position = SetupExtensions.Position(setup);
            // A station that already has XYZ needs only 2D source points; otherwise the method's
            // minimum source dimension applies.
            var minimumDimension = position != null && position.HasXYZ()
                ? DimensionKind.TwoD
                : TPSSetupApplicationMetadata.GetMinimumSourceDimension(setup.SetupApplication.SetupMethod);
            var dimensionFilter = SelectTechnicalPointFlyoutViewModel.CreateMinimumDimensionFilter(minimumDimension);

            // A transient setup has no cache entry, so the filter is left unset.
            if (((IMetadataProvider)setup).IsTransient())
                return;

            var measurements = ActiveProject.QueryCache.SetupToMeasurement[setup].OfType<ITPSMeasurement>().ToList();

            if (dimensionFilter != null)
            {
                // Source candidates exclude points already targeted by this setup's measurements
                // and need both a local grid position and an orthometric height.
                selectSourceFlyout.TechnicalPointFilter = p => dimensionFilter(p) &&
                                                               !measurements.Any(m => m.Target != null && m.TargetTechnicalPoint().IsIdentical(p)) &&
                                                               ExtendedTechnicalPoint.HasLocalGridPosition(p, DocumentContext.Perspective) &&
                                                               ExtendedTechnicalPoint.HasOrthometricHeight(p, DocumentContext.Perspective);
            }
            else
            {
                selectSourceFlyout.TechnicalPointFilter = p => !measurements.Any(m => m.Target != null && m.TargetTechnicalPoint().IsIdentical(p)) &&
                                                               ExtendedTechnicalPoint.HasLocalGridPosition(p, DocumentContext.Perspective) &&
                                                               ExtendedTechnicalPoint.HasOrthometricHeight(p, DocumentContext.Perspective);
            }
        }

        /// <summary>
        /// Updates the setup style according to the selected color and its value source.
        /// </summary>
        private void UpdateStyle(SetupEntityViewModel viewModel)
        {
            if (viewModel != null)
            {
                ISetupStyle style = viewModel.SetupStyle;
                var colorValueSource = viewModel.ColorValueSource as SelectorValueSource?;

                if (style == null && Equals(colorValueSource, SelectorValueSource.Custom))
                {
                    style = new SetupStyle { StrokeColor = setupViewModel.SelectedColor };
                    // A Custom color without a style creates one, so the check below passes and
                    // the color is written.
                    viewModel.SetupStyle = viewModel.TryBoxAdditional<ISetupStyle>(style);
                }

                if (style == null)
                    return;

                if (Equals(colorValueSource, SelectorValueSource.Custom))
                {
                    viewModel.SetupStyle.StrokeColor = viewModel.SelectedColor;
                }
                else
                {
                    // Switching away from Custom removes the style, so the color falls back to
                    // ByLayer.
                    viewModel.SetupStyle = null;
                }
            }
        }

        private void UpdateTargetPointFilter(ITPSInstrumentSetup setup)
        {
            if (setup.SetupApplication == null)
                return;

            // Create the filter dimension that represents the minimum dimension that the set instrument setup method requires.
            var filterDimension = SelectTechnicalPointFlyoutViewModel.CreateMinimumDimensionFilter(
                TPSSetupApplicationMetadata.GetMinimumTargetDimension(setup.SetupApplication.SetupMethod));

            var viewModel = setup.SetupApplication as TPSSetupApplicationViewModel;
            if (viewModel == null)
            {
                // Without an application view model the filter is cleared, so every point is
                // offered.
                selectTargetFlyout.ClearFilter();
                return;
            }

            // Retrieve the current observation's target technical point.
            var targetTechnicalPoint = viewModel.CurrentObservation.TargetTechnicalPoint();

            Func<ITechnicalPoint, bool> excludeMeasurementPoints = null;

            if (targetTechnicalPoint != null && setup.TechnicalPoint != null)
            {
                string targetTechnicalPointId = EntityViewModel.GetId(targetTechnicalPoint);
                string setupTechnicalPointId = EntityViewModel.GetId(setup.TechnicalPoint);

                // Define the filter by which certain measurement points are excluded from the list.
                excludeMeasurementPoints = pointId =>
                    !pointId.IsIdentical(targetTechnicalPointId) &&
                    !pointId.IsIdentical(setupTechnicalPointId);
            }

            // Define the filter by which the proper technical points are picked for observation targets.
            Func<ITechnicalPoint, bool> filter;
            if (excludeMeasurementPoints != null)
                filter = p => (filterDimension == null || filterDimension(p)) && excludeMeasurementPoints(p);
            else
                filter = filterDimension;

            if (filter != null)
            {
                selectTargetFlyout.TechnicalPointFilter = p => filter(p) &&
                                                               ExtendedTechnicalPoint.HasLocalGridPosition(p, DocumentContext.Perspective);
            }
            else
            {
                selectTargetFlyout.TechnicalPointFilter = p => ExtendedTechnicalPoint.HasLocalGridPosition(p, DocumentContext.Perspective);
            }
        }

        #endregion helpers
    }
}
