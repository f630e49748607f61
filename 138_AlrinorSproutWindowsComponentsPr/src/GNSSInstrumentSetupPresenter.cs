/*
 * Drives the property grid for a GNSS instrument setup. GetPropertyDefinitions builds the grid
 * rows and the two flyouts (source point, antenna height), adds the two position-conversion
 * buttons, and fills the fields that later steps read: the cached technical point view model, the
 * coordinate property groups, the easting and northing rows, and the source flyout.
 * OnPresenterAttached then prepares colours and antennas, loads images and subscribes to model
 * change messages; OnPresenterDetached unsubscribes. HandleAcceptedFlyout writes flyout results
 * back and, outside create mode, reruns that preparation for a new source point.
 * ApplyModifications and IsModified keep the setup's own style in line with the colour source
 * chosen in the grid.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Windows.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Windows.Components.Flyouts;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
    using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Workspace.Project;
    using Telerik.Windows.Controls.Data.PropertyGrid;
    using System.Threading.Tasks;
    using Alrinor.Sprout.Model.Windows;
    using static Alrinor.Sprout.Dom.Windows.CoordinateDisplayManager;
    using Alrinor.Sprout.Operations;
    using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;

    internal sealed class GNSSInstrumentSetupPresenter : EntityPresenter<IGNSSInstrumentSetup>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Only technical points with one of these two roles get per-position read-only flags in
        /// SetOrdinateReadOnlyFlags. A point with any other role, or no point at all, makes every
        /// coordinate row read-only.
        /// </summary>
        internal static readonly PointRole[] WritablePointRoles = new PointRole[2] { PointRole.AntennaPhaseCenter, PointRole.Pillar };
        /// <summary>
        /// Resolved once in the constructor. It is subscribed on attach and unsubscribed on detach,
        /// so Handle only receives ModelChangedEventArgs while the presenter is attached.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// Rebuilt on every GetPropertyDefinitions call. Visibility refreshes, read-only flags and
        /// both conversion commands read it.
        /// </summary>
        private CoordinatePropertyDefinitions coordinateProperties;
        /// <summary>
        /// Kept apart from the local grid list so that UpdateCoordinateOrder can swap easting and
        /// northing to match the project settings.
        /// </summary>
        private PropertyDefinition eastingProperty;
        private GNSSInstrumentSetupEntityViewModel gnssInstrumentSetupEntityViewModel;
        private List<PropertyDefinition> imageProperties;
        private PropertyDefinition northingProperty;
        /// <summary>
        /// Stays null until GetPropertyDefinitions runs. Until then, UpdateSourcePointFilter
        /// returns without setting a filter.
        /// </summary>
        private SelectTechnicalPointFlyoutViewModel selectSourceFlyout;
        private GNSSAntennaHeightFlyoutViewModel antennaHeightFlyout;
        /// <summary>
        /// Cached as the concrete view model because the conversion and validation code needs its
        /// CoordinateDisplayManager, Extended and BoxingContext. It is replaced when a new source
        /// point is accepted.
        /// </summary>
        private TechnicalPointViewModel technicalPointViewModel;

        public GNSSInstrumentSetupPresenter(ProjectPropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }

        /// <summary>
        /// Writes the chosen colour source into SetupStyle. ByEntity with no style creates a boxed
        /// style holding the selected colour. ByEntity with a style updates its stroke colour. Any
        /// other source removes the style. With no style and no ByEntity source, nothing changes.
        /// IsModified reports true in exactly the cases where this method changes something.
        /// </summary>
        public override ICollection<Operation> ApplyModifications()
        {
            var setupStyle = this.gnssInstrumentSetupEntityViewModel.SetupStyle;
            // A ColorValueSource that is not a SelectorValueSource falls back to the enum's
            // default value instead of failing.
            var visualEditStyleMode = this.gnssInstrumentSetupEntityViewModel.ColorValueSource as SelectorValueSource? ?? default(SelectorValueSource);
            if (setupStyle == null && visualEditStyleMode == SelectorValueSource.ByEntity)
            {
                setupStyle = new SetupStyle { StrokeColor = this.gnssInstrumentSetupEntityViewModel.SelectedColor };
                var boxStyle = this.gnssInstrumentSetupEntityViewModel.TryBoxAdditional<ISetupStyle>(setupStyle);
                this.gnssInstrumentSetupEntityViewModel.SetupStyle = boxStyle;
            }

            // This branch also runs right after a style is created above, because the local
            // variable then holds the new style.
            if (setupStyle != null)
            {
                if (visualEditStyleMode == SelectorValueSource.ByEntity)
                {
                    this.gnssInstrumentSetupEntityViewModel.SetupStyle.StrokeColor = this.gnssInstrumentSetupEntityViewModel.SelectedColor;
                }
                else
                {
                    // Dropping the style is what later makes PrepareViewModel show the ByLayer
                    // source with the layer colour.
                    this.gnssInstrumentSetupEntityViewModel.SetupStyle = null;
                }
            }

            // No operations are returned. All changes are written straight to the view model.
            return null;
        }

        public override void FilterProperties()
        {
            base.FilterProperties();
            // Coordinate visibility for the cached point is reapplied on top of the base
            // filtering.
            this.RefreshOrdinateVisibility(this.technicalPointViewModel, this.coordinateProperties);
        }

        /// <summary>
        /// Builds the rows in this order: Name, common setup rows, the survey height group when it
        /// applies, all coordinate groups, then images (not in create mode). Along the way it
        /// creates the flyouts and category buttons and sets the shared fields.
        /// </summary>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            var setup = this.ViewModel;
            var propertyDefinitions = new List<PropertyDefinition>
            {
                this.GetPropertyDefinition("Name")
            };

            // set up source position
            this.selectSourceFlyout = new SelectTechnicalPointFlyoutViewModel();
            var flyout = new EnhancedFlyout
            {
                Title = Resources.FlyoutTitle_SelectPositionSource
            };

            // The select-source flyout is attached to the Name row, the first entry in the list.
            this.RegisterPropertyFlyout("SelectSource", flyout, this.selectSourceFlyout, propertyDefinitions[0]);

            propertyDefinitions.AddRange(this.GetPropertyDefinitions("SetupCommon"));
            // The height group is added only when the antenna height is a number or the interval
            // has a track. With height NaN and a track, the group is added and the antenna height
            // row is removed. With height 1.5 and no track, the antenna IGS name row is removed.
            if (!double.IsNaN(setup.AntennaHeight) || (setup.Interval?.Track) != null)
            {
                propertyDefinitions.AddRange(this.GetPropertyDefinitions("SirveyHeight"));
                if ((setup.Interval?.Track) == null)
                {
                    // Rows are found by their localized display name. If no row matches, nothing
                    // is removed.
                    var track = propertyDefinitions.FirstOrDefault(p => p.DisplayName.Equals(Resources.PropertyDefinitionName_GnssTrack_Antenna_IgsName));
                    if (track != null)
                    {
                        propertyDefinitions.Remove(track);
                    }
                }

                if (double.IsNaN(setup.AntennaHeight))
                {
                    var antennaHeightProperty = propertyDefinitions.FirstOrDefault(p => p.DisplayName.Equals(Resources.PropertyDefinitionName_GnssTrack_Antenna_Height));
                    if (antennaHeightProperty != null)
                    {
                        propertyDefinitions.Remove(antennaHeightProperty);
                    }
                }
            }

            // A fresh set of coordinate definitions replaces any from an earlier call. The
            // conversion buttons and the visibility code then work on these new instances.
            this.coordinateProperties = new CoordinatePropertyDefinitions();
            this.coordinateProperties.LocalGridGeoidSeparationProperty = this.GetPropertyDefinition("LocalGridGeoidSeparation");
            this.coordinateProperties.LocalGridEllipsoidalHeightProperty = this.GetPropertyDefinition("LocalGridEllipsoidalHeight");

            this.eastingProperty = this.GetPropertyDefinition("LocalGridEasting");
            this.northingProperty = this.GetPropertyDefinition("LocalGridNorthing");
            var localGridUProperty = this.GetPropertyDefinition("LocalGridUndulation");
            // Easting and northing here are the same instances stored in the fields, so reordering
            // them affects this list.
            this.coordinateProperties.LocalGridProperties = new List<PropertyDefinition>()
            {
                this.eastingProperty,
                this.northingProperty,
                localGridUProperty
            };

            this.coordinateProperties.LocalPositionSelector = this.GetPropertyDefinition("LocalPositionSelector");
            this.coordinateProperties.LocalGeodeticProperties = this.GetPropertyDefinitions("LocalGeodetic");
            this.coordinateProperties.LocalCartesianProperties = this.GetPropertyDefinitions("LocalCartesian");

            this.coordinateProperties.WGS84PositionSelector = this.GetPropertyDefinition("WGS84PositionSelector");
            this.coordinateProperties.WGS84GeodeticProperties = this.GetPropertyDefinitions("WGS84Geodetic");
            this.coordinateProperties.WGS84CartesianProperties = this.GetPropertyDefinitions("WGS84Cartesian");

            // Read-only flags depend on the current technical point and its role, so the groups
            // must be filled before this call.
            this.SetOrdinateReadOnlyFlags();

            propertyDefinitions.AddRange(this.coordinateProperties.AllOrderedProperties);

            // Image rows are added hidden. RefreshImages loads their content in the background
            // once the presenter is attached or a new source is picked.
            if (!this.IsCreateObjectMode)
            {
                this.imageProperties = this.GetPropertyDefinitions("Images");
                this.PropertyViewModel.SetPropertyVisibility(this.imageProperties, false);
                propertyDefinitions.AddRange(this.imageProperties);
            }

            // Each button's enabled state comes from its Can... delegate, which compares the
            // point's current position system with the active display kind.
            this.RegisterCategoryButton(new DelegateCommand(this.ConvertToSelectedLocalPosition, this.CanConvertToSelectedLocalPosition), null, 2, null, Resources.TechnicalPointPresenter_ConvertToSelectedLocalPosition_Tooltip);
            this.RegisterCategoryButton(new DelegateCommand(this.ConvertToSelectedWgs84Position, this.CanConvertToSelectedWgs84Position), null, 3, null, Resources.TechnicalPointPresenter_ConvertToSelectedWgs84Position_Tooltip);

            // register flyouts
            this.technicalPointViewModel = (TechnicalPointViewModel)setup.TechnicalPoint;
            // The cached point and the new coordinate groups are passed together, so tracking
            // always uses the definitions built in this call.
            this.TrackCoordinateDisplayChanges(this.technicalPointViewModel, this.coordinateProperties);

            var antennaReadingflyout = new EnhancedFlyout
            {
                Title = Resources.FlyoutTitle_AntennaHeight
            };

            // The antenna height flyout starts with the setup's current carrier offset and height
            // reading. HandleAcceptedFlyout copies both values back.
            this.antennaHeightFlyout = new GNSSAntennaHeightFlyoutViewModel(this.DocumentContext) { IsStaticInterval = true };

            // Matched by display name. The result is null when the grid has no row with that name.
            var propertyDefinition = propertyDefinitions.Find(p => string.Equals(p.DisplayName, Resources.PropertyDefinitionName_AntennaHeight));
            this.antennaHeightFlyout.CarrierOffset = setup.AntennaCarrierOffset;
            this.antennaHeightFlyout.HeightReading = setup.AntennaHeight;

            this.RegisterPropertyFlyout("AntennaHeightReading", antennaReadingflyout, this.antennaHeightFlyout, propertyDefinition);

            return propertyDefinitions;
        }

        /// <summary>
        /// Dispatches on the flyout ids registered in GetPropertyDefinitions. Ids that match
        /// neither are ignored.
        /// </summary>
        public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
        {
            var entity = this.ViewModel;
            var sproutDomainViewModel = entity as ISproutDomainViewModel;

            if (entity == null)
            {
                return;
            }

            if (flyoutId == "SelectSource")
            {
                var selectPositionsFlyoutViewModel = (SelectTechnicalPointFlyoutViewModel)viewModel;
                var point = selectPositionsFlyoutViewModel.SelectedTechnicalPoint;
                // The point is applied only when the entity can box it as a domain view model. A
                // null selection leaves the current source unchanged.
                if (point != null && sproutDomainViewModel != null)
                {
                    entity.TechnicalPoint = sproutDomainViewModel.TryBoxAdditional<ITechnicalPoint>(point);

                    // In create mode only the reference is stored. Otherwise the same preparation
                    // as on attach runs for the new point: recache, colours and antennas,
                    // visibility, images, read-only flags, then display tracking.
                    if (!this.IsCreateObjectMode)
                    {
                        this.technicalPointViewModel = (TechnicalPointViewModel)entity.TechnicalPoint;
                        this.PrepareViewModel(entity);
                        this.RefreshOrdinateVisibility(this.technicalPointViewModel, this.coordinateProperties);
                        this.RefreshImages();
                        this.SetOrdinateReadOnlyFlags();
                        this.TrackCoordinateDisplayChanges(this.technicalPointViewModel, this.coordinateProperties);
                    }
                }
            }
            else if (flyoutId == "AntennaHeightReading")
            {
                // Both values come from the flyout as they are, so a NaN height reading is stored
                // as NaN.
                var configuration = (GNSSAntennaHeightFlyoutViewModel)viewModel;
                entity.AntennaHeight = configuration.HeightReading;
                entity.AntennaCarrierOffset = configuration.CarrierOffset;

                if (entity is GNSSInstrumentSetupEntityViewModel viewModelBase)
                {
                    // Refresh republishes the setup view model's properties so the grid shows the
                    // new height and offset.
                    viewModelBase.Refresh();
                }
            }
        }

        /// <summary>
        /// Refreshes the setup view model first, then lets the style comparison alone decide
        /// whether there are changes.
        /// </summary>
        public override bool IsModified()
        {
            var gnssInstrumentSetup = this.ViewModel as GNSSInstrumentSetupEntityViewModel;
            if (gnssInstrumentSetup != null)
            {
                gnssInstrumentSetup.Refresh();
            }

            return this.IsStyleModified(gnssInstrumentSetup);
        }

        /// <summary>
        /// Runs for every ModelChangedEventArgs while attached. The antenna list is rebuilt on the
        /// UI thread when any GNSSAntenna changes, or when a modified track is identical to this
        /// setup's interval track. Because of the else-if, at most one refresh is queued per
        /// message.
        /// </summary>
        public void Handle(ModelChangedEventArgs message)
        {
            if (this.ViewModel == null)
            {
                return;
            }

            if (message.AnyChangesOfType<GNSSAntenna>())
            {
                Execute.BeginOnUIThread(this.UpdateAvailableAntennas);
            }
            else if (message.ModifiedEntitiesOfType<GNSSTrack>().Any(t => t.IsIdentical(this.ViewModel?.Interval?.Track)))
            {
                Execute.BeginOnUIThread(this.UpdateAvailableAntennas);
            }
        }

        /// <summary>
        /// The order matters here. PrepareViewModel receives the entity directly, but RefreshImages
        /// reads the setup view model field, so that field must be set first. The source filter and
        /// visibility use state set up by GetPropertyDefinitions.
        /// </summary>
        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();
            this.PrepareViewModel(this.ViewModel);

            this.gnssInstrumentSetupEntityViewModel = (GNSSInstrumentSetupEntityViewModel)this.ViewModel;

            if (!this.IsCreateObjectMode)
            {
                this.RefreshImages();
            }

            this.eventAggregator.Subscribe(this);
            this.UpdateSourcePointFilter(this.gnssInstrumentSetupEntityViewModel);

            this.UpdateCoordinateOrder(this.ActiveProject.ProjectSettings.Current);
            this.RefreshOrdinateVisibility(this.technicalPointViewModel, this.coordinateProperties);
        }

        protected override void OnPresenterDetached()
        {
            // Unsubscribing before the base detach stops queued model changes from reaching a
            // detached presenter.
            this.eventAggregator.Unsubscribe(this);
            base.OnPresenterDetached();
        }

        protected override void OnProjectSettingsChanged()
        {
            // The settings are read before the base handler runs. Then visibility and the
            // easting/northing order are reapplied from them.
            var settings = this.ActiveProject.ProjectSettings.Current;
            base.OnProjectSettingsChanged();
            this.RefreshOrdinateVisibility(this.technicalPointViewModel, this.coordinateProperties);
            this.UpdateCoordinateOrder(settings);
        }

        /// <summary>
        /// checks the selected local position display kind (crs) and sets the position to the selected local crs.
        /// </summary>
        private void SetSelectedLocalCrs()
        {
            // When the display manager reports a create-point CRS as set, the position is left as
            // it is.
            if (this.technicalPointViewModel.CoordinateDisplayManager.IsCreatePointCrsSet)
            {
                return;
            }

            // Nothing happens when there is no active local display kind or its value is not a
            // LocalPositionDisplayKind.
            if (!(this.technicalPointViewModel.CoordinateDisplayManager.ActiveLocalPositionDisplayKind?.Value is LocalPositionDisplayKind localPositionDisplayKind))
            {
                return;
            }

            switch (localPositionDisplayKind)
            {
                case LocalPositionDisplayKind.Cartesian:
                    // Each case returns early when the position is already in the target system.
                    // Otherwise ExtendedPosition converts it. If conversion yields null, the
                    // ordinates are blanked to NaN and the target CRS is set, so the grid shows an
                    // empty position in the selected system.
                    if (this.technicalPointViewModel.Position.IsLocalCartesian())
                    {
                        return;
                    }

                    var localCartesianPosition = new ExtendedPosition(this.technicalPointViewModel, this.DocumentContext.Perspective).LocalCartesianPosition;
                    if (localCartesianPosition != null)
                    {
                        // The converted position is boxed into the point's context before
                        // assignment, so it becomes an editable view model.
                        this.technicalPointViewModel.Position = this.technicalPointViewModel.TryBoxAdditional<IPosition>(localCartesianPosition);
                    }
                    else
                    {
                        ((IPosition)this.technicalPointViewModel.Position).X = double.NaN;
                        ((IPosition)this.technicalPointViewModel.Position).Y = double.NaN;
                        ((IPosition)this.technicalPointViewModel.Position).Z = double.NaN;
                        ((IPosition)this.technicalPointViewModel.Position).CRS = CoordinateReferenceSystem.LocalCartesian;
                    }

                    ((IPosition)this.technicalPointViewModel.Position).Undulation = double.NaN;
                    // Undulation is cleared in every converted case, then the extended object is
                    // rebuilt so the grid shows the new system.
                    this.RefreshExtendedDomainObject(this.technicalPointViewModel);
                    break;
                case LocalPositionDisplayKind.Geodetic:
                    if (this.technicalPointViewModel.Position.IsLocalEllipsoidal())
                    {
                        return;
                    }

                    var localLocalEllipsoidalPosition = new ExtendedPosition(this.technicalPointViewModel, this.DocumentContext.Perspective).LocalEllipsoidalPosition;
                    if (localLocalEllipsoidalPosition != null)
                    {
                        this.technicalPointViewModel.Position = this.technicalPointViewModel.TryBoxAdditional<IPosition>(localLocalEllipsoidalPosition);
                    }
                    else
                    {
                        ((IPosition)this.technicalPointViewModel.Position).X = double.NaN;
                        ((IPosition)this.technicalPointViewModel.Position).Y = double.NaN;
                        ((IPosition)this.technicalPointViewModel.Position).Z = double.NaN;
                        ((IPosition)this.technicalPointViewModel.Position).CRS = CoordinateReferenceSystem.LocalEllipsoid;
                    }

                    ((IPosition)this.technicalPointViewModel.Position).Undulation = double.NaN;
                    this.RefreshExtendedDomainObject(this.technicalPointViewModel);
                    break;
                case LocalPositionDisplayKind.Grid:
                    // Unlike the other cases, the grid case does not return when the position is
                    // already grid. It still goes on to hook up grid validation below.
                    if (!this.technicalPointViewModel.Position.IsLocalGrid())
                    {
                        var localGridPosition = new ExtendedPosition(this.technicalPointViewModel, this.DocumentContext.Perspective).LocalGridPosition;
                        if (localGridPosition != null)
                        {
                            this.technicalPointViewModel.Position = this.technicalPointViewModel.TryBoxAdditional<IPosition>(localGridPosition);
                        }
                        else
                        {
                            ((IPosition)this.technicalPointViewModel.Position).X = double.NaN;
                            ((IPosition)this.technicalPointViewModel.Position).Y = double.NaN;
                            // An existing vertical position with an orthometric height keeps its Z
                            // when grid conversion fails. Only easting and northing are blanked.
                            if (!(this.technicalPointViewModel.Position.IsVertical() && this.technicalPointViewModel.Position.IsHeightOrthometric()))
                            {
                                ((IPosition)this.technicalPointViewModel.Position).Z = double.NaN;
                            }

                            ((IPosition)this.technicalPointViewModel.Position).CRS = CoordinateReferenceSystem.LocalGrid;
                        }

                        ((IPosition)this.technicalPointViewModel.Position).Undulation = double.NaN;
                        this.RefreshExtendedDomainObject(this.technicalPointViewModel);
                    }

                    ((ExtendedTechnicalPoint)this.technicalPointViewModel.Extended).Position.PropertyChanged += this.OnExtendedPositionModified;
                    break;
            }
        }

        private void OnExtendedPositionModified(object sender, PropertyChangedEventArgs e)
        {
            if (this.technicalPointViewModel == null)
            {
                return;
            }

            // Skips validation when the extended point has no position to compare against.
            if (this.technicalPointViewModel.CreateExtended<ExtendedTechnicalPoint>(this.DocumentContext.Perspective)?.Position == null)
            {
                return;
            }

            this.ValidateLocalCoordinateReferenceSystem();
        }

        private void ValidateLocalCoordinateReferenceSystem()
        {
            // Only dirty PositionViewModel instances are considered, so unedited positions are
            // never rebuilt.
            if (!(this.technicalPointViewModel?.Position is PositionViewModel position) || !position.IsDirty)
            {
                return;
            }

            // Applies only to local grid or vertical positions. Other systems are not reclassified
            // here.
            if (!position.IsLocalGrid() && !position.IsVertical())
            {
                return;
            }

            DimensionKind dimension;
            CoordinateReferenceSystem crs;

            // The dimension follows from which ordinates are numbers. X, Y and Z set gives Volume
            // in LocalGrid; X and Y only gives Surface in LocalGrid; Z only gives Curve in
            // Vertical. For example, clearing easting and northing on a grid volume with Z = 12.3
            // gives a vertical curve.
            if (!double.IsNaN(position.X) && !double.IsNaN(position.Y) && !double.IsNaN(position.Z))
            {
                dimension = DimensionKind.Volume;
                crs = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid);
            }
            else if (!double.IsNaN(position.X) && !double.IsNaN(position.Y))
            {
                dimension = DimensionKind.Surface;
                crs = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid);
            }
            else if (double.IsNaN(position.X) && double.IsNaN(position.Y) && !double.IsNaN(position.Z))
            {
                dimension = DimensionKind.Curve;
                crs = new CoordinateReferenceSystem(CoordinateReferenceSystem.Vertical);
            }
            else
            {
                // Mixed patterns fall through to here and are left as they are, such as only X
                // set, or all NaN.
                return;
            }

            // When the dimension already matches, the existing position object is kept.
            if (position.Dimension == dimension)
            {
                return;
            }

            ((ExtendedTechnicalPoint)this.technicalPointViewModel.Extended).Position.PropertyChanged -= this.OnExtendedPositionModified;
            // Builds a new position with the same ordinates, the new dimension and CRS, and a copy
            // of any quality. The handler is detached before this and reattached after the
            // refresh, so the replacement's own change notifications do not re-enter this method.
            this.technicalPointViewModel.Position = this.technicalPointViewModel.TryBoxAdditional<IPosition>(new Position(position.X, position.Y, position.Z, dimension) { CRS = crs, Quality = position.Quality != null ? new Quality(position.Quality) : null });
            this.RefreshExtendedDomainObject(this.technicalPointViewModel);
            ((ExtendedTechnicalPoint)this.technicalPointViewModel.Extended).Position.PropertyChanged += this.OnExtendedPositionModified;
        }

        private void ConvertToSelectedLocalPosition(object parameter)
        {
            this.SetSelectedLocalCrs();
            // Read-only flags are recomputed from the converted position, since which ordinate
            // rows are editable depends on its system.
            this.coordinateProperties.SetReadOnlyFlags(this.technicalPointViewModel.Position);
        }

        /// <summary>
        /// Refresh extended TechnicalPoint.
        /// </summary>
        /// <param name="technicalPointViewModel">TechnicalPoint view model.</param>
        private void RefreshExtendedDomainObject(TechnicalPointViewModel technicalPointViewModel)
        {
            // Validation results tied to the old extended point are cleared first, so messages
            // about the replaced position do not linger. Then the extended point is rebuilt and a
            // Position change is raised.
            technicalPointViewModel.BoxingContext.ValidationContext.ClearValidationsOfRoot(technicalPointViewModel.CreateExtended<ExtendedTechnicalPoint>(this.DocumentContext.Perspective));
            technicalPointViewModel.PrepareExtended(this.DocumentContext.Perspective);
            technicalPointViewModel.Refresh(nameof(technicalPointViewModel.Position));
        }

        /// <summary>
        /// checks the selected WGS84 display kind (crs) and sets the position to the selected WGS84 crs.
        /// </summary>
        private void SetSelectedWgs84Crs()
        {
            // Works like SetSelectedLocalCrs, except it has no create-point guard and does not
            // hook up validation. Nothing happens without an active WGS84 display kind.
            if (!(technicalPointViewModel.CoordinateDisplayManager.ActiveWGS84PositionDisplayKind?.Value is WGS84PositionDisplayKind wgs84PositionDisplayKind))
            {
                return;
            }

            switch (wgs84PositionDisplayKind)
            {
                case WGS84PositionDisplayKind.Cartesian:
                    if (technicalPointViewModel.Position.IsWGS84Cartesian())
                    {
                        return;
                    }

                    var wGS84CartesianPosition = new ExtendedPosition(this.technicalPointViewModel, this.DocumentContext.Perspective).WGS84CartesianPosition;
                    if (wGS84CartesianPosition != null)
                    {
                        this.technicalPointViewModel.Position = this.technicalPointViewModel.TryBoxAdditional<IPosition>(wGS84CartesianPosition);
                    }
                    else
                    {
                        // When conversion fails, the ordinates are blanked and the CRS is set so
                        // the grid shows an empty WGS84 Cartesian position.
                        technicalPointViewModel.Position.X = double.NaN;
                        technicalPointViewModel.Position.Y = double.NaN;
                        technicalPointViewModel.Position.Z = double.NaN;
                        ((IPosition)this.technicalPointViewModel.Position).CRS = CoordinateReferenceSystem.WGS84Cartesian;
                    }

                    ((IPosition)this.technicalPointViewModel.Position).Undulation = double.NaN;
                    this.RefreshExtendedDomainObject(this.technicalPointViewModel);
                    break;
                case WGS84PositionDisplayKind.Geodetic:
                    if (technicalPointViewModel.Position.IsWGS84Ellipsoidal())
                    {
                        return;
                    }

                    var wGS84EllipsoidalPosition = new ExtendedPosition(this.technicalPointViewModel, this.DocumentContext.Perspective).WGS84EllipsoidalPosition;
                    if (wGS84EllipsoidalPosition != null)
                    {
                        this.technicalPointViewModel.Position = this.technicalPointViewModel.TryBoxAdditional<IPosition>(wGS84EllipsoidalPosition);
                    }
                    else
                    {
                        technicalPointViewModel.Position.X = double.NaN;
                        technicalPointViewModel.Position.Y = double.NaN;
                        technicalPointViewModel.Position.Z = double.NaN;
                        ((IPosition)this.technicalPointViewModel.Position).CRS = CoordinateReferenceSystem.WGS84;
                    }

                    ((IPosition)this.technicalPointViewModel.Position).Undulation = double.NaN;
                    this.RefreshExtendedDomainObject(this.technicalPointViewModel);
                    break;
            }
        }

        private void ConvertToSelectedWgs84Position(object parameter)
        {
            this.SetSelectedWgs84Crs();
            // Same follow-up as the local conversion: editability is recomputed from the converted
            // position.
            this.coordinateProperties.SetReadOnlyFlags(this.technicalPointViewModel.Position);
        }

        /// <summary>
        /// Enables the local conversion button unless the position is already in the active display
        /// kind.
        /// </summary>
        private bool CanConvertToSelectedLocalPosition(object arg)
        {
            bool result = false;
            try
            {
                object localPositionDisplayKind = this.technicalPointViewModel?.CoordinateDisplayManager?.ActiveLocalPositionDisplayKind?.Value;
                // This unboxing cast throws when the value is null or not a
                // LocalPositionDisplayKind, which also covers a missing point or display manager.
                // The catch turns any exception into a disabled button.
                switch ((LocalPositionDisplayKind)localPositionDisplayKind)
                {
                    case LocalPositionDisplayKind.Cartesian:
                        result = !this.technicalPointViewModel.Position.IsLocalCartesian();
                        break;
                    case LocalPositionDisplayKind.Geodetic:
                        result = !this.technicalPointViewModel.Position.IsLocalEllipsoidal();
                        break;
                    case LocalPositionDisplayKind.Grid:
                        result = !this.technicalPointViewModel.Position.IsLocalGrid();
                        break;
                    default:
                        // A kind value not handled above leaves the button enabled.
                        result = true;
                        break;
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        private bool CanConvertToSelectedWgs84Position(object arg)
        {
            // Disabled when there is no point, no display manager or no active WGS84 display kind.
            if (!(this.technicalPointViewModel?.CoordinateDisplayManager?.ActiveWGS84PositionDisplayKind?.Value is WGS84PositionDisplayKind wgs84PositionDisplayKind))
            {
                return false;
            }

            switch (wgs84PositionDisplayKind)
            {
                case WGS84PositionDisplayKind.Cartesian:
                    if (this.technicalPointViewModel.Position.IsWGS84Cartesian())
                    {
                        return false;
                    }

                    break;
                case WGS84PositionDisplayKind.Geodetic:
                    if (this.technicalPointViewModel.Position.IsWGS84Ellipsoidal())
                    {
                        return false;
                    }

                    break;
            }

            // Beyond the already-in-target checks, conversion is offered only for positions that
            // are WGS84 or local. A kind not handled above still reaches this check.
            return this.technicalPointViewModel.Position.IsWGS84() || this.technicalPointViewModel.Position.IsLocal();
        }

        /// <summary>
        /// Mirrors ApplyModifications. Returns true for ByEntity with no style, for a style with
        /// any other source, and for ByEntity when the style colour differs from the selected one.
        /// Returns false for no style with a non-ByEntity source.
        /// </summary>
        private bool IsStyleModified(GNSSInstrumentSetupEntityViewModel viewModel)
        {
            var setupStyle = viewModel.SetupStyle;
            var visualEditStyleMode = viewModel.ColorValueSource as SelectorValueSource? ?? default(SelectorValueSource);
            if (visualEditStyleMode == SelectorValueSource.ByEntity)
            {
                if (setupStyle == null)
                {
                    return true;
                }
            }

            if (setupStyle != null)
            {
                if (visualEditStyleMode != SelectorValueSource.ByEntity)
                {
                    return true;
                }
                else
                {
                    return setupStyle.StrokeColor != viewModel.SelectedColor;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns without changes for entities that are not GNSSInstrumentSetupEntityViewModel.
        /// </summary>
        private void PrepareViewModel(IGNSSInstrumentSetup entity)
        {
            var viewModel = entity as GNSSInstrumentSetupEntityViewModel;
            if (viewModel == null)
            {
                return;
            }

            // The by-layer colour always comes from the predefined GNSS observation layer,
            // whatever layer the setup is on.
            var layer = this.ActiveProject.PredefinedLayers.GNSSObservation as ILayer;

            viewModel.ByLayerColor = layer.Style.StrokeColor;

            // A setup with its own style opens as ByEntity showing that colour. Otherwise it opens
            // as ByLayer showing the layer colour.
            if (viewModel.SetupStyle != null)
            {
                viewModel.SelectedColor = viewModel.SetupStyle.StrokeColor;
                viewModel.ColorValueSource = SelectorValueSource.ByEntity;
            }
            else
            {
                viewModel.ColorValueSource = SelectorValueSource.ByLayer;
                viewModel.SelectedColor = viewModel.ByLayerColor;
            }

            // The antenna list is rebuilt before the selection is set, so the track's antenna is
            // already in AvailableAntennas when it is selected.
            this.UpdateAvailableAntennas();
            viewModel.SelectedAntenna = (this.ViewModel.Interval?.Track as IGNSSTrack)?.AntennaInfo;
        }

        /// <summary>
        /// Refreshes the references to the various images.
        /// </summary>
        private void RefreshImages()
        {
            // Loads in the background and returns at once. The continuation from
            // ContinueWithErrorLogging handles faults from the load task.
            Task.Factory.StartNew(() => this.LoadImages((TechnicalPointViewModel)this.gnssInstrumentSetupEntityViewModel.TechnicalPoint)).ContinueWithErrorLogging();
        }

        private void SetOrdinateReadOnlyFlags()
        {
            // No point and non-writable roles both lock every coordinate row. Only points with a
            // role in WritablePointRoles get flags based on their position.
            if (this.ViewModel.TechnicalPoint == null)
            {
                this.coordinateProperties.SetAllReadOnly();
            }
            else if (WritablePointRoles.Contains(this.ViewModel.TechnicalPoint.PointRole))
            {
                this.coordinateProperties.SetReadOnlyFlags(this.ViewModel.TechnicalPoint.Position);
            }
            else
            {
                this.coordinateProperties.SetAllReadOnly();
            }
        }

        private void UpdateCoordinateOrder(ProjectSettings settings)
        {
            // EastingNorthing puts easting first. Every other coordinate order setting puts
            // northing first.
            if (settings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.EastingNorthing)
            {
                EnsurePropertyOrder(this.eastingProperty, this.northingProperty);
            }
            else
            {
                EnsurePropertyOrder(this.northingProperty, this.eastingProperty);
            }
        }

        /// <summary>
        /// Restricts the source-point flyout to points that have a position which is WGS84 or
        /// convertible to WGS84. When the setup already has measurements, their target points are
        /// excluded too. For example, a setup measuring P1 and P2 cannot pick either of them as its
        /// source.
        /// </summary>
        private void UpdateSourcePointFilter(ISetup setup)
        {
            if (this.selectSourceFlyout == null)
            {
                return;
            }

            var project = this.ActiveProject;
            IList<ITechnicalPoint> measurementPoints = null;
            if (project != null)
            {
                // The setup's measurements come from the project query cache, and each
                // measurement's target technical point is collected.
                measurementPoints = project.QueryCache.SetupToMeasurement[setup].Select(measurement => (ITechnicalPoint)measurement.TargetTechnicalPoint()).ToList();
            }

            Func<ITechnicalPoint, bool> excludeMeasurementPoints = null;
            if (measurementPoints != null && measurementPoints.Any())
            {
                excludeMeasurementPoints = tp => !measurementPoints.Contains(tp);
            }

            Func<ITechnicalPoint, bool> filter = tp => tp.Position != null
                && (tp.Position.IsWGS84() || new ExtendedPosition(tp, this.DocumentContext.Perspective).IsConvertibleToWGS84);

            // Without any measurement targets, only the position filter applies.
            this.selectSourceFlyout.TechnicalPointFilter =
                excludeMeasurementPoints is null ?
                    filter
                    : (tp) => filter(tp) && excludeMeasurementPoints(tp);
        }

        private void UpdateAvailableAntennas()
        {
            // Setups whose interval is not a GNSSIntervalViewModel keep their current antenna
            // list.
            if (this.ViewModel.Interval is not GNSSIntervalViewModel intervalViewModel)
            {
                return;
            }

            // The comparer removes duplicates, so the track's antenna and a matching document
            // antenna appear once.
            var availableAntennas = new HashSet<IGNSSAntennaInfo>(GNSSAntennaInfoComparer.Instance);
            availableAntennas.AddIfNotNull((intervalViewModel.Track as IGNSSTrack)?.AntennaInfo);
            availableAntennas.AddRange(this.GetAntennaInfos(intervalViewModel));

            if (this.ViewModel is not GNSSInstrumentSetupEntityViewModel viewModel)
            {
                return;
            }

            // The list is sorted by IGS name using the natural string comparer.
            viewModel.AvailableAntennas = availableAntennas.OrderBy(a => a.IGSName, NaturalStringComparer.DefaultInstance);
        }

        /// <summary>
        /// Makes one boxed GNSSAntennaInfo per non-null antenna in the document cache, copying only
        /// the IGS name and serial number, and removes duplicates with the same comparer.
        /// </summary>
        private HashSet<IGNSSAntennaInfo> GetAntennaInfos(ISproutDomainViewModel gnssIntervalViewModel)
            => new(
                this.DocumentContext.QueryCache.GNSSAntennas
                .WhereNotNull()
                .Select(a => gnssIntervalViewModel.TryBoxAdditional<IGNSSAntennaInfo>(new GNSSAntennaInfo { IGSName = a.IGSName, SerialNumber = a.SerialNumber }))
            , GNSSAntennaInfoComparer.Instance
            );
    }
}
