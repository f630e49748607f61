using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <inheritdoc />
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        private void ProcessRefLineCommon(
            IReferenceLinmiviLorResult referenceLinmiviLorResult,
            HeXml.V15.RefLineCommon refLineCommon)
        {
            // A null Position skips all reference-system output. The distance and slope fields
            // below are still written independently.
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.Position
            var coordinateReferenceSystem = referenceLinmiviLorResult.Position?.CoordinateReferenceSystem;
#endif

#if OTHER_DOMAIN_VERSION // coordinateReferenceSystem (guarded above)
            if (coordinateReferenceSystem != null)
            {
                // The default enum value counts as unset. Leaving the Specified flag false keeps
                // the element out of the file rather than writing a placeholder kind.
                if (coordinateReferenceSystem.CoordinateSystem != default(CoordinateSystemKind))
                {
                    refLineCommon.RefLineCoordSysKindSpecified = true;
                    refLineCommon.RefLineCoordSysKind = ToCoordSysKind(coordinateReferenceSystem.CoordinateSystem);
                }

                if (coordinateReferenceSystem.GeodeticDatum != default(Alrinor.Sprout.Dom.GeodeticDatumKind))
                {
                    refLineCommon.RefLineDatumKindSpecified = true;
                    refLineCommon.RefLineDatumKind = coordinateReferenceSystem.GeodeticDatum.ToDatumKind();
                }

                // HeightKind.NONE means no height reference is known, so the height kind is
                // omitted.
                if (coordinateReferenceSystem.HeightKind != HeightKind.None)
                {
                    refLineCommon.RefLineCoordSysHeightKindSpecified = true;
                    refLineCommon.RefLineCoordSysHeightKind =
                        coordinateReferenceSystem.HeightKind.ToCoordSysHeightKind();
                }

                if (coordinateReferenceSystem.IsLocalGrid())
                {
                    // The base point coordinates are written only for a local grid. Each value is
                    // always assigned here, but the Specified flag decides whether it is emitted,
                    // and that flag follows BasePoint.HasXY().
                    refLineCommon.RefLineBasePointNorthSpecified = referenceLinmiviLorResult.BasePoint.HasXY();

                    // North takes X and East takes Y, the surveying axis order, not the
                    // mathematical one.
                    refLineCommon.RefLineBasePointNorth =
                        referenceLinmiviLorResult.BasePoint.X.ToDistanceInUnit(LinearUnit);

                    refLineCommon.RefLineBasePointEastSpecified = referenceLinmiviLorResult.BasePoint.HasXY();

                    refLineCommon.RefLineBasePointEast =
                        referenceLinmiviLorResult.BasePoint.Y.ToDistanceInUnit(LinearUnit);
                }
            }
#endif

            // Each measured or design value is emitted only when known. Its Specified flag is set
            // alongside it so the serializer includes it.
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.MeasuredHorizontalDistanceReferenceLineStart
            if (!referenceLinmiviLorResult.MeasuredHorizontalDistanceReferenceLineStart.IsUnknown())
            {
                refLineCommon.RefLineMeasStkDistStart =
                    referenceLinmiviLorResult.MeasuredHorizontalDistanceReferenceLineStart.ToDistanceInUnit(
                        LinearUnit);

                refLineCommon.RefLineMeasStkDistStartSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.MeasuredHorizontalDistance
            if (!referenceLinmiviLorResult.MeasuredHorizontalDistance.IsUnknown())
            {
                // The measured end distance is the total measured horizontal distance minus the
                // chainage delta. For example, 12.50 m measured with a delta chainage of 2.50 m is
                // written as 10.00 m, converted to LinearUnit.
                refLineCommon.RefLineMeasStkDistEnd = (referenceLinmiviLorResult.MeasuredHorizontalDistance
                                                           - referenceLinmiviLorResult.DeltaChainage)
                    .ToDistanceInUnit(LinearUnit);

                refLineCommon.RefLineMeasStkDistEndSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.MeasuredHorizontalDistanceHinge
            if (!referenceLinmiviLorResult.MeasuredHorizontalDistanceHinge.IsUnknown())
            {
                refLineCommon.RefLineMeasHDHingeSpecified = true;

                refLineCommon.RefLineMeasHDHinge =
                    referenceLinmiviLorResult.MeasuredHorizontalDistanceHinge.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.VerticalOffset
            if (!referenceLinmiviLorResult.VerticalOffset.IsUnknown())
            {
                refLineCommon.RefLineMeasStkOffsetSpecified = true;

                refLineCommon.RefLineMeasStkOffset = referenceLinmiviLorResult.VerticalOffset.ToDistanceInUnit(
                    LinearUnit);
            }
#endif

            if (!referenceLinmiviLorResult.HorizontalDistanceEndPoint.IsUnknown())
            {
                refLineCommon.RefLineDesignStackEnd =
                    referenceLinmiviLorResult.HorizontalDistanceEndPoint.ToDistanceInUnit(LinearUnit);

                refLineCommon.RefLineDesignStackEndSpecified = true;
            }

            if (!referenceLinmiviLorResult.HorizontalDistanceHinge.IsUnknown())
            {
                refLineCommon.RefLineDesignHDHinge =
                    referenceLinmiviLorResult.HorizontalDistanceHinge.ToDistanceInUnit(LinearUnit);

                refLineCommon.RefLineDesignHDHingeSpecified = true;
            }

            if (!referenceLinmiviLorResult.VerticalOffsetHinge.IsUnknown())
            {
                refLineCommon.RefLineDesignHingeVertSpecified = true;

                refLineCommon.RefLineDesignHingeVert =
                    referenceLinmiviLorResult.VerticalOffsetHinge.ToDistanceInUnit(LinearUnit);
            }

#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.EndOffsetHorizontalDistance
            if (!referenceLinmiviLorResult.EndOffsetHorizontalDistance.IsUnknown())
            {
                refLineCommon.RefLineDesignEndOffsetHD =
                    referenceLinmiviLorResult.EndOffsetHorizontalDistance.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.BackSlopeRatio
            if (!referenceLinmiviLorResult.BackSlopeRatio.IsUnknown())
            {
                refLineCommon.RefLineDesignSlopeRatioSpecified = true;
                // The slope ratio is unitless, so it is copied without conversion to LinearUnit.
                refLineCommon.RefLineDesignSlopeRatio = referenceLinmiviLorResult.BackSlopeRatio;
            }
#endif
        }

        private void ProcessRefLineCommon(
            IStakeoutParameter stakeoutParameter,
            HeXml.V15.RefLineCommon refLineCommon)
        {
            // A null parameter leaves refLineCommon untouched.
            if (stakeoutParameter == null)
            {
                return;
            }

            // These checks are independent ifs, not else-ifs. A parameter that implements more
            // than one of these interfaces is processed by each matching overload in this order,
            // and a later overload overwrites fields set by an earlier one.
            if (stakeoutParameter is IStakeoutReferenceFeatureParameter sReferenceFeatureParameter)
            {
                ProcessRefLineCommon(sReferenceFeatureParameter, refLineCommon);
            }

            if (stakeoutParameter is IStakeoutLineSegmentParameter sLineSegmentParameter)
            {
                ProcessRefLineCommon(sLineSegmentParameter, refLineCommon);
            }

            if (stakeoutParameter is IStakeoutArcParameter sArcParameter)
            {
                ProcessRefLineCommon(sArcParameter, refLineCommon);
            }
        }

        private void ProcessRefLineCommon(
            IStakeoutLineSegmentParameter stakeoutLineSegmentParameter,
            HeXml.V15.RefLineCommon refLineCommon)
        {
            // A null line segment leaves refLineCommon untouched, and the point-parameter overload
            // at the end is not called.
            if (stakeoutLineSegmentParameter == null)
            {
                return;
            }

            // The start position's reference system is preferred. The end position's is used only
            // when the start position, or its reference system, is null. If both are missing, no
            // coordinate system, datum or height kind is written.
            var coordinateReferenceSystem = stakeoutLineSegmentParameter.StartPosition?.CRS
                                            ?? stakeoutLineSegmentParameter.EndPosition?.CRS;

            if (coordinateReferenceSystem != null)
            {
                if (coordinateReferenceSystem.CoordinateSystem != default(CoordinateSystemKind))
                {
                    refLineCommon.RefLineCoordSysKindSpecified = true;
                    refLineCommon.RefLineCoordSysKind = ToCoordSysKind(coordinateReferenceSystem.CoordinateSystem);
                }

                if (coordinateReferenceSystem.GeodeticDatum != default(Alrinor.Sprout.Dom.GeodeticDatumKind))
                {
                    refLineCommon.RefLineDatumKindSpecified = true;
                    refLineCommon.RefLineDatumKind = coordinateReferenceSystem.GeodeticDatum.ToDatumKind();
                }

                if (coordinateReferenceSystem.HeightKind != HeightKind.None)
                {
                    refLineCommon.RefLineCoordSysHeightKindSpecified = true;
#if OTHER_DOMAIN_VERSION // HeightKind.ToCoordSysHeightKind
                    refLineCommon.RefLineCoordSysHeightKind =
                        coordinateReferenceSystem.HeightKind.ToCoordSysHeightKind();
#endif
                }
            }

            // The point ids are copied even when the matching position is null, so an id can
            // appear without coordinates.
            refLineCommon.RefLineStartPointID = stakeoutLineSegmentParameter.StartPointId;
            refLineCommon.RefLineEndPointID = stakeoutLineSegmentParameter.EndPointId;

            if (stakeoutLineSegmentParameter.StartPosition != null)
            {
                // Coordinates are always assigned when a position exists. Only the Specified
                // flags, driven by HasXY(), control whether they reach the file.
                refLineCommon.RefLineStartPointEastSpecified =
                    stakeoutLineSegmentParameter.StartPosition.HasXY();

                refLineCommon.RefLineStartPointEast =
                    stakeoutLineSegmentParameter.StartPosition.Y.ToDistanceInUnit(LinearUnit);

                refLineCommon.RefLineStartPointNorthSpecified =
                    stakeoutLineSegmentParameter.StartPosition.HasXY();

                refLineCommon.RefLineStartPointNorth =
                    stakeoutLineSegmentParameter.StartPosition.X.ToDistanceInUnit(LinearUnit);

                // Start height is written only when it is orthometric. Other height kinds produce
                // no start height element.
                if (stakeoutLineSegmentParameter.StartPosition.IsHeightOrthometric())
                {
                    refLineCommon.RefLineStartPointOrthoHeightSpecified = true;

#if OTHER_DOMAIN_VERSION // IPosition.ToOrthometricHeight
                    refLineCommon.RefLineStartPointOrthoHeight =
                        stakeoutLineSegmentParameter.StartPosition
                                                    .ToOrthometricHeight().Value.ToDistanceInUnit(LinearUnit);
#endif
                }
            }

            if (stakeoutLineSegmentParameter.EndPosition != null)
            {
                refLineCommon.RefLineEndPointNorthSpecified =
                    stakeoutLineSegmentParameter.EndPosition.HasXY();

                refLineCommon.RefLineEndPointNorth =
                    stakeoutLineSegmentParameter.EndPosition.X.ToDistanceInUnit(LinearUnit);

                refLineCommon.RefLineEndPointEastSpecified =
                    stakeoutLineSegmentParameter.EndPosition.HasXY();

                refLineCommon.RefLineEndPointEast =
                    stakeoutLineSegmentParameter.EndPosition.Y.ToDistanceInUnit(LinearUnit);

                // End height follows the same rule as the start height. The Specified flag is true
                // whenever this block runs.
                if (stakeoutLineSegmentParameter.EndPosition.IsHeightOrthometric())
                {
                    refLineCommon.RefLineEndPointOrthoHtSpecified =
                        stakeoutLineSegmentParameter.EndPosition.IsHeightOrthometric();

#if OTHER_DOMAIN_VERSION // IPosition.ToOrthometricHeight
                    refLineCommon.RefLineEndPointOrthoHeight =
                        stakeoutLineSegmentParameter.EndPosition
                                                    .ToOrthometricHeight().Value.ToDistanceInUnit(LinearUnit);
#endif
                }
            }

            // Length is converted to the export's LinearUnit. An unknown length leaves the element
            // out.
            if (!stakeoutLineSegmentParameter.Length.IsUnknown())
            {
                refLineCommon.RefLineLength = stakeoutLineSegmentParameter.Length.ToDistanceInUnit(LinearUnit);
                refLineCommon.RefLineLengthSpecified = true;
            }

#if OTHER_DOMAIN_VERSION // IStakeoutLineSegmentParameter.Direction
            if (!stakeoutLineSegmentParameter.Direction.IsUnknown())
            {
                refLineCommon.RefLineAzimuthSpecified = true;
                // Direction is exported as the azimuth, converted to the export's AngularUnit.
                refLineCommon.RefLineAzimuth = stakeoutLineSegmentParameter.Direction.ToAngleInUnit(AngularUnit);
            }
#endif

            // The cast is needed so overload resolution picks the point-parameter method. Without
            // it, this call binds back to the line-segment overload and recurses without end. It
            // runs last, so any field it sets overwrites what was written above.
            ProcessRefLineCommon((IStakeoutPointParameter)stakeoutLineSegmentParameter, refLineCommon);
        }
    }
}
