using System;
using System.Collections.Generic;
using System.Xml.Schema;
using AutoMapper;

using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math.Units;


namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        #region RoadStakeout

        private IStakeoutParameter CreateStakeoutRoadSlopeParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var stakeoutRoadParameter = new StakeoutRoadSlopeParameter()
            {
#if OTHER_DOMAIN_VERSION
                Models = applicationRoadRunnerRoad.RRModelNames,
#endif
#if OTHER_DOMAIN_VERSION
                TargetOffaxis = applicationRoadRunnerRoad.RRStakeToOffAxis
#endif
            };

            // The shared road parameter settings are applied after the type-specific ones.
            ProcessStakeoutParameter(applicationRoadRunnerRoad, stakeoutRoadParameter);

            return stakeoutRoadParameter;
        }

        private IStakeoutParameter CreateStakeoutRoadStringlineParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var stakeoutRoadParameter = new StakeoutRoadStringlineParameter()
            {
#if OTHER_DOMAIN_VERSION
                Stringlines = applicationRoadRunnerRoad.RRStringlineNames
#endif
            };

            ProcessStakeoutParameter(applicationRoadRunnerRoad, stakeoutRoadParameter);

            return stakeoutRoadParameter;
        }

        private IStakeoutParameter CreateStakeoutRoadXSlopeParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            // The road element may be null here, so the stringline names are read with
            // null-conditional access.
            var stakeoutRoadParameter = new StakeoutRoadXSlopeParameter()
            {
                RightStringlineName = applicationRoadRunnerRoad?.RRRightStringline,
                LeftStringlineName = applicationRoadRunnerRoad?.RRLeftStringline
            };

            ProcessStakeoutParameter(applicationRoadRunnerRoad, stakeoutRoadParameter);

            return stakeoutRoadParameter;
        }

        private void GetAndProcessStakeoutApplication(ApplicationType applicationType,
            Func<ApplicationType, IStakeoutParameter> createStakeoutParameter,
            Func<ApplicationType, IStakeoutResult> createStakeoutResult)
        {
            // Entries without an application number cannot be grouped, so they are dropped, and so
            // are their results.
            if (string.IsNullOrEmpty(applicationType?.ApplicationNumber))
                return;

            StakeoutApplication application;
            // Results for the same application number all go to one application, so the parameter
            // and the date are taken only from the first entry seen with that number. Later
            // entries with the same number add results and never change them.
            if (!StakeoutApplications.TryGetValue(applicationType.ApplicationNumber, out application))
            {
                application = new StakeoutApplication();
                // The start time is preferred over the end time. If neither is given, the date
                // keeps its default from the constructor. The file's value is marked as local time
                // and is not converted.
                if (applicationType.ApplicationStartDateTimeSpecified)
                    application.DateTime = DateTime.SpecifyKind(applicationType.ApplicationStartDateTime, DateTimeKind.Local);
                else if (applicationType.ApplicationEndDateTimeSpecified)
                    application.DateTime = DateTime.SpecifyKind(applicationType.ApplicationEndDateTime, DateTimeKind.Local);

                application.Parameter = createStakeoutParameter?.Invoke(applicationType);
                // TryAdd runs only after a failed lookup, so the new application is stored under
                // its number together with its parameter.
                StakeoutApplications.TryAdd(applicationType.ApplicationNumber, application);
            }

            // A missing result factory, or a factory that returns null, adds nothing. The
            // application is still registered, even when it has no results.
            application.Results.AddIfNotNull(createStakeoutResult?.Invoke(applicationType));
        }

        private void ProcessReferenceLinmiviLorResult(RefLineCommon refLineCommon, IReferenceLinmiviLorResult referenceLinmiviLorResult)
        {
            // Every field below follows the same rule: it is set only when its "specified" flag is
            // true, and it is converted with the file's units. The slope ratio is a plain ratio,
            // so it is copied without conversion.
#if OTHER_DOMAIN_VERSION
            if (refLineCommon.RefLineSkewDistSpecified)
                referenceLinmiviLorResult.Skew = refLineCommon.RefLineSkewDist.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION
            if (refLineCommon.RefLineSkewAngleSpecified)
                referenceLinmiviLorResult.SkewAngle = refLineCommon.RefLineSkewAngle.ToAngle(AngularUnit);
#endif

#if OTHER_DOMAIN_VERSION
            if (refLineCommon.RefLineMeasSDHingeSpecified)
                referenceLinmiviLorResult.HingeSlopeDistance = refLineCommon.RefLineMeasSDHinge.ToDistance(LinearUnit);
#endif

            if (refLineCommon.RefLineMeasStkOffsetSpecified)
                referenceLinmiviLorResult.Offset = refLineCommon.RefLineMeasStkOffset.ToDistance(LinearUnit);

#if OTHER_DOMAIN_VERSION
            if (refLineCommon.RefLineMeasStkDistStartSpecified)
                referenceLinmiviLorResult.MeasuredChainage = refLineCommon.RefLineMeasStkDistStart.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION
            if (refLineCommon.RefLineDesignHingeHorSpecified)
                referenceLinmiviLorResult.DesignChainage = refLineCommon.RefLineDesignHingeHor.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION
            if (refLineCommon.RefLineDesignHingeVertSpecified)
                referenceLinmiviLorResult.DesignHingeHeight = refLineCommon.RefLineDesignHingeVert.ToDistance(LinearUnit);
#endif

            if (refLineCommon.RefLineDesignSlopeRatioSpecified)
                referenceLinmiviLorResult.SlopeRatio = refLineCommon.RefLineDesignSlopeRatio;

            // The chainage delta needs both the measured and the design chainage, so it is left
            // unset when either one is missing. For example, measured 105.20 against design 100.00
            // gives 5.20 in the file's linear unit.
            if (refLineCommon.RefLineMeasStkChainageSpecified &&
                refLineCommon.RefLineMeasStkDesignChainageSpecified)
                referenceLinmiviLorResult.DeltaChainage = (refLineCommon.RefLineMeasStkChainage - refLineCommon.RefLineMeasStkDesignChainage).ToDistance(LinearUnit);

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            ICoordinateReferenceSystem crs = ReferenceLine.CalculateCoordinateReferenceSystem(refLineCommon.RefLineGridProjection, refLineCommon.RefLineEllProjection,
                refLineCommon.RefLineGridZoneDesc, refLineCommon.RefLineDatumKindSpecified, refLineCommon.RefLineGridZoneNumSpecified, refLineCommon.RefLineGridZoneNum);
#endif

            // The reference point is built from the measured east, north and elevation only, so
            // its coordinate system comes from the reference-line projection fields above rather
            // than from the application. The other position arguments are passed as not set.
#if OTHER_DOMAIN_VERSION
            referenceLinmiviLorResult.ReferencePoint = CreatePosition(crs, refLineCommon.RefLineMeasCoordEast,
                refLineCommon.RefLineMeasCoordNorth, refLineCommon.RefLineMeasCoordElev, Coordinate.NonExistentValue,
                double.NaN, false, double.NaN, false);
#endif
        }

        private void ProcessRoadStakeoutResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, IRoadStakeoutResult stakeoutRoadResult)
        {
            // Both inputs may be null when a road entry has no matching result type. In that case
            // nothing is written.
            if (applicationRoadRunnerRoad is null || stakeoutRoadResult is null)
                return;

            // The design point is Cartesian when an ellipsoidal height is given and local grid
            // otherwise. Each coordinate passes its own "specified" flag, so values the file
            // leaves out stay unset.
#if OTHER_DOMAIN_VERSION
            stakeoutRoadResult.ReferencePoint = CreatePosition(new CoordinateReferenceSystem(applicationRoadRunnerRoad.RRDesignPointEllHeightSpecified
                    ? CoordinateReferenceSystem.Cartesian
                    : CoordinateReferenceSystem.LocalGrid), applicationRoadRunnerRoad.RRDesignPointPntName,
                applicationRoadRunnerRoad.RRDesignPointPntType, applicationRoadRunnerRoad.RRDesignPointNorthing,
                applicationRoadRunnerRoad.RRDesignPointEasting, applicationRoadRunnerRoad.RRDesignPointElevation,
                applicationRoadRunnerRoad.RRDesignPointEllHeightSpecified, applicationRoadRunnerRoad.RRDesignPointEllHeight,
                applicationRoadRunnerRoad.RRDesignPointNorthingSpecified, applicationRoadRunnerRoad.RRDesignPointEastingSpecified,
                applicationRoadRunnerRoad.RRDesignPointElevationSpecified, applicationRoadRunnerRoad.RRStakeElevationSpecified,
                applicationRoadRunnerRoad.RRDesignPointGuid);
#endif

            // Each stakeout difference is copied only when the file marks it as specified, so
            // values that are absent keep their defaults instead of becoming zero. Linear values
            // are converted with the file's linear unit and angles with its angular unit.
#if OTHER_DOMAIN_VERSION
            if (applicationRoadRunnerRoad.RRStakeEastingDiffSpecified)
                stakeoutRoadResult.TargetEasting = applicationRoadRunnerRoad.RRStakeEastingDiff.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION
            if (applicationRoadRunnerRoad.RRStakeNorthingDiffSpecified)
                stakeoutRoadResult.TargetNorthing = applicationRoadRunnerRoad.RRStakeNorthingDiff.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION
            if (applicationRoadRunnerRoad.RRStakeHeightDiffSpecified)
                stakeoutRoadResult.HeightDifferenceToDesignAlignment = applicationRoadRunnerRoad.RRStakeHeightDiff.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION
            if (applicationRoadRunnerRoad.RRStake1DDiffSpecified)
                stakeoutRoadResult.VerticalAlignmentUsingCutSheetDistance = applicationRoadRunnerRoad.RRStake1DDiff.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION
            if (applicationRoadRunnerRoad.RRStake2DDiffSpecified)
                stakeoutRoadResult.VerticalAlignmentUsingNormalDistance = applicationRoadRunnerRoad.RRStake2DDiff.ToDistance(LinearUnit);
#endif

            if (applicationRoadRunnerRoad.RRStakeToDesignARSlopeDistSpecified)
                stakeoutRoadResult.SlopeDistance = applicationRoadRunnerRoad.RRStakeToDesignARSlopeDist.ToDistance(LinearUnit);

#if OTHER_DOMAIN_VERSION
            if (applicationRoadRunnerRoad.RRStakeToDesignARAngleOfToSpecified)
                stakeoutRoadResult.TargetOffsetAngle = applicationRoadRunnerRoad.RRStakeToDesignARAngleOfTo.ToAngle(AngularUnit);
#endif
        }

        #endregion
    }
}
