using System;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        /// <summary>
        /// 处理公路放样结果信息
        /// </summary>
        /// <param name="applicationRoadRunnerRoad"></param>
        /// <param name="roadSurveyResult"></param>
        /// <param name="technicalPoint"></param>
        private void ProcessRoadSurveyResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, IRoadSurveyResult roadSurveyResult, ITechnicalPoint technicalPoint)
        {
            // These two stay null unless their blocks below find data, so only sections that have
            // data are attached.
            RoadReferenceDTMSurveyResult roadReferenceDTMSurveyResult = null;
            RoadReferenceLinmiviLorResult roadReferenceLinmiviLorResult = null;

            // A missing source element or target result ends the import with nothing changed. The
            // technical point is attached only after both checks pass.
            if (applicationRoadRunnerRoad == null)
                return;

            if (roadSurveyResult == null)
                return;

            ((IPointSurveyResult)roadSurveyResult).TechnicalPoint = technicalPoint;

            if (applicationRoadRunnerRoad.RRCentreLineSlopeSpecified)
            {
                // The file stores the centreline slope as an angle; it is converted to a ratio and
                // inverted. For example, a ratio of 0.02 becomes a grade of 50.
                roadSurveyResult.CenterlineGrade = 1d / Alrinor.Sprout.Math.Units.UnitExtensions.ToSlope(Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(applicationRoadRunnerRoad.RRCentreLineSlope, AngularUnit), SlopeUnit.Ratio);
            }

            if (applicationRoadRunnerRoad.RRCentreLineHeightSpecified)
            {
                roadSurveyResult.CenterlineHeight = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RRCentreLineHeight, LinearUnit);
            }

            double centerlineOffset = 0;
            // The offset arrives as text, so it is parsed with the invariant culture, which always
            // reads a dot as the decimal separator. If parsing fails, CenterlineOffset keeps its
            // previous value.
            if (Double.TryParse(applicationRoadRunnerRoad.RRCentreLineOffset,
                 System.Globalization.NumberStyles.Any,
                 CultureInfo.InvariantCulture,
                out centerlineOffset))
            {
                roadSurveyResult.CenterlineOffset = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(centerlineOffset, LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRCentreLineRadiusSpecified)
            {
                roadSurveyResult.CenterlineRadius = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RRCentreLineRadius, LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRCentreLineTangentSpecified)
            {
                roadSurveyResult.CenterlineTangent = Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(applicationRoadRunnerRoad.RRCentreLineTangent, AngularUnit);
            }

            // The stakeout mode is always assigned, whether or not the file gives one.
#if OTHER_DOMAIN_VERSION
            roadSurveyResult.StakeoutMode = ToStakeoutMode(applicationRoadRunnerRoad.RoadStakeoutMode);
#endif

            if (applicationRoadRunnerRoad.RRInsideDistSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.InsideOffset = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RRInsideDist, LinearUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RRInsideHeightSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.InsideHeight = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RRInsideHeight, LinearUnit);
#endif
            }

            // The measured position is always set, even when the file gives no position values,
            // and it is always in the local grid system. The standard deviations are passed in
            // east, north, elevation order, while the coordinates are passed north, east,
            // elevation.
#if OTHER_DOMAIN_VERSION
            roadSurveyResult.ResultPosition = CreatePosition(
                     new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid),
                    applicationRoadRunnerRoad.RoadNorth,
                    applicationRoadRunnerRoad.RoadEast,
                    applicationRoadRunnerRoad.RoadElevation,
                  applicationRoadRunnerRoad.RoadStandardDeviationEast,
                  applicationRoadRunnerRoad.RoadStandardDeviationNorth,
                  applicationRoadRunnerRoad.RoadStandardDeviationElevation,
                  double.NaN,
                    false);
#endif

            if (applicationRoadRunnerRoad.RROutsideDistSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.OutsideOffset = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RROutsideDist, LinearUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RROutsideHeightSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.OutsideHeight = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RROutsideHeight, LinearUnit);
