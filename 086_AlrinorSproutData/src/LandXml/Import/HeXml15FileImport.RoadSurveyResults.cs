using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using System.Globalization;
using System.Linq;
using CoordinateType = Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateType;
using HexagonLandXMLApplicationResults = Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResults;
using HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
using Position = Alrinor.Sprout.Dom.Position;
using RefLineCommon = Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Copies the road stakeout results of one point into roadSurveyResult and converts every
        /// distance and angle into the job's units. A field is written only when the file marks it
        /// as specified or the text parses, so fields that are absent keep the values the target
        /// already holds.
        /// </summary>
        private void ProcessRoadSurveyResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad,
            IRoadSurveyResult roadSurveyResult,
            ITechnicalPoint technicalPoint)
        {
            // technicalPoint may be null. It is assigned as given.
            if (roadSurveyResult == null || applicationRoadRunnerRoad == null)
                return;

            #region DTM Reference Line

            // The DTM record is created only when at least one of its fields is present. Otherwise
            // DTMReferenceLine is left untouched rather than set to an empty object.
            RoadReferenceDTMSurveyResult roadReferenceDTMSurveyResult = null;
            // RRDTMSlope is not part of this test. A slope on its own, with no other DTM field,
            // creates no record and is dropped.
            if (!string.IsNullOrEmpty(applicationRoadRunnerRoad.RRDTMSurveyDesignName)
                || applicationRoadRunnerRoad.RRDTMHeightDiffSpecified
                || applicationRoadRunnerRoad.RRDTMHeightDiff2ndLayerSpecified
                || !string.IsNullOrEmpty(applicationRoadRunnerRoad.RRDTMFlowDir2ndLayer)
                || applicationRoadRunnerRoad.RRDTMFlowRatio2ndLayerSpecified)
            {
                roadReferenceDTMSurveyResult = new RoadReferenceDTMSurveyResult();
#if OTHER_DOMAIN_VERSION // RoadReferenceDTMSurveyResult.DesignName
                if (!string.IsNullOrEmpty(applicationRoadRunnerRoad.RRDTMSurveyDesignName))
                    roadReferenceDTMSurveyResult.DesignName = applicationRoadRunnerRoad.RRDTMSurveyDesignName;
#endif
#if OTHER_DOMAIN_VERSION // RoadReferenceDTMSurveyResult.DeltaHeight
                if (applicationRoadRunnerRoad.RRDTMHeightDiffSpecified)
                    roadReferenceDTMSurveyResult.DeltaHeight = applicationRoadRunnerRoad.RRDTMHeightDiff.ToDistance(LinearUnit);
#endif
                if (applicationRoadRunnerRoad.RRDTMHeightDiff2ndLayerSpecified)
                    roadReferenceDTMSurveyResult.DeltaHeightDTM = applicationRoadRunnerRoad.RRDTMHeightDiff2ndLayer.ToDistance(LinearUnit);
                // The second-layer flow direction arrives as text. It is parsed with the invariant
                // culture so that a decimal point reads the same on every machine. A null, empty
                // or unparsable value leaves FlowDirection unset, but the record can still exist
                // because of the other fields.
                if (double.TryParse(applicationRoadRunnerRoad.RRDTMFlowDir2ndLayer, NumberStyles.Any, CultureInfo.InvariantCulture, out var angle))
                    roadReferenceDTMSurveyResult.FlowDirection = angle.ToAngle(AngularUnit);
                // NaN is filtered out here even when the field is marked specified. Without this
                // filter a NaN slope would be inverted and stored.
#if OTHER_DOMAIN_VERSION // RoadReferenceDTMSurveyResult.Slope
                if (applicationRoadRunnerRoad.RRDTMSlopeSpecified && !double.IsNaN(applicationRoadRunnerRoad.RRDTMSlope))
                    roadReferenceDTMSurveyResult.Slope = 1 / applicationRoadRunnerRoad.RRDTMSlope.ToSlope(SlopeUnit.OneInN);
#endif
            }

            #endregion DTM Reference Line

            roadSurveyResult.TechnicalPoint = technicalPoint;
            // The file gives cross slope as an angle. It is turned into a 1:N ratio and then
            // inverted, so the stored value is the reciprocal of N. A zero angle gives a division
            // by a zero ratio.
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.CrossSlope
            if (applicationRoadRunnerRoad.RRCrossSlopeSpecified)
                roadSurveyResult.CrossSlope = 1 / applicationRoadRunnerRoad.RRCrossSlope.ToAngle(AngularUnit).ToSlope(SlopeUnit.OneInN);
#endif
            if (applicationRoadRunnerRoad.RRVerticalAlignmentOffsetSpecified)
                roadSurveyResult.VerticalAlignmentOffset = applicationRoadRunnerRoad.RRVerticalAlignmentOffset.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RoadLengthVerticalAlignmentSpecified)
                roadSurveyResult.LengthOnVerticalAlignment = applicationRoadRunnerRoad.RoadLengthVerticalAlignment.ToDistance(LinearUnit);
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.DTMReferenceLine
            if (roadReferenceDTMSurveyResult != null)
                roadSurveyResult.DTMReferenceLine = roadReferenceDTMSurveyResult;
