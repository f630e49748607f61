using System;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Specific implementation for the Hexagon LandXML 1.2 file version.
    /// </summary>
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Creates a new instance from Hexagon Application Road Runner Road.
        /// </summary>
        /// <param name="roadSurveyResult">The result from doing a road surface RL survey.</param>
        /// <param name="stakeoutApplication">The stakeout application that the component is to go into.</param>
        /// <returns>A new instance or null if no point.</returns>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateCommonHexagonApplicationRoadRunnerRoad(
            IRoadSurveyResult roadSurveyResult,
            IStakeoutApplication stakeoutApplication)
        {
            // Each null guard below returns null rather than throwing, so the caller gets no road
            // element for this result and must handle a null return.
            if (roadSurveyResult == null)
            {
                return null;
            }

            // The measured point is reachable only when the road result also implements
            // IPointSurveyResult; any other road result yields no element.
            ITechnicalPoint technicalPoint = (roadSurveyResult as IPointSurveyResult)?.TechnicalPoint;

            if (technicalPoint == null)
            {
                return null;
            }

            if (stakeoutApplication == null)
            {
                return null;
            }

            // TPIndex is what links this result to its measured point, so without a unique id the
            // element is dropped and a warning is logged instead of writing an unlinked result.
            if (!TryGetUniqueId(technicalPoint , out string uniqueId))
            {
                LandXmlFileExport.Logger.Warn(Properties.Resources.noTPIndexForPoint ,technicalPoint);
                return null;
            }

            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad =
                new HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad();
            // XmlSerializer writes an optional value-type member only when its matching Specified
            // flag is true, so every value set below is paired with its flag.
            hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.TPIndex = uniqueId;
            hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.TPIndexSpecified = true;
            // Formatted with the invariant culture so the version text stays "1" whatever the
            // machine's locale.
            hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.ApplicationVersionNumber =
                       1.ToString(CultureInfo.InvariantCulture);
            // Written unconditionally because stakeoutApplication was checked for null above.
            hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.ApplicationNumber = GetApplicationNumber(stakeoutApplication);

            // Road and centreline names are only available from a road stake-out parameter; for
            // any other parameter type both stay unset.
            IStakeoutRoadParameter stakeoutRoadParameter = stakeoutApplication.Parameter as IStakeoutRoadParameter;
            if (stakeoutRoadParameter != null)
            {
#if OTHER_DOMAIN_VERSION // IStakeoutRoadParameter.RoadName
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadName = stakeoutRoadParameter.RoadName;
#endif
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadCentrelineName = stakeoutRoadParameter.RoadElementName;
            }

            // DateTime.MinValue stands for "no start time recorded", so the start time is omitted
            // rather than written as the year 0001.
            if (stakeoutApplication.DateTime != DateTime.MinValue)
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.ApplicationStartDateTime = stakeoutApplication.DateTime;
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.ApplicationStartDateTimeSpecified = true;
            }

            // Design coordinates are written only when the position is horizontal or vertical; a
            // null position or one that is neither leaves all three Specified flags false.
