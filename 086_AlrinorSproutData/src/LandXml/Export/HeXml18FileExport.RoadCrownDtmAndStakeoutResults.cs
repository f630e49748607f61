using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the crown survey record from the shared road fields, the measured stringline and
        /// cross-slope deviations, and the crown design parameters. It returns null when the shared
        /// part cannot be built.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
            IRoadCrownSurveyResult roadCrownSurveyResult,
            IStakeoutApplication stakeoutApplication)
        {
            // A null result means no road record exists for this result, and the null is passed on
            // to the caller.
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad = this.CreateCommonHexagonApplicationRoadRunnerRoad(roadCrownSurveyResult, stakeoutApplication);

            if (hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad == null)
                return null;

            // Stakeout overloads overwrite this task type later, so it only survives for plain
            // survey results.
            hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadTaskType   = LandXml_SchemaConstants.HEX_CROWN_ROAD;
#if OTHER_DOMAIN_VERSION
            hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadActiveSide = roadCrownSurveyResult.ActiveSurfaceGrade.ToXmlRoadSide();
#endif

            // Plain double members use NaN for "not measured", while nullable members use
            // HasValue. An unmeasured value leaves both the field and its Specified flag unset.
            if (!double.IsNaN(roadCrownSurveyResult.DeltaHeightLeftStringline))
            {
                // XmlSerializer writes an optional value element only when its Specified flag is
                // true. A value set without the flag would be dropped from the output.
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified = true;
                // Lengths are held in metres and written in the job's linear unit. The shared
                // format provider keeps the number format independent of the machine's culture.
#if OTHER_DOMAIN_VERSION
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffLeftStringline          = this.LinearUnit.ValueFromMeter(roadCrownSurveyResult.DeltaHeightLeftStringline).ToString(DataContainerExtensions.FormatProvider);
#endif
            }

            if (!double.IsNaN(roadCrownSurveyResult.DeltaHeightRightStringline))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified = true;
#if OTHER_DOMAIN_VERSION
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffRightStringline          = this.LinearUnit.ValueFromMeter(roadCrownSurveyResult.DeltaHeightRightStringline).ToString(DataContainerExtensions.FormatProvider);
#endif
            }

#if OTHER_DOMAIN_VERSION
            if (roadCrownSurveyResult.DeltaHeightMiddleStringline.HasValue)
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffMidStringlineSpecified = true;
                // HasValue was checked just above, so the `?? new Distance()` fallback only
                // unwraps the nullable and is never used here.
#if OTHER_DOMAIN_VERSION
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffMidStringline          = this.LinearUnit.ValueFromMeter(roadCrownSurveyResult.DeltaHeightMiddleStringline ?? new Distance()).ToString(DataContainerExtensions.FormatProvider);
#endif
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (roadCrownSurveyResult.DeltaHeightLeftSurfaceGrade.HasValue)
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadLeftCrossSlopeHeightDiffSpecified = true;
#if OTHER_DOMAIN_VERSION
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadLeftCrossSlopeHeightDiff          = this.LinearUnit.ValueFromMeter(roadCrownSurveyResult.DeltaHeightLeftSurfaceGrade ?? new Distance()).ToString(DataContainerExtensions.FormatProvider);
#endif
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (roadCrownSurveyResult.DeltaHeightRightSurfaceGrade.HasValue)
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadRightCrossSlopeHeightDiffSpecified = true;
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadRightCrossSlopeHeightDiff          = roadCrownSurveyResult.DeltaHeightRightSurfaceGrade.ToDistanceInUnit(this.LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (roadCrownSurveyResult.OffsetLeftStringline.HasValue)
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified = true;
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffsetLeftStringline          = roadCrownSurveyResult.OffsetLeftStringline.ToDistanceInUnit(this.LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (roadCrownSurveyResult.OffsetRightStringline.HasValue)
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified = true;
#if OTHER_DOMAIN_VERSION
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffsetRightStringline          = this.LinearUnit.ValueFromMeter(roadCrownSurveyResult.OffsetRightStringline ?? new Distance()).ToString(DataContainerExtensions.FormatProvider);
#endif
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (roadCrownSurveyResult.OffsetMiddleStringline.HasValue)
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffsetMidStringlineSpecified = true;
#if OTHER_DOMAIN_VERSION
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffsetMidStringline          = this.LinearUnit.ValueFromMeter(roadCrownSurveyResult.OffsetMiddleStringline ?? new Distance()).ToString(DataContainerExtensions.FormatProvider);
#endif
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (roadCrownSurveyResult.LeftSurfaceGrade.HasValue)
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlopeLeftSpecified = true;
                // The grade is inverted before it is written as a percent slope. For example, a
                // value of 50 becomes 0.02.
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlopeLeft          = (1d / roadCrownSurveyResult.LeftSurfaceGrade).ToSlopeInUnit(SlopeUnit.Percent);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadCrownSurveyResult.RightSurfaceGrade))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlopeRightSpecified = true;
                // This is the same inversion as for the left side. The right grade is a plain
                // double, so NaN marks it as absent.
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlopeRight          = (1d / roadCrownSurveyResult.RightSurfaceGrade).ToSlopeInUnit(SlopeUnit.Percent);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (roadCrownSurveyResult.RightSurfaceGradeWidth.HasValue)
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadRightCrossSlopeWidthSpecified = true;
#if OTHER_DOMAIN_VERSION
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadRightCrossSlopeWidth          = this.LinearUnit.ValueFromMeter(roadCrownSurveyResult.RightSurfaceGradeWidth ?? new Distance()).ToString(DataContainerExtensions.FormatProvider);
#endif
            }
