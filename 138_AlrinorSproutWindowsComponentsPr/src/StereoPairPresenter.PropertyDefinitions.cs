using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Dom.Windows.Imaging.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Workspace;
using Telerik.Windows.Controls.Data.PropertyGrid;
using LicenseManager = Alrinor.Sprout.Licensing.LicenseManager;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  internal sealed partial class StereoPairPresenter :
    EntityPresenter<IStereoPair>, IHandle<ModelChangedEventArgs>
  {
    public override List<PropertyDefinition> GetPropertyDefinitions()
    {
      var result = new List<PropertyDefinition>();

      // The presenter's view-model is assumed to be a StereoPairViewModel; any other type throws
      // here.
      this.stereoPairViewModel = (StereoPairViewModel)this.ViewModel;
      var imageGroupViewModel =
        this.PropertyViewModel.CurrentRootViewModel as ImageGroupViewModel;
      // Without an image-group root nothing can be resolved, so an empty list is returned and no
      // coordinator or flyout state is set.
      if (imageGroupViewModel == null)
        return result;

      // Intersection-mode handling and the edit-observations button both require the imaging
      // licence; without it neither the selector nor the button appears.
#if OTHER_DOMAIN_VERSION
      if (LicenseManager.Instance.TryCheckOut(Product.Features.Imaging))
      {
        this.stereoPairViewModel.CanSelectIntersectionMode = this.IsCreateObjectMode;
        if (imageGroupViewModel.AcquisitionKind() == AcquisitionKind.Close ||
            imageGroupViewModel.ImageStations.Any(imageStation =>
              imageStation.IsSphericalImageStation()))
        {
          // Close-range acquisitions and groups with any spherical station are forced to Cartesian
          // intersection and the selector is locked, overriding the create-mode setting from the
          // line above.
          this.stereoPairViewModel.SelectedIntersectionMode =
            ImageIntersectionMode.Cartesian;
          this.stereoPairViewModel.CanSelectIntersectionMode = false;
          result.Add(this.GetPropertyDefinition(nameof(this.stereoPairViewModel.IntersectionMode)));
        }
        else
        {
          result.Add(
            this.IsCreateObjectMode
              ? this.GetPropertyDefinition(nameof(this.stereoPairViewModel.IntersectionMode))
              : this.GetPropertyDefinition(nameof(this.stereoPairViewModel.IntersectionMode)));
        }

        // Outside create mode, any observation measured in positioning mode forces Cartesian
        // intersection; a null observation list leaves the mode unchanged.
        if (this.IsCreateObjectMode == false &&
            this.stereoPairViewModel.ImageObservations?.Any(observation =>
              observation.ImageMeasurement != null && observation.ImageMeasurement.IsPositioningMode) == true)
          this.stereoPairViewModel.SelectedIntersectionMode =
            ImageIntersectionMode.Cartesian;
        ((PropertyChangedBase)this.stereoPairViewModel.IntersectionMode)
          .PropertyChanged += this.OnIntersectionModeChanged;
      }
#endif

      // Transient groups show the automatic panorama row, others the combined panorama row; a
      // missing definition is skipped rather than added as null.
      result.AddIfNotNull(this.GetPropertyDefinition(imageGroupViewModel.IsTransientNoThrow()
        ? "AutomaticPanorama"
        : "CombinedPanorama"));

      result.AddRange(this.GetPropertyDefinitions("Image Properties"));
      // The image group is assigned after the image properties are added and before the technical
      // point is read from the view-model.
      this.stereoPairViewModel.ImageGroup = imageGroupViewModel;

      this.technicalPointViewModel =
        (ITechnicalPointViewModel)this.stereoPairViewModel.TechnicalPoint;

      // A stereo pair matches when its observation for this view-model's image station is the same
      // object as the view-model's observation.
#if OTHER_DOMAIN_VERSION
      var stereoPair =
        imageGroupViewModel.StereoPairApplication?.StereoPairs.FirstOrDefault(app =>
          Equals(
            app.GetImageObservationByImageStation(
              this.stereoPairViewModel.ImageObservation.ImageStation) as
                IPointingImageObservation,
            this.stereoPairViewModel.ImageObservation));
      if (stereoPair != null)
      {
        // A pair that belongs to a stereo-pair application drops the intersection-mode row added
        // earlier, so the mode cannot be changed for application results.
        result.RemoveWhere(propertyDefinition => Equals(PropertyDefinitionIdentifier.GetKey(propertyDefinition),
          nameof(this.stereoPairViewModel.IntersectionMode)));

        if (LicenseManager.Instance.TryCheckOut(Product.Features.Imaging))
          this.RegisterCategoryButton(
            ApplicationCommand.Create(CommandNames.EditImageObservationsView, false),
            new ImageGroupViewerParameters(this.DocumentContext,
              ObjectProvider<IImageGroup>.TryCreate(imageGroupViewModel.BoxedObject),
              ObjectProvider<IStereoPair>.TryCreate(this.stereoPairViewModel.BoxedObject),
              true), 2, null,
            Resources.Tooltip_Edit_Image_Observations);

        // Projected dependencies, maximum parallax and average baseline are kept only when at
        // least one image is matchable; otherwise they are removed after the Results category is
        // added.
        var justMatching = imageGroupViewModel.Images.Any(image => image is IJustMatchable);
        result.AddRange(this.GetPropertyDefinitions("Results"));
        if (justMatching == false)
        {
          result.RemoveWhere(definition => Equals(PropertyDefinitionIdentifier.GetKey(definition),
            "ProjectedCoordinateDependencies"));
          result.RemoveWhere(definition => Equals(PropertyDefinitionIdentifier.GetKey(definition),
            "MaximumParallax"));
          result.RemoveWhere(definition => Equals(PropertyDefinitionIdentifier.GetKey(definition),
            "AverageBaseline"));
        }

        this.isStereoPairApplicationResult = true;
      }
#endif

      // The ground-control lookup runs only when no stereo-pair application result matched; a
      // match from line 93 suppresses the ground-control results entirely.
#if OTHER_DOMAIN_VERSION
      if (this.isStereoPairApplicationResult == false &&
          imageGroupViewModel.MvsApplication != null)
      {
        var pair =
          imageGroupViewModel.MvsApplication.GroundControlPointsResult?.FirstOrDefault(app =>
            app.GetImageObservationByImageStation(this.stereoPairViewModel
              .ImageObservation.ImageStation) as IPointingImageObservation ==
            this.stereoPairViewModel.ImageObservation);

        // Adjusted ground-control results are searched before the unadjusted ground-control
        // points, so a pair present in both shows result values.
        if (pair == null)
          pair =
            imageGroupViewModel.MvsApplication.GroundControlPoints?.FirstOrDefault(app =>
              app.GetImageObservationByImageStation(this.stereoPairViewModel
                .ImageObservation.ImageStation) as IPointingImageObservation ==
              this.stereoPairViewModel.ImageObservation);

        // Verification sets are searched only when no regular ground-control pair was found, so a
        // regular match always takes precedence over a verification match.
        var stereoPair2 =
          pair == null
            ? imageGroupViewModel.MvsApplication.VerificationGroundControlPointsResult?.
                FirstOrDefault(app =>
                  app.GetImageObservationByImageStation(this.stereoPairViewModel
                    .ImageObservation.ImageStation) as IPointingImageObservation ==
                  this.stereoPairViewModel.ImageObservation)
            : null;

        if (pair == null && stereoPair2 == null)
          stereoPair2 =
            imageGroupViewModel.MvsApplication.VerificationGroundControlPoints?.
              FirstOrDefault(app =>
                app.GetImageObservationByImageStation(this.stereoPairViewModel
                  .ImageObservation.ImageStation) as IPointingImageObservation ==
                this.stereoPairViewModel.ImageObservation);

        // The error and residual definitions are chosen by which set matched: regular pairs bind
        // the plain error properties, verification pairs bind the verification variants.
        if (pair != null || stereoPair2 != null)
        {
          result.AddRange(this.GetPropertyDefinitions("Results Ground Control Points"));

          PropertyDefinition residualDeviationDefinition = null;
          if (pair != null)
          {
            this.errorEastingProperty =
              this.GetPropertyDefinition("ErrorEasting");
            this.errorNorthingProperty =
              this.GetPropertyDefinition("ErrorNorthing");
            residualDeviationDefinition =
              this.GetPropertyDefinition("ResidualDeviation");
          }
          else
          {
            this.errorEastingProperty =
              this.GetPropertyDefinition("ErrorEastingVerification");
            this.errorNorthingProperty =
              this.GetPropertyDefinition("ErrorNorthingVerification");
            residualDeviationDefinition =
              this.GetPropertyDefinition("ResidualDeviationVerification");
          }

          result.AddIfNotNull(this.errorEastingProperty);
          result.AddIfNotNull(this.errorNorthingProperty);
          result.AddIfNotNull(residualDeviationDefinition);

          result.AddRange(this.GetPropertyDefinitions("Results Image Measurements"));
        }
      }
#endif

      result.AddRange(imageGroupViewModel.IsTransientNoThrow()
        ? this.GetPropertyDefinitions("Point Data")
        : this.GetPropertyDefinitions("Object Data"));

      this.eastingProperty =
        this.GetPropertyDefinition("Easting");
      this.northingProperty =
        this.GetPropertyDefinition("Northing");

      // Coordinate definitions are grouped per system so visibility can later switch whole groups;
      // the same easting and northing definitions are kept in fields for that purpose.
      this.coordinateProperties = new CoordinatePropertyDefinitions();
      //Local Grid.
      this.coordinateProperties.LocalGridGeoidSeparationProperty =
        this.GetPropertyDefinition("GeoidSeparation");
      this.coordinateProperties.LocalGridEllipsoidalHeightProperty =
        this.GetPropertyDefinition("Height");

      this.coordinateProperties.LocalGridProperties =
        new List<PropertyDefinition> {this.eastingProperty, this.northingProperty,
          this.GetPropertyDefinition("Elevation")};

      this.coordinateProperties.LocalPositionSelector =
        this.GetPropertyDefinition("LocalCoordinatePositionSystem");

      //Local Geodetic.
      this.coordinateProperties.LocalGeodeticProperties =
        this.GetPropertyDefinitions("LocalGeodetic");

      //Local Cartesian.
      this.coordinateProperties.LocalCartesianProperties =
        this.GetPropertyDefinitions("LocalCartesian");

      //Wgs84 Geodetic.
      this.coordinateProperties.WGS84PositionSelector =
        this.GetPropertyDefinition("WGS84CoordinatePositionSystem");
      this.coordinateProperties.WGS84GeodeticProperties =
        this.GetPropertyDefinitions("WGS84Geodetic");

      //Wgs84 Cartesian.
      this.coordinateProperties.WGS84CartesianProperties =
        this.GetPropertyDefinitions("WGS84Cartesian");

      result.AddRange(this.coordinateProperties.AllOrderedProperties);

      //Position Quality.
      this.positionQualityOutputSelector =
        this.GetPropertyDefinition("PositionQualityOutputSelector");
      result.Add(this.positionQualityOutputSelector);

      result.Add(this.GetPropertyDefinition("PositionQualityOutputSelector"));

      //Local Grid.
      this.standardDeviationLocalGridPropertiesNorthingEasting =
        this.GetPropertyDefinitions("LocalGridStandardDeviations"
          + "Easting" + "_" + "Northing");
      this.standardDeviationLocalGridPropertiesEastingNorthing =
        this.GetPropertyDefinitions("LocalGridStandardDeviations"
          + "Northing" + "_" + "Easting");

      this.coordinateQualityLocalGridProperties =
        this.GetPropertyDefinitions("LocalGridCoordinateQualities");
      this.stochasticsLocalGridProperties =
        this.GetPropertyDefinitions("LocalGridStochastics");
      //Local Cartesian.
      this.standardDeviationLocalCartesianProperties =
        this.GetPropertyDefinitions("LocalCartesianStandardDeviations");
      this.coordinateQualityLocalCartesianProperties =
        this.GetPropertyDefinitions("LocalCartesianCoordinateQualities");
      this.stochasticsLocalCartesianProperties =
        this.GetPropertyDefinitions("LocalCartesianStochastics");
      //Local Geodetic Ellipsoidal.
      this.standardDeviationLocalEllipsoidalProperties =
        this.GetPropertyDefinitions("LocalEllipsoidalStandardDeviations");
      this.coordinateQualityLocalEllipsodialProperties =
        this.GetPropertyDefinitions("LocalEllipsoidalCoordinateQualities");
      this.stochasticsLocalEllipsoidalProperties =
        this.GetPropertyDefinitions("LocalEllipsoidalStochastics");
      //Wgs84 Cartesian.
      this.standardDeviationWgs84CartesianProperties =
        this.GetPropertyDefinitions("Wgs84CartesianStandardDeviations");
      this.coordinateQualityWgs84CartesianProperties =
        this.GetPropertyDefinitions("Wgs84CartesianCoordinateQualities");
      this.stochasticsWgs84CartesianProperties =
        this.GetPropertyDefinitions("Wgs84CartesianStochastics");
      //Wgs84 Geodetic Ellipsoidal.
      this.standardDeviationWgs84EllipsoidalProperties =
        this.GetPropertyDefinitions("Wgs84EllipsoidalStandardDeviations");
      this.coordinateQualityWgs84EllipsodialProperties =
        this.GetPropertyDefinitions("Wgs84EllipsoidalCoordinateQualities");
      this.stochasticsWgs84EllipsoidalProperties =
        this.GetPropertyDefinitions("Wgs84EllipsoidalStochastics");

      // All quality groups are added up front; visibility and read-only state are applied
      // afterwards by the calls below rather than by leaving groups out.
      result.AddRange(this.standardDeviationLocalGridPropertiesNorthingEasting);
      result.AddRange(this.standardDeviationLocalGridPropertiesEastingNorthing);
      result.AddRange(this.standardDeviationLocalCartesianProperties);
      result.AddRange(this.standardDeviationLocalEllipsoidalProperties);
      result.AddRange(this.standardDeviationWgs84EllipsoidalProperties);
      result.AddRange(this.standardDeviationWgs84CartesianProperties);
      result.AddRange(this.coordinateQualityLocalGridProperties);
      result.AddRange(this.coordinateQualityLocalCartesianProperties);
      result.AddRange(this.coordinateQualityLocalEllipsodialProperties);
      result.AddRange(this.coordinateQualityWgs84EllipsodialProperties);
      result.AddRange(this.coordinateQualityWgs84CartesianProperties);
      result.AddRange(this.stochasticsLocalGridProperties);
      result.AddRange(this.stochasticsLocalEllipsoidalProperties);
      result.AddRange(this.stochasticsLocalCartesianProperties);
      result.AddRange(this.stochasticsWgs84EllipsoidalProperties);
      result.AddRange(this.stochasticsWgs84CartesianProperties);

      // Read-only flags and ordinate visibility need every quality and coordinate group assigned
      // above, so these calls must stay after them.
      this.SetPositionQualityReadonlyFlags();

      this.RefreshOrdinateVisibility(this.technicalPointViewModel,
        this.coordinateProperties);

      // Flyouts and point change tracking need a technical point; when it is null, code and
      // annotation rows get no flyout.
      if (this.technicalPointViewModel != null)
      {
        ((INotifyPropertyChanged)this.technicalPointViewModel.AbstractPoint)
          .PropertyChanged += this.OnAbstractPointPropertyChanged;

        this.UpdateCoordinateQualityDisplayKinds();
        this.UpdatePositionQualityDisplay();

        var codingFlyout = new EnhancedFlyout {Title = Resources.FlyoutTitle_EditCodeAttributes};
        this.editCodeAttributesFlyoutViewModel =
          new EditCodeAttributesFlyoutViewModel(
            (IAbstractPointViewModel)this.technicalPointViewModel.AbstractPoint);
        // The flyout attaches to whichever definition for Code is already in the list; if none is
        // there, a null definition is passed.
        var codingPropertyDefinition =
          result.FirstOrDefault(definition => Equals(PropertyDefinitionIdentifier.GetKey(definition), "Code"));
        this.RegisterPropertyFlyout("Code", codingFlyout, this.editCodeAttributesFlyoutViewModel,
          codingPropertyDefinition);

        var pointAnnotationFlyout = new EnhancedFlyout {Title = Resources.FlyoutTitle_EditPointAnnotations};
        var pointAbstraction = this.technicalPointViewModel as TechnicalPointViewModel;
        // The annotation flyout needs the concrete TechnicalPointViewModel, so other
        // implementations of the interface get no annotation flyout.
        if (pointAbstraction != null)
        {
          this.editAnnotationsFlyoutViewModel =
            new EditPointAnnotationsFlyoutViewModel(pointAbstraction);
          var annotationPropertyDefinition =
            result.FirstOrDefault(definition => Equals(PropertyDefinitionIdentifier.GetKey(definition),
              "Annotation"));
          this.RegisterPropertyFlyout("Annotation", pointAnnotationFlyout,
            this.editAnnotationsFlyoutViewModel, annotationPropertyDefinition);
        }
      }

      // Pass reference to view-model to coordinator for synchronization.
      this.coordinator.ActiveStereoPair = this.stereoPairViewModel;
      // The coordinator is updated last so it only sees the view-model after all definitions and
      // subscriptions have been set up.
      this.coordinator.ActiveImageGroupViewModel = imageGroupViewModel;

      return result;
    }
  }
}
