using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
    private HexagonLandXMLApplicationResultsApplicationTraverse CreateMeasurementTraverseResult(ITPSMeasurement measurement,
      string traversePointRole,
      HexagonLandXMLApplicationResultsApplicationTraverse hexagonApplicationTraverseResult)
    {
      // The template is cloned so that filling in one measurement's values never alters the shared
      // template or any other measurement's result.
      HexagonLandXMLApplicationResultsApplicationTraverse applicationTraverseResult = hexagonApplicationTraverseResult.Clone();
      applicationTraverseResult.TravPointRole = traversePointRole;
#if OTHER_DOMAIN_VERSION // ITPSMeasurement.TargetedPoint stands in no part
      ITechnicalPoint technicalPoint = measurement.TargetedPoint as ITechnicalPoint;
#endif
#if OTHER_DOMAIN_VERSION // needs technicalPoint (guarded above)
      if (technicalPoint != null)
      {
        string cgPointName;
        if (TryGetCgPointReference(ref technicalPoint, out cgPointName))
          applicationTraverseResult.TravPointName = cgPointName;
      }
#endif
      if (!double.IsNaN(measurement.HorizontalAngle))
      {
        applicationTraverseResult.TravHzArc = measurement.HorizontalAngle.ToAngleInUnit(AngularUnit);
        applicationTraverseResult.TravHzArcSpecified = true;
      }
      if (!double.IsNaN(measurement.VerticalAngle))
      {
        applicationTraverseResult.TravAllSetsMeanVert = measurement.VerticalAngle.ToAngleInUnit(AngularUnit);
        applicationTraverseResult.TravAllSetsMeanVertSpecified = true;
      }
#if OTHER_DOMAIN_VERSION // ITPSMeasurement.Time stands in no part
      double time = measurement.Time;
#endif
      // A time of zero is treated as missing, just like NaN, and is left unspecified.
#if OTHER_DOMAIN_VERSION // needs time (guarded above)
      if (!time.IsNaNOrZero())
      {
        applicationTraverseResult.Time = time;
        applicationTraverseResult.TimeSpecified = true;
      }
#endif
      // A zero raw distance counts as no distance measured, so the mean distance element is
      // omitted.
#if OTHER_DOMAIN_VERSION // ITPSMeasurement.DistanceRaw stands in no part
      if (!measurement.DistanceRaw.IsNaNOrZero())
      {
        applicationTraverseResult.TravAllSetsMeanDist = measurement.DistanceRaw.ToLengthInUnit(LinearUnit);
        applicationTraverseResult.TravAllSetsMeanDistSpecified = true;
      }
#endif
      // Standard deviations and the set count exist only on reduced measurements. Any other
      // measurement type gets "-" as its standard deviation type.
      TPSReducedMeasurement sourceObject = measurement as TPSReducedMeasurement;
      if (sourceObject != null)
      {
        // A standard deviation of zero or NaN is left unspecified rather than written out as zero.
#if OTHER_DOMAIN_VERSION // TPSReducedMeasurement.HorizontalAngleStandardDeviation stands in no part
        if (!sourceObject.HorizontalAngleStandardDeviation.IsNaNOrZero())
        {
          applicationTraverseResult.TravHzArcStdDev = sourceObject.HorizontalAngleStandardDeviation.ToAngleInUnit(AngularUnit);
          applicationTraverseResult.TravHzArcStdDevSpecified = true;
        }
#endif
#if OTHER_DOMAIN_VERSION // TPSReducedMeasurement.VerticalAngleStandardDeviation stands in no part
        if (!sourceObject.VerticalAngleStandardDeviation.IsNaNOrZero())
        {
          applicationTraverseResult.TravVStdDev = sourceObject.VerticalAngleStandardDeviation.ToAngleInUnit(AngularUnit);
          applicationTraverseResult.TravVStdDevSpecified = true;
        }
#endif
#if OTHER_DOMAIN_VERSION // TPSReducedMeasurement.DistanceRawStandardDeviation stands in no part
        if (!sourceObject.DistanceRawStandardDeviation.IsNaNOrZero())
        {
          applicationTraverseResult.TravDistStdDev = sourceObject.DistanceRawStandardDeviation.ToLengthInUnit(LinearUnit);
          applicationTraverseResult.TravDistStdDevSpecified = true;
        }
#endif
        HexagonLandXMLApplicationResultsApplicationTraverse applicationTraverse = applicationTraverseResult;
        int num1 = sourceObject.Measurements.Count;
        // The invariant culture keeps the count free of locale-specific digit formatting.
        string str = num1.ToString((IFormatProvider) CultureInfo.InvariantCulture);
        applicationTraverse.TravHzArcStdDevType = str;
      }
      else
      {
        applicationTraverseResult.TravHzArcStdDevType = "-";
      }
      return applicationTraverseResult;
    }

    private Survey CreatmiviLor(string key, IDataSource dataSource, ITPSInstrumentInfo tpsInstrumentInfo, IList<TPSInstrumentSetup> tpsInstrumentSetups)
    {
      // With a named data source the header becomes the name, "]_" and the key, for example
      // "A]_3"; without one it becomes "Survey3".
      string name = GetSurveyHeaderName((!string.IsNullOrEmpty(dataSource?.Name)
        ? dataSource.Name + "]_"
        : "Survey") + key);
      string localId = "Survey" + key;
      Survey survey = new Survey()
      {
        SurveyHeader = new SurveyHeader()
        {
          name = name
        }
      };
      HexagonLandXMLSurvey export = new HexagonLandXMLSurvey()
      {
        name = name
      };
      string creator;
      string description1;
      string description2;
#if OTHER_DOMAIN_VERSION // needs TryGetSurveyHeaderComponents (base item still guarded or missing in LandXmlFile* / LandXmlValueExtensions)
      if (TryGetSurveyHeaderComponents(dataSource, out creator, out description1, out description2))
      {
        export.Creator = creator;
        export.Description1 = description1;
        export.Description2 = description2;
      }
#endif
      List<TPSMeasurement> list = new List<TPSMeasurement>();
      foreach (TPSInstrumentSetup tpsInstrumentSetup in (IEnumerable<TPSInstrumentSetup>) tpsInstrumentSetups)
      {
        foreach (TPSMeasurement measurement in QueryCache.SetupToMeasurement[(ISetup) tpsInstrumentSetup].OfType<TPSMeasurement>())
          list.Add(measurement);
      }
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1503)
      survey.Equipment = this.CreateTpsEquipment(localId, (IEnumerable<TPSMeasurement>) list, tpsInstrumentInfo, export);
