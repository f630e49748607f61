using System;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Responsible for the data conversions from HeXml file to Sprout dom format.
    /// </summary>
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Copies the stakeout-relevant values of one road record onto the result. Optional values
        /// are written only when their Specified flag is set, so values already on the result are
        /// kept otherwise.
        /// </summary>
        private void ProcessRoadStakeoutResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, IRoadStakeoutResult stakeoutRoadResult)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return;
            }

            // A null result is skipped silently, the same way as a null road record.
            if (stakeoutRoadResult != null)
            {
                if (applicationRoadRunnerRoad.RRAzimuthSpecified)
                {
                    stakeoutRoadResult.Azimuth = Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(applicationRoadRunnerRoad.RRAzimuth, AngularUnit);
                }

                if (applicationRoadRunnerRoad.RRHeightDiffCentreLineSpecified)
                {
                    stakeoutRoadResult.VerticalDistance = ToDistance(applicationRoadRunnerRoad.RRHeightDiffCentreLine, LinearUnit);
                }

                if (applicationRoadRunnerRoad.RRStake2DDiffSpecified)
                {
                    stakeoutRoadResult.HorizontalDistance = ToDistance(applicationRoadRunnerRoad.RRStake2DDiff, LinearUnit);
                }

                if (applicationRoadRunnerRoad.RRStake3DDiffSpecified)
                {
                    stakeoutRoadResult.SlopeDistance = ToDistance(applicationRoadRunnerRoad.RRStake3DDiff, LinearUnit);
                }

                // The reference system depends on whether an orthometric height was supplied: the
                // local ellipsoid with one, the local grid system without. The same flag is also
                // passed as the last argument, so that choice and the position's height handling
                // stay in step.
#if OTHER_DOMAIN_VERSION // LocalGridSystem missing
                stakeoutRoadResult.DesignPosition = CreatePosition(new CoordinateReferenceSystem((applicationRoadRunnerRoad.RRDesignPointOrthoHeightSpecified ? CoordinateReferenceSystem.LocalEllipsoid : LocalGridSystem)), applicationRoadRunnerRoad.RRDesignPointEasting, applicationRoadRunnerRoad.RRDesignPointNorthing, applicationRoadRunnerRoad.RRDesignPointElevation, applicationRoadRunnerRoad.RRDesignPointCode, applicationRoadRunnerRoad.RRDesignPointOrthoHeight, applicationRoadRunnerRoad.RRDesignPointOrthoHeightSpecified, applicationRoadRunnerRoad.RRStakeoutFeature, applicationRoadRunnerRoad.RRDesignPointOrthoHeightSpecified);
#endif
            }
        }

        /// <summary>
        /// Fills a road survey result from one road record. Optional groups such as the
        /// terrain-model and second-line comparisons are attached only when the record carries data
        /// for them.
        /// </summary>
        private void ProcessRoadSurveyResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, IRoadSurveyResult roadSurveyResult, ITechnicalPoint technicalPoint)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return;
            }

            if (roadSurveyResult == null)
            {
                return;
            }

            // The technical point is set before any record value is read, so it is present even
            // when the record holds nothing else.
            roadSurveyResult.TechnicalPoint = technicalPoint;

            // A blank or whitespace side string leaves ActualSide unchanged instead of going
            // through the kind conversion.
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.ActualSide
            if (!string.IsNullOrWhiteSpace(applicationRoadRunnerRoad.RRheightdiffcentrelinepositionside))
                roadSurveyResult.ActualSide = ToOffSetDirectionKind(applicationRoadRunnerRoad.RRheightdiffcentrelinepositionside);
#endif

            // The centre-line offset arrives as text and is parsed with the coordinate culture
            // format. If the text does not parse, ActualOffset keeps its previous value.
