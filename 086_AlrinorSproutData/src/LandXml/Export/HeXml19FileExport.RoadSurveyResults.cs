namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Globalization;
    using Alrinor.Sprout.Data.LandXml.HeXml.V19;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Math.Units;


    /// <summary>
    /// Implements the export functionality for HeXML V1.9 files.
    /// </summary>
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        ///  Creates an hexagon application road runner road based on the provided road survey result.
        /// </summary>
        /// <param name="roadSurveyResult">The road survey result.</param>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadSurveyResult roadSurveyResult, IStakeoutApplication stakeoutApplication)
        {
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = null;

            // Every cast is tried up front. The chain below takes the first match, so a result
            // implementing several of these interfaces is exported only through the earliest
            // branch. Stakeout results therefore take precedence over all the survey kinds.
            var roadStakeoutResult = roadSurveyResult as IRoadStakeoutResult;
            var crownResult = roadSurveyResult as IRoadCrownSurveyResult;
            var layerResult = roadSurveyResult as IRoadLayerSurveyResult;
            var slopeResult = roadSurveyResult as IRoadSlopmiviLorResult;
            var stringlineResult = roadSurveyResult as IRoadStringlinmiviLorResult;
            var xSlopeResult = roadSurveyResult as IRoadXSlopmiviLorResult;
            var roadDTMResult = roadSurveyResult as IRoadDTMSurveyResult;

            // Road stakeout result
            if (roadStakeoutResult != null)
            {
                // Stakeout results are dispatched again by their own stakeout subtype. That
                // overload returns null if no supported subtype matches, and the null is caught
                // below.
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(roadStakeoutResult, stakeoutApplication);
            }

            // Road crown result
            else if (crownResult != null)
            {
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(crownResult, stakeoutApplication);
            }

            // Road layer result
            else if (layerResult != null)
            {
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(layerResult, stakeoutApplication);
            }

            // Road slope result
            else if (slopeResult != null)
            {
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(slopeResult, stakeoutApplication);
            }

            // Road stringline result
            else if (stringlineResult != null)
            {
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(stringlineResult, stakeoutApplication);
            }

            // Road cross slope result
            else if (xSlopeResult != null)
            {
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(xSlopeResult, stakeoutApplication);
            }

            // Road DTM result
            else if (roadDTMResult != null)
            {
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(roadDTMResult, stakeoutApplication);
            }

            // A null here means no branch matched or the chosen builder declined the input. The
            // reference-line and reference-DTM details are then never applied, and the whole road
            // record is dropped.
            if (hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad == null)
            {
                return null;
            }

            // Road reference line result
            var roadReferenceLineResult = roadSurveyResult as IRoadReferenceLinmiviLorResult;
            // Reference-line and reference-DTM data are layered on top of whichever primary record
            // was built. They are tested independently, so a result can contribute both.
            if (roadReferenceLineResult != null)
            {
                // Name
                if (!string.IsNullOrEmpty(roadReferenceLineResult.Name))
                {
                    // An empty or null name leaves the attribute as the builder set it rather than
                    // overwriting it with nothing.
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadReferenceLineName = roadReferenceLineResult.Name;
                }

                // Chainage
                if (!double.IsNaN(roadReferenceLineResult.Chainage))
                {
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineChainage = roadReferenceLineResult.Chainage.ToDistanceInUnit(this.LinearUnit);
                    // With XmlSerializer, an optional value-type member is written only when its
                    // matching Specified flag is true. Each NaN check below therefore decides
                    // whether the element appears at all, and NaN stands for "not measured".
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineChainageSpecified = true;
                }

                // Horizontal offset
                if (!double.IsNaN(roadReferenceLineResult.ActualHorizontalOffset))
                {
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineActualHzOffset = roadReferenceLineResult.ActualHorizontalOffset.ToDistanceInUnit(this.LinearUnit);
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineActualHzOffsetSpecified = true;
                }

                // Actual vertical offset
                if (!double.IsNaN(roadReferenceLineResult.ActualVerticalOffset))
                {
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineActualVertOffset = roadReferenceLineResult.ActualVerticalOffset.ToDistanceInUnit(this.LinearUnit);
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineActualVertOffsetSpecified = true;
                }

                // DTM height
#if OTHER_DOMAIN_VERSION // IRoadReferenceLinmiviLorResult.DTMHeight
                if (!double.IsNaN(roadReferenceLineResult.DTMHeight))
                {
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadReferenceLineActualDTMHeight = roadReferenceLineResult.DTMHeight.ToDistanceInUnit(this.LinearUnit);
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadReferenceLineActualDTMHeightSpecified = true;
                }
#endif

                // Defined vertical offset
                if (!double.IsNaN(roadReferenceLineResult.DefinedVerticalOffset))
                {
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineDefinedVertOffset = roadReferenceLineResult.DefinedVerticalOffset.ToDistanceInUnit(this.LinearUnit);
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.Road2ndLineDefinedVertOffsetSpecified = true;
                }
            }

            // Road 2nd layer result
            var roadReferenceDTMResult = roadSurveyResult as IRoadReferenceDTMSurveyResult;
            if (roadReferenceDTMResult != null)
            {
                if (!string.IsNullOrEmpty(roadReferenceDTMResult.Name))
                {
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadDTMFileName = roadReferenceDTMResult.Name;
                }

                if (!double.IsNaN(roadReferenceDTMResult.DTMHeight))
                {
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.ReferenceRoadDTMHeight = roadReferenceDTMResult.DTMHeight.ToDistanceInUnit(this.LinearUnit);
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.ReferenceRoadDTMHeightSpecified = true;
                }

                // The guard and the written value come from different properties. The height
                // difference is exported whenever the interpolated DTM height is a number.
#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.DTMHeightInterpolated
                if (!double.IsNaN(roadReferenceDTMResult.DTMHeightInterpolated))
                {
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RRDTMHeightDiff2ndLayer = roadReferenceDTMResult.DeltaHeightDTM.ToDistanceInUnit(this.LinearUnit);
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RRDTMHeightDiff2ndLayerSpecified = true;
                }
#endif

                // DTM slope
#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.DTMSlope
                if (!double.IsNaN(roadReferenceDTMResult.DTMSlope))
                {
                    // This is written as text, not as a typed member, and it has no Specified
                    // flag. Invariant culture keeps the decimal separator a dot whatever the
                    // thread culture is.
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadReferenceLineDTMSlope = Convert.ToString(roadReferenceDTMResult.DTMSlope.ToAngleInUnit(this.AngularUnit), CultureInfo.InvariantCulture);
                }
#endif

                // Height difference scale
#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.DeltaHorizontalDistance
                if (!double.IsNaN(roadReferenceDTMResult.DeltaHorizontalDistance) && roadReferenceDTMResult.DeltaHorizontalDistance != 0d)
                {
                    // The scale is the reciprocal of the horizontal distance difference, so 4
                    // becomes 0.25 before it is expressed as a slope. The zero check keeps the
                    // division from producing infinity, and NaN leaves the value unset.
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHorizontalHeightDifferenceScale = (1d / roadReferenceDTMResult.DeltaHorizontalDistance).ToSlopeIn(SlopeUnit.Radians);
                    hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHorizontalHeightDifferenceScaleSpecified = true;
                }
#endif
            }

            return hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
        }

        /// <summary>
        ///  Creates an hexagon application road runner road based on the provided road stakeout result.
        /// </summary>
        /// <param name="roadStakeoutResult">The road stakeout result.</param>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadStakeoutResult roadStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            // Both arguments are required. Each typed builder below receives the application, so a
            // missing one yields no record rather than a partial one.
            if (roadStakeoutResult == null || stakeoutApplication == null)
            {
                return null;
            }

            // Road crown result
            var crownStakeoutResult = roadStakeoutResult as IRoadCrownStakeoutResult;
            if (crownStakeoutResult != null)
            {
                return this.CreateHexagonApplicationRoadRunnerRoad(crownStakeoutResult, stakeoutApplication);
            }

            // Road layer result
            var layerStakeoutResult = roadStakeoutResult as IRoadLayerStakeoutResult;
            if (layerStakeoutResult != null)
            {
                return this.CreateHexagonApplicationRoadRunnerRoad(layerStakeoutResult, stakeoutApplication);
            }

            // Road slope result
            var slopeStakeoutResult = roadStakeoutResult as IRoadSlopeStakeoutResult;
            if (slopeStakeoutResult != null)
            {
                return this.CreateHexagonApplicationRoadRunnerRoad(slopeStakeoutResult, stakeoutApplication);
            }

            // Road stringline result
            var stringlineStakeoutResult = roadStakeoutResult as IRoadStringlineStakeoutResult;
            if (stringlineStakeoutResult != null)
            {
                return this.CreateHexagonApplicationRoadRunnerRoad(stringlineStakeoutResult, stakeoutApplication);
            }

            // Road cross slope result
            var xSlopeStakeoutResult = roadStakeoutResult as IRoadXSlopeStakeoutResult;
            if (xSlopeStakeoutResult != null)
            {
                return this.CreateHexagonApplicationRoadRunnerRoad(xSlopeStakeoutResult, stakeoutApplication);
            }

            return null;
        }

        /// <summary>
        /// Creates an hexagon application road runner road based on the provided road cross slope survey result.
        /// </summary>
        /// <param name="roadXSlopmiviLorResult">The road cross slope survey result.</param>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadXSlopmiviLorResult roadXSlopmiviLorResult, IStakeoutApplication stakeoutApplication)
        {
            // Create common road object
            var hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = this.CreateCommonHexagonApplicationRoadRunnerRoad(roadXSlopmiviLorResult, stakeoutApplication);

            if (hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad == null)
            {
                return null;
            }

            // This always replaces whatever stakeout method the common builder may have set,
            // leaving an empty string for cross-slope results.
            hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadStakeoutMethod = "";

            // Left stringline height difference
            if (!double.IsNaN(roadXSlopmiviLorResult.DeltaHeightLeftStringline))
            {
                // Setting the flag before or after the value makes no difference. Only the pair
                // together causes the element to be serialized.
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified = true;
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffLeftStringline = roadXSlopmiviLorResult.DeltaHeightLeftStringline.ToDistanceInUnit(this.LinearUnit);
            }

            // Right stringline height difference
            if (!double.IsNaN(roadXSlopmiviLorResult.DeltaHeightRightStringline))
            {
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified = true;
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffRightStringline = roadXSlopmiviLorResult.DeltaHeightRightStringline.ToDistanceInUnit(this.LinearUnit);
            }

            // Reference stringline height difference
            if (!double.IsNaN(roadXSlopmiviLorResult.DeltaHeightReferenceStringline))
            {
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffReferenceStringlineSpecified = true;
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffReferenceStringline = roadXSlopmiviLorResult.DeltaHeightReferenceStringline.ToDistanceInUnit(this.LinearUnit);
            }

            // Cross slope height difference
#if OTHER_DOMAIN_VERSION // IRoadXSlopmiviLorResult.DeltaHeightCrossSlope
            if (!double.IsNaN(roadXSlopmiviLorResult.DeltaHeightCrossSlope))
            {
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffCrossSlopeSpecified = true;
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadHeightDiffCrossSlope = roadXSlopmiviLorResult.DeltaHeightCrossSlope.ToDistanceInUnit(this.LinearUnit);
            }
#endif

            // Final slope height difference
#if OTHER_DOMAIN_VERSION // IRoadXSlopmiviLorResult.DeltaHeightSlopeSurface
            if (!double.IsNaN(roadXSlopmiviLorResult.DeltaHeightSlopeSurface))
            {
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadActualVerticalOffsetSpecified = true;
                // The slope-surface height difference is stored in the general actual vertical
                // offset field, not in a cross-slope specific one.
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadActualVerticalOffset = roadXSlopmiviLorResult.DeltaHeightSlopeSurface.ToDistanceInUnit(this.LinearUnit);
            }
#endif

            // Right stringline horizontal offset
#if OTHER_DOMAIN_VERSION // IRoadXSlopmiviLorResult.StringlineOffsetRight
            if (!double.IsNaN(roadXSlopmiviLorResult.StringlineOffsetRight))
            {
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified = true;
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadOffsetRightStringline = roadXSlopmiviLorResult.StringlineOffsetRight.ToDistanceInUnit(this.LinearUnit);
            }
#endif

            // Reference stringline horizontal offset
#if OTHER_DOMAIN_VERSION // IRoadXSlopmiviLorResult.StringlineOffsetLeft
            if (!double.IsNaN(roadXSlopmiviLorResult.StringlineOffsetLeft))
            {
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadOffsetReferenceStringlineSpecified = true;
                // The left stringline offset is exported as the reference stringline offset, as
                // the target field name shows.
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadOffsetReferenceStringline = roadXSlopmiviLorResult.StringlineOffsetLeft.ToDistanceInUnit(this.LinearUnit);
            }
#endif

            // Cross slope offset
#if OTHER_DOMAIN_VERSION // IRoadXSlopmiviLorResult.StringlinePosition
            if (!double.IsNaN(roadXSlopmiviLorResult.StringlinePosition))
            {
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadOffsetCrossSlopeSpecified = true;
                // The stringline position is exported as the cross-slope offset.
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadOffsetCrossSlope = roadXSlopmiviLorResult.StringlinePosition.ToDistanceInUnit(this.LinearUnit);
            }
#endif

            // Left stringline horizontal offset
            if (!double.IsNaN(roadXSlopmiviLorResult.PerpendicularOffset))
            {
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified = true;
                // The perpendicular offset is exported as the left stringline offset, so the
                // source and target names differ here as well.
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadOffsetLeftStringline = roadXSlopmiviLorResult.PerpendicularOffset.ToDistanceInUnit(this.LinearUnit);
            }

            // Final slope
            if (!double.IsNaN(roadXSlopmiviLorResult.SurfaceGradeRatio))
            {
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadSlopeRatioSpecified = true;
                // The grade ratio is inverted before conversion. For example, a ratio of 2 is
                // written as the slope 0.5. Only NaN is filtered here, not zero.
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadSlopeRatio = (1d / roadXSlopmiviLorResult.SurfaceGradeRatio).ToSlopeInUnit(SlopeUnit.Radians);
            }

            // Final slope width
#if OTHER_DOMAIN_VERSION // IRoadXSlopmiviLorResult.SurfaceGradeHorizontalOffset
            if (!double.IsNaN(roadXSlopmiviLorResult.SurfaceGradeHorizontalOffset))
            {
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadCrossSlopeWidthSpecified = true;
                // The horizontal offset of the surface grade becomes the cross-slope width,
                // converted to the job's linear unit like the other distances.
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadCrossSlopeWidth = roadXSlopmiviLorResult.SurfaceGradeHorizontalOffset.ToDistanceInUnit(this.LinearUnit);
            }
#endif

            // The name is copied unconditionally, unlike the NaN-guarded numeric fields, so a null
            // or empty name is passed through as is.
#if OTHER_DOMAIN_VERSION // IRoadXSlopmiviLorResult.StringlineName
            hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadReferenceStringlineName = roadXSlopmiviLorResult.StringlineName;
#endif

            // The current stakeout parameter supplies settings that are not carried on the result
            // itself. When it is of another parameter type, these two fields keep their defaults.
#if OTHER_DOMAIN_VERSION // IStakeoutApplication.CurrentStakeoutParameter
            var roadXSlopeStakeoutParameter = stakeoutApplication.CurrentStakeoutParameter as IStakeoutRoadXSlopeParameter;
#endif

#if OTHER_DOMAIN_VERSION // roadXSlopeStakeoutParameter guarded above
            if (roadXSlopeStakeoutParameter != null)
            {
#if OTHER_DOMAIN_VERSION // IStakeoutRoadXSlopeParameter.SlopeCalculatedFromSurface
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadSlopeCalculatedFromSurface = roadXSlopeStakeoutParameter.SlopeCalculatedFromSurface;
#endif
#if OTHER_DOMAIN_VERSION // IStakeoutRoadXSlopeParameter.SlopingObjectCode
                hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadSurfaceObjectCode = roadXSlopeStakeoutParameter.SlopingObjectCode;
#endif
            }
#endif

            return hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
        }
    }
}
