using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Linq;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Application = Alrinor.Sprout.Data.LandXml.V12.Application;
using Project = Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        private void ProcessRefLineCommon(IStakeoutArcParameter stakeoutArcParameter, HeXml.V17.RefLineCommon refLineCommon)
        {
            if (stakeoutArcParameter == null)
            {
                return;
            }
            refLineCommon.RefLineType = (string)"HexagonArc";

            // The first non-null position decides the CRS for the whole arc: start, then end, then
            // midpoint. The three positions are not checked against each other.
            var coordinateReferenceSystem =
                stakeoutArcParameter.StartPosition?.CRS
                ?? stakeoutArcParameter.EndPosition?.CRS
                ?? stakeoutArcParameter.MidPosition?.CRS;
            if (coordinateReferenceSystem != null)
            {
                // Each Specified flag is set only for a known kind, so an Unknown height kind,
                // coordinate system or datum leaves that attribute out of the file instead of
                // writing a default value.
                if (coordinateReferenceSystem.HeightKind != HeightKind.Unknown)
                {
                    refLineCommon.RefLineHeightKindSpecified = true;
#if OTHER_DOMAIN_VERSION // HeightKind.ToHexagonHeightKind stands in no part
                    refLineCommon.RefLineHeightKind =
                        coordinateReferenceSystem.HeightKind.ToHexagonHeightKind();
#endif
                }

                if (coordinateReferenceSystem.CoordinateSystem != CoordinateSystemKind.Unknown)
                {
#if OTHER_DOMAIN_VERSION // CoordinateSystemKind.ToHexagonCoordinateSystemKind stands in no part
                    refLineCommon.RefLineCoordinateSystem =
                        coordinateReferenceSystem.CoordinateSystem.ToHexagonCoordinateSystemKind();
#endif
                    refLineCommon.RefLineCoordinateSystemSpecified = true;
                }
                if (coordinateReferenceSystem.GeodeticDatum != Alrinor.Sprout.Dom.GeodeticDatumKind.Unknown)
                {
                    refLineCommon.RefLineGeodeticDatumSpecified = true;
                    refLineCommon.RefLineGeodeticDatum =
                        ToGeodeticDatumKind(coordinateReferenceSystem.GeodeticDatum);
                }
            }

            // The reference line takes the arc's start point ID; when it is null the ID keeps
            // whatever the target already holds.
            refLineCommon.RefLine_ID = stakeoutArcParameter.StartPointId;

            if (stakeoutArcParameter.StartPosition != null)
            {
                // Heights are written only for 3D positions. Northing and easting are always
                // converted, but their Specified flags stay false when X or Y is NaN, so a NaN
                // value is never serialized.
#if OTHER_DOMAIN_VERSION // IPosition.Is3D stands in no part
                if (stakeoutArcParameter.StartPosition.Is3D())
                {
                    refLineCommon.RefLineHeightStart = stakeoutArcParameter.StartPosition.Z.ToDistanceInUnit(LinearUnit);
                    refLineCommon.RefLineHeightStartSpecified = true;
                }
#endif

                // X maps to northing and Y to easting throughout this file.
                refLineCommon.RefLineNorthingStart =
                    stakeoutArcParameter.StartPosition.X.ToDistanceInUnit(LinearUnit);
                refLineCommon.RefLineNorthingStartSpecified = !double.IsNaN(stakeoutArcParameter.StartPosition.X);
                refLineCommon.RefLineEastingStart =
                    stakeoutArcParameter.StartPosition.Y.ToDistanceInUnit(LinearUnit);
                refLineCommon.RefLineEastingStartSpecified = !double.IsNaN(stakeoutArcParameter.StartPosition.Y);
            }

            // The second arc point is always a point on the arc, never its center, so the midpoint
            // is exported as an ordinary position.
            refLineCommon.RefLineArc2ndPointIsCenter = false;
            if (stakeoutArcParameter.MidPosition != null)
            {
                // The midpoint height needs an orthometric height, while start and end heights
                // only need a 3D position.
                if (stakeoutArcParameter.MidPosition.IsHeightOrthometric())
                {
                    refLineCommon.RefLineArc2ndPointHeightSpecified = true;
                    refLineCommon.RefLineArc2ndPointHeight = stakeoutArcParameter.MidPosition.Z.ToDistanceInUnit(LinearUnit);
                }
                refLineCommon.RefLineArc2ndPointNorthing =
                    stakeoutArcParameter.MidPosition.X.ToDistanceInUnit(LinearUnit);
                refLineCommon.RefLineArc2ndPointNorthingSpecified = !double.IsNaN(stakeoutArcParameter.MidPosition.X);

                refLineCommon.RefLineArc2ndPointEasting =
                    stakeoutArcParameter.MidPosition.Y.ToDistanceInUnit(LinearUnit);
                refLineCommon.RefLineArc2ndPointEastingSpecified = !double.IsNaN(stakeoutArcParameter.MidPosition.Y);
            }

            if (stakeoutArcParameter.EndPosition != null)
            {
#if OTHER_DOMAIN_VERSION // IPosition.Is3D stands in no part
                if (stakeoutArcParameter.EndPosition.Is3D())
                {
                    refLineCommon.RefLineArcEndPointOrthoHt = stakeoutArcParameter.EndPosition.Z.ToDistanceInUnit(LinearUnit);
                    refLineCommon.RefLineArcEndPointOrthoHtSpecified = true;
                }
#endif

                refLineCommon.RefLineArcEndPointNorthing = stakeoutArcParameter.EndPosition.X.ToDistanceInUnit(LinearUnit);
                refLineCommon.RefLineArcEndPointNorthingSpecified = !double.IsNaN(stakeoutArcParameter.EndPosition.X);
                refLineCommon.RefLineArcEndPointEasting = stakeoutArcParameter.EndPosition.Y.ToDistanceInUnit(LinearUnit);
                refLineCommon.RefLineArcEndPointEastingSpecified = !double.IsNaN(stakeoutArcParameter.EndPosition.Y);
            }

            // A NaN radius leaves the radius out; the direction flag is written in every case.
            if (!double.IsNaN(stakeoutArcParameter.Radius))
            {
                refLineCommon.RefLineArcRadius = stakeoutArcParameter.Radius.ToDistanceInUnit(LinearUnit);
                refLineCommon.RefLineArcRadiusSpecified = true;
            }
#if OTHER_DOMAIN_VERSION // IStakeoutArcParameter.Clockwise stands in no part
            refLineCommon.RefLineArcIsClockwise = stakeoutArcParameter.Clockwise;
#endif
            // The arc overload ends by handing the same object to the point overload, so offsets
            // and height offsets are written for arcs too; the type name set above stays
            // "HexagonArc".
            ProcessRefLineCommon(stakeoutArcParameter as IStakeoutPointParameter, refLineCommon);
        }

        private void ProcessRefLineCommon(IStakeoutReferenceFeatureParameter stakeoutReferenceFeatureParameter, HeXml.V17.RefLineCommon refLineCommon)
        {
            if (stakeoutReferenceFeatureParameter == null)
            {
                return;
            }

            refLineCommon.RefLineType = (string)"HexagonPoint";

            // A null ID keeps the existing RefLine_ID rather than clearing it.
#if OTHER_DOMAIN_VERSION // IStakeoutReferenceFeatureParameter.Id stands in no part
            if (stakeoutReferenceFeatureParameter.Id != null)
            {
                refLineCommon.RefLine_ID = (string)stakeoutReferenceFeatureParameter.Id;
            }
#endif

            // The point overload writes only the offset fields, so the type name and ID chosen
            // here are kept; this cast assumes every reference feature parameter is also a point
            // parameter.
            ProcessRefLineCommon((IStakeoutPointParameter)stakeoutReferenceFeatureParameter, refLineCommon);
        }

        private void ProcessRefLineCommon(IStakeoutPointParameter stakeoutPointParameter, HeXml.V17.RefLineCommon refLineCommon)
        {
            if (stakeoutPointParameter == null)
            {
                return;
            }
            // Offset uses the linear unit and the height offset uses the height unit; each is left
            // out when NaN.
            if (!double.IsNaN(stakeoutPointParameter.Offset))
            {
                refLineCommon.RefLineOffsetSpecified = true;
                refLineCommon.RefLineOffset = stakeoutPointParameter.Offset.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(stakeoutPointParameter.HeightOffset))
            {
                refLineCommon.RefLineHtOffsetSpecified = true;
                refLineCommon.RefLineHtOffset = stakeoutPointParameter.HeightOffset.ToDistanceInUnit(HeightUnit);
            }
        }

        /// <summary>
        /// Either argument being null leaves the road element untouched.
        /// </summary>
        private void ProcessRoadStakeoutResult(IRoadStakeoutResult stakeoutRoadResult,
                                               HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            if (applicationRoadRunnerRoad == null) return;

            if (stakeoutRoadResult == null)
            {
                return;
            }
            // The chainage difference is converted as a distance even when the source value is a
            // percent.
#if OTHER_DOMAIN_VERSION // IRoadStakeoutResult.DeltaChainageOrPercent stands in no part
            if (!double.IsNaN(stakeoutRoadResult.DeltaChainageOrPercent))
            {
                applicationRoadRunnerRoad.RRChainageDifferenceSpecified = true;
                applicationRoadRunnerRoad.RRChainageDifference = stakeoutRoadResult.DeltaChainageOrPercent.ToDistanceInUnit(LinearUnit);
            }
#endif
#if OTHER_DOMAIN_VERSION // IRoadStakeoutResult.CrossfallBySide stands in no part
            if (!double.IsNaN(stakeoutRoadResult.CrossfallBySide))
            {
                applicationRoadRunnerRoad.RRCarriagewayCrossFallSpecified = true;
                applicationRoadRunnerRoad.RRCarriagewayCrossFall = stakeoutRoadResult.CrossfallBySide.ToAngleInUnit(AngularUnit);
            }
#endif
            // Design easting and northing are flagged as present whenever a design point exists,
            // without a NaN check, unlike the other fields here.
            if (stakeoutRoadResult.DesignPosition != null)
            {
                applicationRoadRunnerRoad.RRDesignPointEastingSpecified = true;
                applicationRoadRunnerRoad.RRDesignPointEasting = stakeoutRoadResult.DesignPosition.Y.ToDistanceInUnit(LinearUnit);
                applicationRoadRunnerRoad.RRDesignPointNorthingSpecified = true;
                applicationRoadRunnerRoad.RRDesignPointNorthing = stakeoutRoadResult.DesignPosition.X.ToDistanceInUnit(LinearUnit);
            }
            // The design height is written only when the design point's CRS reports an orthometric
            // height.
            if (stakeoutRoadResult.DesignPosition?.CRS.IsHeightOrthometric() == true)
            {
                applicationRoadRunnerRoad.RRDesignPointOrthoHeightSpecified = true;
                applicationRoadRunnerRoad.RRDesignPointOrthoHeight = stakeoutRoadResult.DesignPosition.Z.ToDistanceInUnit(LinearUnit);
            }

            // Each stake difference is exported only when it is not NaN, so missing measurements
            // are left out of the file rather than written as values.
            if (!double.IsNaN(stakeoutRoadResult.DeltaNorthing))
            {
                applicationRoadRunnerRoad.RRStakeNorthingDiffSpecified = true;
                applicationRoadRunnerRoad.RRStakeNorthingDiff = stakeoutRoadResult.DeltaNorthing.ToDistanceInUnit(LinearUnit);
            }
            if (!double.IsNaN(stakeoutRoadResult.DeltaEasting))
            {
                applicationRoadRunnerRoad.RRStakeEastingDiffSpecified = true;
                applicationRoadRunnerRoad.RRStakeEastingDiff = stakeoutRoadResult.DeltaEasting.ToDistanceInUnit(LinearUnit);
            }
            if (!double.IsNaN(stakeoutRoadResult.DeltaHeight))
            {
                applicationRoadRunnerRoad.RRStakeHeightDiffSpecified = true;
                applicationRoadRunnerRoad.RRStakeHeightDiff = stakeoutRoadResult.DeltaHeight.ToDistanceInUnit(LinearUnit);
            }
            if (!double.IsNaN(stakeoutRoadResult.VerticalDistance))
            {
                applicationRoadRunnerRoad.RRVerticalDistanceSpecified = true;
                applicationRoadRunnerRoad.RRVerticalDistance = stakeoutRoadResult.VerticalDistance.ToDistanceInUnit(LinearUnit);
            }
            // The slope-or-eccentricity difference is converted with the linear unit.
#if OTHER_DOMAIN_VERSION // IRoadStakeoutResult.DeltaSlopeOrEcc stands in no part
            if (!double.IsNaN(stakeoutRoadResult.DeltaSlopeOrEcc))
            {
                applicationRoadRunnerRoad.RRSlopeDifferenceSpecified = true;
                applicationRoadRunnerRoad.RRSlopeDifference = stakeoutRoadResult.DeltaSlopeOrEcc.ToDistanceInUnit(LinearUnit);
            }
#endif
        }

        /// <summary>
        /// Each code instance becomes one free code entry; null content is written as an empty
        /// string so the value attribute is always present.
        /// </summary>
#if OTHER_DOMAIN_VERSION // ICodeInstance.Content, ICodeInstance.Id stand in no part
        private IEnumerable<HexagonLandXMLFreeCode> CreateHexagonFreeCodes(FreeCode fc) { return from ci in fc.CodeInstances let nci = new HexagonLandXMLFreeCode() { FieldCode = ci.Id, FieldCodeValue = ci.Content ?? "" }  select nci; }
#endif
        /// <summary>
        /// True while the alignment is not yet in processedHexagonAlignments.
        /// </summary>
        private bool IsAlignmentNotProcessed(IAlignment alignment) { return !processedHexagonAlignments.Contains(alignment); }
        /// <summary>
        /// True while the correction's ID is not yet a key in TPSCorrections.
        /// </summary>
        private bool IsTpsCorrectionNotExported(ITPSCorrection tpsCorrection) {
            return !TPSCorrections.ContainsKey(tpsCorrection.Id);
        }
    }
}
