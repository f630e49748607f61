using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Fills the shared reference-line section from a measured result. Each optional value is
        /// written only when present, and its matching Specified flag is set with it so the
        /// serializer emits the element; a NaN input leaves both untouched. Distances go through
        /// LinearUnit.
        /// </summary>
        private void ProcessRefLineCommon(IReferenceLinmiviLorResult referenceLinmiviLorResult, RefLineCommon refLineCommon)
        {
            // A missing base point means no CRS, so all coordinate-system, datum, height-kind and
            // base-point fields stay unset.
            ICoordinateReferenceSystem coordinateReferenceSystem = referenceLinmiviLorResult.BasePoint?.CRS;
            if (coordinateReferenceSystem != null)
            {
#if OTHER_DOMAIN_VERSION
                if (coordinateReferenceSystem.CoordinateSystem.CoordinateSystemKind != CoordinateSystemKind.Unknown)
                {
                    refLineCommon.RefLineCoordSysKindSpecified = true;
                    refLineCommon.RefLineCoordSysKind = coordinateReferenceSystem.CoordinateSystem.ToCoordSysKind();
                }
#endif
#if OTHER_DOMAIN_VERSION
                if (coordinateReferenceSystem.GeodeticDatum.GeodeticDatumKind != GeodeticDatumKind.Unknown)
                {
                    refLineCommon.RefLineDatumKindSpecified = true;
                    refLineCommon.RefLineDatumKind = coordinateReferenceSystem.GeodeticDatum.GeodeticDatumKind.ToCoordinateDatumKind();
                }
#endif
#if OTHER_DOMAIN_VERSION
                if (coordinateReferenceSystem.HeightKind.HeightKind != HeightKind.Unknown)
                {
                    refLineCommon.RefLineHeightKindSpecified = true;
                    refLineCommon.RefLineHeightKind = coordinateReferenceSystem.HeightKind.HeightKind.ToCoordHeightKind();
                }
#endif
                // Base point coordinates are exported only for a local grid. East takes Y and
                // North takes X, so the swap is deliberate; both Specified flags follow HasXY
                // while the values are assigned regardless.
                if (coordinateReferenceSystem.IsLocalGrid())
                {
                    refLineCommon.RefLineBasePointEastSpecified = referenceLinmiviLorResult.BasePoint.HasXY();
                    refLineCommon.RefLineBasePointEast = referenceLinmiviLorResult.BasePoint.Y.ToDistanceInUnit(this.LinearUnit);
                    refLineCommon.RefLineBasePointNorthSpecified = referenceLinmiviLorResult.BasePoint.HasXY();
                    refLineCommon.RefLineBasePointNorth = referenceLinmiviLorResult.BasePoint.X.ToDistanceInUnit(this.LinearUnit);
                }
            }
            // NaN marks an absent measurement throughout; zero is a real value and is written.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLinmiviLorResult.HorizontalOffset))
            {
                refLineCommon.RefLineDesignOffsetSpecified = true;
                refLineCommon.RefLineDesignOffset = referenceLinmiviLorResult.HorizontalOffset.ToDistanceInUnit(this.LinearUnit);
            }
#endif
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLinmiviLorResult.LineShift))
            {
                refLineCommon.RefLineDesignShiftSpecified = true;
                refLineCommon.RefLineDesignShift = referenceLinmiviLorResult.LineShift.ToDistanceInUnit(this.LinearUnit);
            }