#endif
            // The additional reference line follows the same rule as the DTM record: it is built
            // only if one of its six fields is present, and a partial record keeps defaults for
            // the rest.
            if (!string.IsNullOrEmpty(applicationRoadRunnerRoad.Road2ndLineName)
                || applicationRoadRunnerRoad.Road2ndLineChainageSpecified
                || applicationRoadRunnerRoad.Road2ndLineActualVertOffsetSpecified
                || applicationRoadRunnerRoad.Road2ndLineActualHorzOffsetSpecified
                || applicationRoadRunnerRoad.Road2ndLineDefinedVertOffsetSpecified
                || applicationRoadRunnerRoad.Road2ndLineDefinedHorzOffsetSpecified)
            {
                var roadReferenceLinmiviLorResult = new RoadReferenceLinmiviLorResult();
                if (!string.IsNullOrEmpty(applicationRoadRunnerRoad.Road2ndLineName))
                    roadReferenceLinmiviLorResult.Name = applicationRoadRunnerRoad.Road2ndLineName;
                if (applicationRoadRunnerRoad.Road2ndLineChainageSpecified)
                    roadReferenceLinmiviLorResult.Chainage = applicationRoadRunnerRoad.Road2ndLineChainage.ToDistance(LinearUnit);
                if (applicationRoadRunnerRoad.Road2ndLineActualHorzOffsetSpecified)
                    roadReferenceLinmiviLorResult.ActualHorizontalOffset = applicationRoadRunnerRoad.Road2ndLineActualHorzOffset.ToDistance(LinearUnit);
                if (applicationRoadRunnerRoad.Road2ndLineActualVertOffsetSpecified)
                    roadReferenceLinmiviLorResult.ActualVerticalOffset = applicationRoadRunnerRoad.Road2ndLineActualVertOffset.ToDistance(LinearUnit);
                if (applicationRoadRunnerRoad.Road2ndLineDefinedHorzOffsetSpecified)
                    roadReferenceLinmiviLorResult.DefinedHorizontalOffset = applicationRoadRunnerRoad.Road2ndLineDefinedHorzOffset.ToDistance(LinearUnit);
                if (applicationRoadRunnerRoad.Road2ndLineDefinedVertOffsetSpecified)
                    roadReferenceLinmiviLorResult.DefinedVerticalOffset = applicationRoadRunnerRoad.Road2ndLineDefinedVertOffset.ToDistance(LinearUnit);
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.AdditionalReferenceLine
                roadSurveyResult.AdditionalReferenceLine = roadReferenceLinmiviLorResult;
#endif
            }
            if (applicationRoadRunnerRoad.RRChainageIncrementSpecified)
                roadSurveyResult.ChainageIncrement = applicationRoadRunnerRoad.RRChainageIncrement.ToDistance(LinearUnit);
            // The centreline type is set unconditionally from RoadType, unlike the optional fields
            // around it.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadType
            roadSurveyResult.CenterlineType = applicationRoadRunnerRoad.RoadType.ToCenterlineType();
#endif
#if OTHER_DOMAIN_VERSION // string.ToDistance
            if (applicationRoadRunnerRoad.RRCentreLineOffsetSpecified)
                roadSurveyResult.CenterlineOffset = applicationRoadRunnerRoad.RRCentreLineOffset.ToDistance(LinearUnit);
