using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V13;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Extensions;
using ATRMode = Alrinor.Sprout.Dom.Tps.ATRMode;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
#if OTHER_DOMAIN_VERSION
        private IStakeoutParameter CreateStakeoutRoadSlopeParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            // The null-conditional operators let a missing road produce an empty slope parameter.
            // ProcessStakeoutParameter also ignores a null road.
#if OTHER_DOMAIN_VERSION
            StakeoutRoadSlopeParameter stakeoutRoadSlopeParameter = new StakeoutRoadSlopeParameter()
            {
                HingeName = applicationRoadRunnerRoad?.Road1stLineName
            }.With(x =>
                x.ExistRoadLineName2ndLine = applicationRoadRunnerRoad?.Road2ndLineName);
#endif

#if OTHER_DOMAIN_VERSION
            ProcessStakeoutParameter(applicationRoadRunnerRoad, stakeoutRoadSlopeParameter);
#endif

#if OTHER_DOMAIN_VERSION
            return stakeoutRoadSlopeParameter;
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private IStakeoutParameter CreateStakeoutRoadStringlineParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            // Unlike the slope parameter, applicationRoadRunnerRoad is dereferenced here without a
            // null check, so the caller must pass a non-null road.
#if OTHER_DOMAIN_VERSION
            StakeoutRoadStringlineParameter stakeoutRoadStringlineParameter = new StakeoutRoadStringlineParameter().With(x =>
                x.ExistRoadLineName1stLine = applicationRoadRunnerRoad.RoadStringLineName1);
#endif

#if OTHER_DOMAIN_VERSION
            ProcessStakeoutParameter(applicationRoadRunnerRoad, stakeoutRoadStringlineParameter);
#endif

#if OTHER_DOMAIN_VERSION
            return stakeoutRoadStringlineParameter;
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private IStakeoutParameter CreateStakeoutRoadXSlopeParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            // XSlopeOffset becomes a distance, and RRCutFillRatio is stored unconverted as
            // TargetSlopePercent.
#if OTHER_DOMAIN_VERSION
            var xslopeParam = new StakeoutRoadXSlopeParameter()
                .With(x => x.HorizontalDistance = ParseDistance(applicationRoadRunnerRoad.XSlopeOffset))
                .With(x => x.TargetSlopePercent = ParseDouble(applicationRoadRunnerRoad.RRCutFillRatio));
#endif

#if OTHER_DOMAIN_VERSION
            ProcessStakeoutParameter(applicationRoadRunnerRoad, xslopeParam);
#endif

#if OTHER_DOMAIN_VERSION
            return xslopeParam;
#endif
        }
