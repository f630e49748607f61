using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter;

internal sealed partial class GNSSTrackPresenter : EntityPresenter<IGNSSTrack>, IHandle<ModelChangedEventArgs>
{
    private readonly IEventAggregator eventAggregator;
    private GNSSAntennaHeightFlyoutViewModel antennaHeightFlyout;
    private ICommand assignControlPointToGNSSInstrumentSetupCommand;
    private Alrinor.Sprout.Windows.Components.Contracts.CommandParameters.GNSSIntervalParameters assignControlPointToGNSSInstrumentSetupParameters;
    private CoordinatePropertyDefinitions coordinateProperties;
    private List<PropertyDefinition> coordinateQualityLocalCartesianProperties;
    private List<PropertyDefinition> coordinateQualityLocalEllipsodialProperties;
    private List<PropertyDefinition> coordinateQualityLocalGridProperties;
    private List<PropertyDefinition> coordinateQualityWgs84CartesianProperties;
    private List<PropertyDefinition> coordinateQualityWgs84EllipsodialProperties;
    private PropertyDefinition eastingProperty;
    private GNSSInstrumentSetupEntityViewModel gnssInstrumentSetupEntityViewModel;
    private IReadOnlyList<IGNSSInterval> gnssIntervals;
    private GNSSTrackViewModel gnssTrackViewModel;
    private bool isGNSSInstrumentSetupModified;
    private PropertyDefinition northingProperty;
    private PropertyDefinition positionQualityOutputSelector;
    private SelectTechnicalPointFlyoutViewModel selectSourceFlyout;
    private List<PropertyDefinition> standardDeviationLocalCartesianProperties;
    private List<PropertyDefinition> standardDeviationLocalEllipsoidalProperties;
    private List<PropertyDefinition> standardDeviationLocalGridPropertiesEastingNorthing;
    private List<PropertyDefinition> standardDeviationLocalGridPropertiesNorthingEasting;
    private List<PropertyDefinition> standardDeviationWgs84CartesianProperties;
    private List<PropertyDefinition> standardDeviationWgs84EllipsoidalProperties;
    private List<PropertyDefinition> stochasticsLocalCartesianProperties;
    private List<PropertyDefinition> stochasticsLocalEllipsoidalProperties;
    private List<PropertyDefinition> stochasticsLocalGridProperties;
    private List<PropertyDefinition> stochasticsWgs84CartesianProperties;
    private List<PropertyDefinition> stochasticsWgs84EllipsoidalProperties;
    private TechnicalPointViewModel technicalPointViewModel;

    /// <summary>
    /// Initializes a new instance of the <see cref="GNSSTrackPresenter"/> class.
    /// </summary>
    /// <param name="propertyViewModel">The property view model.</param>
    public GNSSTrackPresenter(PropertyGridViewModel propertyViewModel)
        : base(propertyViewModel)
    {
        // The event aggregator comes from the global service provider, not from the constructor
        // arguments.
        eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
    }

    /// <inheritdoc/>
    public override ICollection<Operation> ApplyModifications()
    {
        // Returns null rather than an empty list when the view model is not a track view model.
        var gnssTrackViewModel = ViewModel as GNSSTrackViewModel;

        if (gnssTrackViewModel == null)
        {
            return null;
        }

        var operations = new List<Operation>();

        // Modifications are collected by the kind stored when the definitions were built; any
        // other kind gives an empty list.
        switch (gnssTrackViewModel.TrackKind)
        {
            case GNSSTrackKind.Static:
                operations.AddRange(ApplyModificationsForStaticTrack());
                break;

            case GNSSTrackKind.Moving:
                operations.AddRange(ApplyModificationsForMovingTrack());
                break;

            case GNSSTrackKind.Mixed:
                operations.AddRange(ApplyModificationsForMixedTrack());
                break;
        }

        return operations;
    }

    /// <inheritdoc/>
    public override void FilterProperties()
    {
        base.FilterProperties();

        // Ordinate visibility is refreshed only when a technical point was set up while the
        // definitions were built.
        if (technicalPointViewModel is not null)
        {
            RefreshOrdinateVisibility(technicalPointViewModel, coordinateProperties);
        }
    }

    /// <inheritdoc/>
    public override IEnumerable<CommandBinding> GetCommandBindings()
    {
        // No binding is produced until GetPropertyDefinitions has created the antenna-height
        // flyout.
        if (antennaHeightFlyout is not null)
        {
#if OTHER_DOMAIN_VERSION
            yield return CreateCommandBinding(Commands.MoveIntervals, antennaHeightFlyout.ShowApplyCommand);
#else
            yield break;
#endif
        }
    }

