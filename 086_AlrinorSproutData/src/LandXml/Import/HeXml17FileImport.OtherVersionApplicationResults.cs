/*
 * Copies HeXml V17 application-result data from the LandXml object model into stakeout parameters
 * and result objects by overriding hooks of LandXml12FileImport. Reference-line stakeout and
 * measure records fill reference-line results, refline features fill the arc, line-segment and
 * reference-feature parameters, and road-runner records fill the road, crown, material, slope,
 * stringline and cross-slope parameters and road survey results. Most values are copied only when
 * their XML "Specified" flag is true, so an absent element leaves the target's current value in
 * place. Fields copied without a flag take whatever value the deserialized object holds.
 */
using System.Linq;

using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom.Stakeout.Applications;

using ReferenceLinePOI = Alrinor.Sprout.Data.LandXml.HeXml.V17.ReferenceLinePOI;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	/// <summary>
	/// Import process for HeXml17 files.
	/// </summary>
	internal sealed partial class HeXml17FileImport : LandXml12FileImport
	{
		#region ReferenceLineParameter

		/// <inheritdoc />
		protected override void SetCommonStakeoutReferenceLineParameter(ReferenceLineStakeoutResult applicationResult, HexagonLandXMLApplicationResultsApplicationRefLineStakeout referenceLine)
		{
			// DesignOffset is written only when the element was present; otherwise the result
			// keeps its existing value.
			if (true == referenceLine.RefLineDesignOffsetSpecified)
			{
				applicationResult.DesignOffset = referenceLine.RefLineDesignOffset;
			}

			// The start and end POIs both go through SetReferenceLine, and the last call
			// overwrites each field it sets. For example, with POIs A and B, the distances come
			// from B, and PointId comes from B unless B has no RRPointID, in which case A's id
			// remains. A single POI is both First and Last, so it is applied twice. First and Last
			// need at least one element.
			var designPoints = referenceLine.RefLinePOI;
			if (null != designPoints)
			{
				var designPoint = designPoints.First();
				SetReferenceLine(designPoint, applicationResult);

				designPoint = designPoints.Last();
				SetReferenceLine(designPoint, applicationResult);
			}

			var designPointsVert = referenceLine.RefLineVertPOI;

			// The vertical POIs are split: the first supplies hinges and the start distance, and
			// the last supplies only the slope ratio. The start-distance write runs after
			// SetReferenceLine, so a flagged vertical start distance replaces the horizontal one.
			if (null != designPointsVert)
			{
				var designPoint = designPointsVert.First();
				SetReferenceLineVerticalStartPoint(designPoint, applicationResult);

				designPoint = designPointsVert.Last();
				SetReferenceLineVerticalEndPoint(designPoint, applicationResult);
			}

			// This must run last so that the vertical type is derived from the final start and end
			// distances after both POI passes.
			applicationResult.DesignPointVerticalType = CalculateDesignPointVerticalType(applicationResult.HorizontalDistanceStartPoint, applicationResult.HorizontalDistanceEndPoint);
		}

		/// <inheritdoc />
		protected override void SetCommonHexagonLandXMLApplicationResultsApplicationReflineMeasure(ReferenceLinmiviLorResult applicationResult, HexagonLandXMLApplicationResultsApplicationReflineMeasure reflineMeasure)
		{
			// PointId is copied unconditionally, so a missing measure point id overwrites any
			// earlier id with the deserialized value.
			applicationResult.PointId = reflineMeasure.RefLineMeasPointID;

			if (true == reflineMeasure.RefLineMeasCutFillSpecified)
			{
				var currentResult = applicationResult as ReferenceLinmiviLorResult;

				if (currentResult != null)
				{
					// Both CutFill and SlopeDistanceHinge depend only on the cut/fill flag; the
					// hinge slope distance has no flag of its own here.
					currentResult.CutFill = reflineMeasure.RefLineMeasCutFill;
					currentResult.SlopeDistanceHinge = reflineMeasure.RefLineMeasSdHinge;
				}
			}

			if (true == reflineMeasure.RefLineMeasHdHingeSpecified)
			{
				applicationResult.HorizontalDistanceHinge = reflineMeasure.RefLineMeasHdHinge;
			}

			if (true == reflineMeasure.RefLineMeasHtDiffHingeSpecified)
			{
				applicationResult.HeightDifferenceHinge = reflineMeasure.RefLineMeasHtDiffHinge;
			}
		}

		/// <summary>
		/// Copies one horizontal POI into the result. The id-related fields change only when the
		/// POI carries an RRPointID, while the offset, distances and slope ratio are always
		/// overwritten.
		/// </summary>
		private void SetReferenceLine(ReferenceLinePOI lpoi, IReferenceLineStakeoutResult applicationResult)
		{
			if (lpoi.RRPointID != null)
			{
				applicationResult.PointId = lpoi.RRPointID;
				// The lookup goes through the Workspace, so the result links to the matching
				// technical point when one exists there.
				applicationResult.TechnicalPoint = Workspace.GetTechnicalPoint(lpoi.RRPointID); // try to resolve the TechnicalPoint object
				// The id's string hash, cast to uint, becomes the import reference id, so equal
				// ids give equal reference values.
				applicationResult.ReferencePointIdImport = (uint)lpoi.RRPointID.ComputeStringHash();
			}

			// The measured cut/fill value becomes the result's VerticalOffset. No Specified flag
			// is checked for it or for the following fields.
			applicationResult.VerticalOffset = lpoi.RefLineMeasCutFill;
			applicationResult.HorizontalDistanceStartPoint = lpoi.RefLineMeasStkDistStart;
			applicationResult.HorizontalDistanceEndPoint = lpoi.RefLineMeasStkDistEnd;
			applicationResult.DesignSlopeRatio = lpoi.RefLineDesignSlopeRatio;
		}

		/// <summary>
		/// Applies only the flagged fields of the first vertical POI, so unflagged values leave the
		/// result as SetReferenceLine left it.
		/// </summary>
		private void SetReferenceLineVerticalStartPoint(ReferenceLinePOI poi, IReferenceLineStakeoutResult applicationResult)
		{
			if (true == poi.RefLineDesignHingeHorSpecified)
			{
				applicationResult.HorizontalDesignHinge = poi.RefLineDesignHingeHor;
			}

			if (true == poi.RefLineDesignHingeVertSpecified)
			{
				applicationResult.VerticalDesignHinge = poi.RefLineDesignHingeVert;
			}

			if (true == poi.RefLineMeasStkDistStartSpecified)
			{
				applicationResult.HorizontalDistanceStartPoint = poi.RefLineMeasStkDistStart;
			}
		}

		/// <summary>
		/// Only the design slope ratio is taken from the last vertical POI, and only when flagged.
		/// </summary>
		private void SetReferenceLineVerticalEndPoint(ReferenceLinePOI poi, IReferenceLineStakeoutResult applicationResult)
		{
			if (true == poi.RefLineDesignSlopeRatioSpecified)
			{
				applicationResult.DesignSlopeRatio = poi.RefLineDesignSlopeRatio;
			}
		}

		/// <inheritdoc />
		protected override void SetCommonHexagonLandXMLApplicationResults(HexagonLandXMLApplicationResults result)
		{
			// A null results block is ignored, and the previously stored application blocks stay
			// unchanged.
			if (result == null)
			{
				return;
			}

			// Each block is stored only when present, so a missing block never clears one that was
			// stored earlier.
			if (null != result.ApplicationStakeout)
			{
				ApplicationStakeout = result.ApplicationStakeout;
			}

			if (null != result.ApplicationRefLineStakeout)
			{
				ApplicationRefLineStakeout = result.ApplicationRefLineStakeout;
			}

			if (null != result.ApplicationRoadRunnerRoad)
			{
				ApplicationRoadRunnerRoad = result.ApplicationRoadRunnerRoad;
			}

			if (null != result.ApplicationLevelStakeout)
			{
				ApplicationLevelStakeout = result.ApplicationLevelStakeout;
			}
		}

		/// <inheritdoc />
		protected override string GetEditingMode(RoadRunnerCommon applicationStakeout)
		{
			return null; // EditingMode is not available in HeXml.V17.RoadRunnerCommon.
		}

		/// <inheritdoc />
		protected override void SetSpecificHexagonLandXMLApplicationResults()
		{
		}

		/// <inheritdoc />
		protected override void SetSpecificStakeoutArcParameter(HexagonLandXMLAlignmentSurfaceFeatureClassFeatureRefLine refLine)
		{
			// The coordinate system kind selects how the arc's start, mid and end are resolved.
			var axis = refLine.RefLineCoordSysKind;

			if (CoordSysKind.CentralMeridian == axis)
			{
				// For the central meridian kind, only the start gets a position, converted from
				// its point id. The mid and end points get ids only, and their positions are not
				// set here.
				StakeoutArcParameter.StartPosition = CentralMeridian.ToPosition(true, refLine.RefLineArcStartPointID);
				StakeoutArcParameter.MidPointId = refLine.RefLineArc2ndPointID;
				StakeoutArcParameter.EndPointId = refLine.RefLineArcEndPointID;
			}
			else if (true == refLine.RefLineArcStartPointEastingSpecified &&
					 true == refLine.RefLineArc2ndPointEastingSpecified &&
					 true == refLine.RefLineArcEndPointEastingSpecified)
			{
				var ortho = true != refLine.RefLineArcStartPointOrthoHtSpecified ? 0.0 : refLine.RefLineArcStartPointOrthoHt;
				StakeoutArcParameter.StartPosition = new Position(refLine.RefLineArcStartPointEasting, refLine.RefLineArcStartPointNorthing, ortho);
				StakeoutArcParameter.MidPointId = refLine.RefLineArc2ndPointID;

				ortho = true != refLine.RefLineArc2ndPointOrthoHtSpecified ? 0.0 : refLine.RefLineArc2ndPointOrthoHt;
				StakeoutArcParameter.MidPoint = new Position(refLine.RefLineArc2ndPointEasting, refLine.RefLineArc2ndPointNorthing, ortho);

				StakeoutArcParameter.EndPointId = refLine.RefLineArcEndPointID;
				ortho = true != refLine.RefLineArcEndPointOrthoHtSpecified ? 0.0 : refLine.RefLineArcEndPointOrthoHt;
				StakeoutArcParameter.EndPosition = new Position(refLine.RefLineArcEndPointEasting, refLine.RefLineArcEndPointNorthing, ortho);
			}

			// Length and radius are written only when flagged, and they are set independently of
			// which position branch ran.
			if (true == refLine.RefLineArcLengthSpecified)
			{
				StakeoutArcParameter.Length = refLine.RefLineArcLength;
			}

			if (true == refLine.RefLineArcRadiusSpecified)
			{
				StakeoutArcParameter.Radius = refLine.RefLineArcRadius;
			}

			// FeatureId is always taken from the refline id, even when neither position branch
			// applied.
			StakeoutArcParameter.FeatureId = refLine.RefLine_ID;

			if (true == refLine.RefLineDatumKindSpecified)
			{
				// The datum is converted only when flagged, so otherwise the parameter keeps its
				// current datum.
				StakeoutArcParameter.ReferenceDatum = refLine.RefLineDatumKind.ToDatumKind();
			}
		}

		/// <inheritdoc />
		protected override void SetSpecificStakeoutLineSegmentParameterFromLandXml(HexagonLandXMLAlignmentSurfaceFeatureClassFeatureRefLine refLine)
		{
			var axis = refLine.RefLineCoordSysKind;
			// In the central meridian case both points get ids and converted positions. In the
			// coordinate case only positions are set and the point ids are left as they were.
			if (CoordSysKind.CentralMeridian == axis)
			{
				StakeoutLineSegmentParameter.StartPointId = refLine.RefLineStartPointID;
				StakeoutLineSegmentParameter.StartPosition = CentralMeridian.ToPosition(true, refLine.RefLineStartPointID);
				StakeoutLineSegmentParameter.EndPointId = refLine.RefLineEndPointID;
				StakeoutLineSegmentParameter.EndPosition = CentralMeridian.ToPosition(true, refLine.RefLineEndPointID);
			}
			else if (true == refLine.RefLineStartPointEastSpecified &&
				true == refLine.RefLineStartPointNorthSpecified &&
				true == refLine.RefLineEndPointEastSpecified &&
				true == refLine.RefLineEndPointNorthSpecified)
			{
				var ortho = true != refLine.RefLineStartPointEastSpecified ? 0.0 : refLine.RefLineStartPointOrthoHeight;
				StakeoutLineSegmentParameter.StartPosition = new Position(refLine.RefLineStartPointEast, refLine.RefLineStartPointNorth, ortho);

				// A missing end height becomes 0.0 in the end position.
				ortho = true != refLine.RefLineEndPointOrthoHtSpecified ? 0.0 : refLine.RefLineEndPointOrthoHt;
				StakeoutLineSegmentParameter.EndPosition = new Position(refLine.RefLineEndPointEast, refLine.RefLineEndPointNorth, ortho);
			}

			// The segment length is copied with no flag check.
			StakeoutLineSegmentParameter.Length = refLine.RefLineLength;

			if (true == refLine.RefLineGradeSpecified)
			{
				StakeoutLineSegmentParameter.Grade = refLine.RefLineGrade;
			}
		}

		/// <inheritdoc />
		protected override void SetSpecificStakeoutReferenceFeatureFromLandXml(HexagonLandXMLAlignmentSurfaceFeatureClassFeatureRefLine refLine)
		{
			// Builds a new feature with the current feature's name and geometry, so the parameter
			// ends up holding a separate object instead of the one read earlier.
			var segment = new ReferenceFeature(StakeoutReferenceFeatureParameter.ReferenceFeature.Name)
			{
				Geometry = StakeoutReferenceFeatureParameter.ReferenceFeature.Geometry
			};

			// The children are collected into a list before the loop. Each child is cast to
			// ReferenceFeature and cloned directly under the new feature.
			var references = StakeoutReferenceFeatureParameter.ReferenceFeature.GetAllChildren<IReferenceFeature>().ToList();
			foreach (ReferenceFeature referenceStation in references)
			{
				segment.Children.Add(referenceStation.Clone());
			}

			// The replacement happens only after all clones are added, so the parameter never
			// holds a partly filled feature.
			StakeoutReferenceFeatureParameter.ReferenceFeature = segment;
		}
		#endregion

		#region ApplicationRoadRunnerRoad

		/// <inheritdoc />
		protected override void SetHexagonLandXMLApplicationResultsApplicationRoadRunnerRoad(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
		{
			// The stakeout type changes only when the task type is present; otherwise the earlier
			// type remains.
			if (null != applicationRoadRunnerRoad.RoadTaskType)
			{
				StakeoutRoadParameter.StakeoutType = applicationRoadRunnerRoad.RoadTaskType.ToStakeoutType();
			}

			if (null != applicationRoadRunnerRoad.RoadLeftStringlineName)
			{
				StakeoutRoadCrownParameter.LeftStringlineName = applicationRoadRunnerRoad.RoadLeftStringlineName;
			}

			if (null != applicationRoadRunnerRoad.RoadRightStringlineName)
			{
				StakeoutRoadCrownParameter.RightStringlineName = applicationRoadRunnerRoad.RoadRightStringlineName;
			}

			if (null != applicationRoadRunnerRoad.RoadMiddleStringlineName)
			{
				StakeoutRoadCrownParameter.MiddleStringlineName = applicationRoadRunnerRoad.RoadMiddleStringlineName;
			}

			// The material parameter takes both stringline names when any of the DTM job name,
			// left name or right name is present. Both are copied even if one of them is null,
			// which can clear a previously set name.
			if (null != applicationRoadRunnerRoad.RRDTMJobName ||
				null != applicationRoadRunnerRoad.RoadLeftStringlineName ||
				null != applicationRoadRunnerRoad.RoadRightStringlineName)
			{
				StakeoutMaterialParameter.LeftStringlineName = applicationRoadRunnerRoad.RoadLeftStringlineName;
				StakeoutMaterialParameter.RightStringlineName = applicationRoadRunnerRoad.RoadRightStringlineName;
			}

			// Material parameters are marked invalid whenever a left or right stringline name
			// exists. A DTM job name alone leaves IsValid unchanged.
			if (null != applicationRoadRunnerRoad.RoadLeftStringlineName ||
				null != applicationRoadRunnerRoad.RoadRightStringlineName)
			{
				StakeoutMaterialParameter.IsValid = false;
			}

			if (null != applicationRoadRunnerRoad.RoadHingeName)
			{
				StakeoutRoadSlopeParameter.HingeName = applicationRoadRunnerRoad.RoadHingeName;
			}

			if (null != applicationRoadRunnerRoad.Road2ndLineName)
			{
				StakeoutRoadSlopeParameter.SecondLineName = applicationRoadRunnerRoad.Road2ndLineName;
			}

			if (null != applicationRoadRunnerRoad.RoadStringLineName1)
			{
				StakeoutRoadStringlineParameter.StringlineName = applicationRoadRunnerRoad.RoadStringLineName1;
			}

			// The same left and right names also feed the crown and material parameters above.
			if (null != applicationRoadRunnerRoad.RoadLeftStringlineName)
			{
				StakeoutRoadXSlopeParameter.LeftStringlineName = applicationRoadRunnerRoad.RoadLeftStringlineName;
			}

			if (null != applicationRoadRunnerRoad.RoadRightStringlineName)
			{
				StakeoutRoadXSlopeParameter.RightStringlineName = applicationRoadRunnerRoad.RoadRightStringlineName;
			}
		}
		#endregion

		#region RoadSurveyResult

		/// <inheritdoc />
		protected override void SetRoadApplicationResultCommon(IReferenceLineStakeoutResult baseApplicationResult, RoadRunnerCommon applicationStakeout)
		{
			// The base point exists only when both east and north are flagged, and its height is
			// fixed at 0 in the converted datum. Otherwise BasePoint is set to null, replacing any
			// earlier value.
			var geodeticDatum = applicationStakeout.RefLineDatumKind.ToGeodeticDatumKind();
			var basePoint = true != applicationStakeout.RefLineBasePointEastSpecified || true != applicationStakeout.RefLineBasePointNorthSpecified ? null : new Position(applicationStakeout.RefLineBasePointEast, applicationStakeout.RefLineBasePointNorth, 0, geodeticDatum);
			baseApplicationResult.BasePoint = basePoint;

			if (true == applicationStakeout.RefLineMeasHDHingeSpecified)
			{
				baseApplicationResult.HorizontalDistanceHinge = applicationStakeout.RefLineMeasHDHinge;
			}

			// The hinge slope distance is copied unconditionally, unlike the flagged hinge
			// horizontal distance.
			baseApplicationResult.SlopeDistanceHinge = applicationStakeout.RefLineMeasSDHinge;
			// Offset prefers the design chainage. For example, with a measured chainage of 12.5
			// and a flagged design chainage of 12.0, Offset becomes 12.0; without the flag it
			// becomes 12.5.
			baseApplicationResult.Offset = true != applicationStakeout.RefLineMeasStkDesignChainageSpecified ? applicationStakeout.RefLineMeasStkChainage : applicationStakeout.RefLineMeasStkDesignChainage;

			if (true == applicationStakeout.RefLineDesignHingeHorSpecified)
			{
				baseApplicationResult.HorizontalDesignHinge = applicationStakeout.RefLineDesignHingeHor;
			}

			if (true == applicationStakeout.RefLineDesignHingeVertSpecified)
			{
				baseApplicationResult.VerticalDesignHinge = applicationStakeout.RefLineDesignHingeVert;
			}

			if (true == applicationStakeout.RefLineMeasStkDistStartSpecified)
			{
				baseApplicationResult.HorizontalDistanceStartPoint = applicationStakeout.RefLineMeasStkDistStart;
			}

			if (true == applicationStakeout.RefLineMeasStkDistEndSpecified)
			{
				baseApplicationResult.HorizontalDistanceEndPoint = applicationStakeout.RefLineMeasStkDistEnd;
			}

			if (true == applicationStakeout.RefLineDesignSlopeRatioSpecified)
			{
				baseApplicationResult.SlopeRatioDesign = applicationStakeout.RefLineDesignSlopeRatio;
			}

			// ReferenceDatum is always set from the refline datum, using the same conversion as
			// the base point.
			baseApplicationResult.ReferenceDatum = applicationStakeout.RefLineDatumKind.ToGeodeticDatumKind();
		}

		/// <inheritdoc />
		protected override void SetRoadApplicationResult(IRoadStakeoutResult roadApplicationResult, RoadRunnerCommon applicationStakeout)
		{
			// The as-cast gives null for other RoadRunnerCommon types, and true == null is false,
			// so Azimuth is set only for flagged road-runner road records.
			var roadRunnerRoad = applicationStakeout as HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
			if (true == roadRunnerRoad?.RoadDirectionToPointSpecified)
			{
				roadApplicationResult.Azimuth = roadRunnerRoad.RoadDirectionToPoint;
			}

			// The vertical distance, slope distance and height difference have no flag check. The
			// horizontal distance and the easting and northing deltas are flagged.
			roadApplicationResult.VerticalDistance = applicationStakeout.RRStake1DDiff;

			if (true == applicationStakeout.RRStake2DDiffSpecified)
			{
				roadApplicationResult.HorizontalDistance = applicationStakeout.RRStake2DDiff;
			}

			roadApplicationResult.SlopeDistance = applicationStakeout.RRStake3DDiff;

			if (true == applicationStakeout.RRStakeEastingDiffSpecified)
			{
				roadApplicationResult.DeltaEasting = applicationStakeout.RRStakeEastingDiff;
			}

			if (true == applicationStakeout.RRStakeNorthingDiffSpecified)
			{
				roadApplicationResult.DeltaNorthing = applicationStakeout.RRStakeNorthingDiff;
			}

			roadApplicationResult.DeltaHeight = applicationStakeout.RRStakeHeightDiff;
		}

		/// <inheritdoc />
		protected override void SetRoadApplicationResultCenteredLineXYZPoint(IPointSurveyResult applicationResult, HexagonLandXMLApplicationResultsApplicationStakeout applicationDesignPoint)
		{
			// Resolves the design point's id against the Workspace so that the result references
			// the matching technical point.
			applicationResult.TechnicalPoint = Workspace.GetTechnicalPoint(applicationDesignPoint.RRPointID);
		}
		/// <inheritdoc />
		protected override void SetRoadApplicationResultCenteredLineXYSlopePoint(IRoadSurveyResult applicationResult, HexagonLandXMLApplicationResultsApplicationStakeout applicationDesignPoint)
		{
			applicationResult.TechnicalPoint = Workspace.GetTechnicalPoint(applicationDesignPoint.RRPointID);

			if (applicationDesignPoint.RRCentreLineGradeSpecified)
			{
				// The stored grade is converted to double and then to a slope in the slope unit
				// from the current coordinate settings.
				applicationResult.CenterlineGrade = ((double)applicationDesignPoint.RRCentreLineGrade).ToSlope(ApplicationSettingsProvider.Settings.CoordinateSettings.SlopeUnit);
			}
		}

		/// <inheritdoc />
		protected override void SetRoadApplicationResultCenteredLineXYZSlopePoint(IRoadSurveyResult applicationResult, HexagonLandXMLApplicationResultsApplicationStakeout applicationDesignPoint)
		{
			applicationResult.TechnicalPoint = Workspace.GetTechnicalPoint(applicationDesignPoint.RRPointID);
			// Absent height and diameter become null instead of a numeric default, so callers can
			// tell a missing value from zero.
			applicationResult.CenterlineHeight = applicationDesignPoint.RRCentreLineHeightSpecified ? applicationDesignPoint.RRCentreLineHeight : (double?)null;
			applicationResult.Diameter = applicationDesignPoint.RRCentreLineDiameterSpecified ? applicationDesignPoint.RRCentreLineDiameter : (double?)null;

			if (applicationDesignPoint.RRCentreLineGradeSpecified)
			{
				applicationResult.CenterlineGrade = ((double)applicationDesignPoint.RRCentreLineGrade).ToSlope(ApplicationSettingsProvider.Settings.CoordinateSettings.SlopeUnit);
			}
		}

		/// <inheritdoc />
		protected override void SetRoadApplicationResultIntersectionPoint(IPointSurveyResult applicationResult, HexagonLandXMLApplicationResultsApplicationIntersectionPoint applicationDesignPoint)
		{
			// Intersection points carry only the technical point link, resolved through the
			// Workspace by point id.
			applicationResult.TechnicalPoint = Workspace.GetTechnicalPoint(applicationDesignPoint.RRPointID);
		}
		#endregion
	}
}