#endif
            // The design coordinates are always placed in the local reference system. Each axis is
            // taken only if its Specified flag is set, and the trailing NaN/false pair supplies no
            // further value.
#if OTHER_DOMAIN_VERSION // CoordinateReferenceSystem.Local, IRoadSurveyResult.DesignPosition
            roadSurveyResult.DesignPosition = CreatePosition(
                new Dom.CoordinateReferenceSystem(Dom.CoordinateReferenceSystem.Local),
                applicationRoadRunnerRoad.RoadDesignEasting,
                applicationRoadRunnerRoad.RoadDesignNorthing,
                applicationRoadRunnerRoad.RoadDesignHeight,
                applicationRoadRunnerRoad.RoadDesignEastingSpecified,
                applicationRoadRunnerRoad.RoadDesignNorthingSpecified,
                applicationRoadRunnerRoad.RoadDesignHeightSpecified,
                double.NaN,
                false);
#endif
            if (applicationRoadRunnerRoad.RRCentreLineHeightSpecified)
                roadSurveyResult.CenterlineHeight = applicationRoadRunnerRoad.RRCentreLineHeight.ToDistance(LinearUnit);
            // RRDeltaHeight is text in the file, not a number with a Specified flag. It is parsed
            // with the invariant culture, and text that fails to parse leaves DeltaHeight
            // unchanged.
