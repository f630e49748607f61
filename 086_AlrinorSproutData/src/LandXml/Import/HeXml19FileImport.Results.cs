namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using AutoMapper;
    using Alrinor.Sprout.Data.LandXml.HeXml.V19;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math.Units;

    /// <content>
    /// This file contains the LandXML device export related import implementation.
    /// </content>
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Builds a reference-line stakeout result from a RefLineStakeout application record.
        /// Returns null when the record is of another type or its named technical point cannot be
        /// found. Each optional value is converted only when its Specified flag is set, so
        /// unspecified fields keep the result's defaults instead of becoming zero.
        /// </summary>
        private IStakeoutResult CreateReferenceLineStakeoutResult(ApplicationType applicationType)
        {
            if (!(applicationType is HexagonLandXMLApplicationResultsApplicationRefLineStakeout application))
            {
                return null;
            }

            TechnicalPoint technical = null;
            if (!string.IsNullOrEmpty(application.TechnicalPoint))
            {
                technical = this.GetTechnicalPoint(application.TechnicalPoint);
                // A point name that cannot be resolved drops the whole result rather than
                // importing it without its point.
                if (technical == null)
                {
                    return null;
                }

                // The point is flagged as part of a design line before the result is built; the
                // flag is OR-ed in, so flags already on the point are kept.
                technical.PointFlags |= TechnicalPointFlags.DesignLine;
            }

            var result = new ReferenceLineStakeoutResult();

            // prepare point information
#if OTHER_DOMAIN_VERSION // HeXml19FileImport.ProcessCommonResultInformation
            this.ProcessCommonResultInformation(application, result, technical);
#endif
            // The height passed into the coordinate is always RefLineHeight;
            // RefLineHeight1DSpecified only tells the coordinate whether that height is present.
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.Position
            result.Position = this.CreatePosition(
                new Coordinate(
                    application.RefLineNorthing,
                    application.RefLineEasting,
                    application.RefLineHeight,
                    application.RefLineHeight1DSpecified),
                application.RefLinePos1D,
                application.RefLineDirection,
                application.RefLineGrade,
                application.RefLineDim3Value);
#endif

            result.DesignOffsetAlongStart = application.RefLineDeltaAlongStart.ToDistance(this.LinearUnit);
            result.DesignOffsetAlongEnd = application.RefLineDeltaAlongEnd.ToDistance(this.LinearUnit);

            if (application.RefLineDesignHtOffsetSpecified)
            {
                result.DesignOffsetHeight = application.RefLineDesignHtOffset.ToDistance(this.LinearUnit);
            }

            result.UseDTMHeight = application.RefLineDTM;
            if (application.RefLineLeftRightDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.DeltaOffset
                result.DeltaOffset = application.RefLineLeftRightDiff.ToDistance(this.LinearUnit);
#endif
            }

            if (application.RefLineDeltaPerpDistSpecified)
            {
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.PerpendicularDistanceDelta
                result.PerpendicularDistanceDelta = application.RefLineDeltaPerpDist.ToDistance(this.LinearUnit);
#endif
            }

            if (application.RefLineDeltaPerpHtLineSpecified)
            {
                // Vertical quantities use the height unit while plan distances use the linear
                // unit, so the two can differ when the project sets separate units.
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.PerpendicularHeightDelta
                result.PerpendicularHeightDelta = application.RefLineDeltaPerpHtLine.ToDistance(this.HeightUnit);
#endif
            }

            if (application.RefLine1DDiffSpecified)
            {
                result.VerticalDistance = application.RefLine1DDiff.ToDistance(this.HeightUnit);
            }

            if (application.RefLine2DDiffSpecified)
            {
                result.HorizontalDistance = application.RefLine2DDiff.ToDistance(this.LinearUnit);
            }

            if (application.RefLineNorthingDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.NorthingDelta
                result.NorthingDelta = application.RefLineNorthingDiff.ToDistance(this.LinearUnit);
#endif
            }

            if (application.RefLineEastingDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.EastingDelta
                result.EastingDelta = application.RefLineEastingDiff.ToDistance(this.LinearUnit);
#endif
            }

            if (application.RefLineHeightDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.HeightDelta
                result.HeightDelta = application.RefLineHeightDiff.ToDistance(this.HeightUnit);
#endif
            }

            if (application.RefLineDim3DiffSpecified)
            {
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.ElevationDelta
                result.ElevationDelta = application.RefLineDim3Diff.ToDistance(this.HeightUnit);
#endif
            }

            // see if we have any surveyed results which we can process as such
            this.ProcessReferenceLinmiviLorResult(application, result);

            // providing design type related details
            if (application.RefLineDesignHtTypeSpecified)
            {
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.DesignHeightType
                result.DesignHeightType = application.RefLineDesignHtType.ToString(CultureInfo.InvariantCulture);
#endif
            }

            // Results built here come from the LandXML source unless the road's LandXML flag was
            // removed, and they are not yet stored; callers persist them afterwards.
#if OTHER_DOMAIN_VERSION // DataSource.LandXml, ReferenceLineStakeoutResult.SourceData
            Debug.Assert(this.isLandXmlFlagRemovedFromRoad || result.SourceData == DataSource.LandXml);
#endif
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.IsStored
            Debug.Assert(!result.IsStored);
#endif

            // done.
            return result;
        }

        /// <summary>
        /// Builds a reference-line survey result from a RefLineMeasure record. Returns null for
        /// other record types or when the named technical point is missing. Unlike the stakeout
        /// path, the point is not flagged as a design line.
        /// </summary>
        private IStakeoutResult CreateReferenceLinmiviLorResult(ApplicationType applicationType)
        {
            if (!(applicationType is HexagonLandXMLApplicationResultsApplicationReflineMeasure results))
            {
                return null;
            }

            TechnicalPoint technical = null;
            if (!string.IsNullOrEmpty(results.TechnicalPoint))
            {
                // note: 'infrastructure' file may contain linked-tp and this might be different from
                // the the point number. so let's first always get the point from the internal matching first..
                technical = this.GetTechnicalPoint(results.TechnicalPoint);
                if (technical == null)
                {
                    return null;
                }
            }

            var result = new ReferenceLinmiviLorResult();

#if OTHER_DOMAIN_VERSION // HeXml19FileImport.ProcessCommonResultInformation
            this.ProcessCommonResultInformation(results, result, technical);
#endif

            if (results.RefLineMeasCutFillSpecified)
            {
                // Only the sign is kept: a positive value means fill, while zero and negative
                // values both map to cut. The magnitude is not stored here.
#if OTHER_DOMAIN_VERSION // ReferenceLinmiviLorResult.CutFillValue
                result.CutFillValue = results.RefLineMeasCutFill > 0.0 ? CutFillKind.Fill : CutFillKind.Cut;
#endif
            }

            if (results.RefLineMeasSdHingeSpecified)
            {
                result.SlopeDistanceHinge = results.RefLineMeasSdHinge.ToDistance(this.LinearUnit);
            }

            if (results.RefLineMeasHdHingeSpecified)
            {
                result.HorizontalDistanceHinge = results.RefLineMeasHdHinge.ToDistance(this.LinearUnit);
            }

            if (results.RefLineMeasHtDiffHingeSpecified)
            {
                // This hinge height difference is converted with the linear unit, not the height
                // unit used for the stakeout height deltas.
                result.HeightDifferenceHinge = results.RefLineMeasHtDiffHinge.ToDistance(this.LinearUnit);
            }

            this.ProcessReferenceLinmiviLorResult(results, result);

            return result;
        }

        /// <summary>
        /// Fills a road crown result made by the caller's factory. A null record or a null factory
        /// result yields null; only a null factory throws. Values without a Specified flag stay at
        /// the result's defaults.
        /// </summary>
        private IStakeoutResult CreateRoadCrownResult(
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad,
            ITechnicalPoint technicalPoint,
            Func<IRoadCrownSurveyResult> creator)
        {
            // just to be sure. plus, we are a generic method and need to check this one before constructing...
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }

            var result = creator();
            if (result == null)
            {
                return null;
            }

            // process all: extract applicable unit value to current set unit.
            result.ActiveSurfaceGrade = ToSurfaceGradeKind(applicationRoadRunnerRoad.RoadActiveCrossSlope);

            if (applicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified)
            {
                result.DeltaHeightLeftStringline = applicationRoadRunnerRoad.RoadHeightDiffLeftStringline.ToDistance(this.LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified)
            {
                result.DeltaHeightRightStringline = applicationRoadRunnerRoad.RoadHeightDiffRightStringline.ToDistance(this.LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffMidStringlineSpecified)
            {
                result.DeltaHeightMiddleStringline = applicationRoadRunnerRoad.RoadHeightDiffMidStringline.ToDistance(this.LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadLeftCrossSlopeHeightDiffSpecified)
            {
                result.DeltaHeightLeftSurfaceGrade = applicationRoadRunnerRoad.RoadLeftCrossSlopeHeightDiff.ToDistance(this.LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadRightCrossSlopeHeightDiffSpecified)
            {
                result.DeltaHeightRightSurfaceGrade = applicationRoadRunnerRoad.RoadRightCrossSlopeHeightDiff.ToDistance(this.LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified)
            {
                result.OffsetLeftStringline = applicationRoadRunnerRoad.RoadOffsetLeftStringline.ToDistance(this.LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified)
            {
                result.OffsetRightStringline = applicationRoadRunnerRoad.RoadOffsetRightStringline.ToDistance(this.LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetMidStringlineSpecified)
            {
                result.OffsetMiddleStringline = applicationRoadRunnerRoad.RoadOffsetMidStringline.ToDistance(this.LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadLeftCrossSlopeRatioSpecified)
            {
                // The file carries the cross slope as a ratio value; the reciprocal of the
                // converted slope is stored. Example: a converted slope of 50 stores 1 / 50 =
                // 0.02. A zero value divides to infinity, not an exception, since this is
                // floating-point division.
                result.LeftSurfaceGradeRatio = 1 / applicationRoadRunnerRoad.RoadLeftCrossSlopeRatio.ToSlope(SlopeUnit.Ratio);
            }

            if (applicationRoadRunnerRoad.RoadRightCrossSlopeRatioSpecified)
            {
                result.RightSurfaceGradeRatio = 1 / applicationRoadRunnerRoad.RoadRightCrossSlopeRatio.ToSlope(SlopeUnit.Ratio);
            }

            // Only the right cross slope width is read; there is no left counterpart in this
            // mapping.
            if (applicationRoadRunnerRoad.RoadRightCrossSlopeWidthSpecified)
            {
                result.RightSurfaceGradeWidth = applicationRoadRunnerRoad.RoadRightCrossSlopeWidth.ToDistance(this.LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffCrownSpecified)
            {
                result.DeltaHeightCrown = applicationRoadRunnerRoad.RoadHeightDiffCrown.ToDistance(this.LinearUnit);
            }

            // done with all road related..
            this.ProcessRoadSurveyResult(applicationRoadRunnerRoad, result, technicalPoint);
            return result;
        }

        /// <summary>
        /// Fills a road terrain-model result made by the caller's factory. Null handling matches
        /// the crown builder.
        /// </summary>
        private IStakeoutResult CreateRoadDtmResult(
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad,
            ITechnicalPoint technicalPoint,
            Func<IRoadDTMSurveyResult> creator)
        {
            // just to be sure. plus, we are a generic method and need to check this one before constructing...
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }

            var result = creator();
            if (result == null)
            {
                return null;
            }

            // process all: extract applicable unit value to current set unit.
            if (applicationRoadRunnerRoad.RRDTMHeightSpecified)
            {
                result.DTMHeight = applicationRoadRunnerRoad.RRDTMHeight.ToDistance(this.LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRDTMDeltaHeightSpecified)
            {
                result.DeltaHeightDTM = applicationRoadRunnerRoad.RRDTMDeltaHeight.ToDistance(this.LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRDTMHeightDiffSpecified)
            {
                result.HeightDifference = applicationRoadRunnerRoad.RRDTMHeightDiff.ToDistance(this.LinearUnit);
            }

            // The flow direction is a string in the file, so it is parsed with the invariant
            // culture to keep a decimal point independent of the machine locale. Unparsable or
            // empty text leaves FlowDirection unset instead of failing the import.
            if (double.TryParse(applicationRoadRunnerRoad.RRDTMTriangleFlowDirection, NumberStyles.Any, CultureInfo.InvariantCulture, out var vDirection))
            {
                result.FlowDirection = vDirection.ToAngle(this.AngularUnit);
            }

            if (applicationRoadRunnerRoad.RRDTMTriangleFlowRatioSpecified)
            {
                // The flow ratio arrives as an angle in the project's angular unit, is turned into
                // a slope ratio and then inverted like the cross slopes. A zero slope gives
                // infinity rather than throwing.
                result.FlowRatio = 1 / applicationRoadRunnerRoad.RRDTMTriangleFlowRatio.ToAngle(this.AngularUnit).ToSlope(SlopeUnit.Ratio);
            }

            // done with all road related..
            this.ProcessRoadSurveyResult(applicationRoadRunnerRoad, result, technicalPoint);
            return result;
        }

        /// <summary>
        /// Fills a road layer result made by the caller's factory. It shares the stringline fields
        /// with the crown builder and adds the perpendicular offset, layer offset and a single
        /// cross slope ratio.
        /// </summary>
        private IStakeoutResult CreateRoadLayerResult(
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad,
            ITechnicalPoint technicalPoint,
            Func<IRoadLayerSurveyResult> creator)
        {
            // just to be sure. plus, we are a generic method and need to check this one before constructing...
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }

            var result = creator();
            if (result == null)
            {
                return null;
            }

            // process all: extract applicable unit value to current set unit.
            if (applicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified)
            {
                result.DeltaHeightLeftStringline = applicationRoadRunnerRoad.RoadHeightDiffLeftStringline.ToDistance(this.LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified)
            {
                result.DeltaHeightRightStringline = applicationRoadRunnerRoad.RoadHeightDiffRightStringline.ToDistance(this.LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified)
            {
                result.OffsetLeftStringline = applicationRoadRunnerRoad.RoadOffsetLeftStringline.ToDistance(this.LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified)
            {
                result.OffsetRightStringline = applicationRoadRunnerRoad.RoadOffsetRightStringline.ToDistance(this.LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadSquareOffsetSpecified)
            {
                result.PerpendicularOffset = applicationRoadRunnerRoad.RoadSquareOffset.ToDistance(this.LinearUnit);
            }

            // The layer offset is also text; parsing uses the invariant culture, and an empty or
            // unparsable value leaves OffsetLayer unset.
            if (double.TryParse(
                     applicationRoadRunnerRoad.RoadHzOffsetLayer,
                     NumberStyles.Any,
                     CultureInfo.InvariantCulture,
                    out var res))
            {
                result.OffsetLayer = res.ToDistance(this.LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadCrossSlopeRatioSpecified)
            {
                // Same reciprocal rule as the crown cross slopes: a converted ratio of 40 stores
                // 0.025, and zero yields infinity.
                result.SurfaceGradeRatio = 1 / applicationRoadRunnerRoad.RoadCrossSlopeRatio.ToSlope(SlopeUnit.Ratio);
            }

            // done with all road related..
            this.ProcessRoadSurveyResult(applicationRoadRunnerRoad, result, technicalPoint);
            return result;
        }
    }
}