#endif

            // The design values are copied only when the application's parameter is the crown
            // type. Otherwise these three fields stay unset.
            IStakeoutRoadCrownParameter parameter = stakeoutApplication.Parameter as IStakeoutRoadCrownParameter;

            if (parameter != null)
            {
#if OTHER_DOMAIN_VERSION
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadWayTypeId         = parameter.RoadWayTypeId;
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadLeftCrossSlope    = parameter.LeftCrossSlope;
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadRightCrossSlope   = parameter.RightCrossSlope;
#endif
            }

            return hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad;
        }

        /// <summary>
        /// Builds the terrain-model survey record: offset and height difference to the model,
        /// overall height difference, surface grade and slope, plus the model name and height
        /// offset from the design.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
            IRoadDTMSurveyResult roadDtmSurveyResult,
            IStakeoutApplication stakeoutApplication)
        {
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad = this.CreateCommonHexagonApplicationRoadRunnerRoad(roadDtmSurveyResult, stakeoutApplication);

            // A null result means no road record exists for this result, and the null is passed on
            // to the caller.
            if (hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad == null) return null;

            hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadTaskType = "Hex_DTMRoad";

#if OTHER_DOMAIN_VERSION
            if (roadDtmSurveyResult.OffsetDTM.HasValue)
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffsetActualMeasuredSpecified = true;
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadOffsetActualMeasured          = this.LinearUnit.ValueFromMeter(roadDtmSurveyResult.OffsetDTM ?? new Distance()).ToString(DataContainerExtensions.FormatProvider);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (roadDtmSurveyResult.DeltaHeightDTM.HasValue)
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffActualMeasuredSpecified = true;
#if OTHER_DOMAIN_VERSION
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffActualMeasured          = this.LinearUnit.ValueFromMeter(roadDtmSurveyResult.DeltaHeightDTM ?? new Distance()).ToString(DataContainerExtensions.FormatProvider);
#endif
            }
#endif

            // HeightDifference is read through IRoadSurveyResult, and NaN there means it was not
            // measured.
            if (!double.IsNaN(((IRoadSurveyResult)roadDtmSurveyResult).HeightDifference))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffSpecified = true;
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiff          = ((IRoadSurveyResult)roadDtmSurveyResult).HeightDifference.ToDistanceInUnit(this.LinearUnit);
            }

            // The surface grade has no Specified flag. The field is simply left unset when no
            // grade is present.
#if OTHER_DOMAIN_VERSION
            if (roadDtmSurveyResult.SurfaceGrade.HasValue)
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSurfaceGrade = roadDtmSurveyResult.SurfaceGrade.ToAngleInUnit(AngularUnit).ToString(DataContainerExtensions.FormatProvider);
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadDtmSurveyResult.SlopeRatio))
            {
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlopeSpecified = true;
                // The ratio is inverted, expressed as a percent slope, and then converted to the
                // job's angular unit. For example, a ratio of 4 becomes 0.25 before conversion.
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadSlope          = (1d / roadDtmSurveyResult.SlopeRatio).ToSlopeInUnit(SlopeUnit.Percent).ToAngleInUnit(AngularUnit);
            }
