namespace Alrinor.Sprout.Data.LandXml.Export
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V17;
    using Alrinor.Sprout.Data.LandXml.Properties;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Math.Units;
    using System;
    using System.Globalization;

    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the road stakeout result element for one measured point. Each optional value is
        /// written only when it is not NaN, and its Specified flag is set so the serializer emits
        /// it. Lengths and angles are converted to the job's units.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateCommonHexagonApplicationRoadRunnerRoad(IRoadSurveyResult roadSurveyResult, IStakeoutApplication stakeoutApplication)
        {
            // Returns null when the result, its point or the application is missing. Callers must
            // handle null as "skip this result".
            if (roadSurveyResult == null)
            {
                return null;
            }

            ITechnicalPoint point = roadSurveyResult.TechnicalPoint;
            if (point == null)
            {
                return null;
            }

            if (stakeoutApplication == null)
            {
                return null;
            }

            // oID is always "1", and the element is identified through nameRef.
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationResultsApplicationRoadRunnerRoad = new HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad
            {
                oID = 1.ToString(CultureInfo.InvariantCulture),
                Application = GetApplicationNumber(stakeoutApplication)
            };

            // The result can only be linked to its point through the point's unique id. Without
            // one, the whole result is dropped and a warning is logged, instead of writing an
            // element with no reference.
            if (TryGetUniqueId(point ?? point, out string nameRef))
            {
                applicationResultsApplicationRoadRunnerRoad.nameRef = nameRef;
            }
            else
            {
                Logger.Warn(Resources.UnableToGetUniqueIdOfPointMessage, roadSurveyResult.TechnicalPoint);
                return null;
            }

            if (!roadSurveyResult.CenterlineTangent.IsNaN())
            {
                // QInDir and CenterlineTangent below both take the centerline tangent, so the two
                // elements always carry the same angle in the job's angular unit.
                applicationResultsApplicationRoadRunnerRoad.QInDir = roadSurveyResult.CenterlineTangent.ToRawAngleInUnit(AngularUnit);
                applicationResultsApplicationRoadRunnerRoad.QInDirSpecified = true;
            }
            if (!double.IsNaN(roadSurveyResult.CurrentChainage))
            {
                applicationResultsApplicationRoadRunnerRoad.RRCurrentChainage = roadSurveyResult.CurrentChainage.ToDistanceInUnit(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RRCurrentChainageSpecified = true;
            }

            if (!double.IsNaN(roadSurveyResult.HeightAtEndOfVerticalAlignment))
            {
                applicationResultsApplicationRoadRunnerRoad.RRHeightDiffEndPoint = roadSurveyResult.HeightAtEndOfVerticalAlignment.ToDistanceInUnit(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RRHeightDiffEndPointSpecified = true;
            }
            // DateTime.MinValue is treated as "no start time", so the element is left out instead
            // of writing year 1.
            if (stakeoutApplication.DateTime != DateTime.MinValue)
            {
                applicationResultsApplicationRoadRunnerRoad.ApplicationStartDateTime = stakeoutApplication.DateTime;
                applicationResultsApplicationRoadRunnerRoad.ApplicationStartDateTimeSpecified = true;
            }

            if (!roadSurveyResult.CenterlineTangent.IsNaN())
            {
                applicationResultsApplicationRoadRunnerRoad.CenterlineTangent = roadSurveyResult.CenterlineTangent.ToRawAngleInUnit(AngularUnit);
                applicationResultsApplicationRoadRunnerRoad.CenterlineTangentSpecified = true;
            }
            if (!double.IsNaN(roadSurveyResult.CenterlineGrade))
            {
                // CenterlineGrade is inverted and then read as a horizontal-to-vertical slope, so
                // a grade of 0.05 becomes 20 horizontal per 1 vertical before conversion to an
                // angle. A grade of zero gives an infinite ratio rather than an exception, since
                // floating-point division does not throw.
                applicationResultsApplicationRoadRunnerRoad.CenterlineGrade = (1.0 / roadSurveyResult.CenterlineGrade).ToSlopeInUnit(SlopeUnit.HorizontalToVertical).ToRawAngleInUnit(AngularUnit);
                applicationResultsApplicationRoadRunnerRoad.CenterlineGradeSpecified = true;
            }

            if (!double.IsNaN(roadSurveyResult.VerticalOffsetReferenceFeature))
            {
                applicationResultsApplicationRoadRunnerRoad.RoadVerticalAlignmentSquareOffset = roadSurveyResult.VerticalOffsetReferenceFeature.ToDistanceInUnit(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RoadVerticalAlignmentSquareOffsetSpecified = true;
            }
            if (!double.IsNaN(roadSurveyResult.VerticalOffsetReferenceFeature))
            {
                // The square-offset element and the stake-check height difference are both filled
                // from VerticalOffsetReferenceFeature, so they always match.
                applicationResultsApplicationRoadRunnerRoad.RRStakeCheckHeightDiff = roadSurveyResult.VerticalOffsetReferenceFeature.ToDistanceInUnit(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RRStakeCheckHeightDiffSpecified = true;
            }
            if (!(roadSurveyResult.ActualOffsetAngletoAlignment.IsNaN()))
            {
                applicationResultsApplicationRoadRunnerRoad.ActualOffsetAngletoAlignment = roadSurveyResult.ActualOffsetAngletoAlignment.ToRawAngleInUnit(AngularUnit);
                applicationResultsApplicationRoadRunnerRoad.ActualOffsetAngletoAlignmentSpecified = true;
            }
            if (!double.IsNaN(roadSurveyResult.HorizontalOffsetReferenceFeature))
            {
                // This element is a string with no Specified flag, so the number is formatted with
                // the invariant culture and uses a dot as the decimal separator whatever the
                // machine's locale is.
                applicationResultsApplicationRoadRunnerRoad.HorizontalOffsetReferenceFeature = roadSurveyResult.HorizontalOffsetReferenceFeature.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
            }
            if (!(roadSurveyResult.ChainageIncrement.IsNaN()))
            {
                applicationResultsApplicationRoadRunnerRoad.RRChainageIncrement = roadSurveyResult.ChainageIncrement.ToDistanceInUnit(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RRChainageIncrementSpecified = true;
            }

            // This is written for every result with no NaN check, because the offset direction
            // method is an enum and always has a name.
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.OffsetDirectionMethod stands in no part
            applicationResultsApplicationRoadRunnerRoad.RROffsetDirectionMethod = roadSurveyResult.OffsetDirectionMethod.ToString();
#endif
            if (stakeoutApplication.Parameter is IStakeoutRoadParameter stakeoutParameter)
            {
                // ToOffset is set only when the application parameter is a road stakeout
                // parameter; otherwise the element keeps its default.
#if OTHER_DOMAIN_VERSION // IStakeoutRoadParameter.ToOffset stands in no part
                applicationResultsApplicationRoadRunnerRoad.ToOffset = stakeoutParameter.ToOffset;
#endif
            }

            IPosition currentDesignPosition = roadSurveyResult.CurrentDesignPosition;
            if (currentDesignPosition != null && (currentDesignPosition.HasXY() || currentDesignPosition.HasZ()))
            {
                // The Specified flags follow HasXY and HasZ, but all three values are assigned
                // anyway. A position with height only still gets east and north values, and they
                // are hidden by their false flags.
                applicationResultsApplicationRoadRunnerRoad.RRCurrentDesignEastSpecified = currentDesignPosition.HasXY();
                applicationResultsApplicationRoadRunnerRoad.RRCurrentDesignEast = currentDesignPosition.GetX().ToDistanceInUnit(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RRCurrentDesignNorthSpecified = currentDesignPosition.HasXY();
                applicationResultsApplicationRoadRunnerRoad.RRCurrentDesignNorth = currentDesignPosition.GetY().ToDistanceInUnit(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RRCurrentDesignZSpecified = currentDesignPosition.HasZ();
                applicationResultsApplicationRoadRunnerRoad.RRCurrentDesignZ = currentDesignPosition.GetZ().ToDistanceInUnit(LinearUnit);
            }

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.DistanceCheck stands in no part
            if (!double.IsNaN(roadSurveyResult.DistanceCheck))
            {
                applicationResultsApplicationRoadRunnerRoad.RRStakeCheckSquareOffset = roadSurveyResult.DistanceCheck.ToDistanceInUnit(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RRStakeCheckSquareOffsetSpecified = true;
            }
#endif

            if (!(roadSurveyResult.CenterlineRadius.IsNaN()))
            {
                applicationResultsApplicationRoadRunnerRoad.RRCentreLineRadius = roadSurveyResult.CenterlineRadius.ToDistanceInUnit(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RRCentreLineRadiusSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.HeightDiffCenterLine stands in no part
            if (!double.IsNaN(roadSurveyResult.HeightDiffCenterLine))
            {
                applicationResultsApplicationRoadRunnerRoad.RRHeightDiffCentreLine = roadSurveyResult.HeightDiffCenterLine.ToDistanceInUnit(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RRHeightDiffCentreLineSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.NearestVerticalTangentPoint stands in no part
            if (!(roadSurveyResult.NearestVerticalTangentPoint.IsNaN()))
            {
                applicationResultsApplicationRoadRunnerRoad.RRNearestVerticalTangentPoint = roadSurveyResult.NearestVerticalTangentPoint.ToDistanceInUnit(LinearUnit);
                applicationResultsApplicationRoadRunnerRoad.RRNearestVerticalTangentPointSpecified = true;
            }
#endif

            return applicationResultsApplicationRoadRunnerRoad;
        }

        /// <summary>
        /// Builds the reference-line measurement element for one measured point. It follows the
        /// same null, unique-id and NaN rules as the road result element.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationReflineMeasure CreateHexagonApplicationRefLineMeasure(IReferenceLinmiviLorResult referenceLinmiviLorResult, IStakeoutApplication stakeoutApplication)
        {
            if (referenceLinmiviLorResult == null)
            {
                return null;
            }

            ITechnicalPoint point = referenceLinmiviLorResult.TechnicalPoint;
            if (point == null)
            {
                return null;
            }

            if (stakeoutApplication == null)
            {
                return null;
            }

            HexagonLandXMLApplicationResultsApplicationReflineMeasure applicationResultsApplicationReflineMeasure = new HexagonLandXMLApplicationResultsApplicationReflineMeasure
            {
                oID = 1.ToString(CultureInfo.InvariantCulture),
                Application = GetApplicationNumber(stakeoutApplication)
            };

            // As for road results, a point without a unique id causes the whole measurement to be
            // skipped with a warning.
            if (TryGetUniqueId(point ?? point, out string pointId))
            {
                applicationResultsApplicationReflineMeasure.nameRef = pointId;
            }
            else
            {
                Logger.Warn(Resources.UnableToGetUniqueIdOfPointMessage, referenceLinmiviLorResult.TechnicalPoint);
                return null;
            }

            if (stakeoutApplication.DateTime != DateTime.MinValue)
            {
                applicationResultsApplicationReflineMeasure.ApplicationStartDateTimeSpecified = true;
                applicationResultsApplicationReflineMeasure.ApplicationStartDateTime = stakeoutApplication.DateTime;
            }

            if (!referenceLinmiviLorResult.HorizontalDistanceHinge.IsNaN())
            {
                applicationResultsApplicationReflineMeasure.RefLineMeasSdHinge = referenceLinmiviLorResult.HorizontalDistanceHinge.ToDistanceInUnit(LinearUnit);
                applicationResultsApplicationReflineMeasure.RefLineMeasSdHingeSpecified = true;
            }

            // The square offset is computed twice, once for the NaN test and once for the value,
            // so it must return the same result on both calls.
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.GetSquareOffsetToReferenceLine stands in no part
            if (!double.IsNaN(referenceLinmiviLorResult.GetSquareOffsetToReferenceLine()))
            {
                applicationResultsApplicationReflineMeasure.RefLineMeasSquareOffset = referenceLinmiviLorResult.GetSquareOffsetToReferenceLine().ToDistanceInUnit(LinearUnit);
                applicationResultsApplicationReflineMeasure.RefLineMeasSquareOffsetSpecified = true;
            }
#endif

            // Shared reference-line values are copied first from the survey result and then from
            // the application parameter. When both supply the same field, the parameter's value is
            // the one kept.
            ProcessRefLineCommon(referenceLinmiviLorResult, applicationResultsApplicationReflineMeasure);
            ProcessRefLineCommon(stakeoutApplication.Parameter, applicationResultsApplicationReflineMeasure);

            return applicationResultsApplicationReflineMeasure;
        }
    }
}
