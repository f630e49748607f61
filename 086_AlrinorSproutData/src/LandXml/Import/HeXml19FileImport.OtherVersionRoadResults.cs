using System;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class HeXml19FileImport : LandXml12FileImport
  {
    private IReferenceLinmiviLorResult AssignRefLinePositionInfo(
      RefLineCommon hexagonReferenceLine)
    {
      ReferenceLinmiviLorResult surveyResult = new ReferenceLinmiviLorResult();
      // Delta chainage is measured minus design chainage, for example 120.40 - 120.00 = 0.40; with
      // no measured chainage it is NaN.
      surveyResult.DeltaChainage = hexagonReferenceLine.RefLineMeasStkChainageSpecified ? hexagonReferenceLine.RefLineMeasStkChainage - hexagonReferenceLine.RefLineMeasStkDesignChainage : double.NaN;
      surveyResult.Offset = hexagonReferenceLine.RefLineMeasStkOffset;
      surveyResult.HorizontalOffsetHinge = hexagonReferenceLine.RefLineDesignHingeOffsetSpecified ? hexagonReferenceLine.RefLineDesignHingeOffset : double.NaN;
      surveyResult.VerticalOffsetHinge = hexagonReferenceLine.RefLineDesignHingeVertSpecified ? hexagonReferenceLine.RefLineDesignHingeVert : double.NaN;
      // Distances to the start and end points only apply when the reference line origin is a
      // chainage; for other origin types both are NaN.
      bool chainage = hexagonReferenceLine.OriginType == OriginTypes.Chainage;
      surveyResult.HorizontalDistanceStartPoint = chainage ? hexagonReferenceLine.RefLineMeasStkDistStart : double.NaN;
      // The end distance also needs its own Specified flag, while the start distance is taken
      // whenever the origin is a chainage.
      surveyResult.HorizontalDistanceEndPoint = !hexagonReferenceLine.RefLineMeasStkDistEndSpecified || !chainage ? double.NaN : hexagonReferenceLine.RefLineMeasStkDistEnd;
      surveyResult.SlopeRatioDesign = hexagonReferenceLine.RefLineDesignL1;
#if OTHER_DOMAIN_VERSION // ReferenceLinmiviLorResult.SlopeRatioOutOfTolerance
      surveyResult.SlopeRatioOutOfTolerance = hexagonReferenceLine.RefLineOffTol;
#endif
      return (IReferenceLinmiviLorResult) surveyResult;
    }

    private IRoadStakeoutResult AssignRoadResultDesign(
      RoadRunnerCommon roadResult)
    {
      RoadStakeoutResult surveyResult = new RoadStakeoutResult();
      IPosition designPos1 = (IPosition) null;
      if (roadResult.RRDesignPointEllHeightSpecified && roadResult.RRDesignPointEastingSpecified && roadResult.RRDesignPointNorthingSpecified)
        designPos1 = FileImportHelper.CreatePositionFromDesignPoint(roadResult.RRDesignPointEasting, roadResult.RRDesignPointNorthing, roadResult.RRDesignPointEllHeight);
      // The road application element is looked up only when the design point lacks easting,
      // northing or ellipsoidal height, and only the first application entry is checked.
      HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad runnerRoad = designPos1 == null && this.ImportedFile.Application.Count > 0 ? this.ImportedFile.Application[0].Item as HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad : null;
      // When that road element has a direction to point, the raw RRDesignPoint is used; otherwise
      // the position built from the three specified coordinates, which stays null if any of them
      // is absent.
      surveyResult.DesignPosition = runnerRoad != null && runnerRoad.RoadDirectionToPointSpecified ? roadResult.RRDesignPoint : designPos1;
      surveyResult.VerticalDistance = roadResult.RRStake1DDiffSpecified ? roadResult.RRStake1DDiff : double.NaN;
      surveyResult.SlopeDistance = roadResult.RRStake2DDiffSpecified ? roadResult.RRStake3DDiff : double.NaN;
      surveyResult.DeltaEasting = roadResult.RRStakeEastingDiffSpecified ? roadResult.RRStakeEastingDiff : double.NaN;
      surveyResult.DeltaNorthing = roadResult.RRStakeNorthingDiffSpecified ? roadResult.RRStakeNorthingDiff : double.NaN;
      surveyResult.DeltaHeight = roadResult.RRStakeHeightDiffSpecified ? roadResult.RRStakeHeightDiff : double.NaN;
      // The file's centreline grade is converted to the slope unit in the current geomatics
      // settings, so the stored value follows that setting at import time.
      surveyResult.CenterlineGrade = roadResult.RRCentreLineGradeSpecified ? roadResult.RRCentreLineGrade.ToSlope(this.Mapper.GeomaticsSettings.Read<GeomaticsSettings>().SlopeUnit) : double.NaN;
      surveyResult.CenterlineHeight = roadResult.RRCentreLineHeightSpecified ? roadResult.RRCentreLineHeight : double.NaN;
      surveyResult.CenterlineOffset = roadResult.RRCentreLineOffset;
      surveyResult.CenterlineRadius = roadResult.RRCentreLineRadiusSpecified ? roadResult.RRCentreLineRadius : double.NaN;
      surveyResult.CenterlineTangent = roadResult.RRCentreLineTangentSpecified ? roadResult.RRCentreLineTangent : double.NaN;
      // Enum values are cast straight across, so the file and domain enums must keep the same
      // numeric values.
      surveyResult.CenterlineType = (SegmentKind) roadResult.RRCentreLineType;
      surveyResult.ChainageIncrement = roadResult.RRChainageIncrementSpecified ? roadResult.RRChainageIncrement : double.NaN;
      surveyResult.CurrentChainage = roadResult.RRCurrentChainageSpecified ? roadResult.RRCurrentChainage : double.NaN;
      surveyResult.DefinedChainage = roadResult.RRStakeDefinedChainageSpecified ? roadResult.RRStakeDefinedChainage : double.NaN;
      // These values come from the file-wide road runner application, not from this result, so
      // every road result in one file gets the same numbers.
      surveyResult.VerticalAlignmentOffset = this.ImportedFile.Application.RoadRunner.RoadVerticalAlignmentSquareOffsetSpecified ? this.ImportedFile.Application.RoadRunner.RoadVerticalAlignmentSquareOffset : double.NaN;
      surveyResult.LengthOnVerticalAlignment = this.ImportedFile.Application.RoadRunner.RoadLengthVerticalAlignmentSpecified ? this.ImportedFile.Application.RoadRunner.RoadLengthVerticalAlignment : double.NaN;
      // The presence check is on the application's actual height, while the value is the
      // per-result height difference to the centreline.
      surveyResult.DeltaHeightCenterline = this.ImportedFile.Application.RoadRunner.RoadActualHeightSpecified ? roadResult.RRHeightDiffCentreLine : double.NaN;
      // Chainage delta to the vertical tangent point is vertical minus nearest tangent point, for
      // example 250.0 - 230.0 = 20.0, and needs both in the file.
      surveyResult.DeltaChainageToVerticalTangentPoint = roadResult.RRNearestTangentPointSpecified && roadResult.RRNearestVerticalTangentPointSpecified ? roadResult.RRNearestVerticalTangentPoint - roadResult.RRNearestTangentPoint : double.NaN;
      surveyResult.PerpendicularSlopeDistance = this.ImportedFile.Application.RoadRunner.RoadSquareSlopeDistSpecified ? this.ImportedFile.Application.SquareSlopDistManual : double.NaN;
      surveyResult.HorizontalOffsetReferenceFeature = roadResult.RRStakeCheckOffsetSpecified ? roadResult.RRStakeCheckOffset : double.NaN;
      surveyResult.VerticalOffsetReferenceFeature = roadResult.RRStakeCheckHeightDiffSpecified ? roadResult.RRStakeCheckHeightDiff : double.NaN;
#if OTHER_DOMAIN_VERSION // RoadStakeoutResult.SlopeRatioCalculated
      surveyResult.SlopeRatioCalculated = this.ImportedFile.Application.RoadRunner.RoadActualAngletoAlignment;
#endif
      surveyResult.OffsetDirection = (OffsetDirectionKind) roadResult.RROffsetDirectionMethod;
      surveyResult.ExtraDTM = this.AssignRoadDTM(roadResult);
      return (IRoadStakeoutResult) surveyResult;
    }

    private IRoadReferenceDTMSurveyResult AssignRoadDTM(RoadRunnerCommon roadResult)
    {
      // With no second-layer name, height difference, flow direction or flow ratio in the file
      // there is no reference surface, so null is returned rather than an object of NaN fields.
      if (roadResult.RRDTM2ndLayerName == null && !roadResult.RRDTMHeightDiff2ndLayerSpecified && (roadResult.RRDTMFlowDir2ndLayer == null && !roadResult.RRDTMFlowRatio2ndLayerSpecified))
        return (IRoadReferenceDTMSurveyResult) null;
      RoadReferenceDTMSurveyResult referenceDtmSurveyResult = new RoadReferenceDTMSurveyResult();
      // An absent layer name becomes an empty string so Name is never null once a reference
      // surface exists.
      referenceDtmSurveyResult.Name = roadResult.RRDTM2ndLayerName ?? string.Empty;
#if OTHER_DOMAIN_VERSION // RoadReferenceDTMSurveyResult.Height
      referenceDtmSurveyResult.Height = roadResult.RRDTMHeight2ndLayerSpecified ? roadResult.RRDTMHeight2ndLayer : double.NaN;
#endif
#if OTHER_DOMAIN_VERSION // RoadReferenceDTMSurveyResult.HeightDifference
      referenceDtmSurveyResult.HeightDifference = roadResult.RRDTMHeightDiff2ndLayerSpecified ? roadResult.RRDTMHeightDiff2ndLayer : double.NaN;
#endif
      // Flow direction comes as text and is parsed with the invariant culture so a decimal point
      // reads the same on every system locale; text that is not a number makes double.Parse throw.
      referenceDtmSurveyResult.FlowDirection = roadResult.RRDTMFlowDir2ndLayer == null ? double.NaN : double.Parse(roadResult.RRDTMFlowDir2ndLayer, CultureInfo.InvariantCulture);
      // FlowRatio is left at its default only when the file gives a flow ratio of exactly zero and
      // every other second-layer value is zero, empty or unparsed; any non-zero or missing field
      // makes the ratio come from the file or become NaN.
#if OTHER_DOMAIN_VERSION // RoadReferenceDTMSurveyResult.Height, RoadReferenceDTMSurveyResult.HeightDifference
      if (referenceDtmSurveyResult.FlowDirection != 0.0 || !MathPrecision.AlmostZero(referenceDtmSurveyResult.FlowDirection) || (referenceDtmSurveyResult.Name != string.Empty || referenceDtmSurveyResult.Height != 0.0) || (referenceDtmSurveyResult.HeightDifference != 0.0 || !roadResult.RRDTMFlowRatio2ndLayerSpecified || roadResult.RRDTMFlowRatio2ndLayer != 0.0))
        referenceDtmSurveyResult.FlowRatio = roadResult.RRDTMFlowRatio2ndLayerSpecified ? roadResult.RRDTMFlowRatio2ndLayer : double.NaN;
#endif
      return (IRoadReferenceDTMSurveyResult) referenceDtmSurveyResult;
    }

    private IRoadReferenceLinmiviLorResult AssignReferenceLineResult(
      IRoadSurveyResult definition)
    {
      HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road = this.ImportedFile.Application.Road;
      // Without a road element or a second line definition there is no reference line result and
      // null is returned.
      if (road == null || !FileImportHelper.SpecifiessSecondLine(road))
        return (IRoadReferenceLinmiviLorResult) null;
      RoadReferenceLinmiviLorResult surveyResult = new RoadReferenceLinmiviLorResult();
#if OTHER_DOMAIN_VERSION // RoadReferenceLinmiviLorResult.ReferenceLineName
      surveyResult.ReferenceLineName = road.Road2ndLineName;
#endif
      surveyResult.Chainage = road.Road2ndLineChainageSpecified ? road.Road2ndLineChainage : double.NaN;
      surveyResult.ActualHorizontalOffset = road.Road2ndLineActualHzOffsetSpecified ? road.Road2ndLineActualHzOffset : double.NaN;
      surveyResult.DefinedHorizontalOffset = road.Road2ndLineDefinedHzOffsetSpecified ? road.Road2ndLineDefinedHzOffset : double.NaN;
      surveyResult.ActualVerticalOffset = road.Road2ndLineActualVertOffsetSpecified ? road.Road2ndLineActualVertOffset : double.NaN;
      surveyResult.DefinedVerticalOffset = road.Road2ndLineDefinedVertOffsetSpecified ? road.Road2ndLineDefinedVertOffset : double.NaN;
      return (IRoadReferenceLinmiviLorResult) surveyResult;
    }

    /// <summary>
    /// Builds stakeout parameters from the reference line; missing chainage, height offset or
    /// offset become NaN.
    /// </summary>
    private IStakeoutRoadParameter AssingRoadParameter(RefLineCommon referenceLine)
    {
      StakeoutRoadParameter definition = new StakeoutRoadParameter(new SegementStakeoutPointParameter());
#if OTHER_DOMAIN_VERSION // StakeoutRoadParameter.Chainage
      definition.Chainage = referenceLine.RefLineChainageSpecified ? referenceLine.RefLineChainage : double.NaN;
#endif
#if OTHER_DOMAIN_VERSION // StakeoutRoadParameter.HeightOffset
      definition.HeightOffset = referenceLine.RefLineHtOffsetSpecified ? referenceLine.RefLineHtOffset : double.NaN;
#endif
#if OTHER_DOMAIN_VERSION // StakeoutRoadParameter.Offset
      definition.Offset = referenceLine.RefLineOffsetSpecified ? referenceLine.RefLineOffset : double.NaN;
#endif
      return (IStakeoutRoadParameter) definition;
    }

    /// <summary>
    /// Builds a traverse application from the file's traverse element, with operator and start time
    /// from the enclosing application entry.
    /// </summary>
    private ITPSTraverseApplication AssignTraverse(
      HexagonLandXMLApplicationResultsApplicationTraverse onlineTraverse,
      ApplicationType applicationType)
    {
      TPSTraverseApplication tpsTraverseApplication = new TPSTraverseApplication();
      tpsTraverseApplication.TraverseId = onlineTraverse.TravID;
      tpsTraverseApplication.Description = onlineTraverse.TravDesc;
      tpsTraverseApplication.Operator = applicationType.ApplicationTechnician;
      // With no start time in the file, the local time of import is used, so the value shows when
      // the file was read and not when it was measured.
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.StartTime
      tpsTraverseApplication.StartTime = applicationType.ApplicationStartDateTimeSpecified ? applicationType.ApplicationStartDateTime : DateTime.Now;
#endif
      // Closed total distance is NaN when the file does not give one.
      tpsTraverseApplication.TotalDistance = onlineTraverse.TravClosedTotalDistSpecified ? onlineTraverse.TravClosedTotalDist : double.NaN;
      tpsTraverseApplication.Parameter = (ITPSTraverseParameter) FileImportHelper.AssignTraverseParameter(onlineTraverse);
      tpsTraverseApplication.Result = (ITPSTraverseResult) this.AssignTraverseResult(onlineTraverse);
      return (ITPSTraverseApplication) tpsTraverseApplication;
    }
  }
}
