/*
 * Gives a data source and a single timestamp for any metadata object by testing its runtime type.
 * The data-source getter and setter only act on objects that implement IGroupable. The date getter
 * runs one long else-if chain of type tests. An object that implements several of the tested
 * interfaces gets the date of the first branch it matches. When nothing matches, or a needed part
 * is missing, it falls back to DateTime.MinValue, which serves as the shared "no date" value. The
 * GNSS message group branch reuses the data-source getter, so its date depends on that object
 * being groupable.
 */
using System;
using System.Drawing;
using System.Linq;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Analysis;

namespace Alrinor.Sprout.Dom
{
  /// <summary>
  /// Provides the extensions to use on metadata objects.
  /// </summary>
  public static class MetadataProviderExtensions
  {
    /// <summary>
    /// Gets the data source.
    /// </summary>
    public static IDataSource DataSource(this IMetadataProvider metadataProvider)
    {
      // Only groupable objects carry a data source, so any other provider, including null, yields
      // null rather than throwing.
      if (metadataProvider is IGroupable group)
      {
        return group.DataSource;
      }
      return null;
    }

    /// <summary>
    /// Sets the data source.
    /// </summary>
    public static void DataSource(this IMetadataProvider metadataProvider, IDataSource dataSource)
    {
      // The setter silently ignores providers that are not IGroupable. A caller gets no signal
      // that the assignment was dropped.
      var group = metadataProvider as IGroupable;
      if (group != null)
        group.DataSource = dataSource;
    }