    /// <inheritdoc/>
    public override List<PropertyDefinition> GetPropertyDefinitions()
    {
        gnssTrackViewModel = ViewModel as GNSSTrackViewModel;

        if (gnssTrackViewModel is null)
        {
            return null;
        }

        // Intervals are sorted by time before the track kind is derived from them, so the kind and
        // the later per-kind steps see them in time order.
        gnssIntervals = this.DocumentContext.QueryCache.GNSSTrackToGNSSIntervals[gnssTrackViewModel].OrderBy(x => x.StartOfOccupation).ToList();

        // A new antenna-height flyout is made on every rebuild, so GetCommandBindings binds the
        // command to the flyout of the latest build.
        antennaHeightFlyout = new GNSSAntennaHeightFlyoutViewModel(DocumentContext);
        // The kind is worked out again each time definitions are built and stored on the view
        // model, and both this method and ApplyModifications branch on it.
        gnssTrackViewModel.TrackKind = GNSSTrackExtensions.TrackKind(gnssTrackViewModel, gnssIntervals);

        var propertyDefinitions = new List<PropertyDefinition>();

        switch (gnssTrackViewModel.TrackKind)
        {
            case GNSSTrackKind.Static:
                PrepareViewModelForStaticTrack();
                propertyDefinitions.AddRange(this.GetPropertyDefinitions("StaticGNSSPosition"));
                break;

            case GNSSTrackKind.Moving:
                PrepareViewModelForMovingTrack();
                propertyDefinitions.AddRange(this.GetPropertyDefinitions("MovingGNSSIntervalPosition"));
                break;

            case GNSSTrackKind.Mixed:
                PrepareViewModelForMixedTrack();
                propertyDefinitions.AddRange(this.GetPropertyDefinitions("MixedGNSSIntervalPosition"));
                break;
        }

        var antennaHeightProperty = propertyDefinitions.Find(x => x.Name == "ActualAntennaHeight");
        var antennaHeightPropertyFlyout = new EnhancedFlyout { Title = Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.FlyoutTitle_AntennaHeight };
        RegisterPropertyFlyout("ActualAntennaHeight", antennaHeightPropertyFlyout, antennaHeightFlyout, antennaHeightProperty);

        propertyDefinitions.AddRange(this.GetPropertyDefinitions("TrackGNSSPosition"));

        if (gnssTrackViewModel.TrackKind == GNSSTrackKind.Static)
        {
            propertyDefinitions.Add(this.GetPropertyDefinition("EpochCount"));
            // Static tracks add the static position group a second time, after the epoch count.
            propertyDefinitions.AddRange(this.GetPropertyDefinitions("StaticGNSSPosition"));

            selectSourceFlyout = new SelectTechnicalPointFlyoutViewModel();
            var positionSourceProperty = propertyDefinitions.Find(x => x.Name == "SelectTechnicalPointIdentifier");
            var selectPositionSourceFlyout = new EnhancedFlyout { Title = Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.FlyoutTitle_SelectPositionSource };
            RegisterPropertyFlyout("SelectTechnicalPointIdentifier", selectPositionSourceFlyout, selectSourceFlyout, positionSourceProperty);
        }
        else
        {
            // Moving and mixed tracks drop properties that have no value; static tracks keep them
            // all.
            FilterOutEmptyProperties(propertyDefinitions);
        }

        // Coordinate and quality properties appear only when the track position is a technical
        // point.
        if (technicalPointViewModel is not null)
        {
            coordinateProperties = new()
            {
                LocalGridGeoidSeparationProperty = this.GetPropertyDefinition("AllLocalGridGeoidSeparation"),
                LocalGridEllipsoidalHeightProperty = this.GetPropertyDefinition("AllLocalGridEllipsoidalHeight"),
            };

            eastingProperty = this.GetPropertyDefinition("AllLocalGridEasting");
            northingProperty = this.GetPropertyDefinition("AllLocalGridNorthing");

            // The easting and northing definitions are kept in fields as well as in the local grid
            // group, so they can be reached again later.
            coordinateProperties.LocalGridProperties = new List<PropertyDefinition>()
            {
                eastingProperty,
                northingProperty,
                this.GetPropertyDefinition("AllLocalGridAzimuth"),
            };

            coordinateProperties.LocalPositionSelector = this.GetPropertyDefinition("SelectedLocalPositionSource");
            coordinateProperties.LocalGeodeticProperties = this.GetPropertyDefinitions("AllLocalGeodeticLatitude");
            coordinateProperties.LocalCartesianProperties = this.GetPropertyDefinitions("AllLocalCartesianX");

            coordinateProperties.WGS84PositionSelector = this.GetPropertyDefinition("SelectedWGSPositionSource");
            coordinateProperties.WGS84GeodeticProperties = this.GetPropertyDefinitions("AllWGS84GeodeticLatitude");
            coordinateProperties.WGS84CartesianProperties = this.GetPropertyDefinitions("AllWGS84CartesianX");

            // Read-only flags are set before the coordinate properties are added to the list and
            // display tracking begins.
            SetOrdinateReadOnlyFlags();

            propertyDefinitions.AddRange(coordinateProperties.AllOrderedProperties);

            TrackCoordinateDisplayChanges(technicalPointViewModel, coordinateProperties);

            // Quality output, sigma base and the standard deviation, coordinate quality and
            // stochastics groups are shown only for static tracks.
            if (gnssTrackViewModel.TrackKind == GNSSTrackKind.Static)
            {
                positionQualityOutputSelector = this.GetPropertyDefinition("SelectPositionQualityOutput");

                propertyDefinitions.Add(positionQualityOutputSelector);
                propertyDefinitions.Add(this.GetPropertyDefinition("SelectSigmaBase"));

                standardDeviationLocalGridPropertiesNorthingEasting = this.GetPropertyDefinitions("StandardDeviationLocalGridPropertiesNorthingEasting");
                standardDeviationLocalGridPropertiesEastingNorthing = this.GetPropertyDefinitions("StandardDeviationLocalGridPropertiesEastingNorthing");
                coordinateQualityLocalGridProperties = this.GetPropertyDefinitions("CoordinateQualityLocalGridProperties");
                stochasticsLocalGridProperties = this.GetPropertyDefinitions("StochasticsLocalGridProperties");

                standardDeviationLocalCartesianProperties = this.GetPropertyDefinitions("StandardDeviationLocalCartesianProperties");
                coordinateQualityLocalCartesianProperties = this.GetPropertyDefinitions("CoordinateQualityLocalCartesianProperties");
                stochasticsLocalCartesianProperties = this.GetPropertyDefinitions("StochasticsLocalCartesianProperties");

                standardDeviationLocalEllipsoidalProperties = this.GetPropertyDefinitions("StandardDeviationLocalEllipsoidalProperties");
                coordinateQualityLocalEllipsodialProperties = this.GetPropertyDefinitions("CoordinateQualityLocalEllipsoidalProperties");
                stochasticsLocalEllipsoidalProperties = this.GetPropertyDefinitions("StochasticsLocalEllipsoidalProperties");

                standardDeviationWgs84CartesianProperties = this.GetPropertyDefinitions("StandardDeviationWgs84CartesianProperties");
                coordinateQualityWgs84CartesianProperties = this.GetPropertyDefinitions("CoordinateQualityWgs84CartesianProperties");
                stochasticsWgs84CartesianProperties = this.GetPropertyDefinitions("StochasticsWgs84CartesianProperties");

                standardDeviationWgs84EllipsoidalProperties = this.GetPropertyDefinitions("StandardDeviationWgs84EllipsoidalProperties");
                coordinateQualityWgs84EllipsodialProperties = this.GetPropertyDefinitions("CoordinateQualityWgs84EllipsoidalProperties");
                stochasticsWgs84EllipsoidalProperties = this.GetPropertyDefinitions("StochasticsWgs84EllipsoidalProperties");

                // Both northing-easting and easting-northing standard deviation groups are added;
                // the quality display update below works on them.
                propertyDefinitions.AddRange(standardDeviationLocalGridPropertiesNorthingEasting);
                propertyDefinitions.AddRange(standardDeviationLocalGridPropertiesEastingNorthing);
                propertyDefinitions.AddRange(standardDeviationLocalCartesianProperties);
                propertyDefinitions.AddRange(standardDeviationLocalEllipsoidalProperties);
                propertyDefinitions.AddRange(standardDeviationWgs84EllipsoidalProperties);
                propertyDefinitions.AddRange(standardDeviationWgs84CartesianProperties);

                propertyDefinitions.AddRange(coordinateQualityLocalGridProperties);
                propertyDefinitions.AddRange(coordinateQualityLocalCartesianProperties);
                propertyDefinitions.AddRange(coordinateQualityLocalEllipsodialProperties);
                propertyDefinitions.AddRange(coordinateQualityWgs84EllipsodialProperties);
                propertyDefinitions.AddRange(coordinateQualityWgs84CartesianProperties);

                propertyDefinitions.AddRange(stochasticsLocalGridProperties);
                propertyDefinitions.AddRange(stochasticsLocalEllipsoidalProperties);
                propertyDefinitions.AddRange(stochasticsLocalCartesianProperties);
                propertyDefinitions.AddRange(stochasticsWgs84EllipsoidalProperties);
                propertyDefinitions.AddRange(stochasticsWgs84CartesianProperties);


                // Quality events are registered before the display kinds and position quality
                // display are first set.
                RegisterQualityDisplayManagerEvents();
                UpdateCoordinateQualityDisplayKinds();
                UpdatePositionQualityDisplay();
            }

            // These handlers are attached on every call to this method; the position-source flyout
            // removes and re-adds them when the point changes.
            technicalPointViewModel.CoordinateDisplayManager.LocalDisplayChanged += OnLocalDisplayChanged;
            technicalPointViewModel.CoordinateDisplayManager.WGS84DisplayChanged += OnWgs84DisplayChanged;
        }

        return propertyDefinitions;
    }

