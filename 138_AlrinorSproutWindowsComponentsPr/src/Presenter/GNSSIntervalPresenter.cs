/*
 * Shows a GNSS interval in a property grid and turns the user's edits into model operations.
 * GetPropertyDefinitions chooses property sections by occupation kind. It creates the
 * antenna-height flyout and, for static intervals, the position-source flyout and the coordinate
 * property groups. OnPresenterAttached then loads the antenna list, height and carrier offset into
 * the view model, recording the initial offset and antenna for later comparison. Accepted flyouts
 * and model-change events from the event aggregator keep the interval, its instrument setup and
 * the flyout in step. ApplyModifications compares current against initial state and builds modify
 * operations for the track, setups and other intervals of the same track.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;
using Telerik.Windows.Controls.Data.PropertyGrid;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using Alrinor.Sprout.Dom.Features;

// ReSharper disable PossibleMultipleEnumeration

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
  /// <summary>
  /// Property-grid presenter for one GNSS interval; static intervals are edited through their
  /// single instrument setup, dynamic intervals through the interval itself.
  /// </summary>
  internal sealed class GNSSIntervalPresenter : EntityPresenter<IGNSSInterval>, IHandle<ModelChangedEventArgs>
  {
    /// <summary>
    /// Resolved once in the constructor; this presenter is subscribed only between
    /// OnPresenterAttached and OnPresenterDetached.
    /// </summary>
    private readonly IEventAggregator eventAggregator;
    /// <summary>
    /// View model behind the antenna-height flyout; besides height and offset it holds the
    /// ApplyToTrack, ApplyToEvents and ApplyToAutoPoints choices that ApplyModifications reads to
    /// decide how far changes spread.
    /// </summary>
    private GNSSAntennaHeightFlyoutViewModel antennaHeightFlyout;
    /// <summary>
    /// Built only for static intervals in GetPropertyDefinitions; groups the local-grid, geodetic
    /// and ECEF coordinate properties whose visibility and read-only state follow the technical
    /// point.
    /// </summary>
    private CoordinatePropertyDefinitions coordinateProperties;
    /// <summary>
    /// Kept separately from the other grid properties so UpdateCoordinateOrder can swap easting and
    /// northing according to project settings.
    /// </summary>
    private PropertyDefinition eastingProperty;
    private GNSSInstrumentSetupEntityViewModel gnssInstrumentSetupEntityViewModel;
    private GNSSIntervalViewModel gnssIntervalViewModel;
    /// <summary>
    /// Track antenna at PrepareViewModels time; IsDifferentAntennaSelected compares the current
    /// track antenna against it.
    /// </summary>
    private IGNSSAntennaInfo initialAntennaInfo;
    /// <summary>
    /// Carrier offset read in PrepareViewModels; IsCarrierOffsetChanged compares against it to
    /// decide whether offset changes must spread across the track.
    /// </summary>
    private double initialCarrierOffset;
    /// <summary>
    /// Set once a dirty setup view model has been committed, so IsGNSSInstrumentSetupEntityModified
    /// keeps reporting a change regardless of IsDirty.
    /// </summary>
    private bool isGNSSInstrumentSetupModified;
    private PropertyDefinition northingProperty;
    private SelectTechnicalPointFlyoutViewModel selectSourceFlyout;
    private TechnicalPointViewModel technicalPointViewModel;

    public GNSSIntervalPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
    {
      // Only resolves the aggregator here; subscribing waits until the presenter is attached.
      this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
    }

    public override void Uninitialize()
    {
      // Only the three entity view models are cleared; flyouts and coordinate property definitions
      // stay until the next GetPropertyDefinitions replaces them.
      base.Uninitialize();
      this.gnssIntervalViewModel = null;
      this.gnssInstrumentSetupEntityViewModel = null;
      this.technicalPointViewModel = null;
    }

    /// <summary>
    /// Builds the operations for one apply: a track operation first when another antenna was
    /// chosen, then the static or dynamic set. Returns an empty list when no interval view model is
    /// present.
    /// </summary>
    public override ICollection<Operation> ApplyModifications()
    {
      List<Operation> operations = new List<Operation>();

      if (this.gnssIntervalViewModel == null)
      {
        return operations;
      }

      if (this.IsDifferentAntennaSelected())
      {
        // The antenna is stored on the track, so the track view model is committed and modified as
        // a whole rather than the interval.
        GNSSTrackViewModel trackViewModel = (GNSSTrackViewModel)this.gnssIntervalViewModel.Track;
        trackViewModel.Commit();
        operations.Add(Operation.Factory.NewModifyOperation(trackViewModel));
      }

      switch (this.gnssIntervalViewModel.OccupationKind)
      {
        case OccupationKind.Static:
          operations.AddRange(this.ApplyModificationsStaticInterval());
          break;
        case OccupationKind.Dynamic:
          operations.AddRange(this.ApplyModificationsForMovingInterval());
          break;
      }

      return operations;
    }

    public override void FilterProperties()
    {
      base.FilterProperties();

      // Only static intervals have coordinate properties whose visibility depends on the technical
      // point.
      if (this.ViewModel == null || this.ViewModel.OccupationKind != OccupationKind.Static)
      {
        return;
      }

      this.RefreshOrdinateVisibility(this.technicalPointViewModel, this.coordinateProperties);
    }

    /// <summary>
    /// Returns null when the presented view model is not a GNSS interval, otherwise the ordered
    /// list of grid properties. A new antenna-height flyout view model is created on each call,
    /// which resets its apply choices.
    /// </summary>
    public override List<PropertyDefinition> GetPropertyDefinitions()
    {
      this.gnssIntervalViewModel = this.ViewModel as GNSSIntervalViewModel;

      if (this.gnssIntervalViewModel == null)
      {
        return null;
      }

      this.antennaHeightFlyout = new GNSSAntennaHeightFlyoutViewModel(this.DocumentContext);

      List<PropertyDefinition> properties = new List<PropertyDefinition>();

      switch (this.gnssIntervalViewModel.OccupationKind)
      {
        case OccupationKind.Static:
          // The Prepare call must come before fetching the category because it sets which apply
          // options the flyout shows and, for dynamic intervals, the event and auto-point counts
          // used by FilterOutEmptyProperties.
          this.PrepareViewModelForStaticInterval();
          properties.AddRange(this.GetPropertyDefinitions(Resources.PropertyCategory_StaticDetails));
          break;
        case OccupationKind.Dynamic:
          this.PrepareViewModelForMovingInterval();
          properties.AddRange(this.GetPropertyDefinitions(Resources.PropertyCategory_MovingDetails));
          // Removes the auto-point and event rows when their counts are zero, so only dynamic
          // intervals lose these rows.
          this.FilterOutEmptyProperties(this.gnssIntervalViewModel, properties);
          break;
      }

      properties.AddRange(this.GetPropertyDefinitions(Resources.PropertyCategory_BaseAndRoverDetails));
      properties.AddRange(this.GetPropertyDefinitions(Resources.PropertyCategory_TrackingDetails));

      // This local EnhancedFlyout is the flyout shell; the field of the same name is the view
      // model it hosts.
      EnhancedFlyout antennaHeightFlyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_AntennaHeight };
      PropertyDefinition heightValueProperty = properties.Find(p => String.Equals(p.DisplayName as string, Resources.PropertyDefinitionName_GnssTrack_Antenna_Height));
      // The id passed here is the one HandleAcceptedFlyout checks; the flyout is attached to the
      // grid row whose display name matches the antenna-height resource.
      this.RegisterPropertyFlyout("AttachHeightHelper", antennaHeightFlyout, this.antennaHeightFlyout, heightValueProperty);

      if (this.gnssIntervalViewModel?.OccupationKind == OccupationKind.Static)
      {
        properties.Add(this.GetPropertyDefinition(Resources.PropertyCategory_MeasurementDetails));
        properties.AddRange(this.GetPropertyDefinitions(Resources.PropertyCategory_CoordinateDetails));

        // The position-source flyout exists only for static intervals; UpdateSourcePointFilter
        // returns early while this field is null.
        this.selectSourceFlyout = new SelectTechnicalPointFlyoutViewModel();
        PropertyDefinition positionItem = properties.Find(p => String.Equals(p.DisplayName as string, Resources.PropertyDefinitionName_PositionSource));
        EnhancedFlyout selectPositionSourceFlyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_SelectPositionSource };
        this.RegisterPropertyFlyout("SelectPositionSourceFlyout", selectPositionSourceFlyout, this.selectSourceFlyout, positionItem);

        this.coordinateProperties = new CoordinatePropertyDefinitions
                                    {
                                      LocalGridGeoidSeparationProperty = this.GetPropertyDefinition(Resources.PropertyDefinitionName_CoordinatesLocalGrid_GeoidSeparation),
                                      LocalGridEllipsoidalHeightProperty = this.GetPropertyDefinition(Resources.PropertyDefinitionName_CoordinatesLocalGrid_OrthometricHeight)
                                    };
        this.eastingProperty = this.GetPropertyDefinition(Resources.PropertyDefinitionName_CoordinatesLocalGrid_EastingX);
        this.northingProperty = this.GetPropertyDefinition(Resources.PropertyDefinitionName_CoordinatesLocalGrid_NorthingY);
        this.coordinateProperties.LocalGridProperties = new List<PropertyDefinition>
                                                        {
                                                          this.eastingProperty,
                                                          this.northingProperty,
                                                          this.GetPropertyDefinition(Resources.PropertyDefinitionName_CoordinatesLocalGrid_GridHeight)
                                                        };
        this.coordinateProperties.LocalPositionSelector = this.GetPropertyDefinition(Resources.PropertyDefinitionName_CoordinatesLocalGrid_CoordinateSourceAndForHeights);
        this.coordinateProperties.LocalGeodeticProperties = this.GetPropertyDefinitions(Resources.PropertyDefinitionName_CoordinatesLocalGrid_Geodetic);
        this.coordinateProperties.LocalCartesianProperties = this.GetPropertyDefinitions(Resources.PropertyDefinitionName_CoordinatesLocalGrid_ECEF);
        this.coordinateProperties.WGS84PositionSelector = this.GetPropertyDefinition(Resources.PropertyDefinitionName_CoordinatesWGS84_CoordinateSourceAndForHeights);
        this.coordinateProperties.WGS84GeodeticProperties = this.GetPropertyDefinitions(Resources.PropertyDefinitionName_CoordinatesWGS84_Geodetic);
        this.coordinateProperties.WGS84CartesianProperties = this.GetPropertyDefinitions(Resources.PropertyDefinitionName_CoordinatesWGS84_ECEF);

        // Read-only flags must be set before the properties are added and before change tracking
        // starts on the technical point view model.
        this.SetOrdinateReadOnlyFlags();
        properties.AddRange(this.coordinateProperties.AllOrderedProperties);
        this.TrackCoordinateDisplayChanges(this.technicalPointViewModel, this.coordinateProperties);
      }

      return properties;
    }

    /// <summary>
    /// Applies the result of an accepted flyout, dispatched by the id used at registration. Does
    /// nothing unless the presented view model is a GNSS interval.
    /// </summary>
    public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
    {
      GNSSIntervalViewModel interval = this.ViewModel as GNSSIntervalViewModel;

      if (interval == null)
      {
        return;
      }

      if (Equals(flyoutId, "AttachHeightHelper"))
      {
        GNSSAntennaHeightFlyoutViewModel result = (GNSSAntennaHeightFlyoutViewModel)viewModel;

        // Height and offset go onto the interval view model, where ApplyModifications reads them
        // as the values to spread.
        interval.AntennaCarrierOffset = result.CarrierOffset;
        interval.AntennaHeight = result.HeightReading;
        // The apply choices are copied back into the field because
        // ApplyModificationsForMovingInterval, ApplyModificationsStaticInterval and
        // AreHeightCorrectionsOn read them from this.antennaHeightFlyout.
        this.antennaHeightFlyout.ApplyToAutoPoints = result.ApplyToAutoPoints;
        this.antennaHeightFlyout.ApplyToEvents = result.ApplyToEvents;
        this.antennaHeightFlyout.ApplyToTrack = result.ApplyToTrack;

        // For static intervals the height lives on the instrument setup, so it is mirrored into
        // the setup view model that ApplyModificationsStaticInterval commits when dirty.
        if (this.gnssInstrumentSetupEntityViewModel != null && this.gnssIntervalViewModel.OccupationKind == OccupationKind.Static)
        {
          this.gnssInstrumentSetupEntityViewModel.AntennaHeight = interval.AntennaHeight;
          this.gnssInstrumentSetupEntityViewModel.AntennaCarrierOffset = interval.AntennaCarrierOffset;
        }

        interval.Refresh();

        return;
      }

      if (Equals(flyoutId, "SelectPositionSourceFlyout"))
      {
        SelectTechnicalPointFlyoutViewModel result = (SelectTechnicalPointFlyoutViewModel)viewModel;

        // A new position source is accepted only for a static interval that has an instrument
        // setup and only when a point was actually chosen.
        if (result.SelectedTechnicalPoint == null || this.gnssInstrumentSetupEntityViewModel == null || this.gnssIntervalViewModel.OccupationKind != OccupationKind.Static)
        {
          return;
        }

        // TryBoxAdditional wraps the chosen point for the interval; the cast on the next line
        // yields null if the result is not a TechnicalPointViewModel.
        this.gnssIntervalViewModel.TechnicalPoint = this.gnssIntervalViewModel.TryBoxAdditional<ITechnicalPoint>(result.SelectedTechnicalPoint);
        this.technicalPointViewModel = this.gnssIntervalViewModel.TechnicalPoint as TechnicalPointViewModel;
        // Visibility, read-only flags and change tracking all depend on the point just stored, so
        // they run after the assignment and in this order.
        this.RefreshOrdinateVisibility(this.technicalPointViewModel, this.coordinateProperties);
        this.SetOrdinateReadOnlyFlags();
        this.TrackCoordinateDisplayChanges(this.technicalPointViewModel, this.coordinateProperties);
      }
    }

    /// <summary>
    /// Checks, in order, base grid changes, height or offset differing from the stored values,
    /// pending setup changes and an antenna swap. It then reports true if any visible apply-to
    /// option is ticked, even when no value changed.
    /// </summary>
    public override bool IsModified()
    {
      if (base.IsModified())
      {
        return true;
      }

      if (this.IsAntennaInfoModified())
      {
        return true;
      }

      if (this.IsGNSSInstrumentSetupEntityModified())
      {
        return true;
      }

      if (this.IsDifferentAntennaSelected())
      {
        return true;
      }

      return this.AreHeightCorrectionsOn();
    }

    /// <summary>
    /// After an operation runs, refreshes the grid item's label and image and reselects the
    /// interval through the query cache by id. This keeps the selection on the cached entity rather
    /// than on this view model.
    /// </summary>
    public override void OnOperationExecuted(IOperation operation)
    {
      if (this.gnssIntervalViewModel == null)
      {
        return;
      }

      if (this.PresentedItem == null)
      {
        return;
      }

      EntityRepresentation entityRepresentation = this.GetEntityRepresentation((PropertyGridItem)this.PresentedItem, this.DocumentContext.Perspective);
      ((PropertyGridItem)this.PresentedItem).Label = entityRepresentation.Label;
      ((PropertyGridItem)this.PresentedItem).ImageKey = entityRepresentation.ImageKey;

      // Selection is queued on the UI thread rather than run inline.
      Execute.BeginOnUIThread(() => this.DocumentContext.SelectionManager.Select(this, new SelectedItem(this.DocumentContext.QueryCache.GNSSIntervals.Find(this.gnssIntervalViewModel.Id))));
    }

    /// <summary>
    /// Keeps the antenna list, track antenna, height and carrier offset in step with model changes
    /// made elsewhere. It ignores messages while no view model is presented.
    /// </summary>
    void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
    {
      if (this.ViewModel == null)
      {
        return;
      }

      if (message.AnyChangesOfType<GNSSAntenna>())
      {
        // Any change to GNSS antennas queues a rebuild of the antenna choices on the UI thread.
        Execute.BeginOnUIThread(this.UpdateAvailableAntennas);
      }

      if (this.ViewModel.Track != null)
      {
        // Matches the changed track to the presented one with IsIdentical rather than by
        // reference.
        GNSSTrack modifiedTrack = message.ModifiedEntitiesOfType<GNSSTrack>().FirstOrDefault(t => t.IsIdentical(this.ViewModel.Track));

        if (modifiedTrack != null && this.gnssIntervalViewModel != null)
        {
          this.gnssIntervalViewModel.Track.AntennaInfo = this.gnssIntervalViewModel.TryBoxAdditional<IGNSSAntennaInfo>(modifiedTrack.AntennaInfo);
          this.UpdateAvailableAntennas();
          (this.gnssIntervalViewModel.Track as GNSSTrackViewModel)?.Refresh();
        }
      }

      if (this.gnssIntervalViewModel == null)
      {
        return;
      }

      // A static interval with a setup is updated only from its setup entity and returns here, so
      // the dynamic branch below is reached only when there is no setup view model.
      if (this.gnssIntervalViewModel.OccupationKind == OccupationKind.Static && this.gnssInstrumentSetupEntityViewModel != null)
      {
        GNSSInstrumentSetupEntity modifiedGNSSInstrumentSetupEntity =
          message.ModifiedEntitiesOfType<GNSSInstrumentSetupEntity>().FirstOrDefault(setup => setup.IsIdentical(this.gnssInstrumentSetupEntityViewModel));

        if (modifiedGNSSInstrumentSetupEntity == null || this.antennaHeightFlyout == null)
        {
          return;
        }

        // The setup's values are pushed into the setup view model, the flyout and the interval
        // view model so all three show the same height and offset.
        this.gnssInstrumentSetupEntityViewModel.AntennaCarrierOffset = modifiedGNSSInstrumentSetupEntity.AntennaCarrierOffset;
        this.antennaHeightFlyout.HeightReading = modifiedGNSSInstrumentSetupEntity.AntennaHeight;
        this.antennaHeightFlyout.CarrierOffset = modifiedGNSSInstrumentSetupEntity.AntennaCarrierOffset;
        this.gnssInstrumentSetupEntityViewModel.AntennaHeight = modifiedGNSSInstrumentSetupEntity.AntennaHeight;
        this.gnssIntervalViewModel.AntennaCarrierOffset = modifiedGNSSInstrumentSetupEntity.AntennaCarrierOffset;
        this.gnssIntervalViewModel.AntennaHeight = modifiedGNSSInstrumentSetupEntity.AntennaHeight;
        this.gnssInstrumentSetupEntityViewModel.Refresh();
        this.gnssIntervalViewModel.Refresh();
        return;
      }

      // Any kind other than dynamic has nothing more to sync.
      if (this.gnssIntervalViewModel.OccupationKind != OccupationKind.Dynamic)
      {
        return;
      }

      // For a dynamic interval the height and offset come from the changed interval entity itself.
      GNSSInterval modifiedGNSSInterval = message.ModifiedEntitiesOfType<GNSSInterval>().FirstOrDefault(i => i.IsIdentical(this.gnssIntervalViewModel));

      if (modifiedGNSSInterval == null || this.antennaHeightFlyout == null)
      {
        return;
      }

      this.gnssIntervalViewModel.AntennaCarrierOffset = modifiedGNSSInterval.AntennaCarrierOffset;
      this.gnssIntervalViewModel.AntennaHeight = modifiedGNSSInterval.AntennaHeight;
      this.antennaHeightFlyout.HeightReading = modifiedGNSSInterval.AntennaHeight;
      this.antennaHeightFlyout.CarrierOffset = modifiedGNSSInterval.AntennaCarrierOffset;
      this.gnssIntervalViewModel.Refresh();
    }

    /// <summary>
    /// PrepareViewModels runs before subscribing so a model-change message cannot reach a
    /// half-filled view model.
    /// </summary>
    protected override void OnPresenterAttached()
    {
      base.OnPresenterAttached();
      this.PrepareViewModels();
      this.eventAggregator.Subscribe(this);

      // The source-point filter, coordinate order and ordinate visibility apply only to static
      // intervals.
      if (this.ViewModel == null || this.ViewModel.OccupationKind != OccupationKind.Static)
      {
        return;
      }

      this.UpdateSourcePointFilter(this.gnssInstrumentSetupEntityViewModel);
      this.UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);
      this.RefreshOrdinateVisibility(this.technicalPointViewModel, this.coordinateProperties);
    }

    protected override void OnPresenterDetached()
    {
      // Unsubscribes before the base detach so no further model-change messages reach this
      // presenter.
      this.eventAggregator.Unsubscribe(this);
      base.OnPresenterDetached();
    }

    protected override void OnProjectSettingsChanged()
    {
      // Settings are read before the base handler runs and then used for the coordinate order.
      ProjectSettings settings = ActiveProject.ProjectSettings.Current;

      base.OnProjectSettingsChanged();

      if (this.ViewModel == null || this.ViewModel.OccupationKind != OccupationKind.Static)
      {
        return;
      }

      this.RefreshOrdinateVisibility(this.technicalPointViewModel, this.coordinateProperties);
      this.UpdateCoordinateOrder(settings);
    }

    /// <summary>
    /// Builds operations for a dynamic interval. First its own event and auto-point setups get the
    /// new height and offset. Then other non-static intervals of the track and their setups are
    /// updated, and finally the offset is pushed into every remaining setup of the track.
    /// </summary>
    private ICollection<Operation> ApplyModificationsForMovingInterval()
    {
      List<Operation> operations = new List<Operation>();

      // Records setups already given an operation so the carrier-offset pass at the end skips
      // them.
      EntitySet<GNSSInstrumentSetupEntity> updatedSetups = new EntitySet<GNSSInstrumentSetupEntity>();

      if (this.gnssIntervalViewModel == null)
      {
        return operations;
      }

      // Example: with ApplyToAutoPoints ticked and two automatic setups under this interval, two
      // setup operations carrying the interval's current height and offset are added.
      if (this.antennaHeightFlyout.ApplyToAutoPoints || this.antennaHeightFlyout.ApplyToEvents)
      {
        foreach (GNSSInstrumentSetupEntity setup in this.DocumentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[this.gnssIntervalViewModel])
        {
          if (this.antennaHeightFlyout.ApplyToAutoPoints && setup.IsAutomatic())
          {
            GNSSInstrumentSetupEntity newSetup = setup.CreateWritableClone();
            newSetup.AntennaHeight = this.gnssIntervalViewModel.AntennaHeight;
            newSetup.AntennaCarrierOffset = this.gnssIntervalViewModel.AntennaCarrierOffset;
            updatedSetups.Add(setup);
            operations.Add(Operation.Factory.NewModifyOperation(setup, newSetup));
          }

          if (this.antennaHeightFlyout.ApplyToEvents && setup.IsEvent())
          {
            GNSSInstrumentSetupEntity newSetup = setup.CreateWritableClone();
            newSetup.AntennaHeight = this.gnssIntervalViewModel.AntennaHeight;
            newSetup.AntennaCarrierOffset = this.gnssIntervalViewModel.AntennaCarrierOffset;
            updatedSetups.Add(setup);
            operations.Add(Operation.Factory.NewModifyOperation(setup, newSetup));
          }
        }
      }

      // Example: initial offset 0.10 and current offset 0.12 make this true, which forces the
      // track pass below even when ApplyToTrack is off.
      bool carrierOffsetChanged = this.IsCarrierOffsetChanged(this.gnssIntervalViewModel);

      if (this.antennaHeightFlyout.ApplyToTrack || carrierOffsetChanged)
      {
        // Other intervals of the same track that are not static; the presented interval itself is
        // excluded because its own changes come from the base grid.
        List<GNSSInterval> intervals =
          this.DocumentContext.QueryCache.GNSSTrackToGNSSIntervals[this.gnssIntervalViewModel.Track].Where(i => i.OccupationKind != OccupationKind.Static && !i.IsIdentical(this.gnssIntervalViewModel)).ToList();

        // Height is copied into those intervals only when ApplyToTrack is ticked; the carrier
        // offset is always copied.
        operations.AddRange(
          intervals
            .Select(gnssInterval => this.CreateUpdateHeightInIntervalOperation(gnssInterval, this.gnssIntervalViewModel.AntennaHeight, this.gnssIntervalViewModel.AntennaCarrierOffset, this.antennaHeightFlyout.ApplyToTrack))
            .Where(modifyOperation => modifyOperation != null));

        // The event and auto-point choices reach into the other intervals of the track only inside
        // this block, that is when ApplyToTrack is ticked or the offset changed.
        if (this.antennaHeightFlyout.ApplyToAutoPoints || this.antennaHeightFlyout.ApplyToEvents)
        {
          foreach (GNSSInterval interval in intervals)
          {
            foreach (GNSSInstrumentSetupEntity setup in this.DocumentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[interval])
            {
              if (this.antennaHeightFlyout.ApplyToAutoPoints && setup.IsAutomatic())
              {
                GNSSInstrumentSetupEntity newSetup = setup.CreateWritableClone();
                newSetup.AntennaHeight = this.gnssIntervalViewModel.AntennaHeight;
                newSetup.AntennaCarrierOffset = this.gnssIntervalViewModel.AntennaCarrierOffset;
                updatedSetups.Add(setup);
                operations.Add(Operation.Factory.NewModifyOperation(setup, newSetup));
              }

              if (this.antennaHeightFlyout.ApplyToEvents && setup.IsEvent())
              {
                GNSSInstrumentSetupEntity newSetup = setup.CreateWritableClone();
                newSetup.AntennaHeight = this.gnssIntervalViewModel.AntennaHeight;
                newSetup.AntennaCarrierOffset = this.gnssIntervalViewModel.AntennaCarrierOffset;
                updatedSetups.Add(setup);
                operations.Add(Operation.Factory.NewModifyOperation(setup, newSetup));
              }
            }
          }
        }
      }

      // Without an offset change the work is complete; the offset pass below applies to every
      // setup of the track.
      if (!carrierOffsetChanged)
      {
        return operations;
      }

      // Unlike the filtered lists above, this takes all intervals of the track, static ones and
      // the presented one included.
      ISet<GNSSInterval> track = this.DocumentContext.QueryCache.GNSSTrackToGNSSIntervals[this.gnssIntervalViewModel.Track];

      if (track.Any())
      {
        foreach (GNSSInterval interval in track)
        {
          // Each setup not yet handled above gets a clone with only the carrier offset changed, so
          // its height is left as it was.
          foreach (GNSSInstrumentSetupEntity setup in this.DocumentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[interval].ToList())
          {
            if (updatedSetups.Contains(setup))
            {
              continue;
            }

            GNSSInstrumentSetupEntity newSetup = setup.CreateWritableClone();
            newSetup.AntennaCarrierOffset = this.gnssIntervalViewModel.AntennaCarrierOffset;
            updatedSetups.Add(setup);
            operations.Add(Operation.Factory.NewModifyOperation(setup, newSetup));
          }
        }
      }

      return operations;
    }

    /// <summary>
    /// Builds operations for a static interval. It commits the edited setup, then updates the
    /// setups of other static intervals in the track. When the carrier offset changed, it also
    /// updates the non-static intervals and their setups.
    /// </summary>
    private ICollection<Operation> ApplyModificationsStaticInterval()
    {
      List<Operation> operations = new List<Operation>();

      // The setup view model carries the height and offset edited through the flyout or the grid;
      // Commit runs before the modify operation is created from it.
      if ((this.gnssInstrumentSetupEntityViewModel != null) && this.gnssInstrumentSetupEntityViewModel.IsDirty)
      {
        this.isGNSSInstrumentSetupModified = true;

        this.gnssInstrumentSetupEntityViewModel.Commit();
        operations.Add(Operation.Factory.NewModifyOperation(this.gnssInstrumentSetupEntityViewModel));
      }

      EntitySet<GNSSInstrumentSetupEntity> updatedSetups = new EntitySet<GNSSInstrumentSetupEntity>();

      bool carrierOffsetChanged = this.IsCarrierOffsetChanged(this.gnssIntervalViewModel);

      if (this.antennaHeightFlyout.ApplyToTrack || carrierOffsetChanged)
      {
        // Other static intervals of the same track; each has at most one setup, which
        // CreateUpdateHeightInSetupOperation reads.
        IEnumerable<GNSSInterval> intervals =
          this.DocumentContext.QueryCache.GNSSTrackToGNSSIntervals[this.gnssIntervalViewModel.Track].Where(i => i.OccupationKind == OccupationKind.Static && !i.IsIdentical(this.gnssIntervalViewModel));

        // Null results mean the setup was missing or already held the requested values, and are
        // dropped.
        operations.AddRange(
          intervals
            .Select(gnssInterval => this.CreateUpdateHeightInSetupOperation(gnssInterval, this.gnssIntervalViewModel.AntennaHeight, this.gnssIntervalViewModel.AntennaCarrierOffset, this.antennaHeightFlyout.ApplyToTrack))
            .Where(modifyOperation => modifyOperation != null));
      }

      if (!carrierOffsetChanged)
      {
        return operations;
      }

      // On an offset change, every non-static interval of the track except this one gets the new
      // offset but keeps its own height, since the last argument is false.
      foreach (GNSSInterval interval in this.DocumentContext.QueryCache.GNSSTrackToGNSSIntervals[this.gnssIntervalViewModel.Track].Where(i => i.OccupationKind != OccupationKind.Static && !i.IsIdentical(this.gnssIntervalViewModel)).ToList())
      {
        operations.Add(this.CreateUpdateHeightInIntervalOperation(interval, this.gnssIntervalViewModel.AntennaHeight, this.gnssIntervalViewModel.AntennaCarrierOffset, false));

        // Each setup under those intervals is cloned with only the new carrier offset.
        foreach (GNSSInstrumentSetupEntity setup in this.DocumentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[interval])
        {
          if (updatedSetups.Contains(setup))
          {
            continue;
          }

          GNSSInstrumentSetupEntity newSetup = setup.CreateWritableClone();
          newSetup.AntennaCarrierOffset = this.gnssIntervalViewModel.AntennaCarrierOffset;
          updatedSetups.Add(setup);
          operations.Add(Operation.Factory.NewModifyOperation(setup, newSetup));
        }
      }

      return operations;
    }

    /// <summary>
    /// True when any apply-to option is both ticked and shown; a ticked but hidden option does not
    /// count. Reads the flyout view model that GetPropertyDefinitions creates.
    /// </summary>
    private bool AreHeightCorrectionsOn()
    {
      return (this.antennaHeightFlyout.ApplyToTrack && this.antennaHeightFlyout.ShowApplyToTrack) ||
             (this.antennaHeightFlyout.ApplyToEvents && this.antennaHeightFlyout.ShowApplyToEvents) || 
             (this.antennaHeightFlyout.ApplyToAutoPoints && this.antennaHeightFlyout.ShowApplyToAutoPoints);
    }

    /// <summary>
    /// Clones the interval and always writes the carrier offset; the height is written only when
    /// applyAntennaHeight is true. Returns the modify operation in every case.
    /// </summary>
    private Operation CreateUpdateHeightInIntervalOperation(GNSSInterval gnssInterval, double antennaHeight, double antennaCarrierOffset, bool applyAntennaHeight = true)
    {
      GNSSInterval newInterval = gnssInterval.CreateWritableClone();

      if (applyAntennaHeight)
      {
        newInterval.AntennaHeight = antennaHeight;
      }

      newInterval.AntennaCarrierOffset = antennaCarrierOffset;

      return Operation.Factory.NewModifyOperation(gnssInterval, newInterval);
    }

    /// <summary>
    /// Returns a setup operation only when something differs. Example: setup height 1.500,
    /// requested 1.520 with applyAntennaHeight true and equal offsets gives a clone with height
    /// 1.520. If both values are almost equal, or the height alone differs with applyAntennaHeight
    /// false, the result is null.
    /// </summary>
    private Operation CreateUpdateHeightInSetupOperation(IGNSSInterval interval, double antennaHeight, double carrierOffset, bool applyAntennaHeight = true)
    {
      ISet<GNSSInstrumentSetupEntity> setups = this.DocumentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[interval];
      // SingleOrDefault yields null for an empty set and throws when the interval maps to more
      // than one setup.
      GNSSInstrumentSetupEntity setup = setups?.SingleOrDefault();

      if (setup == null)
      {
        return null;
      }

      GNSSInstrumentSetupEntity newSetup = null;

      if (!setup.AntennaHeight.AlmostEqual(antennaHeight) && applyAntennaHeight)
      {
        newSetup = setup.CreateWritableClone();
        newSetup.AntennaHeight = antennaHeight;
      }

      if (!setup.AntennaCarrierOffset.AlmostEqual(carrierOffset))
      {
        // Reuses the clone from the height step so both changes end up in one operation.
        newSetup = newSetup ?? setup.CreateWritableClone();
        newSetup.AntennaCarrierOffset = carrierOffset;
      }

      if (newSetup == null)
      {
        return null;
      }

      return Operation.Factory.NewModifyOperation(setup, newSetup);
    }

    /// <summary>
    /// Removes the auto-point and event rows, matched by display name, when the interval has none
    /// of them.
    /// </summary>
    private void FilterOutEmptyProperties(GNSSIntervalViewModel interval, List<PropertyDefinition> properties)
    {
      if (interval.AutoPointCount == 0)
      {
        PropertyDefinition propertyDefinition = properties.Find(p => String.Equals(p.DisplayName as string, Resources.PropertyDefinitionName_GnssTrack_AutoPoints));

        if (propertyDefinition != null)
        {
          properties.Remove(propertyDefinition);
        }
      }

      if (interval.EventCount == 0)
      {
        PropertyDefinition propertyDefinition = properties.Find(p => String.Equals(p.DisplayName as string, Resources.PropertyDefinitionName_GnssTrack_Events));

        if (propertyDefinition != null)
        {
          properties.Remove(propertyDefinition);
        }
      }
    }

    /// <summary>
    /// Turns every non-null antenna in the query cache into an antenna info with only IGS name and
    /// serial number. The comparer drops duplicates.
    /// </summary>
    private IEnumerable<IGNSSAntennaInfo> GetAntennaInfos()
    {
      return new HashSet<IGNSSAntennaInfo>(
        this.DocumentContext.QueryCache.GNSSAntennas.WhereNotNull()
            .Select(a => this.gnssIntervalViewModel.TryBoxAdditional<IGNSSAntennaInfo>(new GNSSAntennaInfo { IGSName = a.IGSName, SerialNumber = a.SerialNumber })),
        GNSSAntennaInfoComparer.Instance);
    }

    /// <summary>
    /// Dynamic intervals keep the offset themselves; static ones read it from their single setup.
    /// NaN is returned when the static interval has no setup.
    /// </summary>
    private double GetCarrierOffset(IGNSSInterval gnssInterval)
    {
      return gnssInterval.OccupationKind != OccupationKind.Static
               ? gnssInterval.AntennaCarrierOffset
               : this.DocumentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[gnssInterval]?.SingleOrDefault()?.AntennaCarrierOffset ?? double.NaN;
    }

    /// <summary>
    /// Same rule as GetCarrierOffset, applied to the antenna height.
    /// </summary>
    private double GetHeightReading(IGNSSInterval gnssInterval)
    {
      return gnssInterval.OccupationKind != OccupationKind.Static
               ? gnssInterval.AntennaHeight
               : this.DocumentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[gnssInterval]?.SingleOrDefault()?.AntennaHeight ?? double.NaN;
    }

    /// <summary>
    /// Dynamic intervals report their own dirty state. Static intervals compare the view model's
    /// height and offset against the values in their setup, so an edit not yet committed counts as
    /// modified.
    /// </summary>
    private bool IsAntennaInfoModified()
    {
      GNSSIntervalViewModel interval = this.ViewModel as GNSSIntervalViewModel;

      if (interval == null)
      {
        return false;
      }

      if (interval.OccupationKind == OccupationKind.Dynamic)
      {
        return interval.IsDirty;
      }

      if (!interval.AntennaHeight.AlmostEqual(this.GetHeightReading(interval)))
      {
        return true;
      }

      return !interval.AntennaCarrierOffset.AlmostEqual(this.GetCarrierOffset(interval));
    }

    /// <summary>
    /// Compares against the offset captured in PrepareViewModels; AlmostEqual tolerates rounding
    /// differences.
    /// </summary>
    private bool IsCarrierOffsetChanged(IGNSSInterval interval)
    {
      return !this.initialCarrierOffset.AlmostEqual(interval.AntennaCarrierOffset);
    }

    /// <summary>
    /// Compares IGS name first, then serial number. Two null values compare equal, so a track
    /// without antenna before and after counts as unchanged.
    /// </summary>
    private bool IsDifferentAntennaSelected()
    {
      GNSSIntervalViewModel gnssInterval = this.ViewModel as GNSSIntervalViewModel;

      IGNSSAntennaInfo antennaInfo = gnssInterval?.Track?.AntennaInfo;

      if (!String.Equals(antennaInfo?.IGSName, this.initialAntennaInfo?.IGSName))
      {
        return true;
      }

      return !String.Equals(antennaInfo?.SerialNumber, this.initialAntennaInfo?.SerialNumber);
    }

    private bool IsGNSSInstrumentSetupEntityModified()
    {
      return (this.gnssInstrumentSetupEntityViewModel != null) && (this.isGNSSInstrumentSetupModified || this.gnssInstrumentSetupEntityViewModel.IsDirty);
    }

    /// <summary>
    /// Counts must be computed first because the apply-to-events and apply-to-auto-points options
    /// are shown only when the matching count is above zero.
    /// </summary>
    private void PrepareViewModelForMovingInterval()
    {
      this.UpdateCounts();
      this.antennaHeightFlyout.IsStaticInterval = false;
      this.antennaHeightFlyout.ShowApplyToAutoPoints = this.gnssIntervalViewModel.AutoPointCount > 0;
      this.antennaHeightFlyout.ShowApplyToEvents = this.gnssIntervalViewModel.EventCount > 0;
    }

    /// <summary>
    /// A static interval offers neither the event nor the auto-point option. Without a setup the
    /// setup and technical point view models stay as they were.
    /// </summary>
    private void PrepareViewModelForStaticInterval()
    {
      this.antennaHeightFlyout.ShowApplyToAutoPoints = false;
      this.antennaHeightFlyout.ShowApplyToEvents = false;
      this.antennaHeightFlyout.IsStaticInterval = true;

      var gnssInstrumentSetupEntity = this.DocumentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[this.gnssIntervalViewModel].SingleOrDefault();

      if (gnssInstrumentSetupEntity == null)
      {
        return;
      }

      // The setup is wrapped for the interval, and the setup and point view models are taken from
      // that wrapped result; the casts give null when the types differ.
      this.gnssIntervalViewModel.GNSSInstrumentSetup = this.gnssIntervalViewModel.TryBoxAdditional<IGNSSInstrumentSetup>(gnssInstrumentSetupEntity);
      this.gnssInstrumentSetupEntityViewModel = this.gnssIntervalViewModel.GNSSInstrumentSetup as GNSSInstrumentSetupEntityViewModel;
      this.technicalPointViewModel = this.gnssIntervalViewModel.GNSSInstrumentSetup.TechnicalPoint as TechnicalPointViewModel;
    }

    /// <summary>
    /// Fills the interval view model with display values and records the initial carrier offset and
    /// antenna. Reuses an interval view model already set by GetPropertyDefinitions.
    /// </summary>
    private void PrepareViewModels()
    {
      this.gnssIntervalViewModel = this.gnssIntervalViewModel ?? this.ViewModel as GNSSIntervalViewModel;

      if (this.gnssIntervalViewModel == null)
      {
        return;
      }

      this.UpdateAvailableAntennas();
      this.gnssIntervalViewModel.OccupationMode = EnumTranslationProvider.GetTranslation(this.gnssIntervalViewModel.OccupationKind);
      this.gnssIntervalViewModel.DataSourceName = this.gnssIntervalViewModel.DataSource()?.Name;
      // The initial offset is captured before it is written into the view model, so later edits
      // can be compared with IsCarrierOffsetChanged.
      this.initialCarrierOffset = this.GetCarrierOffset(this.gnssIntervalViewModel);
      this.gnssIntervalViewModel.AntennaCarrierOffset = this.initialCarrierOffset;
      this.gnssIntervalViewModel.AntennaHeight = this.GetHeightReading(this.gnssIntervalViewModel);
      this.gnssIntervalViewModel.Refresh();
      this.initialAntennaInfo = this.gnssIntervalViewModel.Track.AntennaInfo;

      // The flyout exists only once GetPropertyDefinitions has run; before that its values are not
      // filled here.
      if (this.antennaHeightFlyout != null)
      {
        this.antennaHeightFlyout.CarrierOffset = this.gnssIntervalViewModel.AntennaCarrierOffset;
        this.antennaHeightFlyout.HeightReading = this.gnssIntervalViewModel.AntennaHeight;
      }

      // Example: a track with three intervals, two of them static, viewed from a static interval
      // gives a count of 2, which is above 1, so apply-to-track is shown. A lone static interval
      // gives 1 and hides it.
      bool isDifferentTrack = this.DocumentContext.QueryCache.GNSSTrackToGNSSIntervals[this.gnssIntervalViewModel.Track].Count(t => t.OccupationKind == this.gnssIntervalViewModel.OccupationKind) > 1;
      if (this.antennaHeightFlyout != null)
      {
        this.antennaHeightFlyout.ShowApplyToTrack = isDifferentTrack;
      }
    }

    /// <summary>
    /// Coordinates are editable only when a technical point exists and its role is one
    /// GNSSInstrumentSetupPresenter allows writing; the position then decides per ordinate.
    /// </summary>
    private void SetOrdinateReadOnlyFlags()
    {
      if (this.technicalPointViewModel == null)
      {
        this.coordinateProperties.SetAllReadOnly();
        return;
      }

      if (!GNSSInstrumentSetupPresenter.WritablePointRoles.Contains(this.technicalPointViewModel.PointRole))
      {
        this.coordinateProperties.SetAllReadOnly();
        return;
      }

      this.coordinateProperties.SetReadOnlyFlags(this.technicalPointViewModel.Position);
    }

    /// <summary>
    /// The track's current antenna is added first so it stays selectable even if it is not among
    /// the cached antennas. The comparer removes duplicates.
    /// </summary>
    private void UpdateAvailableAntennas()
    {
      if (this.gnssIntervalViewModel == null)
      {
        return;
      }

      HashSet<IGNSSAntennaInfo> availableAntennas = new HashSet<IGNSSAntennaInfo>(GNSSAntennaInfoComparer.Instance);
      availableAntennas.AddIfNotNull(((IGNSSTrack)this.gnssIntervalViewModel.Track)?.AntennaInfo);
      availableAntennas.AddRange(this.GetAntennaInfos());

      // Natural string ordering sorts numbers inside names by value, for example a name ending in
      // 2 before one ending in 10.
      this.gnssIntervalViewModel.AvailableAntennas = availableAntennas.OrderBy(a => a.IGSName, NaturalStringComparer.DefaultInstance);
    }

    /// <summary>
    /// Passes easting first when the project order is EastingNorthing and northing first otherwise.
    /// </summary>
    private void UpdateCoordinateOrder(ProjectSettings settings)
    {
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
    /// Counts are reset to zero first and then rebuilt from the interval's setups. A setup that is
    /// both an event and automatic adds to both counts.
    /// </summary>
    private void UpdateCounts()
    {
      int count;

      this.gnssIntervalViewModel.EventCount = 0;
      this.gnssIntervalViewModel.AutoPointCount = 0;

      foreach (GNSSInstrumentSetupEntity setup in this.DocumentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[this.gnssIntervalViewModel])
      {
        if (setup.IsEvent())
        {
          count = this.gnssIntervalViewModel.EventCount;
          this.gnssIntervalViewModel.EventCount = count + 1;
        }

        if (setup.IsAutomatic())
        {
          count = this.gnssIntervalViewModel.AutoPointCount;
          this.gnssIntervalViewModel.AutoPointCount = count + 1;
        }
      }
    }

    /// <summary>
    /// Limits the position-source flyout to points that have a position which is WGS84 or
    /// convertible to it. When the setup has measurements, their target points are also excluded.
    /// </summary>
    private void UpdateSourcePointFilter(ISetup setup)
    {
      if (this.selectSourceFlyout == null || this.DocumentContext == null)
      {
        return;
      }

      // Target points of all measurements taken from this setup; these cannot be chosen as its own
      // position source.
      List<ITechnicalPoint> measurementPoints =
        this.DocumentContext
          .QueryCache
          .SetupToMeasurement[setup]
          .Select(measurement => measurement.TargetTechnicalPoint()).ToList();

      Func<ITechnicalPoint, bool> filter =
        tp => tp.Position != null && (tp.Position.IsWGS84() || new ExtendedPosition(tp, this.DocumentContext.Perspective).IsConvertibleToWGS84);

      // Without measurements only the position rule applies.
      if (!measurementPoints.Any())
      {
        this.selectSourceFlyout.TechnicalPointFilter = filter;
        return;
      }

      Func<ITechnicalPoint, bool> excludeMeasurementPoints = tp => !measurementPoints.Contains(tp);
      this.selectSourceFlyout.TechnicalPointFilter = tp => filter(tp) && excludeMeasurementPoints(tp);
    }
  }
}