    /// <summary>
    /// Gets the date and time.
    /// </summary>
    public static DateTime DateTime(this IMetadataProvider metadataProvider)
    {
      // A null provider gets the same MinValue sentinel as an unknown type, so callers can test
      // one value for "no date".
      if (metadataProvider == null) return System.DateTime.MinValue;

      // Branch order decides the result for objects that implement more than one interface. The
      // feature test comes first, so a feature that is also, say, a measurement reports its
      // feature date.
      if (metadataProvider is IFeature feature)
      {
        // A contour that is also a feature reports MinValue instead of its feature date. This
        // check must stay inside the feature branch to take effect.
        if (metadataProvider is IContour)
          return System.DateTime.MinValue;
        return feature.DateTime;
      }
      else if (metadataProvider is IUnconstrainedMesh)
        return System.DateTime.MinValue;
      else if (metadataProvider is ITechnicalPoint technicalPoint)
        return technicalPoint.DateTime;
      else if (metadataProvider is IAveragePoint averagePoint)
      {
        // An average point has no date of its own and borrows its technical point's. A missing
        // technical point gives MinValue.
        var point = averagePoint.TechnicalPoint;
        return point?.DateTime ?? System.DateTime.MinValue;
      }
      else if (metadataProvider is ISetup setup)
        return setup.DateTime;
      else if (metadataProvider is ITPSSetupObservation obs)
        return obs.Measurement.DateTime;
      else if (metadataProvider is IMeasurement measurement)
        return measurement.DateTime;
      else if (metadataProvider is IProjectMetadata project)
        return project.Created;
      else if (metadataProvider is IDataSource dataSource)
        return dataSource.Created;
      else if (metadataProvider is IScanGroup scanGroup)
        return scanGroup.DateTime;
      else if (metadataProvider is IApplication app)
        return app.DateTime;
      else if (metadataProvider is IFreeCode freeCode)
        return freeCode.DateTime;
      else if (metadataProvider is ITPSSetsOfAnglesObservation setsOfAnglesObs)
      {
        // Face one is preferred. If only face two exists, its date is used, and with neither face
        // the result is MinValue.
        if (setsOfAnglesObs.FaceOne != null)
          return setsOfAnglesObs.FaceOne.DateTime;
        return (setsOfAnglesObs.FaceTwo != null) ? (setsOfAnglesObs.FaceTwo.DateTime) : System.DateTime.MinValue;
      }
      else if (metadataProvider is ITPSSetsOfAnglesTarget setsOfAnglesTarget)
        return setsOfAnglesTarget.Reduced.DateTime;
      else if (metadataProvider is ITPSMeasureForesightObservation measuredForesightObs)
      {
        // Uses the same face-one-then-face-two fallback as the sets-of-angles observation above.
        if (measuredForesightObs.FaceOne != null)
          return measuredForesightObs.FaceOne.DateTime;
        return (measuredForesightObs.FaceTwo != null) ? (measuredForesightObs.FaceTwo.DateTime) : System.DateTime.MinValue;
      }
      else if (metadataProvider is ITPSMeasureForesightTarget measuredForesightTarget)
        return measuredForesightTarget.Reduced.DateTime;
      else if (metadataProvider is ITPSTraverseSetup traverseSetup)
        return traverseSetup.InstrumentSetup?.DateTime ?? System.DateTime.MinValue;
      else if (metadataProvider is ITPSInstrumentInfo tpsInstrument)
        return tpsInstrument.Created;
      else if (metadataProvider is ITPSCorrection tpsCorrection)
        return tpsCorrection.Created;
      else if (metadataProvider is ITPSCalibration tpsCalibration)
        return tpsCalibration.Created;
      else if (metadataProvider is IImage image)
        return image.DateTime;
      else if (metadataProvider is IImageStation imageStation)
      {
        // With images present, the earliest image time wins. For example, images at 10:05 and
        // 09:50 give 09:50. With no images it uses the setup's date. With neither, the branch
        // returns nothing and control reaches the final MinValue.
        if ((imageStation.Images != null) && (imageStation.Images.Count > 0))
          return imageStation.Images.Min(i => i.DateTime);
        else if (imageStation.Setup is ISetup stationSetup)
          return stationSetup.DateTime;
      }
      else if (metadataProvider is IStereoPair stereoPair)
      {
        // A stereo pair without a technical point falls through to the final MinValue return.
        var helperPoint = stereoPair.TechnicalPoint;
        if (helperPoint != null)
          return helperPoint.DateTime;
      }
      else if (metadataProvider is ILevelInstrumentInfo level)
        return level.Created;
      else if (metadataProvider is IPanorama panorama)
      {
        // The panorama's date comes from its image. A missing image falls through to MinValue.
        var imageOfPanorama = panorama.Image;
        if (imageOfPanorama != null)
          return imageOfPanorama.DateTime;
      }
      else if (metadataProvider is IImageGroup imageGroup)
      {
        return imageGroup.DateTime;
      }
      else if (metadataProvider is IResult result)
      {
        return result.Created;
      }
      else if (metadataProvider is IAuditLogEntry logEntry)
      {
        return logEntry.Created;
      }
      else if (metadataProvider is IGNSSAntennaCalibration antennaCalibration)
      {
          return antennaCalibration.Calibrated;
      }
      else if (metadataProvider is IGNSSMessageGroup messageGroup)
      {
        // Calls the DataSource extension above. A message group that is not groupable, or whose
        // source is null, falls through to MinValue.
        var source = messageGroup.DataSource();
        if (source != null)
          return source.Created;
      }
      else if (metadataProvider is IGNSSInstrumentInfo gnssInstrument)
      {
        return gnssInstrument.Created;
      }
      else if (metadataProvider is IGNSSKernelStatistic kernelStatistic)
      {
        // For a kernel statistic the processing start time stands in as its date.
        return kernelStatistic.ProcessingStartTime;
      }
      else if (metadataProvider is IGNSSDiagnostic gnssDiagnostic)
      {
        return gnssDiagnostic.Created;
      }
      else if (metadataProvider is IGNSSEventDescriptor gnssEventDescriptor)
      {
        return gnssEventDescriptor.Created;
      }
      else if (metadataProvider is IGNSSPlanning gnssPlanning)
      {
        return gnssPlanning.Created;
      }
      else if (metadataProvider is IMeteoSensor meteoSensor)
      {
        return meteoSensor.Created;
      }
      else if (metadataProvider is ITiltSensor tiltSensor)
      {
        return tiltSensor.Created;
      }
      else if (metadataProvider is ICodeTable codeTable)
        return codeTable.Created;
      else if (metadataProvider is IControlPoint controlPoint)
        return controlPoint.DateTime;
      else if (metadataProvider is IIfcModel ifcModel)
        return ifcModel.DateTime;
      else if (metadataProvider is IGNSSReferenceStation gnssReferenceStation)
        return gnssReferenceStation.DateTime;
      else if (metadataProvider is ISurfaceGroup surfaceGroup)
        return surfaceGroup.DateTime;
      else if (metadataProvider is IFacility facility)
        return facility.DateTime;
      else if (metadataProvider is IFacilityPart facilityPart)
        return facilityPart.DateTime;
      else if (metadataProvider is IHorizontalAlignment horizontalAlignment)
        return horizontalAlignment.DateTime;
      else if (metadataProvider is IVerticalAlignment verticalAlignment)
        return verticalAlignment.DateTime;
      else if (metadataProvider is IAlignmentGroup alignmentGroup)
        return alignmentGroup.DateTime;
      else if (metadataProvider is ICrossSection crossSection)
        return crossSection.DateTime;
      else if (metadataProvider is ICrossSectionTemplate crossSectionTemplate)
        return crossSectionTemplate.DateTime;
      else if (metadataProvider is ICrossSectionGroup crossSectionGroup)
        return crossSectionGroup.DateTime;
      else if (metadataProvider is IRoadElementGroup roadElementGroup)
        return roadElementGroup.DateTime;
      else if (metadataProvider is IMvsTrajectory mvsTrajectory)
        return mvsTrajectory.StartDateTime;
      else if (metadataProvider is ICameraFlightTemplate cameraFlightTemplate)
        return cameraFlightTemplate.Created;
      else if (metadataProvider is ITimeSeriesPointStatistics pointStatistics)
        return pointStatistics.StartDateTime;

      // Reached when no branch matched. It is also reached when the image station, stereo pair,
      // panorama or message group branch matched but found no date to return.
      return System.DateTime.MinValue;
    }
  }
}
