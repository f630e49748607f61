namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.HeXml.V15;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// The class to export to HE-XML 1.5 files.
    /// </summary>
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        #region Private Methods

        #region RefLine

        /// <summary>
        /// Fills the reference-line block for an arc: CRS kinds, start, mid and end points, length
        /// and radius, then the chainage and offsets shared with every point parameter. A null
        /// parameter leaves the block unchanged.
        /// </summary>
        private void ProcessRefLineCommon(IStakeoutArcParameter stakeoutArcParameter, RefLineCommon refLineCommon)
        {
            if (stakeoutArcParameter is null)
            {
                return;
            }

            refLineCommon.RefLineType = "";
#if OTHER_DOMAIN_VERSION // IStakeoutArcParameter.Name
            refLineCommon.RefLineFeatureRef = stakeoutArcParameter.Name;
#endif

            // Takes the CRS from the first of start, end and mid position that exists, so the
            // three positions are expected to share one CRS.
            var crs = stakeoutArcParameter.StartPosition?.CRS ?? stakeoutArcParameter.EndPosition?.CRS ?? stakeoutArcParameter.MidPosition?.CRS;
            if (crs is not null)
            {
                // An Undefined kind is left out of the file by keeping its Specified flag false,
                // rather than written as a value.
                if (crs.CoordinateSystem != CoordinateSystemKind.Undefined)
                {
                    refLineCommon.RefLineCSKindSpecified = true;
                    refLineCommon.RefLineCSKind = ToCoordSysKind(crs.CoordinateSystem);
                }

                if (crs.GeodeticDatum != Alrinor.Sprout.Dom.GeodeticDatumKind.Undefined)
                {
                    refLineCommon.RefLineDatumKindSpecified = true;
#if OTHER_DOMAIN_VERSION // GeodeticDatumKind.ToText
                    refLineCommon.RefLineDatumKind = crs.GeodeticDatum.ToText();
#endif
                }

                if (crs.HeightKind != Alrinor.Sprout.Dom.HeightKind.Undefined)
                {
                    refLineCommon.RefLineHtKindSpecified = true;
                    refLineCommon.RefLineHtKind = ToHeightKindType(crs.HeightKind);
                }
            }

#if OTHER_DOMAIN_VERSION // IStakeoutArcParameter.StartPointName
            refLineCommon.RefLineArcStartPointName = stakeoutArcParameter.StartPointName;
#endif
            if (stakeoutArcParameter.StartPosition is not null)
            {
                // Easting and northing are flagged from IsValid(), so an invalid position still
                // gets its values assigned but they are not serialized. Easting comes from Y and
                // northing from X.
#if OTHER_DOMAIN_VERSION // IPosition.IsValid
                refLineCommon.RefLineArcStartPointEastingSpecified = stakeoutArcParameter.StartPosition.IsValid();
#endif
                refLineCommon.RefLineArcStartPointEasting = stakeoutArcParameter.StartPosition.Y.ToDistanceInUnit(this.LinearUnit);
#if OTHER_DOMAIN_VERSION // IPosition.IsValid
                refLineCommon.RefLineArcStartPointNorthingSpecified = stakeoutArcParameter.StartPosition.IsValid();
#endif
                refLineCommon.RefLineArcStartPointNorthing = stakeoutArcParameter.StartPosition.X.ToDistanceInUnit(this.LinearUnit);
                // Only an orthometric height is written for arc points. Any other height kind
                // leaves the height out.
                if (stakeoutArcParameter.StartPosition.IsHeightOrthometric())
                {
                    refLineCommon.RefLineArcStartPointOrthoHtSpecified = true;
                    refLineCommon.RefLineArcStartPointOrthoHt = stakeoutArcParameter.StartPosition.Z.ToDistanceInUnit(this.LinearUnit);
                }
            }

#if OTHER_DOMAIN_VERSION // IStakeoutArcParameter.MidPointName
            refLineCommon.RefLineArcMidPointName = stakeoutArcParameter.MidPointName;
#endif
            if (stakeoutArcParameter.MidPosition is not null)
            {
#if OTHER_DOMAIN_VERSION // IPosition.IsValid
                refLineCommon.RefLineArcMidPointEastingSpecified = stakeoutArcParameter.MidPosition.IsValid();
#endif
                refLineCommon.RefLineArcMidPointEasting = stakeoutArcParameter.MidPosition.Y.ToDistanceInUnit(this.LinearUnit);
#if OTHER_DOMAIN_VERSION // IPosition.IsValid
                refLineCommon.RefLineArcMidPointNorthingSpecified = stakeoutArcParameter.MidPosition.IsValid();
#endif
                refLineCommon.RefLineArcMidPointNorthing = stakeoutArcParameter.MidPosition.X.ToDistanceInUnit(this.LinearUnit);
                if (stakeoutArcParameter.MidPosition.IsHeightOrthometric())
                {
                    refLineCommon.RefLineArcMidPointOrthoHtSpecified = true;
                    refLineCommon.RefLineArcMidPointOrthoHt = stakeoutArcParameter.MidPosition.Z.ToDistanceInUnit(this.LinearUnit);
                }
            }

#if OTHER_DOMAIN_VERSION // IStakeoutArcParameter.EndPointName
            refLineCommon.RefLineArcEndPointName = stakeoutArcParameter.EndPointName;
#endif
            if (stakeoutArcParameter.EndPosition is not null)
            {
#if OTHER_DOMAIN_VERSION // IPosition.IsValid
                refLineCommon.RefLineArcEndPointEastingSpecified = stakeoutArcParameter.EndPosition.IsValid();
#endif
                refLineCommon.RefLineArcEndPointEasting = stakeoutArcParameter.EndPosition.Y.ToDistanceInUnit(this.LinearUnit);
#if OTHER_DOMAIN_VERSION // IPosition.IsValid
                refLineCommon.RefLineArcEndPointNorthingSpecified = stakeoutArcParameter.EndPosition.IsValid();
#endif
                refLineCommon.RefLineArcEndPointNorthing = stakeoutArcParameter.EndPosition.X.ToDistanceInUnit(this.LinearUnit);
                if (stakeoutArcParameter.EndPosition.IsHeightOrthometric())
                {
                    refLineCommon.RefLineArcEndPointOrthoHtSpecified = true;
                    refLineCommon.RefLineArcEndPointOrthoHt = stakeoutArcParameter.EndPosition.Z.ToDistanceInUnit(this.LinearUnit);
                }
            }

            // Empty length or radius values are omitted rather than written as zero.
            if (!stakeoutArcParameter.Length.IsEmpty())
            {
                refLineCommon.RefLineArcLengthSpecified = true;
                refLineCommon.RefLineArcLength = stakeoutArcParameter.Length.ToDistanceInUnit(this.LinearUnit);
            }

            if (!stakeoutArcParameter.Radius.IsEmpty())
            {
                refLineCommon.RefLineArcRadiusSpecified = true;
                refLineCommon.RefLineArcRadius = stakeoutArcParameter.Radius.ToDistanceInUnit(this.LinearUnit);
            }

            // Chainage and offsets come from the point-parameter overload. The cast selects that
            // overload, and without it the call would resolve back to this method.
            this.ProcessRefLineCommon((IStakeoutPointParameter)stakeoutArcParameter, refLineCommon);
        }

        /// <summary>
        /// Marks the line as a reference feature and links it by the feature Id. A null Id leaves
        /// RefLineFeatureRef as it was.
        /// </summary>
        private void ProcessRefLineCommon(IStakeoutReferenceFeatureParameter stakeoutReferenceFeatureParameter, RefLineCommon refLineCommon)
        {
            if (stakeoutReferenceFeatureParameter is null)
            {
                return;
            }

            refLineCommon.RefLineType = "ReferenceFeature";
#if OTHER_DOMAIN_VERSION // IStakeoutReferenceFeatureParameter.Id
            if (stakeoutReferenceFeatureParameter.Id is not null)
            {
                refLineCommon.RefLineFeatureRef = stakeoutReferenceFeatureParameter.Id.ToString();
            }
#endif

            // Same cast as in the arc overload, so that the shared chainage and offset values are
            // added.
            this.ProcessRefLineCommon((IStakeoutPointParameter)stakeoutReferenceFeatureParameter, refLineCommon);
        }

        /// <summary>
        /// Writes the values common to all reference-line stakeouts. Each value is written only
        /// when present, and any missing value leaves the matching field unspecified.
        /// </summary>
        private void ProcessRefLineCommon(IStakeoutPointParameter stakeoutPointParameter, RefLineCommon refLineCommon)
        {
            if (stakeoutPointParameter is null)
            {
                return;
            }

            if (!stakeoutPointParameter.Chainage.IsEmpty())
            {
                refLineCommon.RefLineChainageSpecified = true;
                refLineCommon.RefLineChainage = stakeoutPointParameter.Chainage.ToDistanceInUnit(this.LinearUnit);
            }

            if (!stakeoutPointParameter.HeightOffset.IsEmpty())
            {
                refLineCommon.RefLineHtOffsetSpecified = true;
                // The height offset is converted with HeightUnit, while chainage and horizontal
                // offset use LinearUnit.
                refLineCommon.RefLineHtOffset = stakeoutPointParameter.HeightOffset.ToDistanceInUnit(this.HeightUnit);
            }

            // Offset is a plain double, and NaN stands for "no offset". The early return is safe
            // only because the horizontal offset is the last field set here.
            if (Double.IsNaN(stakeoutPointParameter.Offset))
            {
                return;
            }

            refLineCommon.RefLineHorizOffsetSpecified = true;
            refLineCommon.RefLineHorizOffset = stakeoutPointParameter.Offset.ToDistanceInUnit(this.LinearUnit);
        }

        #endregion

        #region StakeoutResults

        /// <summary>
        /// Copies a road stakeout result into the RoadRunner road element. If either argument is
        /// null, nothing is written.
        /// </summary>
        private void ProcessRoadStakeoutResult(IRoadStakeoutResult stakeoutRoadResult, HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            if (applicationRoadRunnerRoad is null)
            {
                return;
            }

            if (stakeoutRoadResult is null)
            {
                return;
            }

            var designPosition = stakeoutRoadResult.DesignPosition;
            // The design point is written only when it is a grid position, with easting from Y and
            // northing from X.
            if (designPosition is not null && designPosition.IsGrid())
            {
                applicationRoadRunnerRoad.RRDesignPointEastingSpecified = true;
                applicationRoadRunnerRoad.RRDesignPointEasting = designPosition.Y.ToDistanceInUnit(this.LinearUnit);
                applicationRoadRunnerRoad.RRDesignPointNorthingSpecified = true;
                applicationRoadRunnerRoad.RRDesignPointNorthing = designPosition.X.ToDistanceInUnit(this.LinearUnit);
                // A height is written as orthometric or ellipsoidal, never both. A height of any
                // other kind is omitted.
                if (designPosition.IsHeightOrthometric())
                {
                    applicationRoadRunnerRoad.RRDesignPointOrthoHeightSpecified = true;
                    applicationRoadRunnerRoad.RRDesignPointOrthoHeight = designPosition.Z.ToDistanceInUnit(this.LinearUnit);
                }
                else if (designPosition.IsHeightEllipsoidal())
                {
                    applicationRoadRunnerRoad.RRDesignPointEllHeightSpecified = true;
                    applicationRoadRunnerRoad.RRDesignPointEllHeight = designPosition.Z.ToDistanceInUnit(this.LinearUnit);
                }
            }

            // The early return skips only the direction, because the design point has already been
            // written above it. Any field added after this point would also be skipped when the
            // azimuth is empty.
            if (stakeoutRoadResult.Azimuth.IsEmpty())
            {
                return;
            }

            applicationRoadRunnerRoad.RoadDirectionToPointSpecified = true;
            // The direction is converted into the project's AngularUnit.
            applicationRoadRunnerRoad.RoadDirectionToPoint = stakeoutRoadResult.Azimuth
                .ToAngleInUnit(this.AngularUnit);
        }

        #endregion

        #endregion
    }
}