#endif
            }

            if (applicationRoadRunnerRoad.Road2ndLineChainageSpecified)
            {
                roadSurveyResult.LengthOnVerticalAlignment = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.Road2ndLineChainage, LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadDeltaChainageSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.DeltaChainage = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadDeltaChainage, LinearUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RoadDeltaOffsetSpecified)
            {
                roadSurveyResult.DeltaOffset = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadDeltaOffset, LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadDeltaHeightSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.DeltaHeight = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadDeltaHeight, LinearUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RRNearestVerticalTangentPointSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.DistanceToVerticalTangentPoint = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RRNearestVerticalTangentPoint, LinearUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RoadActualOffsetSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.ActualOffset = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadActualOffset, LinearUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RoadActualChainageSpecified)
            {
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.ActualChainage = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadActualChainage, LinearUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RoadVerticalOffsetSpecified)
            {
                roadSurveyResult.VerticalOffsetReferenceFeature = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadVerticalOffset, LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadActualAngletoAlignmentSpecified)
            {
                roadSurveyResult.ActualOffsetAngletoAlignment = Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(applicationRoadRunnerRoad.RoadActualAngletoAlignment, AngularUnit);
            }

            if (applicationRoadRunnerRoad.RoadCrossSlopeSpecified)
            {
                // The cross slope uses ToRawAngle, not ToAngle, which is used for the centreline
                // tangent and the angle to the alignment.
#if OTHER_DOMAIN_VERSION
                roadSurveyResult.CrossSlope = Alrinor.Sprout.Math.Units.UnitExtensions.ToRawAngle(applicationRoadRunnerRoad.RoadCrossSlope, AngularUnit);
#endif
            }

            // The offset direction is converted only when the text is non-empty, so an empty
            // attribute leaves the existing direction unchanged.
            if (!string.IsNullOrEmpty(applicationRoadRunnerRoad.RoadOffsetDirection))
            {
                roadSurveyResult.OffsetDirection = ToOffSetDirectionKind(applicationRoadRunnerRoad.RoadOffsetDirection);
            }

            // The reference surface result is created only when at least one of its fields is
            // present in the file. When none are present, RoadReferenceDTM is never assigned and
            // keeps whatever value it had.
            if (!System.String.IsNullOrEmpty(applicationRoadRunnerRoad.RRDTMName2ndLayer)
                || applicationRoadRunnerRoad.RRDTMHeight2ndLayerSpecified
                || applicationRoadRunnerRoad.RRDTMDeltaHeight2ndLayerSpecified
                || !System.String.IsNullOrEmpty(applicationRoadRunnerRoad.RRDTMFlowDir2ndLayer)
                || applicationRoadRunnerRoad.RRDTMFlowRatio2ndLayerSpecified)
            {
                roadReferenceDTMSurveyResult = new RoadReferenceDTMSurveyResult();

                if (!System.String.IsNullOrEmpty(applicationRoadRunnerRoad.RRDTMName2ndLayer))
                {
                    roadReferenceDTMSurveyResult.Name = applicationRoadRunnerRoad.RRDTMName2ndLayer;
                }

                if (applicationRoadRunnerRoad.RRDTMHeight2ndLayerSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    roadReferenceDTMSurveyResult.HeightDTM = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RRDTMHeight2ndLayer, LinearUnit);
#endif
                }

                if (applicationRoadRunnerRoad.RRDTMDeltaHeight2ndLayerSpecified)
                {
                    roadReferenceDTMSurveyResult.DeltaHeightDTM = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RRDTMDeltaHeight2ndLayer, LinearUnit);
                }

                double flowDirection = 0;
                // The flow direction is parsed with the current culture, unlike the centreline
                // offset, so how separators are read depends on the machine's regional settings.
                // Text that does not parse leaves FlowDirection unset.
                if (Double.TryParse(applicationRoadRunnerRoad.RRDTMFlowDir2ndLayer,
                     System.Globalization.NumberStyles.Any,
                     CultureInfo.CurrentCulture,
                    out flowDirection))
                {
                    roadReferenceDTMSurveyResult.FlowDirection = Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(flowDirection, AngularUnit);
                }

                // A flow ratio at or near zero is skipped, so the inversion below never divides by
                // zero.
                if (applicationRoadRunnerRoad.RRDTMFlowRatio2ndLayerSpecified && !MathPrecision.AlmostZero(applicationRoadRunnerRoad.RRDTMFlowRatio2ndLayer))
                {
                    // The flow ratio is inverted the same way as the centreline slope, but it is
                    // passed straight to ToSlope without first going through ToAngle.
                    roadReferenceDTMSurveyResult.FlowRatio = 1d / Alrinor.Sprout.Math.Units.UnitExtensions.ToSlope(applicationRoadRunnerRoad.RRDTMFlowRatio2ndLayer, SlopeUnit.Ratio);
                }

#if OTHER_DOMAIN_VERSION
                roadSurveyResult.RoadReferenceDTM = roadReferenceDTMSurveyResult;
#endif
            }

            // The reference line result follows the same rule: it is built and assigned only if a
            // name or at least one distance field is present.
            if (!System.String.IsNullOrEmpty(applicationRoadRunnerRoad.Road2ndLineName)
                || applicationRoadRunnerRoad.RoadSlopeDistSpecified
                || applicationRoadRunnerRoad.RoadAngletoZSpecified
                || applicationRoadRunnerRoad.RoadHorizDistSpecified
                || applicationRoadRunnerRoad.RoadHeightDiffSpecified
                || applicationRoadRunnerRoad.Road2ndLineDefinedHzOffsetSpecified)
            {
                roadReferenceLinmiviLorResult = new RoadReferenceLinmiviLorResult();

                if (!System.String.IsNullOrEmpty(applicationRoadRunnerRoad.Road2ndLineName))
                {
                    roadReferenceLinmiviLorResult.Name = applicationRoadRunnerRoad.Road2ndLineName;
                }

                if (applicationRoadRunnerRoad.RoadSlopeDistSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    roadReferenceLinmiviLorResult.SlopeDistance = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadSlopeDist, LinearUnit);
#endif
                }

                if (applicationRoadRunnerRoad.RoadHorizDistSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    roadReferenceLinmiviLorResult.HorizontalDistance = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadHorizDist, LinearUnit);
