/*
 * Builds the ordered list of property-grid definitions that the properties view shows for a
 * technical point, and sets up the presenter state that goes with them. The single method first
 * reads the current selection to decide read-only mode and whether the time-series difference rows
 * apply. Points that are not entities take a separate, early path. For entity points it adds the
 * general, code, annotation and staking rows, then the GNSS rows when the selection carries PPP
 * measurement info. It then adds the coordinate, standard deviation, confidence and correlation
 * rows, stores each group in a field and registers flyouts, category buttons and change handlers
 * along the way.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Reflection;

  using Caliburn.Micro;

  using Telerik.Windows.Controls.Data.PropertyGrid;

  using DataPropertyDefinition = Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinition;

  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Adjustment;
  using Alrinor.Sprout.Dom.Extended;
  using Alrinor.Sprout.Dom.Extensions;
  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Dom.Windows;
  using Alrinor.Sprout.Dom.Windows.Coding;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Interactivity;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Windows.Components.Flyouts;
  using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
  using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
  using Alrinor.Sprout.Windows.Components.ViewModels;
  using Alrinor.Sprout.Windows.Controls;

  /// <summary>
  /// Presenter which handles TechnicalPoint entities.
  /// </summary>
  internal sealed partial class TechnicalPointPresenter : EntityPresenter<ITechnicalPoint>,
    IHandle<ModelChangedEventArgs>
  {
    /// <summary>
    /// Returns the property definitions for the ITechnicalPoint display
    /// in the properties view.
    /// </summary>
    public override List<DataPropertyDefinition> GetPropertyDefinitions()
    {
      // Keeps a local reference to the view model. The staking check, the point role and the
      // position read later in the method all go through this reference.
      var technicalPoint = ViewModel;
      // The view model is prepared and the layer refreshed before any definition is built. The
      // code attribute summary below also reads the view model's abstract point, cast through
      // IAbstractPointViewModel to ICodeContainer.
      this.PrepareViewModel();
      this.RefreshLayer();
      // Refresh the displayed code attributes count.
      CodeInfoViewModel.RefreshCodeAttributeSummary((ICodeContainer)(IAbstractPointViewModel)this.ViewModel.AbstractPoint);

      // This is null when nothing is presented or the presented item has no selection item. In
      // that case the switch is skipped and isReadOnlyMode keeps whatever value an earlier call
      // left.
      var selectedItem = this.PresentedItem?.SelectionItem;
      // The three time-series fields are cleared on every call. This stops rows from an earlier
      // time-series selection from being added again for a different selection.
      this.timeSeriesPositionDifferenceEastingProperty = null;
      this.timeSeriesPositionDifferenceNorthingProperty = null;
      this.timeSeriesPositionDifferenceHeightProperty = null;
      if (this.technicalPointViewModel != null
          && selectedItem != null)
      {
        // The selection extension is matched by its runtime type. Only the first matching case
        // runs, so the order of the cases decides which one applies.
        switch (selectedItem.SelectionExtension)
        {
          case GroupSelectionExtension groupSelectionExtension:
            // isGroupSelection is true only when the group holds at least one item. Any group
            // selection, even an empty one, forces read-only mode, and IsEnabled is left
            // unchanged.
            this.isGroupSelection = groupSelectionExtension.ItemsCount > 0;
            this.isReadOnlyMode = true;
            break;
          case AdjustmentResultSelectionExtension pointAdjustmentSelectionExtension:
            // The adjustment-result case follows the extension's own read-only flag. The view
            // model is enabled exactly when that flag is false.
            this.technicalPointViewModel.IsEnabled = !pointAdjustmentSelectionExtension.IsReadOnlyMode;
            this.isReadOnlyMode = pointAdjustmentSelectionExtension.IsReadOnlyMode;
            break;
          case TimeSeriesPointResultSelectionExtension tspSelectionExtension:
            // The time-series case mirrors the adjustment case for IsEnabled and read-only mode.
            // It also sets the three difference definitions that are appended further down.
            this.technicalPointViewModel.IsEnabled = !tspSelectionExtension.IsReadOnlyMode;
            this.isReadOnlyMode = tspSelectionExtension.IsReadOnlyMode;
            // The time-series difference definitions are only assigned in this branch. Other
            // selections leave the fields null, so the AddIfNotNull calls further down
            // skip them.
            this.timeSeriesPositionDifferenceEastingProperty = this.GetPropertyDefinition("TimeSeriesPositionDifference.DeltaEasting");
            this.timeSeriesPositionDifferenceNorthingProperty = this.GetPropertyDefinition("TimeSeriesPositionDifference.DeltaNorthing");
            this.timeSeriesPositionDifferenceHeightProperty = this.GetPropertyDefinition("TimeSeriesPositionDifference.DeltaHeight");
            break;
          default:
            // Any other extension clears read-only mode. IsEnabled is not touched here, so it
            // keeps the value set by an earlier call.
            this.isReadOnlyMode = false;
            break;
        }
      }

      if (!this.ViewModel.AbstractPoint.IsEntity())
      {
        // Non-entity points return here with their own definitions. None of the flyouts,
        // coordinate groups, quality fields or event handlers below are set up for them.
        return this.GetVirtualPointPropertyDefinitions();
      }

      // The result is kept until the coordinate section. There, an existing transaction turns
      // every coordinate row read-only and suppresses the conversion buttons.
      bool transactionExists = this.TryRegisterCategoryFlyouts();

      // The list starts with the point category. Rows are then appended in the order the sections
      // below run, so moving a section changes where its rows appear in the list.
      var definitions = new List<DataPropertyDefinition>
      {
        this.GetPropertyDefinition("PointCategory")
      };

      definitions.AddRange(
        this.GetPropertyDefinitions(
          "ProjectStatus.MarkAsDeleted",
          "ProjectStatus.IsRover",
          "ProjectStatus.IsControl",
          "Performer"));

      // Add time-series specific properties if they are not null.
      definitions.AddIfNotNull(this.timeSeriesPositionDifferenceEastingProperty);
      definitions.AddIfNotNull(this.timeSeriesPositionDifferenceNorthingProperty);
      definitions.AddIfNotNull(this.timeSeriesPositionDifferenceHeightProperty);
      // These definitions follow the time-series rows, whether or not those rows were added.
      definitions.AddRange(
        this.GetPropertyDefinitions(
          "MeasuredCoordinates",
          "Annotations",
          "InstrumentCoordinates",
          "StampingPoint"));

      // Code attributes
      var editCodeAttributesFlyout = new EnhancedFlyout
      {
        Title = Resources.FlyoutTitle_EditCodeAttributes
      };
      // The flyout view model is stored in a field. It is built from the same abstract point, cast
      // to ICodeContainer, that the code attribute summary refreshes above.
      this.editCodeAttributesFlyoutViewModel = new EditCodeAttributesFlyoutViewModel((ICodeContainer)(IAbstractPointViewModel)this.ViewModel.AbstractPoint);

      // The definition is found by name in the list built so far. If no entry has that name, null
      // is passed to RegisterPropertyFlyout.
      var codeAttributesProperty = definitions.FirstOrDefault(item => item.Name == "CodeAttributes");

      this.RegisterPropertyFlyout("CodeAttributes",
        editCodeAttributesFlyout,
        this.editCodeAttributesFlyoutViewModel,
        codeAttributesProperty);

      // Annotations
      var editAnnotationsFlyout = new EnhancedFlyout
      {
        Title = Resources.FlyoutTitle_EditPointAnnotations
      };
      // Unlike the code attributes flyout, the annotations flyout is given the technical point
      // view model itself, not its abstract point.
      this.editAnnotationsFlyoutViewModel = new EditPointAnnotationsFlyoutViewModel(this.technicalPointViewModel);

      var annotationsProperty = definitions.FirstOrDefault(item => item.Name == "Annotations");

      this.RegisterPropertyFlyout("Annotations",
        editAnnotationsFlyout,
        this.editAnnotationsFlyoutViewModel,
        annotationsProperty);

      // Staked points get extra member definitions. A null or empty result adds nothing.
      if (technicalPoint.IsStaked())
      {
        var stakedPointMemberPropertyDefinitions = GetStakedPointPropertyDefinitions(this.ViewModel);
        if (stakedPointMemberPropertyDefinitions != null && stakedPointMemberPropertyDefinitions.Count > 0)
        {
          definitions.AddRange(stakedPointMemberPropertyDefinitions);
        }
      }

      // GNSS measurement info
      DataPropertyDefinition satelliteSystemsProperty = definitions.FirstOrDefault(item => item.Name == "GNSSPppMeasurementInfo.SatelliteSystems");

      // The GNSS rows need both conditions: the selection extension implements
      // IGNSSPppMeasurementInfo, and the view model has measurement info. If either one fails, the
      // else branch drops the satellite systems row.
      if (selectedItem?.SelectionExtension is IGNSSPppMeasurementInfo
                                             && this.ViewModel.GNSSPppMeasurementInfo != null)
      {
        var gnssPppMeasurementInfo = this.ViewModel.GNSSPppMeasurementInfo;

        // The satellite systems flyout is registered only when the info has satellite vehicle data
        // and a definition with that name is already in the list.
        if (gnssPppMeasurementInfo.HasSvInfo() && satelliteSystemsProperty != null)
        {
          var editSatelliteSystemsFlyout = new EnhancedFlyout
          {
            Title = Resources.FlyoutTitle_GNSS_SatelliteSystems
          };

          this.RegisterPropertyFlyout("GNSSPppMeasurementInfo.SatelliteSystems",
                                            editSatelliteSystemsFlyout,
                                            new GNSSSvInfoFlyoutViewModel(
                                              gnssPppMeasurementInfo,
                                              this.ViewModel.GNSSPppMeasurementInfo.SystemUsed),
                                            satelliteSystemsProperty);
        }

        if (gnssPppMeasurementInfo.AntennaInfo != null)
        {
          // The antenna info row is added only when antenna info exists. The antenna height row
          // below is added in every case inside this branch.
          definitions.Add(this.GetPropertyDefinition("GNSSPppMeasurementInfo.AntennaInfo"));
        }

        var antennaHeightProperty = this.GetPropertyDefinition("GNSSPppMeasurementInfo.AntennaHeight");

        definitions.Add(antennaHeightProperty);

        var editAntennaHeightFlyout = new EnhancedFlyout
        {
          Title = Resources.FlyoutTitle_AntennaHeight
        };
        // The antenna height flyout model is stored in a field and marked as a static interval.
        // Its readings are copied from the measurement info right after this.
        this.gnssAntennaHeightFlyoutViewModel = new GNSSAntennaHeightFlyoutViewModel(this.DocumentContext)
        {
          IsStaticInterval = true
        };

        this.gnssAntennaHeightFlyoutViewModel.CarrierOffset = gnssPppMeasurementInfo.AntennaCarrierOffset;
        // Worked example: with height 1.85, offset 0.05 and no tilt compensation, the reading
        // becomes 1.80. If the point is tilt compensated or the offset is NaN, the raw height is
        // used.
        this.gnssAntennaHeightFlyoutViewModel.HeightReading =
          gnssPppMeasurementInfo.IsTiltCompensated || double.IsNaN(gnssPppMeasurementInfo.AntennaHeightOffset)
            ? gnssPppMeasurementInfo.AntennaHeight
            : gnssPppMeasurementInfo.AntennaHeight - gnssPppMeasurementInfo.AntennaHeightOffset;

        // This check uses the same condition as the reading above. The offset is shown only in the
        // case where it was subtracted, so the reading and the shown offset always agree.
        if (!gnssPppMeasurementInfo.IsTiltCompensated && !double.IsNaN(gnssPppMeasurementInfo.AntennaHeightOffset))
        {
          this.gnssAntennaHeightFlyoutViewModel.AntennaHeightOffset = gnssPppMeasurementInfo.AntennaHeightOffset;
          this.gnssAntennaHeightFlyoutViewModel.IsAntennaHeightOffsetVisible = true;
        }

        this.RegisterPropertyFlyout("GNSSPppMeasurementInfo.AntennaHeight",
                                          editAntennaHeightFlyout,
                                          this.gnssAntennaHeightFlyoutViewModel,
                                          antennaHeightProperty);

        // The instrument and attitude rows are added only when the matching info object is
        // present. Each adds five definitions.
        if (gnssPppMeasurementInfo.InstrumentInfo != null)
        {
          definitions.AddRange(
            this.GetPropertyDefinitions(
              "GNSSPppMeasurementInfo.InstrumentInfo.Name",
              "GNSSPppMeasurementInfo.InstrumentInfo.SerialNumber",
              "GNSSPppMeasurementInfo.InstrumentInfo.Type",
              "GNSSPppMeasurementInfo.InstrumentInfo.Direction",
              "GNSSPppMeasurementInfo.InstrumentInfo.EphemerisTransformationName"));
        }

        if (gnssPppMeasurementInfo.AttitudeInfo != null)
        {
          definitions.AddRange(
            this.GetPropertyDefinitions(
              "GNSSPppMeasurementInfo.AttitudeInfo.EphemerisTransformationName",
              "GNSSPppMeasurementInfo.AttitudeInfo.ConfidenceLevel",
              "GNSSPppMeasurementInfo.AttitudeInfo.Exclusion",
              "GNSSPppMeasurementInfo.AttitudeInfo.ManeuverInterrupted",
              "GNSSPppMeasurementInfo.AttitudeInfo.Missing.HasEpochs"));
        }
      }
      else
      {
        if (satelliteSystemsProperty != null)
        {
          // Outside the GNSS case the satellite systems row is removed if it is in the list. If it
          // is not there, nothing changes.
          definitions.Remove(satelliteSystemsProperty);
        }
      }

      // The coordinate definitions are gathered in one object, starting with the local position
      // selector. The object's AllOrderedProperties is what later goes into the list.
      this.coordinateProperties = new CoordinatePropertyDefinitions
      {
        LocalPositionSelector = this.GetPropertyDefinition("Position.Reference")
      };

      // Easting and northing are kept in fields as well as being placed in the local grid list.
      // The orthometric height is held only in that list.
      this.eastingProperty = this.GetPropertyDefinition("Position.AsLocalGrid.Easting");
      this.northingProperty = this.GetPropertyDefinition("Position.AsLocalGrid.Northing");
      this.coordinateProperties.LocalGridGeoidSeparationProperty = this.GetPropertyDefinition("Position.AsLocalGrid.GeoidSeparation");
      this.coordinateProperties.LocalGridEllipsoidalHeightProperty = this.GetPropertyDefinition("Position.AsLocalGrid.EllipsoidalHeight");
      this.coordinateProperties.LocalGridProperties = new List<DataPropertyDefinition>
        {
          this.eastingProperty,
          this.northingProperty,
          this.GetPropertyDefinition("Position.AsLocalGrid.OrthometricHeight")
        };

      this.coordinateProperties.LocalGeodeticProperties = this.GetPropertyDefinitions(
        "Position.AsLocalGeodetic.Latitude",
        "Position.AsLocalGeodetic.Longitude",
        "Position.AsLocalGeodetic.GeoidSeparation",
        "Position.AsLocalGeodetic.EllipsoidalHeight");

      this.coordinateProperties.LocalCartesianProperties = this.GetPropertyDefinitions(
        "Position.AsLocalCartesian.XCoordinate",
        "Position.AsLocalCartesian.YCoordinate",
        "Position.AsLocalCartesian.ZCoordinate");

      // The WGS84 definitions mirror the local ones: a reference selector followed by separate
      // geodetic and Cartesian groups.
      this.coordinateProperties.WGS84PositionSelector = this.GetPropertyDefinition("Position.WGS84.Reference");
      this.coordinateProperties.WGS84GeodeticProperties = this.GetPropertyDefinitions(
        "Position.WGS84.Geodetic.Latitude",
        "Position.WGS84.Geodetic.Longitude",
        "Position.WGS84.Geodetic.EllipsoidalHeight");
      this.coordinateProperties.WGS84CartesianProperties = this.GetPropertyDefinitions(
        "Position.WGS84.Cartesian.XCoordinate",
        "Position.WGS84.Cartesian.YCoordinate",
        "Position.WGS84.Cartesian.ZCoordinate");

      // Coordinate system selection buttons
      if (!this.isReadOnlyMode && WritablePointRoles.Contains(technicalPoint.PointRole) && !transactionExists)
      {
        // Coordinates become editable only when the point is not in read-only mode, its role is in
        // WritablePointRoles and no transaction exists. The flags are then set from the point's
        // current position. The two conversion buttons are registered only in this case, with the
        // values 2 and 3.
        this.coordinateProperties.SetReadOnlyFlags(technicalPoint.Position);

        this.RegisterCategoryButton(
          new DelegateCommand(this.ConvertToSelectedLocalPosition, this.CanConvertToSelectedLocalPosition),
          null,
          2,
          null,
          Resources.TechnicalPointPresenter_ConvertToSelectedLocalPosition_Tooltip);

        this.RegisterCategoryButton(
          new DelegateCommand(this.ConvertToSelectedWgs84Position, this.CanConvertToSelectedWgs84Position),
          null,
          3,
          null,
          Resources.TechnicalPointPresenter_ConvertToSelectedWgs84Position_Tooltip);
      }
      else
      {
        // In every other case all coordinate rows are read-only and no conversion button is
        // registered.
        this.coordinateProperties.SetAllReadOnly();
      }

      // The same three local grid deviations are built twice, once North-first and once
      // East-first. Both lists are added to the definitions further down.
      this.standardDeviationLocalGridPropertiesNorthingEasting = this.GetPropertyDefinitions(
        "Quality.LocalGridStandardDeviations.North",
        "Quality.LocalGridStandardDeviations.East",
        "Quality.LocalGridStandardDeviations.Height");

      this.standardDeviationLocalGridPropertiesEastingNorthing = this.GetPropertyDefinitions(
        "Quality.LocalGridStandardDeviations.East",
        "Quality.LocalGridStandardDeviations.North",
        "Quality.LocalGridStandardDeviations.Height");

      this.standardDeviationLocalCartesianProperties = this.GetPropertyDefinitions(
        "Quality.LocalCartesianStandardDeviations.X",
        "Quality.LocalCartesianStandardDeviations.Y",
        "Quality.LocalCartesianStandardDeviations.Z");

      this.standardDeviationLocalEllipsoidalProperties = this.GetPropertyDefinitions(
        "Quality.LocalGeodeticStandardDeviations.Latitude",
        "Quality.LocalGeodeticStandardDeviations.Longitude",
        "Quality.LocalGeodeticStandardDeviations.Height");

      var position = technicalPoint.Position;
      // For a local position on a point whose role is writable, the matching deviation group is
      // swapped for its EditableQuality counterpart. Only one of grid, Cartesian or ellipsoidal is
      // swapped, and the WGS84 groups always stay on Quality.
      if (position != null
      && position.IsLocal()
      && WritablePointRoles.Contains(technicalPoint.PointRole))
      {
        if (position.IsGrid())
        {
          this.standardDeviationLocalGridPropertiesNorthingEasting = this.GetPropertyDefinitions(
            "EditableQuality.LocalGridStandardDeviations.N",
            "EditableQuality.LocalGridStandardDeviations.E",
            "EditableQuality.LocalGridStandardDeviations.H");

          this.standardDeviationLocalGridPropertiesEastingNorthing = this.GetPropertyDefinitions(
            "EditableQuality.LocalGridStandardDeviations.E",
            "EditableQuality.LocalGridStandardDeviations.N",
            "EditableQuality.LocalGridStandardDeviations.H");

        }
        else if (position.IsCartesian())
        {
          this.standardDeviationLocalCartesianProperties = this.GetPropertyDefinitions(
            "EditableQuality.LocalCartesianStandardDeviations.X",
            "EditableQuality.LocalCartesianStandardDeviations.Y",
            "EditableQuality.LocalCartesianStandardDeviations.Z");
        }
        else if (position.IsEllipsoidal())
        {
          this.standardDeviationLocalEllipsoidalProperties = this.GetPropertyDefinitions(
            "EditableQuality.LocalGeodeticStandardDeviations.Latitude",
            "EditableQuality.LocalGeodeticStandardDeviations.Longitude",
            "EditableQuality.LocalGeodeticStandardDeviations.H");
        }
      }

      // Keep data synced with UI which has directly bound data properties
      ((ExtendedTechnicalPoint)this.technicalPointViewModel.Extended).Position.PropertyChanged +=
        this.OnExtendedPositionModified;

      // The WGS84 deviation groups are built after the editable swap. Nothing in this method
      // changes them.
      this.standardDeviationWgs84EllipsoidalProperties = this.GetPropertyDefinitions(
        "Quality.WGS84GeodeticStandardDeviations.Latitude",
        "Quality.WGS84GeodeticStandardDeviations.Longitude",
        "Quality.WGS84GeodeticStandardDeviations.Height");

      this.standardDeviationWgs84CartesianProperties = this.GetPropertyDefinitions(
        "Quality.WGS84CartesianStandardDeviations.X",
        "Quality.WGS84CartesianStandardDeviations.Y",
        "Quality.WGS84CartesianStandardDeviations.Z");

      // The coordinate rows are added after the GNSS section. They are followed by the quality
      // output selector, which is kept in a field, and the desired quality output kind.
      definitions.AddRange(this.coordinateProperties.AllOrderedProperties);
      this.positionQualityOutputSelector = this.GetPropertyDefinition("PositionQualityOutputSelector");
      definitions.Add(this.positionQualityOutputSelector);
      definitions.Add(this.GetPropertyDefinition("DesiredCoordinateQualityOutputKind"));

      // The local grid, local ellipsoidal and WGS84 ellipsoidal confidence groups end with a
      // redundancy number. The two Cartesian groups instead have an intermediate axis and an F2
      // value.
      this.coordinateQualityLocalGridProperties = this.GetPropertyDefinitions(
        "Quality.LocalGridConfidenceEllipse.SemiMajorAxis",
        "Quality.LocalGridConfidenceEllipse.SemiMinorAxis",
        "Quality.LocalGridConfidenceEllipse.Azimuth",
        "Quality.LocalGridConfidenceEllipse.ConfidenceLevel.Value",
        "Quality.LocalGridConfidenceEllipse.RedundancyNumber");

      this.coordinateQualityLocalCartesianProperties = this.GetPropertyDefinitions(
        "Quality.LocalCartesianConfidenceEllipsoid.SemiMajorAxis",
        "Quality.LocalCartesianConfidenceEllipsoid.SemiMinorAxis",
        "Quality.LocalCartesianConfidenceEllipsoid.IntermediateAxis",
        "Quality.LocalCartesianConfidenceEllipsoid.F2Value",
        "Quality.LocalCartesianConfidenceEllipsoid.ConfidenceLevel.Value");

      this.coordinateQualityLocalEllipsodialProperties = this.GetPropertyDefinitions(
        "Quality.LocalEllipsodialConfidenceEllipse.SemiMajorAxis",
        "Quality.LocalEllipsodialConfidenceEllipse.SemiMinorAxis",
        "Quality.LocalEllipsodialConfidenceEllipse.Azimuth",
        "Quality.LocalEllipsodialConfidenceEllipse.ConfidenceLevel.Value",
        "Quality.LocalEllipsodialConfidenceEllipse.RedundancyNumber");

      this.coordinateQualityWgs84EllipsodialProperties = this.GetPropertyDefinitions(
        "Quality.WGS84EllipsodialConfidenceEllipse.SemiMajorAxis",
        "Quality.WGS84EllipsodialConfidenceEllipse.SemiMinorAxis",
        "Quality.WGS84EllipsodialConfidenceEllipse.Azimuth",
        "Quality.WGS84EllipsodialConfidenceEllipse.ConfidenceLevel.Value",
        "Quality.WGS84EllipsodialConfidenceEllipse.RedundancyNumber");

      this.coordinateQualityWgs84CartesianProperties = this.GetPropertyDefinitions(
        "Quality.WGS84CartesianConfidenceEllipse.SemiMajorAxis",
        "Quality.WGS84CartesianConfidenceEllipse.SemiMinorAxis",
        "Quality.WGS84CartesianConfidenceEllipse.IntermediateAxis",
        "Quality.WGS84CartesianConfidenceEllipse.F2Value",
        "Quality.WGS84CartesianConfidenceEllipse.ConfidenceLevel.Value");

      // Unlike the other correlation groups, the local grid correlations are always read from
      // EditableQuality, whatever the point role or position.
      this.stochasticsLocalGridProperties = this.GetPropertyDefinitions(
        "EditableQuality.LocalGridStandardDeviations.CorrNE",
        "EditableQuality.LocalGridStandardDeviations.CorrNH",
        "EditableQuality.LocalGridStandardDeviations.CorrEH");

      this.stochasticsWgs84EllipsoidalProperties = this.GetPropertyDefinitions(
        "Quality.WGS84GeodeticStandardDeviations.CorrLatLong",
        "Quality.WGS84GeodeticStandardDeviations.CorrLatHeight",
        "Quality.WGS84GeodeticStandardDeviations.CorrLongHeight");

      this.stochasticsWgs84CartesianProperties = this.GetPropertyDefinitions(
        "Quality.WGS84CartesianStandardDeviations.CorrXY",
        "Quality.WGS84CartesianStandardDeviations.CorrXZ",
        "Quality.WGS84CartesianStandardDeviations.CorrYZ");

      this.stochasticsLocalEllipsoidalProperties = this.GetPropertyDefinitions(
        "Quality.LocalGeodeticStandardDeviations.CorrLatLong",
        "Quality.LocalGeodeticStandardDeviations.CorrLatHeight",
        "Quality.LocalGeodeticStandardDeviations.CorrLongHeight");

      this.stochasticsLocalCartesianProperties = this.GetPropertyDefinitions(
        "Quality.LocalCartesianStandardDeviations.CorrXY",
        "Quality.LocalCartesianStandardDeviations.CorrXZ",
        "Quality.LocalCartesianStandardDeviations.CorrYZ");

      // Every deviation, confidence and correlation group is added here without any condition.
      // This includes both orderings of the local grid deviations.
      definitions.AddRange(this.standardDeviationLocalGridPropertiesNorthingEasting);
      definitions.AddRange(this.standardDeviationLocalGridPropertiesEastingNorthing);
      definitions.AddRange(this.standardDeviationLocalCartesianProperties);
      definitions.AddRange(this.standardDeviationLocalEllipsoidalProperties);
      definitions.AddRange(this.standardDeviationWgs84EllipsoidalProperties);
      definitions.AddRange(this.standardDeviationWgs84CartesianProperties);
      definitions.AddRange(this.coordinateQualityLocalGridProperties);
      definitions.AddRange(this.coordinateQualityLocalCartesianProperties);
      definitions.AddRange(this.coordinateQualityLocalEllipsodialProperties);
      definitions.AddRange(this.coordinateQualityWgs84EllipsodialProperties);
      definitions.AddRange(this.coordinateQualityWgs84CartesianProperties);
      definitions.AddRange(this.stochasticsLocalGridProperties);
      definitions.AddRange(this.stochasticsLocalEllipsoidalProperties);
      definitions.AddRange(this.stochasticsLocalCartesianProperties);
      definitions.AddRange(this.stochasticsWgs84EllipsoidalProperties);
      definitions.AddRange(this.stochasticsWgs84CartesianProperties);

      // This is called once every quality definition field in this method has been assigned.
      this.RegisterQualityDisplayManagerEvents();

      // The image definitions are kept in a field and hidden before they are added, so the image
      // row starts out not visible.
      this.imageProperties = this.GetPropertyDefinitions("Image");

      // hides image by default
      PropertyViewModel.SetPropertyVisibility(this.imageProperties, false);

      definitions.AddRange(this.imageProperties);

      // Ordinate visibility, the quality display kinds and the quality display are updated only
      // after all groups exist. These calls use the coordinate object and fields assigned above.
      this.RefreshOrdinateVisibility(this.technicalPointViewModel, this.coordinateProperties);

      this.UpdateCoordinateQualityDisplayKinds();

      this.UpdatePositionQualityDisplay();

      ((INotifyPropertyChanged)(IAbstractPointViewModel)this.technicalPointViewModel.AbstractPoint).PropertyChanged += this.OnAbstractPointPropertyChanged;

      // The block definition is stored before the row is possibly removed, so the field still
      // holds it afterwards. SingleOrDefault throws if more than one definition is named
      // BlockName.
      this.blockProperty = definitions.SingleOrDefault(item => item.Name == "BlockName");

      if (!this.HasBlock)
      {
        // Points without a block lose the BlockName row. Every entry with that name is removed
        // from the list.
        definitions.RemoveWhere(item => item.Name == "BlockName");
      }

      // The returned list contains the time-series difference rows only for time-series
      // selections, and the GNSS rows only when measurement info was available.
      return definitions;
    }
  }
}