#if OTHER_DOMAIN_VERSION // CS1503, IRoadSurveyResult.DeltaHeight
            if (double.TryParse(applicationRoadRunnerRoad.RRDeltaHeight, NumberStyles.Any, CultureInfo.InvariantCulture, out var ddd))
                roadSurveyResult.DeltaHeight = ddd.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.CenterlineDeltaHeight
            if (applicationRoadRunnerRoad.RRHeightDiffCentreLineSpecified)
                roadSurveyResult.CenterlineDeltaHeight = applicationRoadRunnerRoad.RRHeightDiffCentreLine.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.DistanceTangentPoint
            if (applicationRoadRunnerRoad.RRNearestTangentPointSpecified)
                roadSurveyResult.DistanceTangentPoint = applicationRoadRunnerRoad.RRNearestTangentPoint.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.DistanceVerticalTangentPoint
            if (applicationRoadRunnerRoad.RRNearestVerticalTangentPointSpecified)
                roadSurveyResult.DistanceVerticalTangentPoint = applicationRoadRunnerRoad.RRNearestVerticalTangentPoint.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.DeltaHeightStakePoint
            if (applicationRoadRunnerRoad.RRStakeCheckHeightDiffSpecified)
                roadSurveyResult.DeltaHeightStakePoint = applicationRoadRunnerRoad.RRStakeCheckHeightDiff.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.PositionOffsetStakePoint
            if (applicationRoadRunnerRoad.RRStakeCheckOffsetSpecified)
                roadSurveyResult.PositionOffsetStakePoint = applicationRoadRunnerRoad.RRStakeCheckOffset.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.BearingStakePoint
            if (applicationRoadRunnerRoad.RRStakeCheckBearingSpecified)
                roadSurveyResult.BearingStakePoint = applicationRoadRunnerRoad.RRStakeCheckBearing.ToAngle(AngularUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.CenterlineBearing
            if (applicationRoadRunnerRoad.RRCentreLineBearingSpecified)
                roadSurveyResult.CenterlineBearing = applicationRoadRunnerRoad.RRCentreLineBearing.ToAngle(AngularUnit);
#endif
            if (applicationRoadRunnerRoad.RoadActualHeightSpecified)
                roadSurveyResult.HeightAtEndOfVerticalAlignment = applicationRoadRunnerRoad.RoadActualHeight.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RRRoadRadiusSpecified)
                roadSurveyResult.CenterlineRadius = applicationRoadRunnerRoad.RRRoadRadius.ToDistance(LinearUnit);
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.TrueNorth
            if (applicationRoadRunnerRoad.RRTrueNorthSpecified)
                roadSurveyResult.TrueNorth = applicationRoadRunnerRoad.RRTrueNorth.ToAngle(AngularUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.PositionChainage
            if (applicationRoadRunnerRoad.RRStakeDefinedChainageSpecified)
                roadSurveyResult.PositionChainage = applicationRoadRunnerRoad.RRStakeDefinedChainage.ToDistance(LinearUnit);
#endif
            if (applicationRoadRunnerRoad.RRPerpendDistSlopeSpecified)
                roadSurveyResult.PerpendicularSlopeDistance = applicationRoadRunnerRoad.RRPerpendDistSlope.ToDistance(LinearUnit);
            // Null or empty text leaves SuccessiveApprox untouched instead of being converted.
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.SuccessiveApprox, string.ToSuccessiveApprox
            if (!string.IsNullOrEmpty(applicationRoadRunnerRoad.SuccessiveApprox))
                roadSurveyResult.SuccessiveApprox = applicationRoadRunnerRoad.SuccessiveApprox.ToSuccessiveApprox();
#endif
        }

        /// <summary>
        /// Fills the reference-line offset, delta height and chainage from the common block.
        /// DeltaHeight is converted with HeightUnit, while offset and chainage use LinearUnit.
        /// refLineCommon is dereferenced without a null check, so callers must pass a non-null
        /// block.
        /// </summary>
        private void ProcessStakeoutParameter(RefLineCommon refLineCommon, IStakeoutPointParameter stakeoutParameter)
        {
            if (refLineCommon.RefLineOffsetSpecified)
                stakeoutParameter.Offset = refLineCommon.RefLineOffset.ToDistance(LinearUnit);
#if OTHER_DOMAIN_VERSION // IStakeoutPointParameter.DeltaHeight
            if (refLineCommon.DeltaHeightSpecified)
                stakeoutParameter.DeltaHeight = refLineCommon.DeltaHeight.ToDistance(HeightUnit);
#endif
            if (refLineCommon.ChainageSpecified)
                stakeoutParameter.Chainage = refLineCommon.Chainage.ToDistance(LinearUnit);
        }

        /// <summary>
        /// Sets the road-specific stakeout settings. Either argument being null makes this a no-op.
        /// </summary>
        private void ProcessStakeoutParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, IStakeoutRoadParameter stakeoutRoadParameter)
        {
            if (applicationRoadRunnerRoad == null || stakeoutRoadParameter == null)
                return;

            // Both values are written even when the file leaves them out. A missing layer name
            // overwrites any existing name with null.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad.RoadStakeoutType, IStakeoutRoadParameter.StakeoutPointType
            stakeoutRoadParameter.StakeoutPointType = applicationRoadRunnerRoad.RoadStakeoutType.ToStakeoutPointType();
#endif
#if OTHER_DOMAIN_VERSION // IStakeoutRoadParameter.LayerName
            stakeoutRoadParameter.LayerName = applicationRoadRunnerRoad.RoadLayerName;
#endif
        }

        /// <summary>
        /// Maps the file's automatic target recognition mode onto the domain enum. Any value
        /// outside the listed cases falls through to Unknown instead of throwing.
        /// </summary>
        private static Dom.Tps.ATRMode ToAtrMode(ATRMode hexagonAtrMode)
        {
            switch (hexagonAtrMode)
            {
                case ATRMode.ATRon:
                    return Dom.Tps.ATRMode.ATRon;
                case ATRMode.ATRoff:
                    return Dom.Tps.ATRMode.ATRoff;
                case ATRMode.ATRlock:
                    return Dom.Tps.ATRMode.ATRlock;
                case ATRMode.unknown:
                    return Dom.Tps.ATRMode.Unknown;
            }
            // Reached only for enum values that have no case above.
            return Dom.Tps.ATRMode.Unknown;
        }

        /// <summary>
        /// Maps the file's distance measurement type onto the domain enum. "none" and "unknown"
        /// stay distinct, and any other value becomes Unknown.
        /// </summary>
        private static Dom.Tps.EDMKind ToEdmKind(EDMType hexagonEdmKind)
        {
            switch (hexagonEdmKind)
            {
                case EDMType.reflector:
                    return Dom.Tps.EDMKind.Reflector;
                case EDMType.reflectorless:
                    return Dom.Tps.EDMKind.Reflectorless;
                case EDMType.longRange:
                    return Dom.Tps.EDMKind.LongRange;
                case EDMType.unknown:
                    return Dom.Tps.EDMKind.Unknown;
                case EDMType.none:
                    return Dom.Tps.EDMKind.None;
            }
            return Dom.Tps.EDMKind.Unknown;
        }
    }
}
