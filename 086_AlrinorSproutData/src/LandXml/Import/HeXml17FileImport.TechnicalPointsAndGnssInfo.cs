using System.Linq;

using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class HeXml17FileImport : LandXml12FileImport
  {
    #region Private methods

    private void ProcessTechnicalPoint(ITechnicalPoint technicalPoint, HexagonLandXMLPoint hexagonPoint)
    {
      // The subclass refines the role only when the file specifies it. A result of None leaves the
      // point's current role unchanged.
      var pointRole = hexagonPoint.subclassSpecified
        ? ToPointRole(hexagonPoint.pointType, hexagonPoint.subclass)
        : ToPointRole(hexagonPoint.pointType);

      if (pointRole != PointRole.None)
      {
        technicalPoint.PointRole = pointRole;
      }

#if OTHER_DOMAIN_VERSION // ITechnicalPoint.Geometry stands in no part
      var position = technicalPoint.Geometry as Position;
#endif

      var hexagonCoordinateOrBaseLine = hexagonPoint.Item;
      if (hexagonCoordinateOrBaseLine != null)
      {
        // Any non-null Item is cast straight to CoordinateTypeCoordinates, so a baseline or other
        // item type throws InvalidCastException here rather than being skipped.
        var coordinate = (CoordinateTypeCoordinates)hexagonCoordinateOrBaseLine;

#if OTHER_DOMAIN_VERSION // needs position (guarded above)
        if (position != null)
        {
#if OTHER_DOMAIN_VERSION // Position.OriginalGeodeticDatum stands in no part
          position.OriginalGeodeticDatum = coordinate.originalGeodeticDatum;
#endif

          // Only WGS84 and Local datums are read; any other kind leaves the position untouched
          // apart from OriginalGeodeticDatum, though the subclass trimming below still applies.
          switch (coordinate.originalGeodeticDatumKind)
          {
            case GeodeticDatumKind.WGS84:
              {
                var coordSys = ToCoordSys(hexagonCoordinateOrBaseLine);

                if (coordSys == CoordSysKind.Cartesian)
                {
                  var cartesianCoordinateType = (CartesianCoordinateType)coordinate.WGS84.Item;

                  ProcessPosition(position, cartesianCoordinateType);
                }
                else if (coordSys == CoordSysKind.Ellipsoidal)
                {
                  var geodeticCoordinateType = (GeodeticCoordinateType)coordinate.WGS84.Item;

                  ProcessPosition(position, geodeticCoordinateType);
                }
              }
              break;

            case GeodeticDatumKind.Local:
              {
                var coordSys = ToCoordSys(hexagonCoordinateOrBaseLine);

                switch (coordSys)
                {
                  case CoordSysKind.Cartesian:
                    {
                      var cartesianCoordinateType = (CartesianCoordinateType)coordinate.Local.Item;

                      ProcessPosition(position, cartesianCoordinateType);
                    }
                    break;

                  case CoordSysKind.Ellipsoidal:
                    {
                      var geodeticCoordinateType = (GeodeticCoordinateType)coordinate.Local.Item;

                      ProcessPosition(position, geodeticCoordinateType);
                    }
                    break;

                  // Grid and vertical coordinates share the grid item type, and coordSys is passed
                  // through so ProcessPosition can tell them apart.
                  case CoordSysKind.Grid:
                  case CoordSysKind.Vertical:
                    {
                      var gridCoordinateType = (GridCoordinateType)coordinate.Local.Item;

                      ProcessPosition(position, gridCoordinateType, coordSys);
                    }
                    break;
                }
              }
              break;
          }

          // Trimming runs after ProcessPosition so it acts on the imported coordinates; run
          // earlier, the values it clears would be written back.
          if (hexagonPoint.subclassSpecified)
          {
            switch (hexagonPoint.subclass)
            {
              case SubClassType.heightOnly:
                // Only a full 3D position is reduced. A point already 1D or 2D keeps its values,
                // so a height-only subclass never blanks a plan-only position.
#if OTHER_DOMAIN_VERSION // Position.Is3d stands in no part
                if (position.Is3d)
                {
                  // Unused axes become NaN rather than zero, so a missing coordinate cannot pass
                  // for a real value of 0.
                  position.X = double.NaN;
                  position.Y = double.NaN;
                  position.Dimension = DimensionKind.D1;
                }
#endif
                break;

              case SubClassType.positionOnly:
#if OTHER_DOMAIN_VERSION // Position.Is3d stands in no part
                if (position.Is3d)
                {
                  position.Z = double.NaN;
                  position.Dimension = DimensionKind.D2;
                }
#endif
                break;
            }
          }
        }
#endif
      }

      // Quality is applied only when the geometry is a Position; for other geometry it is ignored.
      if (hexagonPoint.PointQuality != null)
      {
#if OTHER_DOMAIN_VERSION // needs position (guarded above)
        if (position != null)
        {
          ProcessPointQuality(position, (HexagonLandXMLPointPointQuality)hexagonPoint.PointQuality);
        }
#endif
      }

      if (hexagonPoint.PointCode != null)
      {
        this.ProcessPointCodes(technicalPoint, hexagonPoint.PointCode);
      }

      if (hexagonPoint.Annotations != null)
      {
        ProcessAnnotations(technicalPoint, hexagonPoint.Annotations);
      }

      if (hexagonPoint.OnboardImages != null)
      {
        // An empty image list falls back to an empty array, so the loop simply does nothing.
        foreach (var image in hexagonPoint.OnboardImages.Any() ? hexagonPoint.OnboardImages : new DocFileRef[0])
        {
          var localPicture = GetOrCreateImage(image);

          // GetOrCreateImage may return null, and such images are skipped. The cast assumes every
          // ITechnicalPoint here is a TechnicalPoint.
          localPicture?.AddOwner((TechnicalPoint)technicalPoint);
        }
      }

      // Averaging usage changes only when the file states it, so an absent flag keeps the point's
      // existing setting.
      if (hexagonPoint.AveragingSpecified)
      {
        technicalPoint.AveragingUsage = hexagonPoint.Averaging ? AveragingUsage.Include : AveragingUsage.Exclude;
      }
    }

    private void ProcessTechnicalPoints()
    {
      // With no parsed document or no Point list there is nothing to import, and the method
      // returns quietly.
      var points = rawHexagonLandXml?.Point;
      if (points == null)
      {
        return;
      }

      foreach (var hexagonPoint in points)
      {
        GetAndProcessTechnicalPoint(hexagonPoint);
      }
    }

    private static void ProcessGNSSSatelliteInfo(IGNSSBaseline gnssBaseline, HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo hexagonGNSSSatelliteInfo)
    {
      // The unsigned counts are narrowed to int; values above int.MaxValue wrap to negative
      // numbers.
      ToGNSSSatelliteInfo((int)hexagonGNSSSatelliteInfo.GPSSatTracked, (int)hexagonGNSSSatelliteInfo.GPSSatUsed, 
                          (int)hexagonGNSSSatelliteInfo.GLONASSSatTracked, (int)hexagonGNSSSatelliteInfo.GLONASSSatUsed,
                          (int)hexagonGNSSSatelliteInfo.GALILEOSatTracked, (int)hexagonGNSSSatelliteInfo.GALILEOSatUsed,
                          (int)hexagonGNSSSatelliteInfo.BEIDOUSatTracked, (int)hexagonGNSSSatelliteInfo.BEIDOUSatUsed,
                          out var gpsSvInfo, out var glonassSvInfo, out var galileoSvInfo, out var beidouSvInfo);

      gnssBaseline.GpsSvInfo = gpsSvInfo;
      gnssBaseline.GlonassSvInfo = glonassSvInfo;
      gnssBaseline.GalileoSvInfo = galileoSvInfo;
      gnssBaseline.BeidouSvInfo = beidouSvInfo;
    }

    private static void ProcessGNSSSatelliteInfo(IGNSSPppMeasurementInfo gnssPppMeasurementInfo, HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo hexagonGNSSSatelliteInfo)
    {
      ToGNSSSatelliteInfo((int)hexagonGNSSSatelliteInfo.GPSSatTracked, (int)hexagonGNSSSatelliteInfo.GPSSatUsed,
                          (int)hexagonGNSSSatelliteInfo.GLONASSSatTracked, (int)hexagonGNSSSatelliteInfo.GLONASSSatUsed,
                          (int)hexagonGNSSSatelliteInfo.GALILEOSatTracked, (int)hexagonGNSSSatelliteInfo.GALILEOSatUsed,
                          (int)hexagonGNSSSatelliteInfo.BEIDOUSatTracked, (int)hexagonGNSSSatelliteInfo.BEIDOUSatUsed,
                          out var gpsSvInfo, out var glonassSvInfo, out var galileoSvInfo, out var beidouSvInfo);

      gnssPppMeasurementInfo.GpsSvInfo = gpsSvInfo;
      gnssPppMeasurementInfo.GlonassSvInfo = glonassSvInfo;
      gnssPppMeasurementInfo.GalileoSvInfo = galileoSvInfo;
      gnssPppMeasurementInfo.BeidouSvInfo = beidouSvInfo;
    }

    private static GNSSBaselineFlags ToBaseLineFlags(HexagonLandXMLSurveyGPSSetupRTKBaseLinesRTKInfo hexagonRtkInfo)
    {
      var baseLineFlags = GNSSBaselineFlags.None;

      // Fixed is set only when the status is present and true, so an absent status reads as not
      // fixed.
      if (hexagonRtkInfo.FixedStatusSpecified && hexagonRtkInfo.FixedStatus)
      {
        baseLineFlags |= GNSSBaselineFlags.Fixed;
      }

      // The Averaging flag is set only when the value is present and equal to zero; any other
      // value, or an absent one, leaves it clear.
      if (hexagonRtkInfo.AveragingSpecified && hexagonRtkInfo.Averaging == 0)
      {
        baseLineFlags |= GNSSBaselineFlags.Averaging;
      }

      return baseLineFlags;
    }

    private static CorrectionMessageFormat ToCorrectionMessageFormat(GNSSRTKFormat dataFormat)
    {
      switch (dataFormat)
      {
        case GNSSRTKFormat.Alrinor4G:
          return CorrectionMessageFormat.ALRINOR4G;
        case GNSSRTKFormat.Alrinor:
          return CorrectionMessageFormat.ALRINOR;
        case GNSSRTKFormat.RTCMv3:
          return CorrectionMessageFormat.RTCM_V3;
        case GNSSRTKFormat.CMRCMR:
          return CorrectionMessageFormat.CMRCMR;
        case GNSSRTKFormat.RTCMv212:
          return CorrectionMessageFormat.RTCM_V2_1_2;
        case GNSSRTKFormat.RTCMv292:
          return CorrectionMessageFormat.RTCM_V2_9_2;
        case GNSSRTKFormat.RTCMv21819:
          return CorrectionMessageFormat.RTCM_V2_18_19;
        case GNSSRTKFormat.RTCMv22021:
          return CorrectionMessageFormat.RTCM_V2_20_21;
        case GNSSRTKFormat.SBAS:
          return CorrectionMessageFormat.SBAS;
      }

      // Formats without a match, including values added to GNSSRTKFormat later, map to Unknown
      // rather than throwing.
      return CorrectionMessageFormat.Unknown;
    }

#if OTHER_DOMAIN_VERSION // whole ToGNSSDOP(HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality): its result needs statements guarded for missing domain members
    private static IGNSSDOP ToGNSSDOP(HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality hexagonGpsQuality)
    {
      // Any DOP value that is not specified becomes NaN, so a missing value stays apart from a
      // real 0.0.
      var dop = hexagonGpsQuality.GDOPSpecified ? hexagonGpsQuality.GDOP : double.NaN;
      var vdop = hexagonGpsQuality.VDOPSpecified ? hexagonGpsQuality.VDOP : double.NaN;
      var pdop = hexagonGpsQuality.PDOPSpecified ? hexagonGpsQuality.PDOP : double.NaN;
      var nhdop = hexagonGpsQuality.HDOPSpecified ? hexagonGpsQuality.HDOP : double.NaN;
      var tdop = hexagonGpsQuality.TDOPSpecified ? hexagonGpsQuality.TDOP : double.NaN;

#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1729)
      return new GNSSDOP(dop, vdop, pdop, nhdop, tdop);
#endif
    }
#endif
    
    #endregion Private methods
  }
}
