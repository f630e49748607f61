namespace Alrinor.Sprout.Data.LandXml.Export
{
    using AutoMapper;
    using Alrinor.Sprout.Data.LandXml.HeXml.V16;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geomatics.Contracts;
    using Alrinor.Sprout.Geomatics.Tps;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using System.Diagnostics.CodeAnalysis;

    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Fills the arc-specific fields, then falls through to the shared chainage and offset
        /// fields. A null parameter leaves the target untouched, including Item.
        /// </summary>
        private void ProcessRefLineCommon(IStakeoutArcParameter stakeoutArcParameter, RefLineCommon refLineCommon)
        {
            if (null == stakeoutArcParameter)
            {
                return;
            }

            // Item is set before any other field, so even an arc with no usable positions is
            // exported with this label.
            refLineCommon.Item = "Arc";
#if OTHER_DOMAIN_VERSION
            refLineCommon.RefLineArcDirection = stakeoutArcParameter.Direction;
#endif

            // The first position that carries a CRS decides the reference system for the whole
            // line, checked in the order start, end, mid. So a mid point in a different system is
            // never reported.
            ICoordinateReferenceSystem coordinateReferenceSystem =
                stakeoutArcParameter.StartPosition?.CRS
                ?? stakeoutArcParameter.EndPosition?.CRS
                ?? stakeoutArcParameter.MidPosition?.CRS;

            if (coordinateReferenceSystem != null)
            {
                // Each property of the reference system is exported only when it is known. An
                // Unknown kind leaves its Specified flag false, so the element is omitted rather
                // than written with a default.
                if (coordinateReferenceSystem.CoordinateSystem != CoordinateSystemKind.Unknown)
                {
                    refLineCommon.RefLineCoordSysKindSpecified = true;
#if OTHER_DOMAIN_VERSION
                    refLineCommon.RefLineCoordSysKind = coordinateReferenceSystem.CoordinateSystem.ToCoordinateSystemKind();
#endif
                }

                if (coordinateReferenceSystem.GeodeticDatum != Alrinor.Sprout.Dom.GeodeticDatumKind.Unknown)
                {
                    refLineCommon.geodeticDatumSpecified = true;
                    refLineCommon.geodeticDatum = ToGeodeticDatumKind(coordinateReferenceSystem.GeodeticDatum);
                }

                if (coordinateReferenceSystem.HeightKind != HeightKind.Unknown)
                {
                    refLineCommon.RefLineHeightKindSpecified = true;
#if OTHER_DOMAIN_VERSION
                    refLineCommon.RefLineHeightKind = coordinateReferenceSystem.HeightKind.FromHeightKind();
#endif
                }
            }

            // Point identifiers are copied even when the matching position is null, so an ID can
            // appear without coordinates.
            refLineCommon.RefLine_StartPointID = stakeoutArcParameter.StartPointId;

            if (null != stakeoutArcParameter.StartPosition)
            {
                // Easting comes from Y and northing from X, so X is treated as north. The values
                // are always assigned, but they are only written out when HasXY() sets the
                // Specified flag.
                refLineCommon.RefLineArcStartPointEastingSpecified = stakeoutArcParameter.StartPosition.HasXY();
                refLineCommon.RefLineArcStartPointEasting =
                    stakeoutArcParameter.StartPosition.Y.ToDistanceInUnit(LinearUnit);
                refLineCommon.RefLineArcStartPointNorthingSpecified = stakeoutArcParameter.StartPosition.HasXY();
                refLineCommon.RefLineArcStartPointNorthing =
                    stakeoutArcParameter.StartPosition.X.ToDistanceInUnit(LinearUnit);
                // Only orthometric heights are exported for arc points. An ellipsoidal or unknown
                // height leaves the height element out.
                if (stakeoutArcParameter.StartPosition.IsHeightOrthometric())
                {
                    refLineCommon.RefLineArc1stPointOrthoHtSpecified = true;
                    refLineCommon.RefLineArc1stPointOrthoHt =
                        stakeoutArcParameter.StartPosition.Z.ToDistanceInUnit(LinearUnit);
                }
            }

            refLineCommon.RefLineArc2ndPointID = stakeoutArcParameter.MidPointId;

            if (null != stakeoutArcParameter.MidPosition)
            {
                refLineCommon.RefLineArc2ndPointEastingSpecified = stakeoutArcParameter.MidPosition.HasXY();
                refLineCommon.RefLineArc2ndPointEasting =
                    stakeoutArcParameter.MidPosition.Y.ToDistanceInUnit(LinearUnit);
                refLineCommon.RefLineArc2ndPointNorthingSpecified = stakeoutArcParameter.MidPosition.HasXY();
                refLineCommon.RefLineArc2ndPointNorthing =
                    stakeoutArcParameter.MidPosition.X.ToDistanceInUnit(LinearUnit);
                if (stakeoutArcParameter.MidPosition.IsHeightOrthometric())
                {
                    refLineCommon.RefLineArc2ndPointOrthoHtSpecified = true;
                    refLineCommon.RefLineArc2ndPointOrthoHt =
                        stakeoutArcParameter.MidPosition.Z.ToDistanceInUnit(LinearUnit);
                }
            }

            refLineCommon.RefLineArcEndPointID = stakeoutArcParameter.EndPointId;

            if (null != stakeoutArcParameter.EndPosition)
            {
                refLineCommon.RefLineArcEndPointEastingSpecified = stakeoutArcParameter.EndPosition.HasXY();
                refLineCommon.RefLineArcEndPointEasting =
                    stakeoutArcParameter.EndPosition.Y.ToDistanceInUnit(LinearUnit);
                refLineCommon.RefLineArcEndPointNorthingSpecified = stakeoutArcParameter.EndPosition.HasXY();
                refLineCommon.RefLineArcEndPointNorthing =
                    stakeoutArcParameter.EndPosition.X.ToDistanceInUnit(LinearUnit);
                if (stakeoutArcParameter.EndPosition.IsHeightOrthometric())
                {
                    refLineCommon.RefLineArcEndPointOrthoHtSpecified = true;
                    refLineCommon.RefLineArcEndPointOrthoHt =
                        stakeoutArcParameter.EndPosition.Z.ToDistanceInUnit(LinearUnit);
                }
            }

            // NaN marks a missing length or radius. Skipping it keeps NaN out of the XML, and the
            // Specified flag stays false.
            if (!double.IsNaN(stakeoutArcParameter.Length))
            {
                refLineCommon.RefLineDistanceSpecified = true;
                refLineCommon.RefLineDistance = stakeoutArcParameter.Length.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(stakeoutArcParameter.Radius))
            {
                refLineCommon.RefLineArcRadiusSpecified = true;
                refLineCommon.RefLineArcRadius = stakeoutArcParameter.Radius.ToDistanceInUnit(LinearUnit);
            }

            // The cast picks the point-parameter overload, which adds chainage, offset and height
            // offset on top of the arc fields.
            ProcessRefLineCommon((IStakeoutPointParameter)stakeoutArcParameter, refLineCommon);
        }

        /// <summary>
        /// Labels the line as a reference feature and copies the feature ID. The shared point
        /// fields are still filled when the feature itself is null.
        /// </summary>
        private void ProcessRefLineCommon(IStakeoutReferenceFeatureParameter stakeoutReferenceFeatureParameter, RefLineCommon refLineCommon)
        {
            if (null == stakeoutReferenceFeatureParameter)
            {
                return;
            }

            refLineCommon.Item = "Reference feature";

            if (null != stakeoutReferenceFeatureParameter.ReferenceFeature)
            {
                refLineCommon.RefLine_ID = (string)stakeoutReferenceFeatureParameter.ReferenceFeature.FeatureId;
            }

            ProcessRefLineCommon((IStakeoutPointParameter)stakeoutReferenceFeatureParameter, refLineCommon);
        }

        /// <summary>
        /// Shared tail of both overloads above. Each value is written only when it is not NaN.
        /// </summary>
        private void ProcessRefLineCommon(IStakeoutPointParameter stakeoutPointParameter, RefLineCommon refLineCommon)
        {
            if (null != stakeoutPointParameter)
            {
                if (!double.IsNaN(stakeoutPointParameter.Chainage))
                {
                    refLineCommon.RefLineChainageSpecified = true;
                    refLineCommon.RefLineChainage = stakeoutPointParameter.Chainage.ToDistanceInUnit(LinearUnit);
                }

                if (!double.IsNaN(stakeoutPointParameter.Offset))
                {
                    refLineCommon.RefLineOffsetSpecified = true;
                    refLineCommon.RefLineOffset = stakeoutPointParameter.Offset.ToDistanceInUnit(LinearUnit);
                }

                // The height offset is converted with HeightUnit, while chainage and offset use
                // LinearUnit. With metres as the linear unit and feet as the height unit, a 1.0 m
                // height offset is written as about 3.281.
                if (!double.IsNaN(stakeoutPointParameter.HeightOffset))
                {
                    refLineCommon.RefLineERHSpecified = true;
                    refLineCommon.RefLineERH = stakeoutPointParameter.HeightOffset.ToDistanceInUnit(HeightUnit);
                }
            }
        }

        /// <summary>
        /// Copies road stakeout differences into the application element. Nothing happens unless
        /// both the result and the target element are present.
        /// </summary>
        private void ProcessRoadStakeoutResult(
            IRoadStakeoutResult stakeoutRoadResult, HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            if (null != applicationRoadRunnerRoad && stakeoutRoadResult != null)
            {
                // The design coordinates are only exported for local grid positions. For any other
                // position type, the easting, northing and height are all left unset.
                if (null != stakeoutRoadResult.DesignPosition
                    && Alrinor.Sprout.Dom.PositionExtensions.IsLocalGrid((IPosition)stakeoutRoadResult.DesignPosition))
                {
                    applicationRoadRunnerRoad.RRDesignPointEastingSpecified = true;
                    applicationRoadRunnerRoad.RRDesignPointEasting =
                        stakeoutRoadResult.DesignPosition.Y.ToDistanceInUnit(LinearUnit);
                    applicationRoadRunnerRoad.RRDesignPointNorthingSpecified = true;
                    applicationRoadRunnerRoad.RRDesignPointNorthing =
                        stakeoutRoadResult.DesignPosition.X.ToDistanceInUnit(LinearUnit);

                    // Orthometric height takes precedence. The ellipsoidal element is used only
                    // when the height is not orthometric, so at most one of the two is ever
                    // written.
                    if (stakeoutRoadResult.DesignPosition.IsHeightOrthometric())
                    {
                        applicationRoadRunnerRoad.RRDesignPointOrthoHeightSpecified = true;
                        applicationRoadRunnerRoad.RRDesignPointOrthoHeight =
                            stakeoutRoadResult.DesignPosition.Z.ToDistanceInUnit(LinearUnit);
                    }
                    else if (Alrinor.Sprout.Dom.PositionExtensions.IsHeightEllipsoidal((IPosition)stakeoutRoadResult.DesignPosition))
                    {
                        applicationRoadRunnerRoad.RRDesignPointEllHeightSpecified = true;
                        applicationRoadRunnerRoad.RRDesignPointEllHeight =
                            stakeoutRoadResult.DesignPosition.Z.ToDistanceInUnit(LinearUnit);
                    }
                }

#if OTHER_DOMAIN_VERSION
                if (!double.IsNaN(stakeoutRoadResult.DesignBearing))
                {
                    applicationRoadRunnerRoad.RRDesignPointBearingSpecified = true;
                    // The bearing is an angle, so it goes through AngularUnit. Every other value
                    // in this method uses LinearUnit, the stake height difference included.
                    applicationRoadRunnerRoad.RRDesignPointBearing =
                        stakeoutRoadResult.DesignBearing.ToAngleInUnit(AngularUnit);
                }
#endif

#if OTHER_DOMAIN_VERSION
                if (!double.IsNaN(stakeoutRoadResult.Station))
                {
                    applicationRoadRunnerRoad.RRStakeChainageSpecified = true;
                    applicationRoadRunnerRoad.RRStakeChainage =
                        stakeoutRoadResult.Station.ToDistanceInUnit(LinearUnit);
                }
#endif

                // The horizontal distance is exported as the offset difference.
                if (!double.IsNaN(stakeoutRoadResult.HorizontalDistance))
                {
                    applicationRoadRunnerRoad.RRStakeOffsetDiffSpecified = true;
                    applicationRoadRunnerRoad.RRStakeOffsetDiff =
                        stakeoutRoadResult.HorizontalDistance.ToDistanceInUnit(LinearUnit);
                }

                if (!double.IsNaN(stakeoutRoadResult.SlopeDistance))
                {
                    applicationRoadRunnerRoad.RRStake3DDiffSpecified = true;
                    applicationRoadRunnerRoad.RRStake3DDiff =
                        stakeoutRoadResult.SlopeDistance.ToDistanceInUnit(LinearUnit);
                }

                if (!double.IsNaN(stakeoutRoadResult.DeltaEasting))
                {
                    applicationRoadRunnerRoad.RRStakeEastingDiffSpecified = true;
                    applicationRoadRunnerRoad.RRStakeEastingDiff =
                        stakeoutRoadResult.DeltaEasting.ToDistanceInUnit(LinearUnit);
                }

                if (!double.IsNaN(stakeoutRoadResult.DeltaNorthing))
                {
                    applicationRoadRunnerRoad.RRStakeNorthingDiffSpecified = true;
                    applicationRoadRunnerRoad.RRStakeNorthingDiff =
                        stakeoutRoadResult.DeltaNorthing.ToDistanceInUnit(LinearUnit);
                }

#if OTHER_DOMAIN_VERSION
                if (!double.IsNaN(stakeoutRoadResult.Height))
                {
                    applicationRoadRunnerRoad.RRStakeHeightDiffSpecified = true;
                    applicationRoadRunnerRoad.RRStakeHeightDiff =
                        stakeoutRoadResult.Height.ToDistanceInUnit(LinearUnit);
                }
#endif
            }
        }
    }
}
