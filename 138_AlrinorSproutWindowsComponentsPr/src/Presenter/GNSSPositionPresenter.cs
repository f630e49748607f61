/*
 * Presents either one GNSS position or a group of positions from a single processing kernel result
 * in a property grid. CanPresentItem accepts items whose selection extension is exactly a
 * GnssPositionSelectionExtension, and CreateViewModel boxes the position into a
 * GNSSPositionViewModel, attaches an extended view model and turns validation off.
 * GetPropertyDefinitions first fills the display strings on that view model through
 * PrepareViewModels, then builds the definition list, property flyouts and category flyouts.
 * Coordinate definitions come from source-point keys for SPP positions and from target-point keys
 * otherwise, and they are kept in fields so FilterProperties and UpdateCoordinateOrder can revisit
 * them when project settings change. The presenter subscribes to the event aggregator while
 * attached and unsubscribes on detach, and GetEntityRepresentation builds the title and image key
 * for the selected item.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Caliburn.Micro;

    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Extended.GNSS;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Windows.Coding;
    using Alrinor.Sprout.Dom.Windows.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
    using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Windows.Controls.Telerik;
    using Alrinor.Sprout.Windows.Converters;
    using Alrinor.Sprout.Workspace;

    using Telerik.Windows.Controls.Data.PropertyGrid;
    using Alrinor.Sprout.Dom.Features;
    using PropertyGridItem = Alrinor.Sprout.Windows.Components.PropertyViewer.PropertyGridItem;
    using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;

    #endregion

    /// <summary>
    /// GNSS position presenter
    /// </summary>
    internal sealed partial class GNSSPositionPresenter : EntityPresenter<IGNSSPosition>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Resolved once in the constructor; OnPresenterAttached subscribes this presenter and
        /// OnPresenterDetached unsubscribes it, so ModelChangedEventArgs reach it only while it is
        /// attached.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// Rebuilt on each non-group call of GetPropertyDefinitions, from source keys for SPP and
        /// target keys otherwise; FilterProperties passes it on, so it stays null until
        /// GetPropertyDefinitions has run once.
        /// </summary>
        private CoordinatePropertyDefinitions coordinateProperties;

        /// <summary>
        /// Coordinate quality group; one of three quality lists that UpdatePositionQualityDisplay
        /// switches so that only one is visible. Assigned only when the view model has a Quality.
        /// </summary>
        private List<PropertyDefinition> coordinateQualityProperties;

        /// <summary>
        /// Covariance component group, shown by UpdatePositionQualityDisplay for every quality kind
        /// other than standard deviation and coordinate quality.
        /// </summary>
        private List<PropertyDefinition> coordinateQxxProperties;

        /// <summary>
        /// The same instance is placed in LocalGridProperties, so UpdateCoordinateOrder can reorder
        /// easting and northing inside the grid list by holding it here.
        /// </summary>
        private PropertyDefinition eastingProperty;

        /// <summary>
        /// Image definitions, appended hidden outside create-object mode; they are left null in
        /// create-object mode.
        /// </summary>
        private List<PropertyDefinition> imageProperties;

        /// <summary>
        /// Northing counterpart of eastingProperty, taken from the Northing key for SPP and the
        /// NorthingTarget key otherwise.
        /// </summary>
        private PropertyDefinition northingProperty;

        /// <summary>
        /// Standard deviation group, visible only when the selected quality kind is
        /// StandardDeviation.
        /// </summary>
        private List<PropertyDefinition> standardDeviationProperties;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSPositionPresenter"/> class.
        /// </summary>
        /// <param name="propertyViewModel">Property view model</param>
        public GNSSPositionPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
            // Looked up from the global ServiceProvider export when the presenter is constructed,
            // before any attach.
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }

        /// <inheritdoc />
        public override bool CanOpenPropertyFlyout(string parameter)
        {
            // Property flyouts are allowed for any parameter, including null.
            return true;
        }

        /// <inheritdoc />
        public override bool CanPresentItem(PropertyGridItem item)
        {
            // The base check runs first, so the extension type is inspected only for items the
            // base presenter already accepts.
            if (base.CanPresentItem(item))
            {
                // A null item, selection item or extension gives a null type, which never equals
                // the GnssPositionSelectionExtension type, so such items are refused.
                Type selectionItemExtensionType = item?.SelectionItem?.SelectionExtension?.GetType();
                // Exact type comparison: an instance of a type derived from
                // GnssPositionSelectionExtension does not match and is refused.
                return selectionItemExtensionType == typeof(GnssPositionSelectionExtension);
            }

            return false;
        }

        /// <inheritdoc />
        public override void FilterProperties()
        {
            // Base filtering always runs, even when the ordinate refresh below is skipped.
            base.FilterProperties();

            // Any other view model type ends filtering after the base step.
            var gnssPositionViewModel = this.ViewModel as GNSSPositionViewModel;
            if (gnssPositionViewModel == null)
            {
                return;
            }

            // SPP positions use the source technical point and all others the target point,
            // matching the branch GetPropertyDefinitions used to fill coordinateProperties; the
            // explicit cast throws if the boxed point is not a TechnicalPointViewModel.
            var technicalPoint = (TechnicalPointViewModel)(gnssPositionViewModel.IsSPP() ? gnssPositionViewModel.SourceTechnicalPoint : gnssPositionViewModel.TargetTechnicalPoint);
            // A null point means GetPropertyDefinitions has not yet boxed a technical point, so
            // there is nothing to refresh.
            if (technicalPoint == null)
            {
                return;
            }

            // Also reached through OnProjectSettingsChanged, so ordinate visibility follows the
            // current settings.
            this.RefreshOrdinateVisibility(technicalPoint, this.coordinateProperties);
        }

        /// <inheritdoc />
        public override EntityRepresentation GetEntityRepresentation(PropertyGridItem item, IPerspective perspective)
        {
            // The position comes straight from the selection extension rather than from the view
            // model, so this works before any view model is created.
            var gnssPositionSelectionExtension = item?.SelectionItem?.SelectionExtension as GnssPositionSelectionExtension;
            IGNSSPosition gnssPosition = gnssPositionSelectionExtension?.GnssPosition;
            if (gnssPosition == null)
            {
                // No representation is produced when the item carries no GNSS position.
                return null;
            }

            // return observation image, if exists
            var imageKey = EntityRepresentationProvider.GetImageKeyForGNSSPosition(perspective.QueryCache, gnssPosition);

            // Title fallback chain: the target point's id, then an id generated from the position,
            // then for non-SPP positions with a source the source label and the Unknown text are
            // prefixed, and finally the Unknown text alone.
            var targetPoint = GetTargetPoint(gnssPosition);
            var title = String.Empty;
            if (targetPoint != null)
            {
                title = targetPoint.PointId();
            }

            if (string.IsNullOrEmpty(title))
            {
                title = gnssPosition.CreatePointId();
            }

            // Example: a non-SPP position whose target point id is P1 and whose source label is B
            // gets the title B followed by the Unknown text followed by P1.
            if (!gnssPosition.IsSPP() && ((IMeasurement)gnssPosition).Source != null)
            {
                title = ((IMeasurement)gnssPosition).Source.Representation().Label + Resources.Unknown + title;
            }

            // Reached empty only when both the target point id and the generated id are empty and
            // no prefix was added.
            if (string.IsNullOrEmpty(title))
            {
                title = Resources.Unknown;
            }

            return new EntityRepresentation(title, imageKey);
        }

        /// <inheritdoc />
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // Must run before the definitions are gathered, because it fills PointId,
            // StoredStatus, solution and occupation texts that the definitions display.
            this.PrepareViewModels();

            var gnssPositionViewModel = this.ViewModel as GNSSPositionViewModel;

            var gnssPositionSelectionExtension = this.PresentedItem?.SelectionItem?.SelectionExtension as GnssPositionSelectionExtension;
            // Position groups get a short list of group definitions and return early, so none of
            // the coordinate, quality, image or flyout registrations below happen for them.
            if (gnssPositionSelectionExtension != null && gnssPositionSelectionExtension.IsPositionGroup)
            {
                var positionGroupPropertyDefinitions = this.GetPropertyDefinitions(PropertyDefinitionKeys.PositionGroupDefinitions);
                // Processing parameters and the coordinate system definition are appended only
                // when a kernel result is attached to the group.
                if (gnssPositionSelectionExtension?.GnssKernelResult != null)
                {
                    positionGroupPropertyDefinitions.AddRange(this.GetPropertyDefinitions(PropertyDefinitionKeys.ProcessingParameters));
                    positionGroupPropertyDefinitions.AddRange(this.GetPropertyDefinitions(PropertyDefinitionKeys.CoordinateSystemDefinition));
                }

                return positionGroupPropertyDefinitions;
            }

            var propertyDefinitions = this.GetPropertyDefinitions(PropertyDefinitionKeys.Descriptions);

            // goToProcessedButtonIndex is the category index later given to the processing
            // messages flyout: 1 when no processed button is added and 2 when it is.
            var propertyListIndex = 1;
            var goToProcessedButtonIndex = propertyListIndex;
            // Compares a nullable bool with false, so a missing extension or position (null) is
            // treated like SPP and gets no processed button.
            if (gnssPositionSelectionExtension?.GnssPosition?.IsSPP() == false)
            {
                propertyDefinitions.AddRange(this.GetPropertyDefinitions(PropertyDefinitionKeys.ProcessedButton));
                goToProcessedButtonIndex++;
            }

            propertyDefinitions.AddRange(this.GetPropertyDefinitions(PropertyDefinitionKeys.ProcessingParameters));

            // A new container each call, so definitions from a previous selection never leak into
            // this one.
            this.coordinateProperties = new CoordinatePropertyDefinitions();

            // SPP branch: a technical point is created from the boxed GNSSPosition, boxed as an
            // additional view model and stored as SourceTechnicalPoint; the else branch does the
            // same for TargetTechnicalPoint using target keys.
            if (gnssPositionViewModel.IsSPP())
            {
                var sourceTechnicalPoint = (gnssPositionViewModel.BoxedObject as GNSSPosition).CreateTechnicalPoint();
                var vmSourceTechnicalPoint = gnssPositionViewModel.TryBoxAdditional<ITechnicalPoint>(sourceTechnicalPoint);
                gnssPositionViewModel.SourceTechnicalPoint = vmSourceTechnicalPoint;

                this.eastingProperty = this.GetPropertyDefinition(PropertyDefinitionKeys.Easting);
                this.northingProperty = this.GetPropertyDefinition(PropertyDefinitionKeys.Northing);
                this.coordinateProperties.LocalGridGeoidSeparationProperty = this.GetPropertyDefinition(PropertyDefinitionKeys.SourcePointGeoidSeparation);
                this.coordinateProperties.LocalGridEllipsoidalHeightProperty = this.GetPropertyDefinition(PropertyDefinitionKeys.SourcePointEllipsoidalHeigt);
                // Local grid order starts as easting, northing, height; UpdateCoordinateOrder can
                // later swap easting and northing according to project settings.
                this.coordinateProperties.LocalGridProperties = new List<PropertyDefinition> { this.eastingProperty, this.northingProperty, this.GetPropertyDefinition(PropertyDefinitionKeys.SourcePointHeight) };
                this.coordinateProperties.LocalPositionSelector = this.GetPropertyDefinition(PropertyDefinitionKeys.SourcePositionSelector);
                this.coordinateProperties.LocalGeodeticProperties = this.GetPropertyDefinitions(PropertyDefinitionKeys.SourceGeodeticPropertyDefinitions);
                this.coordinateProperties.LocalCartesianProperties = this.GetPropertyDefinitions(PropertyDefinitionKeys.SourceCartesianPropertyDefinitions);
                this.coordinateProperties.WGS84PositionSelector = this.GetPropertyDefinition(PropertyDefinitionKeys.SourcePositionSelectorWGS84);
                this.coordinateProperties.WGS84GeodeticProperties = this.GetPropertyDefinitions(PropertyDefinitionKeys.SourceGeodeticPropertyDefinitionsWGS84);
                this.coordinateProperties.WGS84CartesianProperties = this.GetPropertyDefinitions(PropertyDefinitionKeys.SourceCartesianPropertyDefinitionsWGS84);
            }
            else
            {
                var targetTechnicalPoint = (gnssPositionViewModel.BoxedObject as GNSSPosition).CreateTechnicalPoint();
                var vmTargetTechnicalPoint = gnssPositionViewModel.TryBoxAdditional<ITechnicalPoint>(targetTechnicalPoint);
                gnssPositionViewModel.TargetTechnicalPoint = vmTargetTechnicalPoint;

                this.eastingProperty = this.GetPropertyDefinition(PropertyDefinitionKeys.EastingTarget);
                this.northingProperty = this.GetPropertyDefinition(PropertyDefinitionKeys.NorthingTarget);
                this.coordinateProperties.LocalGridGeoidSeparationProperty = this.GetPropertyDefinition(PropertyDefinitionKeys.TargetPointGeoidSeparation);
                this.coordinateProperties.LocalGridEllipsoidalHeightProperty = this.GetPropertyDefinition(PropertyDefinitionKeys.TargetPointEllipsoidalHeigt);
                this.coordinateProperties.LocalGridProperties = new List<PropertyDefinition> { this.eastingProperty, this.northingProperty, this.GetPropertyDefinition(PropertyDefinitionKeys.TargetPointHeight) };
                this.coordinateProperties.LocalPositionSelector = this.GetPropertyDefinition(PropertyDefinitionKeys.TargetPositionSelector);
                this.coordinateProperties.LocalGeodeticProperties = this.GetPropertyDefinitions(PropertyDefinitionKeys.TargetGeodeticPropertyDefinitions);
                this.coordinateProperties.LocalCartesianProperties = this.GetPropertyDefinitions(PropertyDefinitionKeys.TargetCartesianPropertyDefinitions);
                this.coordinateProperties.WGS84PositionSelector = this.GetPropertyDefinition(PropertyDefinitionKeys.TargetPositionSelectorWGS84);
                this.coordinateProperties.WGS84GeodeticProperties = this.GetPropertyDefinitions(PropertyDefinitionKeys.TargetGeodeticPropertyDefinitionsWGS84);
                this.coordinateProperties.WGS84CartesianProperties = this.GetPropertyDefinitions(PropertyDefinitionKeys.TargetCartesianPropertyDefinitionsWGS84);
            }

            // Every coordinate definition is made read-only before being appended in the order
            // given by AllOrderedProperties.
            this.coordinateProperties.SetAllReadOnly();
            propertyDefinitions.AddRange(this.coordinateProperties.AllOrderedProperties);

            // Reads back the technical point boxed just above; TryBoxAdditional may yield null, in
            // which case change tracking is skipped.
            var enhancedPosition = (TechnicalPointViewModel)(gnssPositionViewModel.IsSPP() ? gnssPositionViewModel.SourceTechnicalPoint : gnssPositionViewModel.TargetTechnicalPoint);
            if (enhancedPosition != null)
            {
                this.TrackCoordinateDisplayChanges(enhancedPosition, this.coordinateProperties);
            }

            // The quality selector and all three quality groups are added only when the view model
            // has quality data.
            if (gnssPositionViewModel.Quality != null)
            {
                propertyDefinitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.QualityDisplaySelector));
                this.standardDeviationProperties = this.GetPropertyDefinitions(PropertyDefinitionKeys.StandardDeviations);
                this.coordinateQualityProperties = this.GetPropertyDefinitions(PropertyDefinitionKeys.CoordinateQuality);
                this.coordinateQxxProperties = this.GetPropertyDefinitions(PropertyDefinitionKeys.CovarianceXXComponents);
                propertyDefinitions.AddRange(this.standardDeviationProperties);
                propertyDefinitions.AddRange(this.coordinateQualityProperties);
                propertyDefinitions.AddRange(this.coordinateQxxProperties);

                // Applies the currently selected kind once, then the handler reapplies it on every
                // QualityKindChanged raised by the display manager.
                this.UpdatePositionQualityDisplay(gnssPositionViewModel);
                gnssPositionViewModel.QualityDisplayManager.QualityKindChanged += (s, a) => this.UpdatePositionQualityDisplay(gnssPositionViewModel);
            }

            // Tropospheric model settings are appended for every single position, SPP or not.
            propertyDefinitions.AddRange(this.GetPropertyDefinitions(PropertyDefinitionKeys.TroposphericModelSettings));

            // Image definitions from the Images key appear only when the view model reports
            // images.
            if (gnssPositionViewModel.HasImages)
            {
                propertyDefinitions.AddRange(this.GetPropertyDefinitions(PropertyDefinitionKeys.Images));
            }

            // Statistics are offered only when HasKernelResultStatistics accepts the kernel
            // result; a missing extension or kernel result passes null and gives false.
            gnssPositionViewModel.HasObservationStatistics = HasKernelResultStatistics(gnssPositionSelectionExtension?.GnssKernelResult);
            if (gnssPositionViewModel.HasObservationStatistics)
            {
                // The statistics flyout hangs on the first definition whose display name equals
                // the frequency label, located by text in the assembled list.
                var statisticPropDefinition = propertyDefinitions.Find(p => string.Equals(p.DisplayName, Resources.PropertyDefinitionName_GnssPosition_Frequency));
                var statisticFlyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_ObservationStatistic };

                var vm = new GNSSObservationStatisticFlyoutViewModel(gnssPositionSelectionExtension.GnssKernelResult.ObservationStatistic, gnssPositionViewModel.SystemUsed);
                this.RegisterPropertyFlyout(PropertyDefinitionKeys.StatisticFlyout, statisticFlyout, vm, statisticPropDefinition);
            }

            // Stays null unless the kernel result is the concrete GNSSKernelResult type, which
            // skips the processing messages flyout.
            IList<IGNSSProcessingError> gnssProcessingErrors = null;
            if (gnssPositionSelectionExtension?.GnssKernelResult is GNSSKernelResult result)
            {
                // Errors are restricted to the occupation window from StartOfOccupation to
                // EndOfOccupation().
                gnssProcessingErrors = result.GetGNSSProcessingErrors(gnssPositionViewModel.StartOfOccupation, gnssPositionViewModel.EndOfOccupation());
            }

            // The satellite system flyout is registered only if a definition with the satellite
            // system label is present in the list.
            var satelliteNumberPropDefinition = propertyDefinitions.Find(p => string.Equals(p.DisplayName, Resources.PropertyDefinitionName_GnssPosition_SatelliteSystem));
            if (satelliteNumberPropDefinition != null)
            {
                var switchFlyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_GNSS_SatelliteSystems };
                this.RegisterPropertyFlyout(PropertyDefinitionKeys.SatelliteSystemsFlyout, switchFlyout, new GNSSSvInfoFlyoutViewModel(gnssPositionViewModel, gnssPositionViewModel.SystemUsed), satelliteNumberPropDefinition);
            }

            // Only public errors count; if none are public, no processing messages flyout is
            // registered.
            if (gnssProcessingErrors != null && gnssProcessingErrors.Any(e => e.IsPublic()))
            {
                var processingErrorsFlyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_ProcessingMessages };
                var gnssProcessingErrorsList = gnssProcessingErrors.Where(e => e.IsPublic()).ToList();
                // The category icon reflects the first error or warning in the filtered list, as
                // chosen by GetGNSSProcessingErrorImageKey.
                string gnssProcessingErrorImage = GetGNSSProcessingErrorImageKey(gnssProcessingErrorsList);
                this.RegisterCategoryFlyout(PropertyDefinitionKeys.ProcessingMessagesFlyout, processingErrorsFlyout, new GNSSProcessingErrorFlyoutViewModel(gnssProcessingErrorsList), goToProcessedButtonIndex, gnssProcessingErrorImage, Resources.Tooltip_Show_ProcessingMessages);
            }

            // In create-object mode no image definitions are added and RefreshImages is not
            // started on attach.
            if (!this.IsCreateObjectMode)
            {
                this.imageProperties = this.GetPropertyDefinitions(PropertyDefinitionKeys.Image);
                // Image definitions start hidden and are appended after being hidden.
                this.PropertyViewModel.SetPropertyVisibility(this.imageProperties, false);

                propertyDefinitions.AddRange(this.imageProperties);
            }

            // Use unique property categories
            var uniqueGNSSPropertyCategories = propertyDefinitions.Select(p => p.GroupName).Distinct().ToList();
            // Categories keep their first-appearance order after Distinct; IndexOf gives -1 when
            // no definition carries the baseline quality group name.
            var gnssQualityCategoryIndex = uniqueGNSSPropertyCategories.IndexOf(Resources.PropertyCategoryName_Baseline_Quality);
            // The DOP flyout is registered for every single position, using the quality category
            // index found above and the four DOP kinds below.
            var dopFlyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_DOP };
            var doptypes = new HashSet<DOPKind>
                           {
                               DOPKind.PDOP,
                               DOPKind.HDOP,
                               DOPKind.VDOP,
                               DOPKind.TDOP
                           };

            // Register DOP Flyout
            this.RegisterCategoryFlyout(PropertyDefinitionKeys.DOPFlyout, dopFlyout, new GNSSDopFlyoutViewModel(gnssPositionViewModel.DOP, gnssPositionViewModel.MinDOP, gnssPositionViewModel.MaxDOP, doptypes), gnssQualityCategoryIndex, CoordinateSystemImageKeyConverter.MissingCoordinateSystemsImageKey, Resources.Tooltip_Show_GNSS_DOP);

            // Returned list order: descriptions, optional processed button, processing parameters,
            // coordinates, quality, tropospheric settings, images and hidden image definitions.
            return propertyDefinitions;
        }

        /// <inheritdoc />
        protected override IGNSSPosition CreateViewModel(PropertyGridItem item)
        {
            // The item and its selection item are dereferenced without null checks; only the
            // extension cast tolerates a mismatch.
            GnssPositionSelectionExtension gnssPositionSelectionExtension = item.SelectionItem.SelectionExtension as GnssPositionSelectionExtension;
            var gnssPosition = gnssPositionSelectionExtension?.GnssPosition;
            // Box yields a view model for the domain object; the as-cast leaves null if it is not
            // a GNSSPositionViewModel.
            var createViewModel = SproutDomainViewModel.Box((IDomainObject)gnssPosition) as GNSSPositionViewModel;

            if (createViewModel != null)
            {
                // The extended GNSS view model is bound to the current perspective, the same call
                // PrepareViewModels makes for position groups.
                createViewModel.CreateExtended<ExtendedGNSSPosition>(this.DocumentContext.Perspective);
            }

            // Root and current view model are both set to the new view model, or both to null when
            // boxing failed.
            this.PropertyViewModel.CurrentRootViewModel = createViewModel;
            this.PropertyViewModel.CurrentViewModel = createViewModel;

            // Disable validation for create view model
            if (this.PropertyViewModel.CurrentViewModel != null)
            {
                // Validation is turned off for the created view model and left off.
                this.PropertyViewModel.CurrentViewModel.ValidationContext.DisableValidation();
            }

            return createViewModel;
        }

        /// <inheritdoc />
        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            // Subscription is paired with the Unsubscribe in OnPresenterDetached.
            this.eventAggregator.Subscribe(this);

            // Applies the project's coordinate order as soon as the presenter is attached, not
            // only after a settings change.
            this.UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);

            if (!this.IsCreateObjectMode)
            {
                // Images load in the background; see RefreshImages.
                this.RefreshImages();
            }
        }

        /// <inheritdoc />
        protected override void OnPresenterDetached()
        {
            // Unsubscribes before the base detach so no aggregated event arrives during teardown.
            this.eventAggregator.Unsubscribe(this);

            base.OnPresenterDetached();
        }

        /// <inheritdoc />
        protected override void OnProjectSettingsChanged()
        {
            // Settings are read before the base handler and FilterProperties run, and that
            // snapshot is what UpdateCoordinateOrder applies.
            var settings = ActiveProject.ProjectSettings.Current;

            base.OnProjectSettingsChanged();

            this.FilterProperties();

            this.UpdateCoordinateOrder(settings);
        }

        /// <summary>
        /// Gets the image key for the GNSS processing message flyouts.
        /// </summary>
        /// <param name="gnssProcessingErrors">GNSS processing errors</param>
        /// <returns>Image key</returns>
        private static string GetGNSSProcessingErrorImageKey(ICollection<IGNSSProcessingError> gnssProcessingErrors)
        {
            // Null or empty input falls back to the shared missing coordinate systems image key.
            if (gnssProcessingErrors == null || gnssProcessingErrors.Count == 0)
            {
                return CoordinateSystemImageKeyConverter.MissingCoordinateSystemsImageKey;
            }

            // The first element that is an error or a warning decides; elements that are neither
            // are skipped. Example: [info, warning, error] yields Warning because the warning
            // comes first.
            foreach (var error in gnssProcessingErrors)
            {
                if (error.IsError())
                {
                    return ImageKeys.Monikers.Cancel;
                }
                else if (error.IsWarning())
                {
                    return ImageKeys.Monikers.Warning;
                }
            }

            // Reached when no element is an error or a warning.
            return CoordinateSystemImageKeyConverter.MissingCoordinateSystemsImageKey;
        }

        private static ITechnicalPoint GetTargetPoint(object position)
        {
            // The object must implement IMeasurement and IGNSSMeasurement; the casts throw
            // otherwise.
            var measurement = (IMeasurement)position;

            object setup;
            // SPP positions read the setup from Source, all others from the target GNSS instrument
            // setup.
            if (((IGNSSMeasurement)position).IsSPP())
            {
                setup = measurement.Source;
            }
            else
            {
                setup = measurement.TargetGNSSInstrumentSetup();
            }

            var instrumentSetup = setup as IGNSSInstrumentSetup;

            // Without a source no target point is returned, for SPP and non-SPP alike.
            if (measurement.Source == null)
            {
                return null;
            }

            if (((IGNSSMeasurement)position).IsSPP())
            {
                // SPP positions resolve their point from the measurement's source rather than from
                // an instrument setup.
                return MeasurementExtensions.SourceTechnicalPoint(measurement);
            }

            // Null when the target setup is not an IGNSSInstrumentSetup or has no technical point.
            return instrumentSetup?.TechnicalPoint;
        }

        /// <summary>
        /// True only when the result exists, has an observation statistic, holds exactly one
        /// position, and that position's setup is an IGNSSInstrumentSetup with OccupationKind Auto.
        /// Example: a result with two positions gives false.
        /// </summary>
        private static bool HasKernelResultStatistics(object result)
        {
            if (result == null)
            {
                return false;
            }

            var dict = ((IGNSSKernelResult)result).ObservationStatistic;
            if (dict == null)
            {
                return false;
            }

            var gnssPositions = ((IGNSSKernelResult)result).Positions;
            // Count() enumerates the positions; zero or several positions both give false.
            if (gnssPositions == null || gnssPositions.Count() != 1)
            {
                return false;
            }

            // Only 1 position possible in Station position and Event point groups
            var maxStat = gnssPositions.First();

            // Same source-or-target setup choice as GetTargetPoint, applied to the single
            // position.
            object setup;
            if (maxStat.IsSPP())
            {
                setup = ((IMeasurement)maxStat).Source;
            }
            else
            {
                setup = ((IMeasurement)maxStat).TargetGNSSInstrumentSetup();
            }

            var instrumentSetup = setup as IGNSSInstrumentSetup;
            if (instrumentSetup != null)
            {
                return instrumentSetup.OccupationKind == OccupationKind.Auto;
            }

            return false;
        }

        /// <summary>
        /// Called from PrepareViewModels only for single non-SPP positions; the object must be a
        /// GNSSPositionViewModel that also implements the measurement interfaces, because it is
        /// cast to each.
        /// </summary>
        private static void PrepareViewModelForObservationCategory(object position)
        {
            object setup;
            if (((IGNSSMeasurement)position).IsSPP())
            {
                setup = ((MeasurementEntityViewModel)position).Source;
            }
            else
            {
                setup = ((IMeasurement)position).TargetGNSSInstrumentSetup();
            }

            var instrumentSetup = setup as IGNSSInstrumentSetup;
            // Nothing is set when the setup is not an IGNSSInstrumentSetup, so FromStationId and
            // OccupationMode keep their earlier values.
            if (instrumentSetup == null)
            {
                return;
            }

            ((GNSSPositionViewModel)position).FromStationId = ((MeasurementEntityViewModel)position).Source.Representation().Label;

            // Unknown occupation kinds display as an empty string instead of a translated name.
            var occupationKind = instrumentSetup.OccupationKind;
            ((GNSSPositionViewModel)position).OccupationMode = occupationKind != OccupationKind.Unknown ? EnumTranslationProvider.GetTranslation(occupationKind) : string.Empty;

            // Event positions override the occupation mode and return, so a position that is both
            // an event and an auto point shows Event.
            if (((IGNSSMeasurement)position).IsEvent())
            {
                ((GNSSPositionViewModel)position).OccupationMode = EnumTranslationProvider.GetTranslation(OccupationMode.Event);
                return;
            }

            // Auto points override the occupation kind with the Automatic mode.
            if (((IGNSSMeasurement)position).IsAutoPoint())
            {
                ((GNSSPositionViewModel)position).OccupationMode = EnumTranslationProvider.GetTranslation(OccupationMode.Automatic);
            }
        }

        /// <summary>
        /// Returns the stored status text: Stored or NotStored for a single position, and for a
        /// group NotStored, Stored or a percentage followed by the Stored text.
        /// </summary>
        private string GetStoredStatus(IGNSSPosition position)
        {
            int selectedPosAmount = 0;

            // The presented item and its selection item are dereferenced directly, so this needs a
            // presented item.
            var gnssPositionSelectionExtension = this.PresentedItem.SelectionItem.SelectionExtension as GnssPositionSelectionExtension;
            var processingResult = gnssPositionSelectionExtension?.GnssProcessingResult;

            // stored ones are the target points of the processing result
            HashSet<int> storedPositions = this.DocumentContext.QueryCache.TechnicalPoints
                .Where(tp => processingResult.IsIdentical(tp.GNSSProcessingResult?.Result))
                .Select(tp => tp.GNSSProcessingResult.PositionId)
                .ToHashSet();

            // add ids of any base line observations - stored ones should be included
            storedPositions.AddRange(
                this.DocumentContext.QueryCache.GNSSChains
                    .SelectMany(chain => chain.Positions)
                    .Where(m => processingResult.IsIdentical(((IMeasurement)m).GNSSProcessingResult?.Result))
                    .Select(m => ((IMeasurement)m).GNSSProcessingResult.PositionId));

            // Single positions, or a missing extension, are looked up by their own PositionId in
            // the stored set.
            if (gnssPositionSelectionExtension == null || !gnssPositionSelectionExtension.IsPositionGroup)
            {
                if (storedPositions.Contains(position.PositionId))
                {
                    return Resources.GnssPosition_StoredStatus_Stored;
                }

                return Resources.GnssPosition_StoredStatus_NotStored;
            }

            IGNSSKernelResult kernelResult = gnssPositionSelectionExtension.GnssKernelResult;
            // Groups without a processing or kernel result get an empty status.
            if (processingResult == null || kernelResult == null)
            {
                return string.Empty;
            }

            // Counts group positions whose PositionId is in the stored set.
            selectedPosAmount = kernelResult.Positions.Count(p => storedPositions.Contains(p.PositionId));
            if (selectedPosAmount == 0)
            {
                return Resources.GnssPosition_StoredStatus_NotStored;
            }

            if (selectedPosAmount == kernelResult.Positions.Count)
            {
                return Resources.GnssPosition_StoredStatus_Stored;
            }

            // Partial storage as a percentage: 3 stored of 8 positions gives 100 * 3 / 8 = 37.5,
            // passed to FastConvert.ToString with 1 and followed by a space and the Stored text.
            return FastConvert.ToString(100d * selectedPosAmount / kernelResult.Positions.Count, 1) + @" " + Resources.GnssPosition_StoredStatus_Stored;
        }

        private void PrepareViewModels()
        {
            // Nothing is prepared when the view model is not a GNSSPositionViewModel or the item
            // has no GNSS selection extension.
            var gnssPositionViewModel = this.ViewModel as GNSSPositionViewModel;
            var gnssPositionSelectionExtension = this.PresentedItem.SelectionItem.SelectionExtension as GnssPositionSelectionExtension;
            if (gnssPositionViewModel == null || gnssPositionSelectionExtension == null)
            {
                return;
            }

            // The view model itself is passed, so it must implement the measurement interfaces
            // that GetTargetPoint casts to.
            var targetPoint = GetTargetPoint(gnssPositionViewModel);
            if (targetPoint?.AbstractPoint != null)
            {
                // Only the first code instance of the abstract point is considered.
                var codeInstance = ((IAbstractPoint)targetPoint.AbstractPoint).CodeInstances?.FirstOrDefault();
                var abstractPointViewModel = (IAbstractPointViewModel)targetPoint.AbstractPoint;
                var codeContainer = (ICodeContainer)abstractPointViewModel;

                // Available codes start with the no-code entry, followed by all point codes sorted
                // by name.
                var availableCodes = new List<object> { CodeInfoViewModel.NoCode };
                availableCodes.AddRange(CodeViewModelProvider.Instance.PointCodes.OrderBy(c => c.Name));
                codeContainer.AvailableCodes = availableCodes;

                // An already selected code is kept; otherwise no-code is chosen when the point has
                // no code instance, else the code with a matching name, else a new
                // CodeInfoViewModel for that id is appended and selected.
                if (codeContainer.SelectedCode == null)
                {
                    if (codeInstance == null)
                    {
                        codeContainer.SelectedCode = CodeInfoViewModel.NoCode;
                    }
                    else
                    {
                        codeContainer.SelectedCode = codeContainer.AvailableCodes.FirstOrDefault(ci => ((CodeInfoViewModel)ci).Name.Equals(codeInstance.CodeId));
                        if (codeContainer.SelectedCode == null)
                        {
                            var codeInfo = new CodeInfoViewModel(codeInstance.CodeId);
                            codeContainer.AvailableCodes.Add(codeInfo);
                            codeContainer.SelectedCode = codeInfo;
                        }
                    }
                }

                CodeInfoViewModel.RefreshCodeAttributeSummary(codeContainer);
                // The abstract point view model is assigned even when its code selection was
                // already set.
                gnssPositionViewModel.AbstractPoint = (IAbstractPoint)abstractPointViewModel;
            }

            // Same id fallback as the entity title: the target point id, else an id generated from
            // the position.
            var pointId = string.Empty;
            if (targetPoint != null)
            {
                pointId = targetPoint.PointId();
            }

            if (string.IsNullOrEmpty(pointId))
            {
                pointId = gnssPositionViewModel.CreatePointId();
            }

            gnssPositionViewModel.PointId = pointId;
            gnssPositionViewModel.PointRole = EnumTranslationProvider.GetTranslation(gnssPositionViewModel.EstablishPostProcessedPointRole());
            // The boxed domain object is passed, so the stored set is matched against the
            // position's own PositionId.
            gnssPositionViewModel.StoredStatus = this.GetStoredStatus(gnssPositionViewModel.BoxedObject as IGNSSPosition);

            // Groups take aggregated texts for all kernel positions; single positions format their
            // own values in the else branch.
            if (gnssPositionSelectionExtension.IsPositionGroup)
            {
                var kernelResult = gnssPositionSelectionExtension.GnssKernelResult;
                if (kernelResult != null)
                {
                    string positionsInformation = null;
                    string frequenciesInformation = null;
                    string systemInformation = null;
                    string ephemerisInformation = null;
                    string solutionInformation = null;
                    GNSSKernelResultViewModel.AggregateProcessingInformation(
                        kernelResult,
                        out positionsInformation,
                        out frequenciesInformation,
                        out systemInformation,
                        out ephemerisInformation,
                        out solutionInformation);

                    gnssPositionViewModel.SolutionType = positionsInformation;
                    gnssPositionViewModel.Frequency = frequenciesInformation;
                    gnssPositionViewModel.SatelliteSystem = systemInformation;
                    gnssPositionViewModel.EphemerisType = ephemerisInformation;
                    gnssPositionViewModel.SolutionKind = solutionInformation;

                    // The extended view model is prepared from the kernel result only for groups
                    // with a kernel result.
                    gnssPositionViewModel.CreateExtended<ExtendedGNSSPosition>(this.DocumentContext.Perspective).Prepare(kernelResult);
                }
            }
            else
            {
                // Frequency text combines the frequency band with the systems used.
                gnssPositionViewModel.SolutionType = gnssPositionViewModel.FormattedPositionKind();
                gnssPositionViewModel.Frequency = FrequencyBandExtensions.ToString(gnssPositionViewModel.FrequencyBand, gnssPositionViewModel.SystemUsed);
                gnssPositionViewModel.SatelliteSystem = EnumTranslationProvider.GetFlagsTranslation(gnssPositionViewModel.SystemUsed);

                // When the precise-ephemeris flag is missing, the ephemeris is reported as broadcast.
                var ephemerisKind = gnssPositionViewModel.BaselineFlags.HasFlag(GNSSBaselineFlags.PreciseEphemeris) ? EphemerisKind.Precise : EphemerisKind.Broadcast;

                gnssPositionViewModel.EphemerisType = EnumTranslationProvider.GetFlagsTranslation(ephemerisKind);
                gnssPositionViewModel.SolutionKind = gnssPositionViewModel.FormattedSolutionKind();
            }

            // Tropospheric and ionospheric model texts are set only when the kernel result carries
            // used processing parameters; otherwise they keep their earlier values.
            var processingParameters = gnssPositionSelectionExtension.GnssKernelResult?.UsedProcessingParameters;
            if (processingParameters != null)
            {
                gnssPositionViewModel.TroposphericModel = EnumTranslationProvider.GetTranslation(processingParameters.TroposphericModel);

                gnssPositionViewModel.IonosphericModel = EnumTranslationProvider.GetTranslation(processingParameters.IonosphericModel);
            }

            // Ambiguity status is Yes only when the AmbiguityResolved flag is set.
            gnssPositionViewModel.AmbiguityStatus = gnssPositionViewModel.BaselineFlags.HasFlag(GNSSBaselineFlags.AmbiguityResolved) ? Resources.Yes : Resources.No;

            // Single positions always return here, so the track-based occupation mode below
            // applies to groups only.
            if (!gnssPositionSelectionExtension.IsPositionGroup)
            {
                if (!gnssPositionViewModel.IsSPP())
                {
                    PrepareViewModelForObservationCategory(gnssPositionViewModel);
                }

                return;
            }

            // Groups read the source track for SPP and the target track otherwise.
            IGNSSTrack track;
            if (gnssPositionViewModel.IsSPP())
            {
                track = gnssPositionViewModel.SourceTrack();
            }
            else
            {
                track = gnssPositionViewModel.TargetTrack();
            }

            // The track kind is worked out from the intervals the query cache maps to this track;
            // the dictionary indexer throws if the track has no entry.
            gnssPositionViewModel.OccupationMode = EnumTranslationProvider.GetTranslation(track.TrackKind(this.DocumentContext.QueryCache.GNSSTrackToGNSSIntervals[track]));

            // Groups of non-SPP positions show the source label as the station they were measured
            // from.
            if (!gnssPositionViewModel.IsSPP() && gnssPositionViewModel.Source != null)
            {
                gnssPositionViewModel.FromStationId = gnssPositionViewModel.Source.Representation().Label;
            }
        }

        private void RefreshImages()
        {
            // Only a GNSSPositionViewModel gets its images loaded.
            if (this.ViewModel is GNSSPositionViewModel gnssPositionViewModel)
            {
                // LoadImages runs on a task; the call returns at once and exceptions are logged
                // through ContinueWithErrorLogging instead of being observed here.
                Task.Factory
                    .StartNew(() => { this.LoadImages(gnssPositionViewModel); })
                    .ContinueWithErrorLogging();
            }
        }

        /// <summary>
        /// Called on attach and on settings change; both fields stay null until
        /// GetPropertyDefinitions has built the coordinate definitions.
        /// </summary>
        private void UpdateCoordinateOrder(IProjectSettings settings)
        {
            // Any order other than EastingNorthing puts northing before easting.
            switch (settings.CoordinateSystemSettings.CoordinateOrder)
            {
                case CoordinateOrder.EastingNorthing:
                {
                    EnsurePropertyOrder(this.eastingProperty, this.northingProperty);
                    break;
                }

                default:
                {
                    EnsurePropertyOrder(this.northingProperty, this.eastingProperty);
                    break;
                }
            }
        }

        /// <summary>
        /// Exactly one quality group is visible at a time. StandardDeviation shows the standard deviations,
        /// CoordinateQuality shows the coordinate quality, and any other kind shows the covariance
        /// components.
        /// </summary>
        private void UpdatePositionQualityDisplay(IHaveQualityDisplayManager positionViewModel)
        {
            // SelectedQualityKind.Value is cast directly, and the three quality lists must already
            // be set, as GetPropertyDefinitions does just before its first call here.
            var kind = (QualityDisplayManager.QualityDisplayKind)positionViewModel.QualityDisplayManager.SelectedQualityKind.Value;

            // Enable/disable quality categories based on QualityDisplayKind
            switch (kind)
            {
                case QualityDisplayManager.QualityDisplayKind.StandardDeviation:
                    {
                        this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationProperties, true);
                        this.PropertyViewModel.SetPropertyVisibility(this.coordinateQualityProperties, false);
                        this.PropertyViewModel.SetPropertyVisibility(this.coordinateQxxProperties, false);
                        break;
                    }
                case QualityDisplayManager.QualityDisplayKind.CoordinateQuality:
                    {
                        this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationProperties, false);
                        this.PropertyViewModel.SetPropertyVisibility(this.coordinateQualityProperties, true);
                        this.PropertyViewModel.SetPropertyVisibility(this.coordinateQxxProperties, false);
                        break;
                    }
                default:
                    {
                        this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationProperties, false);
                        this.PropertyViewModel.SetPropertyVisibility(this.coordinateQualityProperties, false);
                        this.PropertyViewModel.SetPropertyVisibility(this.coordinateQxxProperties, true);
                        break;
                    }
            }
        }
    }
}