    /// <inheritdoc/>
    public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
    {
        var domainViewModel = ViewModel as GNSSTrackViewModel;

        if (domainViewModel == null)
        {
            return;
        }

        if (string.Equals(flyoutId, "ActualAntennaHeight"))
        {
            var flyoutViewModel = (GNSSAntennaHeightFlyoutViewModel)viewModel;

            // The presenter's own flyout keeps offset, method and measured height so the
            // antenna-height state survives after the edited flyout copy is discarded; the track
            // only gets the displayed height and method.
#if OTHER_DOMAIN_VERSION
            antennaHeightFlyout.AntennaOffset = flyoutViewModel.AntennaOffset;
            antennaHeightFlyout.MeasurementMethod = flyoutViewModel.MeasurementMethod;
            antennaHeightFlyout.MeasuredHeight = flyoutViewModel.MeasuredHeight;
            domainViewModel.ActualAntennaHeight = flyoutViewModel.DisplayAntennaHeight;
            domainViewModel.AntennaHeightMeasurementMethod = flyoutViewModel.MeasurementMethod;
#endif
            domainViewModel.Refresh();
        }
        else if (string.Equals(flyoutId, "SelectTechnicalPointIdentifier"))
        {
            var flyoutViewModel = (SelectTechnicalPointFlyoutViewModel)viewModel;

            // A cancelled or empty selection leaves the current position untouched.
            if (flyoutViewModel.SelectedTechnicalPoint is null)
            {
                return;
            }

            // Without an instrument setup there is nothing to rebind, so the selection is ignored.
            if (gnssInstrumentSetupEntityViewModel is null)
            {
                return;
            }

            // A position source can be picked only for static tracks, which are the only kind that
            // register this flyout.
            if (gnssTrackViewModel.TrackKind != GNSSTrackKind.Static)
            {
                return;
            }

            // Handlers are detached from the old technical point before the position is replaced,
            // so the previous coordinate display manager no longer raises events into this
            // presenter after the swap.
            UnregisterQualityDisplayManagerEvents();
            technicalPointViewModel.CoordinateDisplayManager.LocalDisplayChanged -= OnLocalDisplayChanged;
            technicalPointViewModel.CoordinateDisplayManager.WGS84DisplayChanged -= OnWgs84DisplayChanged;

            // The selected entity is wrapped as the track's position, and the technical point is
            // then read back from the track rather than from the flyout, so later steps work on
            // whatever the track now holds.
            gnssTrackViewModel.TechnicalPoint = ((DomainViewModelBase)gnssTrackViewModel).TryBoxAdditional<ITechnicalPoint>(flyoutViewModel.SelectedTechnicalPoint);

            technicalPointViewModel = gnssTrackViewModel.TechnicalPoint as TechnicalPointViewModel;

            // The steps below repeat the coordinate setup done when definitions are built, in the
            // same order: visibility, read-only flags, display tracking, quality events, then the
            // quality display, so that the panel matches the newly chosen point.
            TryCreateCoordinateQuality();
            RefreshOrdinateVisibility(technicalPointViewModel, coordinateProperties);
            SetOrdinateReadOnlyFlags();
            TrackCoordinateDisplayChanges(technicalPointViewModel, coordinateProperties);
            RegisterQualityDisplayManagerEvents();
            UpdateCoordinateQualityDisplayKinds();
            UpdatePositionQualityDisplay();

            // These are attached again only after the refresh, so the updates above do not fire
            // the display-changed handlers part way through.
            technicalPointViewModel.CoordinateDisplayManager.LocalDisplayChanged += OnLocalDisplayChanged;
            technicalPointViewModel.CoordinateDisplayManager.WGS84DisplayChanged += OnWgs84DisplayChanged;
        }
    }

    /// <inheritdoc/>
    public override bool IsModified()
    {
        // The panel counts as modified when the antenna information or the instrument setup entity
        // has changed; the checks stop at the first that reports a change.
        if (IsAntennaInfoModified())
        {
            return true;
        }

        if (IsGNSSInstrumentSetupEntityModified())
        {
            return true;
        }

        return false;
    }
}