#endif

            // The model name and height offset are copied only when the parameter is the
            // terrain-model type.
            var parameter = stakeoutApplication.Parameter as IStakeoutRoadDTMParameter;

            if (parameter != null)
            {
#if OTHER_DOMAIN_VERSION
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadDtmName         = parameter.DtmName;
                hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadDtmHeightOffset = parameter.HeightOffset;
#endif
            }

            return hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad;
        }

        /// <summary>
        /// The stakeout overloads build the matching survey record first and then add the stakeout
        /// data. They return null if either the result or the survey record is missing.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
            IRoadXSlopeStakeoutResult roadXSlopeStakeoutResult, 
            IStakeoutApplication stakeoutApplication)
        {
            // The implicit reference conversion keeps null, so this check also rejects a null
            // argument.
            IRoadXSlopmiviLorResult roadXSlopmiviLorResult = roadXSlopeStakeoutResult;

            if (roadXSlopmiviLorResult == null)
                return null;

            // The variable's static type is the survey interface, so this calls the survey
            // overload rather than this stakeout overload, and it does not recurse.
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(roadXSlopmiviLorResult, stakeoutApplication);

            if (hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad == null)
                return null;

            hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadTaskType = LandXml_SchemaConstants.XSLOPE;

            // This runs after the task type is set and after the survey overload has filled the
            // record, so it can add to or overwrite those fields.
            this.ProcessRoadStakeoutResult(roadXSlopeStakeoutResult, hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad);

            return hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
            IRoadStringlineStakeoutResult roadStringlineStakeoutResult,
            IStakeoutApplication stakeoutApplication)
        {
            // The null argument is rejected here, before any record is built.
            IRoadStringlinmiviLorResult roadStringlinmiviLorResult = roadStringlineStakeoutResult;

            if (roadStringlinmiviLorResult == null)
                return null;

            // The survey-typed variable selects the stringline survey overload.
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(roadStringlinmiviLorResult, stakeoutApplication);

            if (hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad == null)
                return null;

            hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadTaskType = LandXml_SchemaConstants.XSTR;

            this.ProcessRoadStakeoutResult(roadStringlineStakeoutResult, hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad);

            return hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
            IRoadSlopeStakeoutResult roadSlopeStakeoutResult,
            IStakeoutApplication stakeoutApplication)
        {
            // The null argument is rejected here, before any record is built.
            IRoadSlopmiviLorResult roadSlopmiviLorResult = roadSlopeStakeoutResult;

            if (roadSlopmiviLorResult == null)
                return null;

            // The survey-typed variable selects the slope survey overload.
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(roadSlopmiviLorResult, stakeoutApplication);

            if (hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad == null)
                return null;

            hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadTaskType = LandXml_SchemaConstants.SLOPE;

            this.ProcessRoadStakeoutResult(roadSlopeStakeoutResult, hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad);

            return hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
            IRoadLayerStakeoutResult roadLayerStakeoutResult,
            IStakeoutApplication stakeoutApplication)
        {
            // The null argument is rejected here, before any record is built.
            IRoadLayerSurveyResult roadLayerSurveyResult = roadLayerStakeoutResult;

            if (roadLayerSurveyResult == null)
                return null;

            // The survey-typed variable selects the layer survey overload.
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(roadLayerSurveyResult, stakeoutApplication);

            if (hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad == null)
                return null;

            hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadTaskType = LandXml_SchemaConstants.RECO;

            this.ProcessRoadStakeoutResult(roadLayerStakeoutResult, hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad);

            return hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
            IRoadCrownStakeoutResult roadCrownStakeoutResult,
            IStakeoutApplication stakeoutApplication)
        {
            // The null argument is rejected here, before any record is built.
            IRoadCrownSurveyResult roadCrownSurveyResult = roadCrownStakeoutResult;

            if (roadCrownSurveyResult == null)
                return null;

            // The survey-typed variable selects the crown survey overload.
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(roadCrownSurveyResult, stakeoutApplication);

            if (hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad == null)
                return null;

            // This replaces the task type the crown survey overload set, so crown stakeout and
            // crown survey records can be told apart.
            hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad.RoadTaskType = LandXml_SchemaConstants.CROWN;

            this.ProcessRoadStakeoutResult(roadCrownStakeoutResult, hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad);

            return hexagonLandXmlApplicationResultsApplicationRoadRunnerRoad;
        }
    }
}
