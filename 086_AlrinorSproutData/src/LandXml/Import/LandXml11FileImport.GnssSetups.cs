using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math.Units;
using Feature = Alrinor.Sprout.Data.LandXml.V11.Feature;
using GPSPosition = Alrinor.Sprout.Data.LandXml.V11.GPSPosition;
using GPSQCInfoLevel1 = Alrinor.Sprout.Data.LandXml.V11.GPSQCInfoLevel1;
using GPSQCInfoLevel2 = Alrinor.Sprout.Data.LandXml.V11.GPSQCInfoLevel2;
using GPSSetup = Alrinor.Sprout.Data.LandXml.V11.GPSSetup;
using GPSSolutionFrequencyEnum = Alrinor.Sprout.Data.LandXml.V11.GPSSolutionFrequencyEnum;
using GPSSolutionTypeEnum = Alrinor.Sprout.Data.LandXml.V11.GPSSolutionTypeEnum;
using GPSVector = Alrinor.Sprout.Data.LandXml.V11.GPSVector;
using Survey = Alrinor.Sprout.Data.LandXml.V11.Survey;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class LandXml11FileImport : LandXmlFileImport
  {
    /// <summary>
    /// Returns null when the setup has no GPSPosition or the position has no items.
    /// </summary>
    private static IGNSSDOP CreateGNSSDOP(object landXmlGPSSetup)
    {
      // Only the first GPSPosition of the setup is used; a setup with no position yields no DOP.
      GPSPosition position = ((GPSSetup) landXmlGPSSetup).Items.OfType<GPSPosition>().FirstOrDefault<GPSPosition>();
      if (position == null)
        return (IGNSSDOP)null;
      object[] items = position.Items;
      if (items == null)
        return (IGNSSDOP)null;
      // If no Feature named "DOP" exists, FirstOrDefault yields null and ToDictionary is called on
      // that null; how a null is handled rests with that extension and with Conversion.
      Dictionary<string, string> dictionary = Enumerable.FirstOrDefault<Feature>(Enumerable.OfType<Feature>((IEnumerable) items), (Func<Feature, bool>) (f => f.name == "DOP")).ToDictionary();
      return Alrinor.Sprout.Data.LandXml.Conversion.CreateGNSSDOP(dictionary);
    }

    /// <summary>
    /// Copies satellite figures from the setup's first position onto the baseline. Null arguments,
    /// a missing position or empty items leave the baseline unchanged.
    /// </summary>
    private static void ProcessGNSSSatelliteInfo(object gnssBaseLine, object landXmlGPSSetup)
    {
      if (gnssBaseLine == null || landXmlGPSSetup == null)
        return;
      GPSPosition position = ((GPSSetup) landXmlGPSSetup).Items.OfType<GPSPosition>().FirstOrDefault<GPSPosition>();
      if (position == null)
        return;
      object[] items = position.Items;
      if (items == null)
        return;
      // As with the DOP lookup, a position without an "SV" feature passes the result of
      // ToDictionary on a null Feature to Conversion.
      Dictionary<string, string> dictionary = Enumerable.FirstOrDefault<Feature>(Enumerable.OfType<Feature>((IEnumerable) items), (Func<Feature, bool>) (f => f.name == "SV")).ToDictionary();
      Alrinor.Sprout.Data.LandXml.Conversion.ProcessGNSSSatelliteInfo((IGNSSBaseline) gnssBaseLine, dictionary);
    }

    /// <summary>
    /// Each field is copied only when the file flags it as specified, so values already on the
    /// measurement are kept otherwise.
    /// </summary>
    private static void ProcessGPSQualityInfoLevel1(object gnssBaseLine, object gpsqcInfoLevel1)
    {
      if (gnssBaseLine == null || gpsqcInfoLevel1 == null)
        return;
      IGNSSMeasurement gnssMeasurement = (IGNSSMeasurement) gnssBaseLine;
      if (((GPSQCInfoLevel1) gpsqcInfoLevel1).GPSSolnFreqSpecified)
        gnssMeasurement.FrequencyBand = LandXml11FileImport.ToFrequency(((GPSQCInfoLevel1) gpsqcInfoLevel1).GPSSolnFreq);
      if (!((GPSQCInfoLevel1) gpsqcInfoLevel1).GPSSolnTypeSpecified)
        return;
      gnssMeasurement.PositionKind = LandXml11FileImport.ToPositionKind(((GPSQCInfoLevel1) gpsqcInfoLevel1).GPSSolnType);
    }

    /// <summary>
    /// Frequencies with no matching band (L2 squared, wide lane, narrow lane) and unknown values
    /// all become Undetermined.
    /// </summary>
    private static FrequencyBand ToFrequency(GPSSolutionFrequencyEnum gpsSolnFreq)
    {
      FrequencyBand frequencyBand;
      switch (gpsSolnFreq)
      {
        case GPSSolutionFrequencyEnum.Unknown:
          frequencyBand = FrequencyBand.Undetermined;
          break;
        case GPSSolutionFrequencyEnum.L1:
          frequencyBand = FrequencyBand.L1;
          break;
        case GPSSolutionFrequencyEnum.L2:
          frequencyBand = FrequencyBand.L2;
          break;
        case GPSSolutionFrequencyEnum.IonoFree:
          frequencyBand = FrequencyBand.IonosphereFree;
          break;
        case GPSSolutionFrequencyEnum.L2Squared:
        case GPSSolutionFrequencyEnum.WideLane:
        case GPSSolutionFrequencyEnum.NarrowLane:
        default:
          frequencyBand = FrequencyBand.Undetermined;
          break;
      }
      return frequencyBand;
    }

    /// <summary>
    /// Code solutions map to SingleFrequency; any type other than Code, Float or Fixed maps to
    /// Unknown.
    /// </summary>
    private static PositionKind ToPositionKind(GPSSolutionTypeEnum gpsSolnType)
    {
      PositionKind positionKind;
      switch (gpsSolnType)
      {
        case GPSSolutionTypeEnum.Code:
          positionKind = PositionKind.SingleFrequency;
          break;
        case GPSSolutionTypeEnum.Float:
          positionKind = PositionKind.Float;
          break;
        case GPSSolutionTypeEnum.Fixed:
          positionKind = PositionKind.Fixed;
          break;
        default:
          positionKind = PositionKind.Unknown;
          break;
      }
      return positionKind;
    }

    private GNSSInstrumentSetup CreateGNSSInstrumentSetup(GPSSetup landXmlGPSSetup)
    {
      GPSPosition gpsPosition = landXmlGPSSetup.Items.OfType<GPSPosition>().FirstOrDefault<GPSPosition>();
      if (gpsPosition == null)
        return (GNSSInstrumentSetup) null;
      ITechnicalPoint technicalPoint = this.GetOrCreateTechnicalPoint(gpsPosition);
      // A point occupied by a setup built here is marked as the base point; the entity variant
      // below marks it as a reference point instead.
#if OTHER_DOMAIN_VERSION
      technicalPoint.SetPointRole(PointRole.Base);
#endif
      GNSSInstrumentSetup instrumentSetup = new GNSSInstrumentSetup();
#if OTHER_DOMAIN_VERSION
      instrumentSetup.SetAntennaHeight(landXmlGPSSetup.antennaHeight.ToDistance(this.LinearUnit));
#endif
      instrumentSetup.AntennaHeightKind = AntennaHeightKind.None;
#if OTHER_DOMAIN_VERSION
      instrumentSetup.SetAntennaReferencePoint(technicalPoint);
#endif
      instrumentSetup.PositionReferenceKind = PositionReferenceKind.StaticPoint;
      if (landXmlGPSSetup.startTimeSpecified)
      {
        instrumentSetup.StartOfOccupation = new GPSTime(landXmlGPSSetup.startTime);
        // The wall-clock date is derived from the GPS start time and taken as local time.
        instrumentSetup.DateTime = instrumentSetup.StartOfOccupation.ToDateTime(DateTimeKind.Local);
#if OTHER_DOMAIN_VERSION
        if (landXmlGPSSetup.endTimeSpecified)
          instrumentSetup.Duration = (landXmlGPSSetup.endTime - landXmlGPSSetup.startTime).Duration();
#endif
      }
      else
        instrumentSetup.DateTime = technicalPoint.DateTime;
      return instrumentSetup;
    }

    private GNSSInstrumentSetupEntity CreateGNSSInstrumentSetupEntity(GPSSetup landXmlGPSSetup)
    {
      GPSPosition gpsPosition = landXmlGPSSetup.Items.OfType<GPSPosition>().FirstOrDefault<GPSPosition>();
      if (gpsPosition == null)
        return (GNSSInstrumentSetupEntity) null;
      ITechnicalPoint technicalPoint = this.GetOrCreateTechnicalPoint(gpsPosition);
      // This overwrites any role set on the same shared technical point by
      // CreateGNSSInstrumentSetup, so the last call decides the role.
#if OTHER_DOMAIN_VERSION
      technicalPoint.SetPointRole(PointRole.Reference);
#endif
      GNSSInstrumentSetupEntity instrumentSetupEntity = new GNSSInstrumentSetupEntity();
#if OTHER_DOMAIN_VERSION
      instrumentSetupEntity.SetAntennaHeight(landXmlGPSSetup.antennaHeight.ToDistance(this.LinearUnit));
#endif
#if OTHER_DOMAIN_VERSION
      instrumentSetupEntity.SetAntennaHeightKind(AntennaHeightKind.None);
#endif
      instrumentSetupEntity.TechnicalPoint = technicalPoint;
      instrumentSetupEntity.PositionReferenceKind = PositionReferenceKind.StaticPoint;
      // The entity keeps a link to this import's data source, which the plain setup does not.
      instrumentSetupEntity.DataSource = (IDataSource) this.DataSource;
      if (landXmlGPSSetup.startTimeSpecified)
      {
        instrumentSetupEntity.StartOfOccupation = new GPSTime(landXmlGPSSetup.startTime);
        instrumentSetupEntity.DateTime = instrumentSetupEntity.StartOfOccupation.ToDateTime(DateTimeKind.Local);
#if OTHER_DOMAIN_VERSION
        if (landXmlGPSSetup.endTimeSpecified)
          instrumentSetupEntity.Duration = (landXmlGPSSetup.endTime - landXmlGPSSetup.startTime).Duration();
#endif
      }
      else
        instrumentSetupEntity.DateTime = technicalPoint.DateTime;
      return instrumentSetupEntity;
    }

    /// <summary>
    /// Only surveys whose surveyType equals "gps" in any letter case are read. All GPSSetup records
    /// are indexed before any vector is processed, so a vector can look up a setup that appears
    /// after it in the file.
    /// </summary>
    private void CreateGPSSurvey()
    {
      foreach (Survey survey in Enumerable.Where<Survey>(Enumerable.OfType<Survey>((IEnumerable) this.rawLandXml.Items), (Func<Survey, bool>) (si => si.surveyType != null && si.surveyType.ToLower() == "gps")))
      {
        // Dictionary.Add throws when two setups share a unique ID, so a duplicate ID aborts the
        // import of the whole GPS survey.
#if OTHER_DOMAIN_VERSION
        foreach (GPSSetup gpsSetup in Enumerable.OfType<GPSSetup>((IEnumerable) survey.Items))
          this.landXmlGPSSetups.Add(LandXmlFileExtensions.UniqueID(gpsSetup), gpsSetup);
#endif
        foreach (GPSVector gpsVector in Enumerable.OfType<GPSVector>((IEnumerable) survey.Items))
          this.ProcessGPSVector(gpsVector);
      }
    }

    /// <summary>
    /// Only fields flagged as specified are set, so an absent statistic stays at the Quality
    /// default instead of becoming zero. RMSE is converted with the file's linear unit.
    /// </summary>
    private IQuality CreateQuality(GPSQCInfoLevel2 gpsqcInfoLevel2)
    {
      Quality quality = new Quality();
      if (gpsqcInfoLevel2.RMSESpecified)
        quality.MeanError = gpsqcInfoLevel2.RMSE.ToDistance(this.LinearUnit);
#if OTHER_DOMAIN_VERSION
      if (gpsqcInfoLevel2.PDOPSpecified)
        quality.PDOP = gpsqcInfoLevel2.PDOP;
#endif
#if OTHER_DOMAIN_VERSION
      if (gpsqcInfoLevel2.GDOPSpecified)
        quality.GDOP = gpsqcInfoLevel2.GDOP;
#endif
#if OTHER_DOMAIN_VERSION
      if (gpsqcInfoLevel2.HDOPSpecified)
        quality.HDOP = gpsqcInfoLevel2.HDOP;
#endif
#if OTHER_DOMAIN_VERSION
      if (gpsqcInfoLevel2.VDOPSpecified)
        quality.VDOP = gpsqcInfoLevel2.VDOP;
#endif
#if OTHER_DOMAIN_VERSION
      if (gpsqcInfoLevel2.datavarianceSpecified)
        quality.DataVariance = gpsqcInfoLevel2.datavariance;
#endif
#if OTHER_DOMAIN_VERSION
      if (gpsqcInfoLevel2.ReferenceSpecified)
        quality.ReferenceId = gpsqcInfoLevel2.Reference;
#endif
      return (IQuality) quality;
    }

    /// <summary>
    /// Returns null for a null or empty ID and for an ID with no setup.
    /// </summary>
    private GNSSInstrumentSetup GetGNSSInstrumentSetup(string uniqueId)
    {
      if (string.IsNullOrEmpty(uniqueId))
        return (GNSSInstrumentSetup) null;
      GNSSInstrumentSetup instrumentSetup;
      if (!this.GNSSInstrumentSetups.TryGetValue(uniqueId, out instrumentSetup))
        return (GNSSInstrumentSetup) null;
      return instrumentSetup;
    }

    private GNSSInstrumentSetupEntity GetGNSSInstrumentSetupEntity(string uniqueId)
    {
      if (!string.IsNullOrEmpty(uniqueId))
      {
        GNSSInstrumentSetupEntity instrumentSetupEntity;
        if (this.GNSSInstrumentSetupEntities.TryGetValue(uniqueId, out instrumentSetupEntity))
          return instrumentSetupEntity;
      }
      return (GNSSInstrumentSetupEntity) null;
    }

    /// <summary>
    /// Unlike the two lookups above, a null ID is passed straight to TryGetValue, which throws
    /// ArgumentNullException.
    /// </summary>
    private GPSSetup GetLandXmlGPSSetup(string id)
    {
      GPSSetup gpsSetup;
      if (!this.landXmlGPSSetups.TryGetValue(id, out gpsSetup))
        return (GPSSetup) null;
      return gpsSetup;
    }
  }
}