#endif
            if (!double.IsNaN(referenceLinmiviLorResult.HeightOffset))
            {
                refLineCommon.RefLineDesignHeightOffsetSpecified = true;
                refLineCommon.RefLineDesignHeightOffset = referenceLinmiviLorResult.HeightOffset.ToDistanceInUnit(this.LinearUnit);
            }
            if (!double.IsNaN(referenceLinmiviLorResult.HorizontalOffsetHinge))
            {
                refLineCommon.RefLineDesignHingeHorizSpecified = true;
                refLineCommon.RefLineDesignHingeHorizOffset = referenceLinmiviLorResult.HorizontalOffsetHinge.ToDistanceInUnit(this.LinearUnit);
            }
            if (!double.IsNaN(referenceLinmiviLorResult.VerticalOffsetHinge))
            {
                refLineCommon.RefLineDesignHingeVertSpecified = true;
                refLineCommon.RefLineDesignHingeVertOffset = referenceLinmiviLorResult.VerticalOffsetHinge.ToDistanceInUnit(this.LinearUnit);
            }
            if (!double.IsNaN(referenceLinmiviLorResult.HorizontalDistanceStartPoint))
            {
                refLineCommon.RefLineMeasStkDistStartSpecified = true;
                refLineCommon.RefLineMeasStkDistStart = referenceLinmiviLorResult.HorizontalDistanceStartPoint.ToDistanceInUnit(this.LinearUnit);
                // The increment block depends on both the start distance and DeltaChainage. End
                // evaluation distance is start minus delta, e.g. start 25.0 and delta 10.0 give
                // 15.0, converted after subtraction.
                if (!double.IsNaN(referenceLinmiviLorResult.DeltaChainage))
                {
                    refLineCommon.RefLineRefInc = true;
                    refLineCommon.RefLineRefIncSpecified = true;
                    refLineCommon.RefLineRefIncStEvalDist = referenceLinmiviLorResult.HorizontalDistanceStartPoint.ToDistanceInUnit(this.LinearUnit);
                    refLineCommon.RefLineRefIncEndEvalDist = (referenceLinmiviLorResult.HorizontalDistanceStartPoint - referenceLinmiviLorResult.DeltaChainage).ToDistanceInUnit(this.LinearUnit);
                }
            }
            if (!double.IsNaN(referenceLinmiviLorResult.HorizontalDistanceEndPoint))
            {
                refLineCommon.RefLineMeasStkDistEndSpecified = true;
                refLineCommon.RefLineMeasStkDistEnd = referenceLinmiviLorResult.HorizontalDistanceEndPoint.ToDistanceInUnit(this.LinearUnit);
            }
            // Slope ratio is unitless, so it is copied without conversion.
            if (!double.IsNaN(referenceLinmiviLorResult.SlopeRatioDesign))
            {
                refLineCommon.RefLineDesignSlopeRatioSpecified = true;
                refLineCommon.RefLineDesignSlopeRatio = referenceLinmiviLorResult.SlopeRatioDesign;
            }
        }
 
        /// <summary>
        /// Dispatches by the runtime interface. The checks are independent, so an object
        /// implementing several of these interfaces is processed by each matching overload in this
        /// order, with later ones overwriting shared fields. A null parameter writes nothing.
        /// </summary>
        private void ProcessRefLineCommon(IStakeoutParameter stakeoutParameter, RefLineCommon refLineCommon)
        {
            if (stakeoutParameter == null)
            {
                return;
            }
            if (stakeoutParameter is IStakeoutReferenceFeatureParameter interpolateParam)
            {
                this.ProcessRefLineCommon(interpolateParam, refLineCommon);
            }
            if (stakeoutParameter is IStakeoutLineSegmentParameter stakeoutLineSegmentParameter)
            {
                this.ProcessRefLineCommon(stakeoutLineSegmentParameter, refLineCommon);
            }
            // Arc handling runs last; a non-arc parameter stops here.
            if (!(stakeoutParameter is IStakeoutArcParameter stakeoutArcParameter))
            {
                return;
            }
            this.ProcessRefLineCommon(stakeoutArcParameter, refLineCommon);
        }
 
        /// <summary>
        /// Fills the section from a staked-out line segment. After the segment-specific fields it
        /// also runs the point overload, which can overwrite fields set here.
        /// </summary>
        private void ProcessRefLineCommon(
          IStakeoutLineSegmentParameter stakeoutLineSegmentParameter,
          RefLineCommon refLineCommon)
        {
            if (stakeoutLineSegmentParameter == null)
            {
                return;
            }
            // The type is set to an empty string rather than left null.
            refLineCommon.RefLineType = "";
#if OTHER_DOMAIN_VERSION
            refLineCommon.RefLineName = stakeoutLineSegmentParameter.Name;
#endif
            // CRS is taken from the start position, falling back to the end position when the
            // start is missing or has no CRS.
            ICoordinateReferenceSystem coordinateReferenceSystem = stakeoutLineSegmentParameter.StartPosition?.CRS ?? stakeoutLineSegmentParameter.EndPosition?.CRS;
            if (coordinateReferenceSystem != null)
            {
#if OTHER_DOMAIN_VERSION
                if (coordinateReferenceSystem.CoordinateSystem.CoordinateSystemKind != CoordinateSystemKind.Unknown)
                {
                    refLineCommon.RefLineCoordSysKindSpecified = true;
                    // This path uses the static ToCoordSysKind on the kind enum, while the
                    // measured-result path calls the extension on the coordinate system object;
                    // both feed the same field.
                    refLineCommon.RefLineCoordSysKind = ToCoordSysKind(coordinateReferenceSystem.CoordinateSystem.CoordinateSystemKind);
                }
#endif
#if OTHER_DOMAIN_VERSION
                if (coordinateReferenceSystem.GeodeticDatum.GeodeticDatumKind != GeodeticDatumKind.Unknown)
                {
                    refLineCommon.RefLineDatumKindSpecified = true;
                    refLineCommon.RefLineDatumKind = coordinateReferenceSystem.GeodeticDatum.GeodeticDatumKind.ToCoordinateDatumKind();
                }
#endif
#if OTHER_DOMAIN_VERSION
                if (coordinateReferenceSystem.HeightKind.HeightKind != HeightKind.Unknown)
                {
                    refLineCommon.RefLineHeightKindSpecified = true;
                    refLineCommon.RefLineHeightKind = coordinateReferenceSystem.HeightKind.HeightKind.ToCoordHeightKind();
                }
#endif
            }
            refLineCommon.RefLineStartPointID = stakeoutLineSegmentParameter.StartPointId;
            if (stakeoutLineSegmentParameter.StartPosition != null)
            {
                // As with the base point, East is Y and North is X. Values are assigned even when
                // HasXY is false; only the Specified flags gate output.
                refLineCommon.RefLineStartPointEastSpecified = stakeoutLineSegmentParameter.StartPosition.HasXY();
                refLineCommon.RefLineStartPointEast = stakeoutLineSegmentParameter.StartPosition.Y.ToDistanceInUnit(this.LinearUnit);
                refLineCommon.RefLineStartPointNorthSpecified = stakeoutLineSegmentParameter.StartPosition.HasXY();
                refLineCommon.RefLineStartPointNorth = stakeoutLineSegmentParameter.StartPosition.X.ToDistanceInUnit(this.LinearUnit);
                // Elevation is written only when the position has Z, independent of the XY check.
                if (stakeoutLineSegmentParameter.StartPosition.HasZ())
                {
                    refLineCommon.RefLineStartPointElevationSpecified = true;
                    refLineCommon.RefLineStartPointElevation = stakeoutLineSegmentParameter.StartPosition.Z.ToDistanceInUnit(this.LinearUnit);
                }
            }
            // The end point id is assigned even when EndPosition is null, so an id can appear
            // without coordinates.
            refLineCommon.RefLineEndPointID = stakeoutLineSegmentParameter.EndPointId;
            if (stakeoutLineSegmentParameter.EndPosition != null)
            {
                refLineCommon.RefLineEndPointEastSpecified = stakeoutLineSegmentParameter.EndPosition.HasXY();
                refLineCommon.RefLineEndPointEast = stakeoutLineSegmentParameter.EndPosition.Y.ToDistanceInUnit(this.LinearUnit);
                refLineCommon.RefLineEndPointNorthSpecified = stakeoutLineSegmentParameter.EndPosition.HasXY();
                refLineCommon.RefLineEndPointNorth = stakeoutLineSegmentParameter.EndPosition.X.ToDistanceInUnit(this.LinearUnit);
                if (stakeoutLineSegmentParameter.EndPosition.HasZ())
                {
                    refLineCommon.RefLineEndPointElevationSpecified = true;
                    refLineCommon.RefLineEndPointElevation = stakeoutLineSegmentParameter.EndPosition.Z.ToDistanceInUnit(this.LinearUnit);
                }
            }
            if (!double.IsNaN(stakeoutLineSegmentParameter.Length))
            {
                refLineCommon.RefLineLengthSpecified = true;
                refLineCommon.RefLineLength = stakeoutLineSegmentParameter.Length.ToDistanceInUnit(this.LinearUnit);
            }
            if (!double.IsNaN(stakeoutLineSegmentParameter.Azimuth))
            {
                refLineCommon.RefLineStartPointDirectionSpecified = true;
                // Azimuth is exported as the start point direction, converted to AngularUnit.
                refLineCommon.RefLineStartPointDirection = stakeoutLineSegmentParameter.Azimuth.ToAngleInUnit(this.AngularUnit);
            }
            if (!double.IsNaN(stakeoutLineSegmentParameter.Grade))
            {
                refLineCommon.RefLineDesignStartPointGradeSpecified = true;
                // Grade is copied as is, without unit conversion.
                refLineCommon.RefLineDesignStartPointGrade = stakeoutLineSegmentParameter.Grade;
            }
            // The cast selects the point overload, which must be defined for
            // IStakeoutPointParameter. Without the cast the call would bind back to this same
            // overload.
            this.ProcessRefLineCommon((IStakeoutPointParameter)stakeoutLineSegmentParameter, refLineCommon);
        }
    }
}
