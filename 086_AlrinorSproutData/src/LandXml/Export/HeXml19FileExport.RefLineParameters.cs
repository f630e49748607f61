namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System.IO;
    using System.Linq.Expressions;

    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Data.LandXml.HeXml.V19;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Dom.Stakeout;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geomatics.Contracts;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Pcl;

    /// <summary>
    /// File export implementation for the LandXML 1.2 schema object model, augmented with the HeXML extensions.
    /// </summary>
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Maps the stakeout arc parameters to the ref line common section.
        /// </summary>
        /// <param name="stakeoutArcParameter">The stakeout arc parameter.</param>
        /// <param name="refLineCommon">The ref line common section.</param>
        private void ProcessRefLineCommon(IStakeoutArcParameter stakeoutArcParameter, RefLineCommon refLineCommon)
        {
            // A null arc parameter leaves refLineCommon unchanged and skips the shared point
            // values as well.
            if (stakeoutArcParameter != null)
            {
                // A fixed ID is used for arcs. The reference feature overload takes its ID from a
                // resource string instead.
                refLineCommon.RefLine_ID = "Common";
#if OTHER_DOMAIN_VERSION // IStakeoutArcParameter.Name
                refLineCommon.RefLineName = stakeoutArcParameter.Name;
#endif

                // Process coordinate reference system
                ICoordinateReferenceSystem coordinateReferenceSystem =
                    stakeoutArcParameter.StartPosition?.CRS ??
                    stakeoutArcParameter.EndPosition?.CRS ??
                    stakeoutArcParameter.MidPosition?.CRS;

                if (coordinateReferenceSystem != null)
                {
                    // Each kind is written only when it is known. An Unknown value leaves its
                    // Specified flag false, so the attribute is left out rather than written with
                    // a default.
                    if (coordinateReferenceSystem.CoordinateSystem != CoordinateSystemKind.Unknown)
                    {
                        refLineCommon.RefLineCoordSysKindSpecified = true;
#if OTHER_DOMAIN_VERSION // ToRefLineCoordSysKind missing
                        refLineCommon.RefLineCoordSysKind = ToRefLineCoordSysKind(coordinateReferenceSystem.CoordinateSystem);
#endif
                    }

                    if (coordinateReferenceSystem.GeodeticDatum != Alrinor.Sprout.Dom.GeodeticDatumKind.Unknown)
                    {
                        refLineCommon.RefLineDatumKindSpecified = true;
#if OTHER_DOMAIN_VERSION // ToRefLineDatumKind missing
                        refLineCommon.RefLineDatumKind = ToRefLineDatumKind(coordinateReferenceSystem.GeodeticDatum);
#endif
                    }

                    if (coordinateReferenceSystem.HeightKind != HeightKind.Unknown)
                    {
                        refLineCommon.RefLineHeightKindSpecified = true;
                        refLineCommon.RefLineHeightKind = ToRefLineHeightKind(coordinateReferenceSystem.HeightKind);
                    }
                }

                // Process start position
                refLineCommon.RefLineArcStartPointID = stakeoutArcParameter.StartPointId;

                if (stakeoutArcParameter.StartPosition != null)
                {
                    // Northing is taken from X and easting from Y, so X holds the north axis here.
                    // The Specified flags follow HasXY() while the values are assigned regardless,
                    // so a position without XY leaves both out of the file.
                    refLineCommon.RefLineArcStartPointNorthing = stakeoutArcParameter.StartPosition.X.ToDistanceInUnit(this.LinearUnit);
                    refLineCommon.RefLineArcStartPointNorthingSpecified = stakeoutArcParameter.StartPosition.HasXY();
                    refLineCommon.RefLineArcStartPointEasting = stakeoutArcParameter.StartPosition.Y.ToDistanceInUnit(this.LinearUnit);
                    refLineCommon.RefLineArcStartPointEastingSpecified = stakeoutArcParameter.StartPosition.HasXY();

                    // A height is written only when the position has Z. Its absence leaves only
                    // the height out, not the plan coordinates.
                    if (stakeoutArcParameter.StartPosition.HasZ())
                    {
                        refLineCommon.RefLineArcStartPointOrthoHt = stakeoutArcParameter.StartPosition.Z.ToDistanceInUnit(this.LinearUnit);
                        refLineCommon.RefLineArcStartPointOrthoHtSpecified = true;
                    }
                }

                // Process mid position
                refLineCommon.RefLineArc2ndPointID = stakeoutArcParameter.MidPointId;

                if (stakeoutArcParameter.MidPosition != null)
                {
                    refLineCommon.RefLineArc2ndPointNorthing = stakeoutArcParameter.MidPosition.X.ToDistanceInUnit(this.LinearUnit);
                    refLineCommon.RefLineArc2ndPointNorthingSpecified = stakeoutArcParameter.MidPosition.HasXY();
                    refLineCommon.RefLineArc2ndPointEasting = stakeoutArcParameter.MidPosition.Y.ToDistanceInUnit(this.LinearUnit);
                    refLineCommon.RefLineArc2ndPointEastingSpecified = stakeoutArcParameter.MidPosition.HasXY();

                    if (stakeoutArcParameter.MidPosition.HasZ())
                    {
                        refLineCommon.RefLineArc2ndPointOrthoHt = stakeoutArcParameter.MidPosition.Z.ToDistanceInUnit(this.LinearUnit);
                        refLineCommon.RefLineArc2ndPointOrthoHtSpecified = true;
                    }
                }

                // Process end position
                refLineCommon.RefLineArcEndPointID = stakeoutArcParameter.EndPointId;

                if (stakeoutArcParameter.EndPosition != null)
                {
                    refLineCommon.RefLineArcEndPointNorthing = stakeoutArcParameter.EndPosition.X.ToDistanceInUnit(this.LinearUnit);
                    refLineCommon.RefLineArcEndPointNorthingSpecified = stakeoutArcParameter.EndPosition.HasXY();
                    refLineCommon.RefLineArcEndPointEasting = stakeoutArcParameter.EndPosition.Y.ToDistanceInUnit(this.LinearUnit);
                    refLineCommon.RefLineArcEndPointEastingSpecified = stakeoutArcParameter.EndPosition.HasXY();

                    if (stakeoutArcParameter.EndPosition.HasZ())
                    {
                        refLineCommon.RefLineArcEndPointOrthoHt = stakeoutArcParameter.EndPosition.Z.ToDistanceInUnit(this.LinearUnit);
                        refLineCommon.RefLineArcEndPointOrthoHtSpecified = true;
                    }
                }

                // Process arc length
#if OTHER_DOMAIN_VERSION // IStakeoutArcParameter.ArcLength
                if (!stakeoutArcParameter.ArcLength.IsNullOrNaNOrInfinity())
                {
                    refLineCommon.RefLineArcLength = stakeoutArcParameter.ArcLength.ToDistanceInUnit(this.LinearUnit);
                    refLineCommon.RefLineArcLengthSpecified = true;
                }
#endif

                // Process radius
                if (!stakeoutArcParameter.Radius.IsNullOrNaNOrInfinity())
                {
                    refLineCommon.RefLineArcRadius = stakeoutArcParameter.Radius.ToDistanceInUnit(this.LinearUnit);
                    refLineCommon.RefLineArcRadiusSpecified = true;
                }

                // Process common stakeout parameters
                this.ProcessRefLineCommon((IStakeoutPointParameter)stakeoutArcParameter, refLineCommon);
            }
        }

        /// <summary>
        /// Maps the stakeout reference feature parameters to the ref line common section.
        /// </summary>
        /// <param name="stakeoutReferenceFeatureParameter">The stakeout reference feature parameter.</param>
        /// <param name="refLineCommon">The ref line common section.</param>
        private void ProcessRefLineCommon(IStakeoutReferenceFeatureParameter stakeoutReferenceFeatureParameter, RefLineCommon refLineCommon)
        {
            if (stakeoutReferenceFeatureParameter != null)
            {
#if OTHER_DOMAIN_VERSION // Properties.Resources.Strings missing
                refLineCommon.RefLineID = Properties.Resources.Strings.Dom_Workspace_Exporter_LandXml12_DefaultReferenceFeatureName;
#endif

                // Without a reference feature the name stays unset, and only the ID and the shared
                // values are written.
                if (stakeoutReferenceFeatureParameter.ReferenceFeature != null)
                {
                    refLineCommon.RefLineName = stakeoutReferenceFeatureParameter.ReferenceFeature.FeatureId;
                }

                // The shared height and offset fields are added the same way as for arcs, through
                // the point parameter overload.
                this.ProcessRefLineCommon((IStakeoutPointParameter)stakeoutReferenceFeatureParameter, refLineCommon);
            }
        }

        /// <summary>
        /// Maps the simple stakeout point parameters to the ref line common section.
        /// </summary>
        /// <param name="stakeoutPointParameter">The stakeout point parameter.</param>
        /// <param name="refLineCommon">The ref line common section.</param>
        private void ProcessRefLineCommon(IStakeoutPointParameter stakeoutPointParameter, RefLineCommon refLineCommon)
        {
            // A null parameter leaves refLineCommon untouched, so nothing from this overload is
            // added.
            if (stakeoutPointParameter != null)
            {
                // Process heights
#if OTHER_DOMAIN_VERSION // IStakeoutPointParameter.AverageOrthoHeight
                if (!double.IsNaN(stakeoutPointParameter.AverageOrthoHeight))
                {
                    refLineCommon.RefLineAverageOrthoHt = stakeoutPointParameter.AverageOrthoHeight.ToDistanceInUnit(this.LinearUnit);
                    refLineCommon.RefLineAverageOrthoHtSpecified = true;
                }
#endif

                // Process height offset
                if (!stakeoutPointParameter.HeightOffset.IsNullOrNaNOrInfinity())
                {
                    // The height offset is converted with HeightUnit, while the average height and
                    // all other distances in this method use LinearUnit, so the two can come out
                    // in different units when the units differ.
                    refLineCommon.RefLineHtOffset = stakeoutPointParameter.HeightOffset.ToDistanceInUnit(this.HeightUnit);
                    refLineCommon.RefLineHtOffsetSpecified = true;
                }
                
                // Process offset distance
#if OTHER_DOMAIN_VERSION // IStakeoutPointParameter.OffsetDistance
                if (!stakeoutPointParameter.OffsetDistance.IsNullOrNaNOrInfinity())
                {
                    refLineCommon.RefLineOffset = stakeoutPointParameter.OffsetDistance.ToDistanceInUnit(this.LinearUnit);
                    refLineCommon.RefLineOffsetSpecified = true;
                }
#endif
            }
        }

        /// <summary>
        /// Processes the roadrunner exporting.
        /// </summary>
        /// <param name="stakeoutRoadResult">The stakeout road results.</param>
        /// <param name="applicationRoadRunnerRoad">The target road runner road section.</param>
        private void ProcessRoadStakeoutResult(IRoadStakeoutResult stakeoutRoadResult, HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            // If either argument is null, nothing is written and the section keeps whatever it
            // held before.
            if (applicationRoadRunnerRoad != null && stakeoutRoadResult != null)
            {
                // Process design stakepoint position
                if (stakeoutRoadResult.DesignPosition != null && stakeoutRoadResult.DesignPosition.HasXY())
                {
                    // X becomes northing and Y easting, the same axis order used for the reference
                    // line points.
                    applicationRoadRunnerRoad.RRDesignPointNorthing = stakeoutRoadResult.DesignPosition.X.ToDistanceInUnit(this.LinearUnit);
                    applicationRoadRunnerRoad.RRDesignPointNorthingSpecified = true;
                    applicationRoadRunnerRoad.RRDesignPointEasting = stakeoutRoadResult.DesignPosition.Y.ToDistanceInUnit(this.LinearUnit);
                    applicationRoadRunnerRoad.RRDesignPointEastingSpecified = true;

                    // Only one of the two design heights is written. A position reported as
                    // orthometric never also fills the ellipsoidal height, and a height of neither
                    // kind writes no height at all.
                    if (stakeoutRoadResult.DesignPosition.IsHeightOrthometric())
                    {
                        applicationRoadRunnerRoad.RRDesignPointOrthoHeight = stakeoutRoadResult.DesignPosition.Z.ToDistanceInUnit(this.LinearUnit);
                        applicationRoadRunnerRoad.RRDesignPointOrthoHeightSpecified = true;
                    }
                    else if (stakeoutRoadResult.DesignPosition.IsHeightEllipsoidal())
                    {
                        applicationRoadRunnerRoad.RRDesignPointEllHeight = stakeoutRoadResult.DesignPosition.Z.ToDistanceInUnit(this.LinearUnit);
                        applicationRoadRunnerRoad.RRDesignPointEllHeightSpecified = true;
                    }
                }

                // Process 1D difference
#if OTHER_DOMAIN_VERSION // IRoadStakeoutResult.Delta1D
                if (!stakeoutRoadResult.Delta1D.IsNullOrNaNOrInfinity())
                {
                    applicationRoadRunnerRoad.RRStake1DDiff = stakeoutRoadResult.Delta1D.ToDistanceInUnit(this.LinearUnit);
                    applicationRoadRunnerRoad.RRStake1DDiffSpecified = true;
                }
#endif

                // Process station difference
#if OTHER_DOMAIN_VERSION // IRoadStakeoutResult.DeltaStation
                if (!double.IsNaN(stakeoutRoadResult.DeltaStation))
                {
                    applicationRoadRunnerRoad.RRStakeStationDiff = stakeoutRoadResult.DeltaStation.ToDistanceInUnit(this.LinearUnit);
                    applicationRoadRunnerRoad.RRStakeStationDiffSpecified = true;
                }
#endif

                // Process offset difference
                if (!stakeoutRoadResult.DeltaOffset.IsNullOrNaNOrInfinity())
                {
                    applicationRoadRunnerRoad.RRStakeOffsetDiff = stakeoutRoadResult.DeltaOffset.ToDistanceInUnit(this.LinearUnit);
                    applicationRoadRunnerRoad.RRStakeOffsetDiffSpecified = true;
                }

                // Process easting difference
                if (!stakeoutRoadResult.DeltaEasting.IsNullOrNaNOrInfinity())
                {
                    applicationRoadRunnerRoad.RRStakeEastingDiff = stakeoutRoadResult.DeltaEasting.ToDistanceInUnit(this.LinearUnit);
                    applicationRoadRunnerRoad.RRStakeEastingDiffSpecified = true;
                }

                // Process northing difference
                if (!stakeoutRoadResult.DeltaNorthing.IsNullOrNaNOrInfinity())
                {
                    applicationRoadRunnerRoad.RRStakeNorthingDiff = stakeoutRoadResult.DeltaNorthing.ToDistanceInUnit(this.LinearUnit);
                    applicationRoadRunnerRoad.RRStakeNorthingDiffSpecified = true;
                }

                // Process height difference
#if OTHER_DOMAIN_VERSION // IRoadStakeoutResult.DeltaOrthoHeight
                if (!stakeoutRoadResult.DeltaOrthoHeight.IsNullOrNaNOrInfinity())
                {
                    // The orthometric height difference is written to the generic height
                    // difference field in linear units, not in HeightUnit.
                    applicationRoadRunnerRoad.RRStakeHeightDiff = stakeoutRoadResult.DeltaOrthoHeight.ToDistanceInUnit(this.LinearUnit);
                    applicationRoadRunnerRoad.RRStakeHeightDiffSpecified = true;
                }
#endif

                // Process heading difference
#if OTHER_DOMAIN_VERSION // IRoadStakeoutResult.DeltaHeading
                if (!stakeoutRoadResult.DeltaHeading.IsNullOrNaNOrInfinity())
                {
                    // This is the only angular value in the result. It is converted with
                    // AngularUnit, and all the other differences use LinearUnit.
                    applicationRoadRunnerRoad.RRStakeHDiff = stakeoutRoadResult.DeltaHeading.ToAngleInUnit(this.AngularUnit);
                    applicationRoadRunnerRoad.RRStakeHDiffSpecified = true;
                }
#endif
            }
        }
    }
}