#if OTHER_DOMAIN_VERSION // IPosition.Easting, IPosition.HasN, IPosition.Height, IPosition.IsHorizontal, IPosition.Northing
            if (roadSurveyResult.CurrentDesignPosition != null
                && (roadSurveyResult.CurrentDesignPosition.IsHorizontal() || roadSurveyResult.CurrentDesignPosition.IsVertical()))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCurrentDesignEastSpecified = roadSurveyResult.CurrentDesignPosition.HasN();
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCurrentDesignEast = roadSurveyResult.CurrentDesignPosition.Easting.ToDistanceInUnit(LinearUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCurrentDesignNorthSpecified = roadSurveyResult.CurrentDesignPosition.HasN();
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCurrentDesignNorth = roadSurveyResult.CurrentDesignPosition.Northing.ToDistanceInUnit(LinearUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCurrentDesignHeightSpecified = roadSurveyResult.CurrentDesignPosition.HasZ();
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCurrentDesignHeight = roadSurveyResult.CurrentDesignPosition.Height.ToDistanceInUnit(LinearUnit);
            }
#endif

            // NaN marks a value that was not measured or computed. Such values leave their
            // Specified flag false so the attribute is omitted instead of being written as NaN.
            // The same rule applies to each guarded value below. Linear values are converted to
            // the job's LinearUnit. For example, 1234.5 m of chainage is exported in whichever
            // distance unit the job uses.
            if (!double.IsNaN(roadSurveyResult.CurrentChainage))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCurrentChainage = roadSurveyResult.CurrentChainage.ToDistanceInUnit(LinearUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCurrentChainageSpecified = true;
            }

            if (!double.IsNaN(roadSurveyResult.DefinedChainage))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRStakeDefinedChainage = roadSurveyResult.DefinedChainage.ToDistanceInUnit(LinearUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRStakeDefinedChainageSpecified = true;
            }

            // Angles go through ToAngleInUnit with the job's AngularUnit rather than the linear
            // conversion used for distances.
            if (!double.IsNaN(roadSurveyResult.ActualOffsetAngletoAlignment))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.StakeRoadEndOffsetAngle = roadSurveyResult.ActualOffsetAngletoAlignment.ToAngleInUnit(AngularUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.StakeRoadEndOffsetAngleSpecified = true;
            }

            if (!double.IsNaN(roadSurveyResult.DefinedOffsetAngletoAlignment))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.StakeDefinedOffsetAngle = roadSurveyResult.DefinedOffsetAngletoAlignment.ToAngleInUnit(AngularUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.StakeDefinedOffsetAngleSpecified = true;
            }

            // Stake side has no NaN guard and no Specified flag, so it is always written from the
            // enum mapping.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.StakeSide, IRoadSurveyResult.StakeSide
            hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.StakeSide = roadSurveyResult.StakeSide.ToHexagonStakeSide();
#endif

            if (!double.IsNaN(roadSurveyResult.VerticalOffsetReferenceFeature))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.StakeVerticalEndOffset = roadSurveyResult.VerticalOffsetReferenceFeature.ToDistanceInUnit(LinearUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.StakeVerticalEndOffsetSpecified = true;
            }

            if (!double.IsNaN(roadSurveyResult.DeltaChainageToHorizontalTangentPoint))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.CheckChainageBeginHorizontalAlignment = roadSurveyResult.DeltaChainageToHorizontalTangentPoint.ToDistanceInUnit(LinearUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.CheckChainageBeginHorizontalAlignmentSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.RoadOffsetToLeftEdge
            if (!double.IsNaN(roadSurveyResult.RoadOffsetToLeftEdge))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCheckOffsetToLeftEdge = roadSurveyResult.RoadOffsetToLeftEdge.ToDistanceInUnit(LinearUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCheckOffsetToLeftEdgeSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.RoadOffsetToRightEdge
            if (!double.IsNaN(roadSurveyResult.RoadOffsetToRightEdge))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCheckOffsetToRightEdge = roadSurveyResult.RoadOffsetToRightEdge.ToDistanceInUnit(LinearUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCheckOffsetToRightEdgeSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.CurrentCrossfall
            if (!double.IsNaN(roadSurveyResult.CurrentCrossfall))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCurrentCrossfall = roadSurveyResult.CurrentCrossfall.ToString(CultureInfo.InvariantCulture);
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.StakeCheckOffset
            if (!double.IsNaN(roadSurveyResult.StakeCheckOffset))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRStakeCheckOffset = roadSurveyResult.StakeCheckOffset.ToDistanceInUnit(LinearUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRStakeCheckOffsetSpecified = true;
            }
#endif

            // The height at the end of the vertical alignment is exported as RoadActualHeight,
            // separately from the measured height below, so both can be compared.
            if (!double.IsNaN(roadSurveyResult.HeightAtEndOfVerticalAlignment))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadActualHeight = roadSurveyResult.HeightAtEndOfVerticalAlignment.ToDistanceInUnit(LinearUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadActualHeightSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.MeasuredHeight
            if (!double.IsNaN(roadSurveyResult.MeasuredHeight))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadMeasuredHeight = roadSurveyResult.MeasuredHeight.ToDistanceInUnit(LinearUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadMeasuredHeightSpecified = true;
            }
#endif

            if (!double.IsNaN(roadSurveyResult.LengthOnVerticalAlignment))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadLengthVerticalAlignment = roadSurveyResult.LengthOnVerticalAlignment.ToDistanceInUnit(LinearUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadLengthVerticalAlignmentSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.RRCentreLineRadius
            if (!double.IsNaN(roadSurveyResult.RRCentreLineRadius))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCentreLineRadius = roadSurveyResult.RRCentreLineRadius.ToDistanceInUnit(LinearUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCentreLineRadiusSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.RRChainageIncrement
            if (!double.IsNaN(roadSurveyResult.RRChainageIncrement))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRChainageIncrement = roadSurveyResult.RRChainageIncrement.ToDistanceInUnit(LinearUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRChainageIncrementSpecified = true;
            }
#endif

            // The tangent bearing is an angle, so it is converted with AngularUnit like the offset
            // angles above.
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.RoadCentreLineTangentBearing
            if (!double.IsNaN(roadSurveyResult.RoadCentreLineTangentBearing))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCentreLineTangent = roadSurveyResult.RoadCentreLineTangentBearing.ToAngleInUnit(AngularUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCentreLineTangentSpecified = true;
            }
#endif

            // Like stake side, the element type is always written with no availability check.
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.CentreLineElementType
            hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCentreLineElementType = roadSurveyResult.CentreLineElementType.ToHexagonElementType();
#endif

            if (!double.IsNaN(roadSurveyResult.CenterlineHeight))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCentreLineHeight = roadSurveyResult.CenterlineHeight.ToDistanceInUnit(LinearUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCentreLineHeightSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.VerticalAlignmentSquareOffset
            if (!double.IsNaN(roadSurveyResult.VerticalAlignmentSquareOffset))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadVerticalAlignmentSquareOffset = roadSurveyResult.VerticalAlignmentSquareOffset.ToDistanceInUnit(LinearUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadVerticalAlignmentSquareOffsetSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.RoadHeightAtCurrentPosition
            if (!double.IsNaN(roadSurveyResult.RoadHeightAtCurrentPosition))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCentreLineGrade = (1/roadSurveyResult.RoadHeightAtCurrentPosition).ToSlopeInUnit().ToAngleInUnit(AngularUnit);
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RRCentreLineGradeSpecified = true;
            }
#endif

            return hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad;
        }

        /// <summary>
        /// Builds the reference-line measurement element for one surveyed point. It returns null
        /// when the result, its measured point or the application is missing, or when the point has
        /// no unique id.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationReflineMeasure CreateHexagonApplicationRefLineMeasure(IReferenceLinmiviLorResult referenceLinmiviLorResult, IStakeoutApplication stakeoutApplication)
        {
            if (referenceLinmiviLorResult == null)
            {
                return null;
            }

            ITechnicalPoint technicalPoint = referenceLinmiviLorResult.TechnicalPoint;
            if (technicalPoint == null)
            {
                return null;
            }

            if (stakeoutApplication == null)
            {
                return null;
            }

            // As in the road element, a missing unique id drops the element and logs a warning,
            // because it could not be linked to its point.
            if (!TryGetUniqueId(technicalPoint , out string uniqueId))
            {
                LandXmlFileExport.Logger.Warn(Properties.Resources.noTPIndexForPoint ,technicalPoint);
                return null;
            }

            var refLine = new HexagonLandXMLApplicationResultsApplicationReflineMeasure();
            refLine.TPIndex = uniqueId;
            refLine.TPIndexSpecified = true;
            // Formatted with the invariant culture so the version text stays "1" in every locale.
            refLine.ApplicationVersionNumber = 1.ToString(CultureInfo.InvariantCulture);
            refLine.ApplicationNumber = GetApplicationNumber(stakeoutApplication);

            // The result-based fill runs first, before the start time is set and before the
            // parameter-based fill.
            ProcessRefLineCommon(referenceLinmiviLorResult, refLine);

            // DateTime.MinValue means no start time was recorded, so the attribute is omitted.
            if (stakeoutApplication.DateTime != DateTime.MinValue)
            {
                refLine.ApplicationStartDateTime = stakeoutApplication.DateTime;
                refLine.ApplicationStartDateTimeSpecified = true;
            }

            // The second overload fills the element from the application's stake-out parameter and
            // runs after the result-based fill. The parameter is cast directly, so it is expected
            // to be an IStakeoutParameter.
            ProcessRefLineCommon((IStakeoutParameter)stakeoutApplication.Parameter, refLine);

            return refLine;
        }
    }
}