#endif

        /// <summary>
        /// Groups every call for the same ApplicationType into one StakeoutApplication, so the
        /// parameter is built only once per application and each later call only adds a result.
        /// </summary>
        private void GetAndProcessStakeoutApplication(ApplicationType applicationType, Func<ApplicationType, IStakeoutParameter> createStakeoutParameter, Func<ApplicationType, IStakeoutResult> createStakeoutResult)
        {
            // The key comes from GetHashCode on the deserialized object. Unless ApplicationType
            // overrides it, two separate elements with equal content get different keys, so only
            // calls that pass the same instance are merged.
            string applicationId = applicationType.GetHashCode().ToString();

            StakeoutApplication stakeoutApplication;
            if (!StakeoutApplications.TryGetValue(applicationId, out stakeoutApplication))
            {
                stakeoutApplication = new StakeoutApplication();
                // The start time wins over the end time. When neither is specified, DateTime keeps
                // the default set by StakeoutApplication. Either value is tagged Local, with no
                // conversion.
                if (applicationType.ApplicationStartDateTimeSpecified)
                    stakeoutApplication.DateTime = DateTime.SpecifyKind(applicationType.ApplicationStartDateTime, DateTimeKind.Local);
                else if (applicationType.ApplicationEndDateTimeSpecified)
                    stakeoutApplication.DateTime = DateTime.SpecifyKind(applicationType.ApplicationEndDateTime, DateTimeKind.Local);

                // A null factory leaves Parameter null. The factory is not called again for later
                // results in the same application.
                stakeoutApplication.Parameter = (createStakeoutParameter != null) ? createStakeoutParameter(applicationType) : null;

                StakeoutApplications.TryAdd(applicationId, stakeoutApplication);
            }

            // Null results, from a null factory or a factory that returns null, are skipped, so
            // Results holds only real entries.
            stakeoutApplication.Results.AddIfNotNull((createStakeoutResult != null) ? createStakeoutResult(applicationType) : null);
        }

        private void ProcessReferenceLinmiviLorResult(RefLineCommon refLineCommon, ReferenceLinmiviLorResult referenceLinmiviLorResult)
        {
#if OTHER_DOMAIN_VERSION
            ICoordinateReferenceSystem localCoordinateSystem = refLineCommon.RefLineCoordSysKind.CreateCoordinateReferenceSystem(
                    refLineCommon.RefLineCoordSysName, refLineCommon.RefLineMappingGrid, refLineCommon.RefLineDatumKind, refLineCommon.RefLineDatumKindSpecified,
                    refLineCommon.RefLineHeightKind, refLineCommon.RefLineHeightSystemName);
#endif

            // Only east and north are passed. Both remaining components are NaN and marked not
            // specified, so the base point carries no height.
#if OTHER_DOMAIN_VERSION
            referenceLinmiviLorResult.Point = CreatePosition(localCoordinateSystem,
                refLineCommon.RefLineBasePointEast, refLineCommon.RefLineBasePointEastSpecified,
                refLineCommon.RefLineBasePointNorth, refLineCommon.RefLineBasePointNorthSpecified,
                double.NaN, false, double.NaN, false);
#endif

#if OTHER_DOMAIN_VERSION
            if (refLineCommon.RefLineMeasStkDesignChainageSpecified)
                referenceLinmiviLorResult.CurrentChainage = refLineCommon.RefLineMeasStkDesignChainage.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
            if (refLineCommon.RefLineDesignSlopeRatioSpecified)
                referenceLinmiviLorResult.DesignSlopeRatio = refLineCommon.RefLineDesignSlopeRatio;
#endif

            // The stakeout length is set only when a design chainage exists and both distances are
            // given. It is end minus start, so start 12.0 and end 37.5 give 25.5 in LinearUnit.
            // The result can be negative when end is less than start.
            if (refLineCommon.RefLineMeasStkDesignChainageSpecified)
            {
#if OTHER_DOMAIN_VERSION
                if (refLineCommon.RefLineMeasStkDistStartSpecified && refLineCommon.RefLineMeasStkDistEndSpecified)
                    referenceLinmiviLorResult.HorizontalLengthOfRoadStakeout = (refLineCommon.RefLineMeasStkDistEnd - refLineCommon.RefLineMeasStkDistStart).ToDistance(LinearUnit);
#endif
            }

            if (refLineCommon.RefLineMeasStkDistStartSpecified)
                referenceLinmiviLorResult.HorizontalDistanceStartPoint = refLineCommon.RefLineMeasStkDistStart.ToDistance(LinearUnit);

            if (refLineCommon.RefLineMeasStkDistEndSpecified)
                referenceLinmiviLorResult.HorizontalDistanceEndPoint = refLineCommon.RefLineMeasStkDistEnd.ToDistance(LinearUnit);

            // UseOffsetHingeParameter chooses which offset takes priority. When it is set,
            // RefLineOffset is used first and RefLineHtOffset is the fallback. Otherwise the order
            // is reversed. If neither is specified, HorizontalOffsetHinge keeps its previous
            // value.
#if OTHER_DOMAIN_VERSION
            if (UseOffsetHingeParameter)
            {
                if (refLineCommon.RefLineOffsetSpecified)
                    referenceLinmiviLorResult.HorizontalOffsetHinge = refLineCommon.RefLineOffset.ToDistance(LinearUnit);
                else if (refLineCommon.RefLineHtOffsetSpecified)
                    referenceLinmiviLorResult.HorizontalOffsetHinge = refLineCommon.RefLineHtOffset.ToDistance(LinearUnit);
            }
            else
            {
                if (refLineCommon.RefLineHtOffsetSpecified)
                    referenceLinmiviLorResult.HorizontalOffsetHinge = refLineCommon.RefLineHtOffset.ToDistance(LinearUnit);
                else if (refLineCommon.RefLineOffsetSpecified)
                    referenceLinmiviLorResult.HorizontalOffsetHinge = refLineCommon.RefLineOffset.ToDistance(LinearUnit);
            }
#endif
        }

        private void ProcessRoadStakeoutResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, IRoadStakeoutResult stakeoutRoadResult)
        {
            // Returns without doing anything when either argument is null. No partial fields are
            // written.
#if OTHER_DOMAIN_VERSION
            if (applicationRoadRunnerRoad != null)
            {
                if (stakeoutRoadResult == null)
                    return;
                stakeoutRoadResult.HorizontalDistance = ParseDistance(applicationRoadRunnerRoad.RRHorizontalDistance); stakeoutRoadResult.CurrentDesignBearing = ParseAngle(applicationRoadRunnerRoad.RRCurrentDesignBearing);

                IRoadStakeoutResult RStakeoutResult = stakeoutRoadResult;

                // A design point with an ellipsoidal height is placed in LocalEllipsoid, otherwise
                // in LocalGrid. The coordinate slots get easting, then northing, then the height
                // string. Each slot counts as present only when its string is non-empty.
                CoordinateReferenceSystem ellipsoidCoordinateReferenceSystem = string.IsNullOrEmpty(applicationRoadRunnerRoad.RRDesignPointEllHeight)
                    ? CoordinateReferenceSystem.LocalGrid
                    : CoordinateReferenceSystem.LocalEllipsoid;

                RStakeoutResult.DesignPositionOnDEM = CreatePosition(
                        new CoordinateReferenceSystem(ellipsoidCoordinateReferenceSystem), ParseDouble(applicationRoadRunnerRoad.RRDesignPointEasting), !string.IsNullOrEmpty(applicationRoadRunnerRoad.RRDesignPointEasting),
                        ParseDouble(applicationRoadRunnerRoad.RRDesignPointNorthing), !string.IsNullOrEmpty(applicationRoadRunnerRoad.RRDesignPointNorthing),
                        ParseDouble(applicationRoadRunnerRoad.RRDesignPointEllHeight), !string.IsNullOrEmpty(applicationRoadRunnerRoad.RRDesignPointEllHeight),
                        double.NaN, false);
            }
#endif
        }

        private void ProcessRoadSurveyResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, IRoadSurveyResult roadSurveyResult, ITechnicalPoint technicalPoint)
        {
            // When either the road data or the result is null, nothing is written.
            if (applicationRoadRunnerRoad != null)
            {
                if (roadSurveyResult != null)
                {
#if OTHER_DOMAIN_VERSION
                    roadSurveyResult.TargetPriorityRole = ParseDouble(applicationRoadRunnerRoad.RRTargetPriorityRole);
#endif
#if OTHER_DOMAIN_VERSION
                    roadSurveyResult.SlopeWithVerticalAlignment = ParseDouble(applicationRoadRunnerRoad.RRSlopeCheckAlongRVA);
#endif
                    roadSurveyResult.VerticalAlignmentOffset = ParseDistance(applicationRoadRunnerRoad.RRVerticalAlignmentOffset);
#if OTHER_DOMAIN_VERSION
                    roadSurveyResult.TrendStakeCheckHeight = ParseDistance(applicationRoadRunnerRoad.TrendStakeCheckHeight);
#endif
                    roadSurveyResult.DeltaChainageToVerticalTangentPoint = ParseDistance(applicationRoadRunnerRoad.RRChainageToVPI);
#if OTHER_DOMAIN_VERSION
                    roadSurveyResult.DeltaChainageToVerticalCurveBegin = ParseDistance(applicationRoadRunnerRoad.RRChainageToVCStart);
#endif
#if OTHER_DOMAIN_VERSION
                    roadSurveyResult.DeltaChainageToVerticalCurveEnd = ParseDistance(applicationRoadRunnerRoad.RRChainageToVCEnd);
#endif
#if OTHER_DOMAIN_VERSION
                    roadSurveyResult.R = ParseDistance(applicationRoadRunnerRoad.RVARadius);
#endif
#if OTHER_DOMAIN_VERSION
                    roadSurveyResult.SlopeVerticalAlignment = ParseDouble(applicationRoadRunnerRoad.RRDesignSlopeGradePercent);
#endif
#if OTHER_DOMAIN_VERSION
                    roadSurveyResult.D = ParseAngle(applicationRoadRunnerRoad.RRCentreLineTangent);
#endif
#if OTHER_DOMAIN_VERSION
                    roadSurveyResult.RRDesignPointXSect = ParseInt(applicationRoadRunnerRoad.RRDesignPointXSect);
#endif
                    roadSurveyResult.CenterlineHeight = ParseDistance(applicationRoadRunnerRoad.RRCenterlineHeight);

                    roadSurveyResult.ChainageIncrement = ParseDistance(applicationRoadRunnerRoad.RRChainageIncrement);
                    // The current design position is always placed in LocalGrid with easting and
                    // northing only. A coordinate counts as present only when its source string is
                    // non-empty.
                    roadSurveyResult.CurrentDesignPosition = CreatePosition(
                        new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid),
                        ParseDouble(applicationRoadRunnerRoad.RRCurrentDesignEasting), !string.IsNullOrEmpty(applicationRoadRunnerRoad.RRCurrentDesignEasting),
                        ParseDouble(applicationRoadRunnerRoad.RRCurrentDesignNorth), !string.IsNullOrEmpty(applicationRoadRunnerRoad.RRCurrentDesignNorth),
                        double.NaN, false,
                        double.NaN, false);
#if OTHER_DOMAIN_VERSION
                    roadSurveyResult.HorizontalOffset = ParseDouble(applicationRoadRunnerRoad.RRHorizontalOffset);
#endif
#if OTHER_DOMAIN_VERSION
                    roadSurveyResult.StakeCheckHorizontalDistance = ParseDouble(applicationRoadRunnerRoad.StakeCheckHorizontalDistance);
#endif
#if OTHER_DOMAIN_VERSION
                    roadSurveyResult.SurfaceOriginalChainage = ParseDistance(applicationRoadRunnerRoad.RRStakeDefinedChainage);
#endif
                    // A parsable CurrentSurface replaces the SlopeVerticalAlignment value that was
                    // set from RRDesignSlopeGradePercent above. It is read as an angle in
                    // AngularUnit and converted to a percent slope, and the reciprocal of that
                    // slope is stored. A zero slope gives infinity under double arithmetic.
                    double surveyDistance;
                    // CurrentSurface is parsed with the invariant culture and NumberStyles.Any,
                    // so the decimal separator does not depend on the machine running the import.
                    if (double.TryParse(applicationRoadRunnerRoad.CurrentSurface,
                        NumberStyles.Any, CultureInfo.InvariantCulture, out surveyDistance))
                    {
#if OTHER_DOMAIN_VERSION
                        roadSurveyResult.SlopeVerticalAlignment = 1.0 / surveyDistance.ToAngle(AngularUnit).ToSlope(SlopeUnit.Percent);
#endif
                    }
                    // A null technicalPoint leaves any existing TechnicalPoint in place instead of
                    // clearing it.
                    if (technicalPoint != null)
                        roadSurveyResult.TechnicalPoint = technicalPoint;
#if OTHER_DOMAIN_VERSION
                    roadSurveyResult.ElevationOnRoadSurface = ParseDistance(applicationRoadRunnerRoad.RRCutFillHeight);
#endif
#if OTHER_DOMAIN_VERSION
                    roadSurveyResult.DeltaHeightToTheDesignPoint = ParseDistance(applicationRoadRunnerRoad.RRStakeCheckHeightDiff);
#endif
#if OTHER_DOMAIN_VERSION
                    roadSurveyResult.DeltaHorizontalToDesignPoint = ParseDistance(applicationRoadRunnerRoad.RRStakeCheckOffset);
#endif
                    // The comparison with true is needed because RRDeltaRadialDistHaveSpecified
                    // can be null. Null or false leaves RadialDistance unchanged.
                    if (applicationRoadRunnerRoad.RRDeltaRadialDistHaveSpecified == true)
                    {
#if OTHER_DOMAIN_VERSION
                        roadSurveyResult.RadialDistance = ParseDistance(applicationRoadRunnerRoad.RRDeltaRadialDistHave);
#endif
                    }

                    // The offset direction is mapped only when RRDesignPointRight has text.
                    // Otherwise OffsetDirectionKind keeps its current value.
                    if (!string.IsNullOrEmpty(applicationRoadRunnerRoad.RRDesignPointRight))
                    {
#if OTHER_DOMAIN_VERSION
                        roadSurveyResult.OffsetDirectionKind = ToOffSetDirectionKind(applicationRoadRunnerRoad.RRDesignPointRight);
#endif
                    }
                }
            }
        }

        private void ProcessStakeoutParameter(RefLineCommon refLineCommon, IStakeoutPointParameter stakeoutParameter)
        {
            // These checks run in order and each one overwrites the last. When several are
            // specified, RefLineSuperElev wins over RefLineHtOffset, which wins over
            // RefLineOffset. RefLineHtOffset is converted with HeightUnit, the other two with
            // LinearUnit.
            if (refLineCommon.RefLineOffsetSpecified)
                stakeoutParameter.Offset = refLineCommon.RefLineOffset.ToDistance(LinearUnit);
            if (refLineCommon.RefLineHtOffsetSpecified)
                stakeoutParameter.Offset = refLineCommon.RefLineHtOffset.ToDistance(HeightUnit);
            if (refLineCommon.RefLineSuperElevSpecified)
                stakeoutParameter.Offset = refLineCommon.RefLineSuperElev.ToDistance(LinearUnit);
        }

        private void ProcessStakeoutParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, IStakeoutRoadParameter stakeoutRoadParameter)
        {
            // The job and element names are copied only when both arguments are non-null.
            if (applicationRoadRunnerRoad != null)
            {
                if (stakeoutRoadParameter != null)
                {
                    stakeoutRoadParameter.RoadJobName = applicationRoadRunnerRoad.RRRoadJobName; stakeoutRoadParameter.RoadElementName = applicationRoadRunnerRoad.RRRoadElementName;
                }
            }
        }

        private static ATRMode ToAtrMode(Alrinor.Sprout.Data.LandXml.HeXml.V13.ATRMode hexagonAtrMode)
        {
            // Any vendor mode other than on, off or lock maps to Unknown instead of throwing.
            switch (hexagonAtrMode)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V13.ATRMode.ATRon:
                    return ATRMode.On;
                case Alrinor.Sprout.Data.LandXml.HeXml.V13.ATRMode.ATRoff:
                    return ATRMode.Off;
                case Alrinor.Sprout.Data.LandXml.HeXml.V13.ATRMode.ATRlock:
                    return ATRMode.Lock;
                default:
                    return ATRMode.Unknown;
            }
        }
    }
}