#endif
      List<object> objectList = new List<object>();
      objectList.AddRange((IEnumerable<object>) this.CreateInstrumentSetups(localId, (IEnumerable<TPSInstrumentSetup>) tpsInstrumentSetups, export));
      survey.Items = objectList.ToArray();
      // The calibration block is written only when at least one interior orientation, chip window
      // or camera calibration has been collected, so a survey without any omits it entirely.
      if (this.interiorOrientations.Any<KeyValuePair<IInteriorOrientation, HexagonLandXMLSurveyTPSCalibrationInteriorOrientation>>() || this.chipWindows.Any<KeyValuePair<IChipWindow, HexagonLandXMLSurveyTPSCalibrationChipWindow>>() || this.cameraCalibrations.Any<KeyValuePair<ICameraCalibration, HexagonLandXMLSurveyTPSCalibrationCameraInfo>>())
        export.TPSCalibration = new HexagonLandXMLSurveyTPSCalibration[1]
        {
          this.CreateTpsCalibration(localId)
        };
      // The extension survey is kept in a separate list, parallel to the returned Survey, so it
      // can be written out alongside it.
      this.hexagonXmlSurveys.Add(export);
      return survey;
    }

    private IEnumerable<Survey> CreateTpsSurveys(ICatalogOperationUnit workUnit)
    {
      // Setups are sorted by start time before grouping, so each group and each survey built from
      // it keeps its setups in chronological order. Grouping compares entity ids, so equal
      // instruments held in different objects still fall into one group.
#if OTHER_DOMAIN_VERSION // TPSInstrumentSetup.StartTime stands in no part
      IEnumerable<IGrouping<ITPSInstrumentInfo, TPSInstrumentSetup>> groupings = ((IEnumerable<TPSInstrumentSetup>) this.DataContext.GetFiltered<TPSInstrumentSetup>((IEnumerable<TPSInstrumentSetup>) workUnit.Get<TPSInstrumentSetup>()).OrderBy<TPSInstrumentSetup, System.DateTime>((Func<TPSInstrumentSetup, System.DateTime>) (s => s.StartTime))).GroupBy<TPSInstrumentSetup, ITPSInstrumentInfo>((Func<TPSInstrumentSetup, ITPSInstrumentInfo>) (s => s.InstrumentInfo), (IEqualityComparer<ITPSInstrumentInfo>) EntityIdComparer<ITPSInstrumentInfo>.Instance);
#endif
      List<Survey> surveyList = new List<Survey>();
#if OTHER_DOMAIN_VERSION // needs groupings (guarded above)
      foreach (IGrouping<ITPSInstrumentInfo, TPSInstrumentSetup> tpsInstrumentSetupsGroup in groupings)
      {
        // Within one instrument, setups are split again by data source, which gives one survey per
        // instrument and source pair. Setups with a null data source form their own group.
        foreach (IGrouping<IDataSource, TPSInstrumentSetup> dataSourceSetupsGroup in tpsInstrumentSetupsGroup.GroupBy<TPSInstrumentSetup, IDataSource>((Func<TPSInstrumentSetup, IDataSource>) (s => s.DataSource), (IEqualityComparer<IDataSource>) EntityIdComparer<IDataSource>.Instance))
          surveyList.Add(this.CreatmiviLor((IndexSurvey++).ToString((IFormatProvider) CultureInfo.InvariantCulture), dataSourceSetupsGroup.Key, tpsInstrumentSetupsGroup.Key, dataSourceSetupsGroup.ToList<TPSInstrumentSetup>()));
      }
#endif
      return (IEnumerable<Survey>) surveyList;
    }
    }
}
