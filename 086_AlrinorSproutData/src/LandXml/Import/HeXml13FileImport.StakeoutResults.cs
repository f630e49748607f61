using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Import
{
    #region Using Directives

    using System;
    using System.Globalization;
    using System.Linq;
    using Dom;
    using Dom.Stakeout.Applications;
    using Extensions;
    using Geometry;
    using LandXml.HeXml.V13;
    using Math;
    using Math.Units;
    using Media;
    using Model;
    using Utility;
    using Workspace;
    using NumberStyles = System.Globalization.NumberStyles;

    #endregion

    // ReSharper disable ParameterTypeCanBeEnumerable.Local

    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
        #region Instance Methods

#if OTHER_DOMAIN_VERSION
        private IStakeoutResult CreatePointStakeoutResult(ApplicationType applicationType)
        {
            // Find the corresponding application of the application to ensure it's a point stakeout.
            var application =
                applicationType as HexagonLandXMLApplicationResultsApplicationStakeout;
            if (application == null)
            {
                // Weird undocumented types introduced to the spec.
                return null;
            }
            var technicalPoint = GetTechnicalPoint(application.DesignPointID);
            if (technicalPoint == null)
            {
                return null;
            }
            // The technical point is flagged so it is created as a measured point, and the flag is
            // set before the result takes ownership of the point.
#if OTHER_DOMAIN_VERSION
            technicalPoint.Flags |= TechnicalPointFlags.CreateAsMeasured;
#endif
            // The design point may be a technical or a virtual technical point; when neither gives
            // an id, the raw design point id from the file is kept instead.
            ITechnicalPoint designPoint = GetTechnicalOrVirtualTechnicalPoint(application.DesignPointID);

#if OTHER_DOMAIN_VERSION
            var result = new PointStakeoutResult
            { TechnicalPoint = technicalPoint, DesignPointID = string.IsNullOrEmpty(designPoint?.Id) ? application.DesignPointID : designPoint.Id };
#endif
            // Position is built from the stakeout coordinate system with east and north always
            // treated as present, while the height is used only when flagged as specified.
#if OTHER_DOMAIN_VERSION
            result.Position = this.CreatePosition(
                this.CreateCoordinateReferenceSystem(application.StakeoutEllipsoidKind, application.SystemID, application.StakeoutSystemKind, application.StakeoutDatumKindSpecified, application.StakeoutHeightKind,
                    application.ObserverPointSystemName),
                application.StakeoutEast, true, application.StakeoutNorth, true, application.StakeoutHeight, application.StakeoutHeightSpecified, 
                application.StakeoutPrismCorrection, application.StakeoutAtmosphericCorrectionPPM);
#endif
            if (application.StakeoutBearingSpecified)
            {
#if OTHER_DOMAIN_VERSION
                result.Bearing = application.StakeoutBearing.ToAngle(AngularUnit);
#endif
            }
            if (application.DesignPointHeightOffsetSpecified)
            {
#if OTHER_DOMAIN_VERSION
                result.HeightOffset = application.DesignPointHeightOffset.ToDistance(HeightUnit);
#endif
                // A positive height offset is classed as fill; zero and negative offsets are both
                // classed as cut.
#if OTHER_DOMAIN_VERSION
                result.CutFill = result.HeightOffset > 0 ? CutFillKind.Fill : CutFillKind.Cut;
#endif
            }
            if (application.StakeoutDTMHeightSpecified)
            {
#if OTHER_DOMAIN_VERSION
                result.StakeoutDtmHeight = application.StakeoutDTMHeight;
#endif
            }
#if OTHER_DOMAIN_VERSION
            return result;
#endif
        }
#endif

        private IStakeoutResult CreateReferenceLineStakeoutResult(ApplicationType applicationType)
        {
            // Find the corresponding application of the application to ensure it's a reference line stakeout.
            HexagonLandXMLApplicationResultsApplicationRefLineStakeout application =
                applicationType as HexagonLandXMLApplicationResultsApplicationRefLineStakeout;
            if (application == null)
            {
                // Weird undocumented types introduced to the spec.
                return null;
            }
            var technicalPoint = GetTechnicalPoint(application.RefLineMeasPointID);
            if (technicalPoint == null)
            {
                return null;
            }
#if OTHER_DOMAIN_VERSION
            technicalPoint.Flags |= TechnicalPointFlags.CreateAsMeasured;
#endif
            var result = new ReferenceLineStakeoutResult();
#if OTHER_DOMAIN_VERSION
            this.ProcessTechnicalPoint(result, technicalPoint);
#endif
#if OTHER_DOMAIN_VERSION
            result.RefLineAlignmentId = application.RefLineDesignPointID;
#endif
            // For reference lines the position is made of chainage, north and terrain offset, and
            // no atmospheric correction is passed, hence NaN with the flag off.
#if OTHER_DOMAIN_VERSION
            result.Position = this.CreatePosition(this.CreateCoordinateReferenceSystem(application.RefLineCoordSysKind, application.RefLineCoordSysName, 
                    application.RefLineDatumKind, application.RefLineDatumKindSpecified, application.RefLineHeightKind,
                    application.RefLineHeightKindSpecified),
                             application.RefLineDesignPointChainage, application.RefLineDesignPointEastSpecified, application.RefLineDesignPointNorth,
                             application.RefLineDesignPointNorthSpecified, application.RefLineDesignPointOffsetTerrain,
                             application.RefLineDesignPointOffsetTerrainSpecified, double.NaN, false);
#endif
            if (application.RefLineDesignDistStartSpecified)
            {
#if OTHER_DOMAIN_VERSION
                result.DesignDistStart = application.RefLineDesignDistStart.ToDistance(LinearUnit);
#endif
            }
            if (application.RefLineDesignElevTargetSpecified)
            {
#if OTHER_DOMAIN_VERSION
                result.DesignElevationExternal = application.RefLineDesignElevTarget.ToDistance(LinearUnit);
#endif
            }
            if (application.RefLineDesignHtOffsetSpecified)
            {
#if OTHER_DOMAIN_VERSION
                result.DesignHeightOffset = application.RefLineDesignHtOffset.ToDistance(LinearUnit);
#endif
            }
            if (application.RefLineDTMSpecified)
            {
#if OTHER_DOMAIN_VERSION
                ((ExtendedStakeoutResult)result).Dtm = application.RefLineDTM;
#endif
            }
            if (application.RefLineOffsetTerrainSpecified)
            {
                ((ReferenceLinmiviLorResult)result).Offset = application.RefLineOffsetTerrain.ToDistance(HeightUnit);
            }
            if (application.RefLineDesignOffsetSpecified)
            {
                result.DesignOffsetAcross = application.RefLineDesignOffset.ToDistance(HeightUnit);
            }
            result.DesignPointHorizontalType = application.RefLineDesignPointHorizontalType;
            result.DesignPointVerticalType = application.RefLineDesignPointVerticalType;
            // Shared reference line values are applied last, after the stakeout-only properties.
            this.ProcessReferenceLinmiviLorResult(application, result);
            return result;
        }

        private IStakeoutResult CreateReferenceLinmiviLorResult(ApplicationType applicationType)
        {
            // Find the corresponding application of the application to ensure it's a reference line stakeout.
            HexagonLandXMLApplicationResultsApplicationReflineMeasure application =
                applicationType as HexagonLandXMLApplicationResultsApplicationReflineMeasure;
            if (application == null)
            {
                // Weird undocumented types introduced to the spec.
                return null;
            }
            var technicalPoint = GetTechnicalPoint(application.RefLineMeasPointID);
            if (technicalPoint == null)
            {
                return null;
            }
            // Unlike stakeouts, a reference line measurement does not flag its technical point as
            // measured.
            var result = new ReferenceLinmiviLorResult { TechnicalPoint = technicalPoint };
            if (application.RefLineMeasSDHingeSpecified)
            {
                result.SlopeDistanceHinge = application.RefLineMeasSDHinge.ToDistance(LinearUnit);
            }
            if (application.RefLineMeasHDHingeSpecified)
            {
                result.HorizontalDistanceHinge = application.RefLineMeasHDHinge.ToDistance(LinearUnit);
            }
            this.ProcessReferenceLinmiviLorResult(application, result);
            return result;
        }

        /// <summary>
        /// Fills a road crown result made by the creator; returns null when there is no road
        /// application or the creator yields nothing, and throws only when the creator itself is
        /// missing.
        /// </summary>
        private IStakeoutResult CreateRoadCrownResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadCrownSurveyResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }
            // The null application check comes first, so a missing application returns null even
            // if no creator was given.
            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }
            // Add values from the properties which aren't part of the survey result.
            var result = creator();
            if (result == null)
            {
                return null;
            }
            // The surface grade kind comes from the active cross slope text of the road
            // application.
            result.ActiveSurfaceGrade = ToSurfaceGradeKind(applicationRoadRunnerRoad.RoadActiveCrossSlope);
            result.DeltaHeightLeftStringline = ParseDistance(applicationRoadRunnerRoad.RoadHeightDiffLeftStringline);
            result.DeltaHeightRightStringline = ParseDistance(applicationRoadRunnerRoad.RoadHeightDiffRightStringline);
            result.DeltaHeightMiddleStringline = ParseDistance(applicationRoadRunnerRoad.RoadHeightDiffMidStringline);
            result.DeltaHeightLeftSurfaceGrade = ParseDistance(applicationRoadRunnerRoad.RoadLeftCrossSlopeHeightDiff);
            result.DeltaHeightRightSurfaceGrade = ParseDistance(applicationRoadRunnerRoad.RoadRightCrossSlopeHeightDiff);
            result.OffsetLeftStringline = ParseDistance(applicationRoadRunnerRoad.RoadOffsetLeftStringline);
            result.OffsetRightStringline = ParseDistance(applicationRoadRunnerRoad.RoadOffsetRightStringline);
            result.OffsetMiddleStringline = ParseDistance(applicationRoadRunnerRoad.RoadOffsetMidStringline);
            // The ratio is only set when the text parses with the invariant culture; an empty or
            // unparsable value leaves the property at whatever the creator supplied.
            if (double.TryParse(applicationRoadRunnerRoad.RoadLeftCrossSlopeRatio, NumberStyles.Any,
                                CultureInfo.InvariantCulture, out var left))
            {
                // The parsed cross slope ratio is converted to a permille slope and inverted to
                // give a ratio; this left side also scales the slope by 100 before inverting, so
                // left and right ratios differ by that factor for the same input.
                result.LeftSurfaceGradeRatio = 1 / (left.ToSlope(SlopeUnit.Permil) * 100);
            }
            if (double.TryParse(applicationRoadRunnerRoad.RoadRightCrossSlopeRatio, NumberStyles.Any,
                                CultureInfo.InvariantCulture, out var right))
            {
                // Unlike the left side, the permille slope is inverted directly without the extra
                // factor of 100.
                result.RightSurfaceGradeRatio = 1 / right.ToSlope(SlopeUnit.Permil);
            }
            result.RightSurfaceGradeWidth = ParseDistance(applicationRoadRunnerRoad.RoadRightCrossSlopeWidth);
            result.DeltaHeightCrown = ParseDistance(applicationRoadRunnerRoad.RoadHeightDiffCrown);
            // Common road values and the technical point are applied after the crown-specific
            // fields.
            this.ProcessRoadSurveyResult(applicationRoadRunnerRoad, result, technicalPoint);
            return result;
        }

        /// <summary>
        /// Fills a road terrain model result made by the creator, with the same null rules as the
        /// crown result.
        /// </summary>
        private IStakeoutResult CreateRoadDtmResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadDTMSurveyResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }
            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }
            // Add values from the properties which aren't part of the survey result.
            var result = creator();
            if (result == null)
            {
                return null;
            }
            result.DTMHeight = ParseDistance(applicationRoadRunnerRoad.RRDTMHeight);
            result.DeltaHeightDTM = ParseDistance(applicationRoadRunnerRoad.RRDTMDeltaHeight);
            ((IRoadSurveyResult)result).HeightDifference = ParseDistance(applicationRoadRunnerRoad.RRDTMHeightDiff);
            result.FlowDirection = ParseAngle(applicationRoadRunnerRoad.RRDTMTriangleFlowDirection);
            if (double.TryParse(applicationRoadRunnerRoad.RRDTMTriangleFlowRatio, System.Globalization.NumberStyles.Any,
                                CultureInfo.InvariantCulture, out var nonQualifiedResult))
            {
                // The flow ratio text is read as an angle in the project's angular unit, turned
                // into a permille slope and inverted; it is left unset when the text does not
                // parse.
                result.FlowRatio =  1 /
                                nonQualifiedResult.ToAngle(AngularUnit).ToSlope(SlopeUnit.Permil);
            }

            this.ProcessRoadSurveyResult(applicationRoadRunnerRoad, result, technicalPoint);
            return result;
        }

        /// <summary>
        /// Fills a road layer result made by the creator, with the same null rules as the crown
        /// result.
        /// </summary>
        private IStakeoutResult CreateRoadLayerResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadLayerSurveyResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }
            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }
            // Add values from the properties which aren't part of the survey result.
            var result = creator();
            if (result == null)
            {
                return null;
            }
            result.DeltaHeightLeftStringline = ParseDistance(applicationRoadRunnerRoad.RoadHeightDiffLeftStringline);
            result.DeltaHeightRightStringline = ParseDistance(applicationRoadRunnerRoad.RoadHeightDiffRightStringline);
            result.OffsetLeftStringline = ParseDistance(applicationRoadRunnerRoad.RoadOffsetLeftStringline);
            result.OffsetRightStringline = ParseDistance(applicationRoadRunnerRoad.RoadOffsetRightStringline);
            result.PerpendicularOffset = ParseDistance(applicationRoadRunnerRoad.RoadSquareOffset);
            result.OffsetLayer = ParseDistance(applicationRoadRunnerRoad.RoadHzOffsetLayer);
            if (double.TryParse(applicationRoadRunnerRoad.RoadCrossSlopeRatio, System.Globalization.NumberStyles.Any,
                                CultureInfo.InvariantCulture, out var nonQualifiedResult))
            {
                // The cross slope ratio is the inverse of the permille slope; it stays unset when
                // the text does not parse.
                result.SurfaceGradeRatio =  1 / nonQualifiedResult.ToSlope(SlopeUnit.Permil);
            }
            this.ProcessRoadSurveyResult(applicationRoadRunnerRoad, result, technicalPoint);
            return result;
        }

        /// <summary>
        /// Fills a road slope result made by the creator, with the same null rules as the crown
        /// result.
        /// </summary>
        private IStakeoutResult CreateRoadSlopeResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadSlopmiviLorResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }
            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }
            // Add values from the properties which aren't part of the survey result.
            var result = creator();
            if (result == null)
            {
                return null;
            }
            result.SlopeManualDesign = applicationRoadRunnerRoad.RoadSlopeManualDesign;
            if (double.TryParse(applicationRoadRunnerRoad.RoadSlopeRatio, NumberStyles.Any,
                                CultureInfo.InvariantCulture, out var slope))
            {
                // The slope ratio text is taken as a plain slope value, while the hinge ratio
                // below is first read as an angle.
                result.SlopeRatio = 1 / slope.ToSlope(SlopeUnit.Permil);
            }
            if (double.TryParse(applicationRoadRunnerRoad.RoadCurrentRatioSlopeHinge, NumberStyles.Any,
                                CultureInfo.InvariantCulture, out var nonQualifiedResult))
            {
                // The current hinge ratio is read as an angle in the project's angular unit before
                // being turned into a permille slope and inverted.
                result.Ratio =  1 / nonQualifiedResult.ToAngle(AngularUnit).ToSlope(SlopeUnit.Permil);
            }
            result.DeltaHeightSecondLine = ParseDistance(applicationRoadRunnerRoad.RoadHeightDiff2ndLine);
            result.DeltaHeightSlope = ParseDistance(applicationRoadRunnerRoad.RoadHeightDiffSlope);
            result.DeltaHeightHinge = ParseDistance(applicationRoadRunnerRoad.RoadDefinedHingeHeightDiff);
            result.OffsetHinge = ParseDistance(applicationRoadRunnerRoad.RoadHingeOffset);
            result.OffsetSlope = ParseDistance(applicationRoadRunnerRoad.RoadOffsetSlope);
            result.OffsetSecondLine = ParseDistance(applicationRoadRunnerRoad.RoadOffset2ndLine);
            result.SlopeDistanceHinge = ParseDistance(applicationRoadRunnerRoad.RoadSlopeDistHinge);
            result.PerpendicularOffset = ParseDistance(applicationRoadRunnerRoad.RoadSquareOffset);
            result.TravellerHeight = ParseDistance(applicationRoadRunnerRoad.RoadTravellerHeight);
            result.SlopeType = ToSlopeAndDirectionKind(applicationRoadRunnerRoad.RoadSlopeType);
            result.Azimuth = ParseAngle(applicationRoadRunnerRoad.RoadDirectionToPoint);
            result.HorizontalDistance = ParseDistance(applicationRoadRunnerRoad.RoadDistanceToPoint);
            this.ProcessRoadSurveyResult(applicationRoadRunnerRoad, result, technicalPoint);
            return result;
        }

        #endregion
    }
}