#if OTHER_DOMAIN_VERSION // CoordinateDigitsCount missing
            if (double.TryParse(applicationRoadRunnerRoad.RROffsetCentreLine, NumberStyles.Any, CoordinateDigitsCount.CultureFormat, out double actualOffset))
            {
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.ActualOffset
                roadSurveyResult.ActualOffset = ToDistance(actualOffset, LinearUnit);
#endif
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.Azimuth
            if (applicationRoadRunnerRoad.RRCentreLineTangentSpecified)
                roadSurveyResult.Azimuth = HeXml19FileImport.ToAngle(applicationRoadRunnerRoad.RRCentreLineTangent, AngularUnit);
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.DeltaHeight
            if (applicationRoadRunnerRoad.RRHeightDiffCentreLineSpecified)
                roadSurveyResult.DeltaHeight = HeXml19FileImport.ToDistance(applicationRoadRunnerRoad.RRHeightDiffCentreLine, LinearUnit);
#endif

            // Unlike the stakeout position, this one always uses the local grid system. It passes
            // NaN as the feature and false as the last flag, whatever the orthometric-height flag
            // says.
#if OTHER_DOMAIN_VERSION // LocalGridSystem missing
            roadSurveyResult.CurrentDesignPosition = CreatePosition(
                new CoordinateReferenceSystem(LocalGridSystem),
                applicationRoadRunnerRoad.RRDesignPointEasting,
                applicationRoadRunnerRoad.RRDesignPointNorthing,
                applicationRoadRunnerRoad.RRDesignPointElevation,
                applicationRoadRunnerRoad.RRDesignPointCode,
                applicationRoadRunnerRoad.RRDesignPointOrthoHeight,
                applicationRoadRunnerRoad.RRDesignPointOrthoHeightSpecified,
                double.NaN,
                false);
#endif

            if (applicationRoadRunnerRoad.RRTangentBeginDeltaSpecified)
                roadSurveyResult.DeltaChainageToHorizontalTangentPoint = ToDistance(applicationRoadRunnerRoad.RRTangentBeginDelta, LinearUnit);
            // These two values, and the lengths, cant, widening and design height below, are
            // written without any Specified check. An absent element therefore still overwrites
            // the target with the converted deserialized value.
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.HorizontalDistanceToEndOfVerticalAlignment
            roadSurveyResult.HorizontalDistanceToEndOfVerticalAlignment = ToDistance(applicationRoadRunnerRoad.RoadHorizontalOffsetFromStart, LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.HorizontalDistanceToEndOfHorizontalAlignment
            roadSurveyResult.HorizontalDistanceToEndOfHorizontalAlignment = ToDistance(applicationRoadRunnerRoad.RoadChainage, LinearUnit);
#endif

            if (applicationRoadRunnerRoad.RoadActualHeightSpecified)
                roadSurveyResult.HeightAtEndOfVerticalAlignment = ToDistance(applicationRoadRunnerRoad.RoadActualHeight, LinearUnit);
            if (applicationRoadRunnerRoad.RRCenterLineRadiusSpecified)
                roadSurveyResult.CenterlineRadius = ToDistance(applicationRoadRunnerRoad.RRCenterLineRadius, LinearUnit);

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.CurveLength
            roadSurveyResult.CurveLength = ToDistance(applicationRoadRunnerRoad.RRCurveLength, LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.TransitionLength
            roadSurveyResult.TransitionLength = ToDistance(applicationRoadRunnerRoad.RRTransitionLength, LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.CantDesign
            roadSurveyResult.CantDesign = ToDistance(applicationRoadRunnerRoad.RRCantDesign, LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.Cant
            roadSurveyResult.Cant = ToDistance(applicationRoadRunnerRoad.RRCant, LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.Widening
            roadSurveyResult.Widening = ToDistance(applicationRoadRunnerRoad.RRWidening, LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.DeltaHeightDesign
            roadSurveyResult.DeltaHeightDesign = ToDistance(applicationRoadRunnerRoad.RRDeltaHeightDesign, LinearUnit);
#endif

            // Stores the reciprocal of the ToSlopeAngle result so the slope reads as a run per
            // unit of rise. For example, a value of 0.25 is stored as 4.
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.Slope
            if (applicationRoadRunnerRoad.RRSlopeSpecified &&
                applicationRoadRunnerRoad.RRSlope != 0)
                roadSurveyResult.Slope = 1 / HeXml19FileImport.ToAngle(applicationRoadRunnerRoad.RRSlope, AngularUnit).ToSlopeAngle(SlopeUnit.None);
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.Segment
            roadSurveyResult.Segment = ToSegmentKind(applicationRoadRunnerRoad.Roadsegment);
#endif

            // The terrain-model comparison object is created only when one of these flags is set.
            // Otherwise ReferenceDTM is left as it was.
            if (applicationRoadRunnerRoad.RRDTMHeightSpecified ||
                applicationRoadRunnerRoad.RRDTMHeight2ndLayerSpecified ||
                applicationRoadRunnerRoad.RRDeltaHeightDTMSpecified ||
                applicationRoadRunnerRoad.RRPointSlopeSipeSpecified)
            {
                var referenceDtmSurveyResult = new RoadReferenceDTMSurveyResult();

                if (applicationRoadRunnerRoad.RRDTMHeightSpecified)
                {
                    referenceDtmSurveyResult.DTMHeight = ToDistance(applicationRoadRunnerRoad.RRDTMHeight, LinearUnit);
                }

                if (applicationRoadRunnerRoad.RRDeltaHeightDTMSpecified)
                {
                    referenceDtmSurveyResult.DeltaHeightDTM = ToDistance(applicationRoadRunnerRoad.RRDeltaHeightDTM, LinearUnit);
                }

                // A zero slope is excluded because its reciprocal cannot be formed. In that case
                // Slope is simply not set.
                if (applicationRoadRunnerRoad.RRPointSlopeSipeSpecified &&
                    applicationRoadRunnerRoad.RRPointSlopeSipe != 0)
                {
#if OTHER_DOMAIN_VERSION // RoadReferenceDTMSurveyResult.Slope
                    referenceDtmSurveyResult.Slope = 1 / applicationRoadRunnerRoad.RRPointSlopeSipe.ToSlopeAngle(SlopeUnit.None);
#endif
                }

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.ReferenceDTM
                roadSurveyResult.ReferenceDTM = referenceDtmSurveyResult;
#endif
            }

            // A second reference line is attached when it has a non-blank name or any of its
            // numeric values. Its fields are then filled one by one, so unspecified ones keep
            // their defaults.
            if (!string.IsNullOrWhiteSpace(applicationRoadRunnerRoad.Road2ndLine) ||
                applicationRoadRunnerRoad.Road2ndLineChainageSpecified ||
                applicationRoadRunnerRoad.Road2ndLineActualHzOffsetSpecified ||
                applicationRoadRunnerRoad.Road2ndLineActualVertOffsetSpecified ||
                applicationRoadRunnerRoad.Road2ndLineDefinedHzOffsetSpecified)
            {
                var referencmiviLorResult = new RoadReferenceLinmiviLorResult();

                if (!string.IsNullOrWhiteSpace(applicationRoadRunnerRoad.Road2ndLine))
                {
                    referencmiviLorResult.Name = applicationRoadRunnerRoad.Road2ndLine;
                }

                if (applicationRoadRunnerRoad.Road2ndLineChainageSpecified)
                {
                    referencmiviLorResult.Chainage = ToDistance(applicationRoadRunnerRoad.Road2ndLineChainage, LinearUnit);
                }

                if (applicationRoadRunnerRoad.Road2ndLineActualHzOffsetSpecified)
                {
#if OTHER_DOMAIN_VERSION // RoadReferenceLinmiviLorResult.ActualHzOffset
                    referencmiviLorResult.ActualHzOffset = ToDistance(applicationRoadRunnerRoad.Road2ndLineActualHzOffset, LinearUnit);
#endif
                }

                if (applicationRoadRunnerRoad.Road2ndLineActualVertOffsetSpecified)
                {
                    referencmiviLorResult.ActualVerticalOffset = ToDistance(applicationRoadRunnerRoad.Road2ndLineActualVertOffset, LinearUnit);
                }

                if (applicationRoadRunnerRoad.Road2ndLineDefinedHzOffsetSpecified)
                {
#if OTHER_DOMAIN_VERSION // RoadReferenceLinmiviLorResult.DefinedHzOffset
                    referencmiviLorResult.DefinedHzOffset = ToDistance(applicationRoadRunnerRoad.Road2ndLineDefinedHzOffset, LinearUnit);
#endif
                }

                roadSurveyResult.ExtraLine = referencmiviLorResult;
            }

            if (applicationRoadRunnerRoad.RoadDefinedAngleToAlignmentSpecified)
            {
                // The defined and actual angles to the alignment are converted separately. Either
                // can be present without the other.
                roadSurveyResult.DefinedOffsetAngletoAlignment = applicationRoadRunnerRoad.RoadDefinedAngleToAlignment.ToAngle(AngularUnit);
            }

            if (applicationRoadRunnerRoad.RoadActualAngletoAlignmentSpecified)
            {
                roadSurveyResult.ActualOffsetAngletoAlignment = applicationRoadRunnerRoad.RoadActualAngletoAlignment.ToAngle(AngularUnit);
            }

            if (applicationRoadRunnerRoad.RoadSquareSlopeDistSpecified)
            {
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.SquareSlopeDistance
                roadSurveyResult.SquareSlopeDistance = ToDistance(applicationRoadRunnerRoad.RoadSquareSlopeDist, LinearUnit);
#endif
            }
        }
    }
}
