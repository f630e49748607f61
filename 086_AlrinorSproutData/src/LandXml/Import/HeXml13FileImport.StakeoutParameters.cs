using Alrinor.Sprout.Data.LandXml.HeXml.V13;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;
using Area = Alrinor.Sprout.Dom.Features.Area;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class HeXml13FileImport : LandXml12FileImport
  {
    /// <summary>
    /// Builds an arc parameter from a reference-line entry. The ID is not checked here, so an arc
    /// may come back with an empty or null name.
    /// </summary>
    private IStakeoutParameter CreateStakeoutArcParameter(RefLineCommon refLineCommon)
    {
      if (refLineCommon == null)
        return (IStakeoutParameter) null;
      string type = refLineCommon.RefLineType;
      if (string.IsNullOrEmpty(type))
        return (IStakeoutParameter) null;
      StakeoutArcParameter parameter = new StakeoutArcParameter();
#if OTHER_DOMAIN_VERSION
      parameter.Name = refLineCommon.RefLine_ID;
#endif
#if OTHER_DOMAIN_VERSION
      ICoordinateReferenceSystem coordinateReferenceSystem = (ICoordinateReferenceSystem) this.SelectOrCreateCoordinateSystem(refLineCommon.RefLineOption, refLineCommon.RefLineCoordSysKindSpecified, refLineCommon.RefLineCoordSysKind, refLineCommon.RefLineCoordDescKind, refLineCommon.RefLineCoordOtherKind, refLineCommon.RefLineCoordERP);
#endif
#if OTHER_DOMAIN_VERSION
      parameter.ArcDefinition = refLineCommon.RefLineArcDefinition;
#endif
      // Every position passes NaN with a false flag as the last pair, so positions built here
      // carry no value from that pair. Easting, northing and height are each marked with their own
      // specified flag, so a partly given point is still passed on.
#if OTHER_DOMAIN_VERSION
      parameter.StartPosition = this.CreatePosition(coordinateReferenceSystem, refLineCommon.RefLineArcStartEasting, refLineCommon.RefLineArcStartEastingSpecified, refLineCommon.RefLineArcStartNorthing, refLineCommon.RefLineArcStartNorthingSpecified, refLineCommon.RefLineArcStartOrthoHt, refLineCommon.RefLineArcStartOrthoHtSpecified, double.NaN, false);
#endif
#if OTHER_DOMAIN_VERSION
      parameter.Direction = refLineCommon.RefLineArcDirection;
#endif
#if OTHER_DOMAIN_VERSION
      parameter.SecondPosition = this.CreatePosition(coordinateReferenceSystem, refLineCommon.RefLineArc2ndPointEasting, refLineCommon.RefLineArc2ndPointEastingSpecified, refLineCommon.RefLineArc2ndPointNorthing, refLineCommon.RefLineArc2ndPointNorthingSpecified, refLineCommon.RefLineArc2ndPointOrthoHt, refLineCommon.RefLineArc2ndPointOrthoHtSpecified, double.NaN, false);
#endif
#if OTHER_DOMAIN_VERSION
      parameter.Segment = refLineCommon.RefLineArcSegment;
#endif
#if OTHER_DOMAIN_VERSION
      parameter.EndPosition = this.CreatePosition(coordinateReferenceSystem, refLineCommon.RefLineArcEndEasting, refLineCommon.RefLineArcEndEastingSpecified, refLineCommon.RefLineArcEndNorthing, refLineCommon.RefLineArcEndNorthingSpecified, refLineCommon.RefLineArcEndOrthoHt, refLineCommon.RefLineArcEndOrthoHtSpecified, double.NaN, false);
#endif
      // Radius and length are copied only when the file marks them as specified. Otherwise they
      // keep the parameter's default, so a missing value is not read as zero.
      if (refLineCommon.RefLineArcRadiusSpecified)
        parameter.Radius = refLineCommon.RefLineArcRadius.ToDistance(this.LinearUnit);
      if (refLineCommon.RefLineArcLengthSpecified)
        parameter.Length = refLineCommon.RefLineArcLength.ToDistance(this.LinearUnit);
      // The common settings are applied last, after all the arc-specific fields have been filled
      // in.
      this.ProcessStakeoutParameter(refLineCommon, (IStakeoutPointParameter) parameter);
      return (IStakeoutParameter) parameter;
    }

    /// <summary>
    /// Unlike the arc, a line segment needs a non-empty ID; without one the entry yields nothing.
    /// </summary>
    private IStakeoutParameter CreateStakeoutLineSegmentParameter(RefLineCommon refLineCommon)
    {
      if (refLineCommon == null)
        return (IStakeoutParameter) null;
      string type = refLineCommon.RefLineType;
      if (string.IsNullOrEmpty(type))
        return (IStakeoutParameter) null;
      if (string.IsNullOrEmpty(refLineCommon.RefLine_ID))
        return (IStakeoutParameter) null;
      StakeoutLineSegmentParameter parameter = new StakeoutLineSegmentParameter();
#if OTHER_DOMAIN_VERSION
      parameter.Name = refLineCommon.RefLine_ID;
#endif
      // The line segment selects its coordinate system by the datum-kind fields, while the arc
      // uses the coordinate-system-kind fields.
#if OTHER_DOMAIN_VERSION
      ICoordinateReferenceSystem coordinateReferenceSystem = (ICoordinateReferenceSystem) this.SelectOrCreateCoordinateSystem(refLineCommon.RefLineOption, refLineCommon.RefLineDatumKindSpecified, refLineCommon.RefLineDatumKind, refLineCommon.RefLineCoordDescKind, refLineCommon.RefLineCoordOtherKind, refLineCommon.RefLineCoordERP);
#endif
#if OTHER_DOMAIN_VERSION
      parameter.LineDefinition = refLineCommon.RefLineDefinition;
#endif
#if OTHER_DOMAIN_VERSION
      parameter.StartPosition = this.CreatePosition(coordinateReferenceSystem, refLineCommon.RefLineStartPointEast, refLineCommon.RefLineStartPointEastSpecified, refLineCommon.RefLineStartPointNorth, refLineCommon.RefLineStartPointNorthSpecified, refLineCommon.RefLineStartPointOrthoHeight, refLineCommon.RefLineStartPointOrthoHeightSpecified, double.NaN, false);
#endif
      parameter.StartPointId = refLineCommon.RefLineStartPointID;
#if OTHER_DOMAIN_VERSION
      parameter.EndPosition = this.CreatePosition(coordinateReferenceSystem, refLineCommon.RefLineEndPointEast, refLineCommon.RefLineEndPointEastSpecified, refLineCommon.RefLineEndPointNorth, refLineCommon.RefLineEndPointNorthSpecified, refLineCommon.RefLineEndPointOrthoHeight, refLineCommon.RefLineEndPointOrthoHeightSpecified, double.NaN, false);
#endif
#if OTHER_DOMAIN_VERSION
      if (refLineCommon.RefLineLengthSpecified)
        parameter.Distance = refLineCommon.RefLineLength.ToDistance(this.LinearUnit);
#endif
      // The azimuth is read in the angular unit of the import, while the length uses the linear
      // unit.
      if (refLineCommon.RefLineAzimuthSpecified)
        parameter.Azimuth = refLineCommon.RefLineAzimuth.ToAngle(this.AngularUnit);
      // The slope is copied without any unit conversion.
#if OTHER_DOMAIN_VERSION
      if (refLineCommon.RefLineSlopeSpecified)
        parameter.Slope = refLineCommon.RefLineSlope;
#endif
      this.ProcessStakeoutParameter(refLineCommon, (IStakeoutPointParameter) parameter);
      return (IStakeoutParameter) parameter;
    }

    /// <summary>
    /// Only the three reference-line kinds listed are turned into parameters; the type string must
    /// match exactly, including case, or the entry yields null.
    /// </summary>
    private IStakeoutParameter CreateStakeoutParameters(RefLineCommon refLineCommon)
    {
      if (refLineCommon == null)
        return (IStakeoutParameter) null;
      if (string.IsNullOrEmpty(refLineCommon.RefLineType))
        return (IStakeoutParameter) null;
      string refLineType = refLineCommon.RefLineType;
      switch (refLineType)
      {
        case "Ref_Feature":
          return this.CreateStakeoutReferenceFeatureParameter(refLineCommon);
        case "LineSegment":
          return this.CreateStakeoutLineSegmentParameter(refLineCommon);
        case "Arc":
          return this.CreateStakeoutArcParameter(refLineCommon);
        default:
          return (IStakeoutParameter) null;
      }
    }

    /// <summary>
    /// Dispatches on the runtime type of the stored entry: reference-line entries and road entries
    /// take separate paths, and any other application type yields null rather than throwing.
    /// </summary>
    private IStakeoutParameter CreateStakeoutParameters(ApplicationType applicationType)
    {
      if (applicationType is RefLineCommon refLineCommon)
        return this.CreateStakeoutParameters(refLineCommon);
      return applicationType is HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad ? this.CreateStakeoutParameters(applicationRoadRunnerRoad) : (IStakeoutParameter) null;
    }

    /// <summary>
    /// Each road task has two accepted type strings that map to the same parameter kind, so both
    /// spellings import identically. Any other string, or a missing one, yields null.
    /// </summary>
    private IStakeoutParameter CreateStakeoutParameters(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
    {
      if (applicationRoadRunnerRoad == null || string.IsNullOrEmpty(applicationRoadRunnerRoad.RoadTaskType))
        return (IStakeoutParameter) null;
      string roadTaskType = applicationRoadRunnerRoad.RoadTaskType;
      switch (roadTaskType)
      {
        case "Road Crown Line":
        case "Local X-Slope":
          return this.CreateStakeoutRoadCrownParameter(applicationRoadRunnerRoad);
        case "Layer Materials":
        case "Layers":
          return this.CreateStakeoutRoadLayerParameter(applicationRoadRunnerRoad);
        case "Longitudinal Slope":
        case "Surface Above":
#if OTHER_DOMAIN_VERSION
          return this.CreateStakeoutRoadSlopeParameter(applicationRoadRunnerRoad);
#endif
        case "String Line":
        case "Surface Between":
#if OTHER_DOMAIN_VERSION
          return this.CreateStakeoutRoadStringlineParameter(applicationRoadRunnerRoad);
#endif
        case "Local Slopes":
        case "Cross Sections":
#if OTHER_DOMAIN_VERSION
          return this.CreateStakeoutRoadXSlopeParameter(applicationRoadRunnerRoad);
#endif
        case "DTM":
          return this.CreateStakeoutRoadDtmParameter(applicationRoadRunnerRoad);
        default:
          return (IStakeoutParameter) null;
      }
    }

    /// <summary>
    /// A line with the given ID takes precedence over an area with the same ID, because the areas
    /// are only searched when no line was found. If neither exists, the parameter is still
    /// returned, with no reference feature, after the common settings are applied.
    /// </summary>
    private IStakeoutParameter CreateStakeoutReferenceFeatureParameter(
      RefLineCommon refLineCommon)
    {
      if (refLineCommon == null || string.IsNullOrEmpty(refLineCommon.RefLineType))
        return (IStakeoutParameter) null;
      if (string.IsNullOrEmpty(refLineCommon.RefLine_ID))
        return (IStakeoutParameter) null;
      Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutReferenceFeatureParameter parameter = new Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutReferenceFeatureParameter();
      Line line;
#if OTHER_DOMAIN_VERSION
      if (this.Lines.TryGetValue(refLineCommon.RefLine_ID, out line))
        parameter.ReferenceFeature = (Feature) line;
#endif
      if (parameter.ReferenceFeature == null)
      {
        Area area;
#if OTHER_DOMAIN_VERSION
        if (this.Areas.TryGetValue(refLineCommon.RefLine_ID, out area))
          parameter.ReferenceFeature = (Feature) area;
#endif
      }
      this.ProcessStakeoutParameter(refLineCommon, (IStakeoutPointParameter) parameter);
      return (IStakeoutParameter) parameter;
    }

    /// <summary>
    /// These road builders assume a non-null entry; the dispatcher has already filtered out null
    /// and an empty task type.
    /// </summary>
    private IStakeoutParameter CreateStakeoutRoadCrownParameter(
      HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
    {
      StakeoutRoadCrownParameter parameter = new StakeoutRoadCrownParameter();
#if OTHER_DOMAIN_VERSION
      parameter.RoadName = applicationRoadRunnerRoad.RoadName;
#endif
#if OTHER_DOMAIN_VERSION
      parameter.RoadCenterlineName = applicationRoadRunnerRoad.RoadCenterlineName;
#endif
#if OTHER_DOMAIN_VERSION
      parameter.RoadCrownName = applicationRoadRunnerRoad.RoadCrownName;
#endif
#if OTHER_DOMAIN_VERSION
      this.ProcessStakeoutParameter((ApplicationType) applicationRoadRunnerRoad, (IStakeoutRoadParameter) parameter);
#endif
      return (IStakeoutParameter) parameter;
    }

    private IStakeoutParameter CreateStakeoutRoadDtmParameter(
      HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
    {
      // The surface-model task takes only the centerline name from the entry; everything else
      // comes from the common road processing.
      StakeoutRoadDTMParameter parameter = new StakeoutRoadDTMParameter();
#if OTHER_DOMAIN_VERSION
      parameter.RoadCenterlineName = applicationRoadRunnerRoad.RoadCenterlineName;
#endif
#if OTHER_DOMAIN_VERSION
      this.ProcessStakeoutParameter((ApplicationType) applicationRoadRunnerRoad, (IStakeoutRoadParameter) parameter);
#endif
      return (IStakeoutParameter) parameter;
    }

    private IStakeoutParameter CreateStakeoutRoadLayerParameter(
      HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
    {
      StakeoutRoadLayerParameter parameter = new StakeoutRoadLayerParameter();
      // The layer task is bounded by a left and a right string line; only these names are taken
      // from the entry before the common road settings are applied.
#if OTHER_DOMAIN_VERSION
      parameter.LeftStringLineName = applicationRoadRunnerRoad.RoadLeftStringlineName;
#endif
#if OTHER_DOMAIN_VERSION
      parameter.RightStringLineName = applicationRoadRunnerRoad.RoadRightStringlineName;
#endif
#if OTHER_DOMAIN_VERSION
      this.ProcessStakeoutParameter((ApplicationType) applicationRoadRunnerRoad, (IStakeoutRoadParameter) parameter);
#endif
      return (IStakeoutParameter) parameter;
    }
  }
}