#endif
                }

                if (applicationRoadRunnerRoad.RoadAngletoZSpecified)
                {
                    // The angle to vertical is converted with ToDistance and LinearUnit, not
                    // ToAngle, so it goes through the linear-unit conversion.
#if OTHER_DOMAIN_VERSION
                    roadReferenceLinmiviLorResult.AngletoVertical = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadAngletoZ, LinearUnit);
#endif
                }

                if (applicationRoadRunnerRoad.Road2ndLineDefinedHzOffsetSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    roadReferenceLinmiviLorResult.DefinedHzOffset = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.Road2ndLineDefinedHzOffset, LinearUnit);
#endif
                }

                if (applicationRoadRunnerRoad.RoadHeightDiffSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    roadReferenceLinmiviLorResult.HeightDifference = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadHeightDiff, LinearUnit);
#endif
                }

#if OTHER_DOMAIN_VERSION
                roadSurveyResult.RoadReferenceLine = roadReferenceLinmiviLorResult;
#endif
            }
        }

        /// <summary>
        /// 处理放样公路参数类
        /// </summary>
        /// <param name="applicationRoadRunnerRoad"></param>
        /// <param name="stakeoutRoadParameter"></param>
        private void ProcessStakeoutParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, IStakeoutRoadParameter stakeoutRoadParameter)
        {
            if (applicationRoadRunnerRoad == null)
                return;

            if (stakeoutRoadParameter == null)
                return;

            // The tracking mode is always set; unknown or unrecognised values become Ignored. The
            // element name is copied as it stands, including null.
#if OTHER_DOMAIN_VERSION
            stakeoutRoadParameter.AtrMode = ToAtrMode(applicationRoadRunnerRoad.RoadAtrMode);
#endif
            stakeoutRoadParameter.RoadElementName = applicationRoadRunnerRoad.RoadElementName;
        }

        /// <summary>
        /// 处理放样点参数类
        /// </summary>
        /// <param name="refLineCommon"></param>
        /// <param name="stakeoutParameter"></param>
        private void ProcessStakeoutParameter(RefLineCommon refLineCommon, IStakeoutPointParameter stakeoutParameter)
        {
            // Each field is written only when it was specified, so values already on the parameter
            // survive when the file leaves them out. refLineCommon and stakeoutParameter are not
            // checked for null.
            if (refLineCommon.RefLineChainageSpecified)
            {
                stakeoutParameter.Chainage = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(refLineCommon.RefLineChainage, LinearUnit);
            }
            if (refLineCommon.RefLineElevationSpecified)
            {
                // The height uses HeightUnit while chainage and offset use LinearUnit, so files
                // whose height units differ from their linear units still convert correctly.
#if OTHER_DOMAIN_VERSION
                stakeoutParameter.Height = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(refLineCommon.RefLineElevation, HeightUnit);
#endif
            }
            if (refLineCommon.RefLineOffsetSpecified)
            {
                stakeoutParameter.Offset = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(refLineCommon.RefLineOffset, LinearUnit);
            }
        }

        /// <summary>
        /// Maps the file's tracking mode to the model's. Both unknown and any unlisted value map to
        /// Ignored, so a new file value never throws.
        /// </summary>
        private static Alrinor.Sprout.Dom.Tps.ATRMode ToAtrMode(Alrinor.Sprout.Data.LandXml.HeXml.V16.ATRMode hexagonAtrMode)
        {
            switch (hexagonAtrMode)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V16.ATRMode.ATRon:
                    return Alrinor.Sprout.Dom.Tps.ATRMode.ATRon;
                case Alrinor.Sprout.Data.LandXml.HeXml.V16.ATRMode.ATRoff:
                    return Alrinor.Sprout.Dom.Tps.ATRMode.ATRoff;
                case Alrinor.Sprout.Data.LandXml.HeXml.V16.ATRMode.ATRlock:
                    return Alrinor.Sprout.Dom.Tps.ATRMode.ATRlock;
                case Alrinor.Sprout.Data.LandXml.HeXml.V16.ATRMode.unknown:
                    return Alrinor.Sprout.Dom.Tps.ATRMode.Ignored;
                default:
                    return Alrinor.Sprout.Dom.Tps.ATRMode.Ignored;
            }
        }
    }
}
