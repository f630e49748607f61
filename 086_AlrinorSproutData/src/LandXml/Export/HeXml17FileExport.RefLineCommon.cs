using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        private void ProcessRefLineCommon(IStakeoutParameter stakeoutParameter, RefLineCommon refLineCommon)
        {
            // A null parameter leaves refLineCommon exactly as it was passed in.
            if (stakeoutParameter == null)
            {
                return;
            }

            var referenceFeatureParameter = stakeoutParameter as IStakeoutReferenceFeatureParameter;
            if (referenceFeatureParameter != null)
            {
                // The checks below are not exclusive. A parameter that implements several of these
                // interfaces goes through each matching overload in this order, and later
                // overloads overwrite any fields they share with earlier ones.
                ProcessRefLineCommon(referenceFeatureParameter, refLineCommon);
            }

            var lineSegmentParameter = stakeoutParameter as IStakeoutLineSegmentParameter;
            if (lineSegmentParameter != null)
            {
                ProcessRefLineCommon(lineSegmentParameter, refLineCommon);
            }

            var arcParameter = stakeoutParameter as IStakeoutArcParameter;
            if (arcParameter != null)
            {
                ProcessRefLineCommon(arcParameter, refLineCommon);
            }
        }

        private void ProcessRefLineCommon(IStakeoutLineSegmentParameter stakeoutLineSegmentParameter, RefLineCommon refLineCommon)
        {
            if (stakeoutLineSegmentParameter == null)
            {
                return;
            }

            refLineCommon.RefLineType = "";
#if OTHER_DOMAIN_VERSION // IStakeoutLineSegmentParameter.Name stands in no part
            refLineCommon.RefLineName = stakeoutLineSegmentParameter.Name;
#endif

            // The CRS comes from the start position, or from the end position when there is no
            // start. Both ends are assumed to share one system.
            var coordinateReferenceSystem = stakeoutLineSegmentParameter.StartPosition?.CRS ?? stakeoutLineSegmentParameter.EndPosition?.CRS;
            if (coordinateReferenceSystem != null)
            {
                // An Unknown kind leaves its *Specified flag false. XmlSerializer then omits the
                // element instead of writing a default enum value.
#if OTHER_DOMAIN_VERSION // ICoordinateReferenceSystem.CoordinateSystemKind stands in no part
                if (coordinateReferenceSystem.CoordinateSystemKind != CoordinateSystemKind.Unknown)
                {
                    refLineCommon.RefLineCoordinateSystemKindSpecified = true;
                    refLineCommon.RefLineCoordinateSystemKind = ToCoordinateSystemKindType(coordinateReferenceSystem.CoordinateSystemKind);
                }
#endif

                if (coordinateReferenceSystem.GeodeticDatum != Alrinor.Sprout.Dom.GeodeticDatumKind.Unknown)
                {
                    refLineCommon.RefLineDatumKindSpecified = true;
                    refLineCommon.RefLineDatumKind = ToGeodeticDatumKind(coordinateReferenceSystem.GeodeticDatum);
                }

                if (coordinateReferenceSystem.HeightKind != HeightKind.Unknown)
                {
                    refLineCommon.RefLineHeightKindSpecified = true;
                    refLineCommon.RefLineHeightKind = ToHeightKindType(coordinateReferenceSystem.HeightKind);
                }
            }

            // BEGIN POINT
            refLineCommon.RefLineStartPointId = stakeoutLineSegmentParameter.StartPointId;
            if (stakeoutLineSegmentParameter.StartPosition != null)
            {
                refLineCommon.RefLineStartPointEastSpecified = stakeoutLineSegmentParameter.StartPosition.HasXY();
                // East takes Y and North takes X, because X is the northing in this model. The
                // value is assigned even without XY, but the Specified flag from HasXY() decides
                // whether it is written.
                refLineCommon.RefLineStartPointEast = stakeoutLineSegmentParameter.StartPosition.Y.ToDistanceInUnit(LinearUnit);
                refLineCommon.RefLineStartPointNorthSpecified = stakeoutLineSegmentParameter.StartPosition.HasXY();
                refLineCommon.RefLineStartPointNorth = stakeoutLineSegmentParameter.StartPosition.X.ToDistanceInUnit(LinearUnit);

                // The height is optional and is only flagged when Z exists. A 2D start point still
                // exports east and north.
                if (stakeoutLineSegmentParameter.StartPosition.HasZ())
                {
                    refLineCommon.RefLineStartPointHeightSpecified = true;
                    refLineCommon.RefLineStartPointHeight = stakeoutLineSegmentParameter.StartPosition.Z.ToDistanceInUnit(LinearUnit);
                }
            }

            // END POINT
            refLineCommon.RefLineEndPointId = stakeoutLineSegmentParameter.EndPointId;
            if (stakeoutLineSegmentParameter.EndPosition != null)
            {
                refLineCommon.RefLineEndPointEastSpecified = stakeoutLineSegmentParameter.EndPosition.HasXY();
                // The same Y-to-east and X-to-north mapping applies as for the start point.
                refLineCommon.RefLineEndPointEast = stakeoutLineSegmentParameter.EndPosition.Y.ToDistanceInUnit(LinearUnit);
                refLineCommon.RefLineEndPointNorthSpecified = stakeoutLineSegmentParameter.EndPosition.HasXY();
                refLineCommon.RefLineEndPointNorth = stakeoutLineSegmentParameter.EndPosition.X.ToDistanceInUnit(LinearUnit);

                if (stakeoutLineSegmentParameter.EndPosition.HasZ())
                {
                    refLineCommon.RefLineEndPointHeightSpecified = true;
                    refLineCommon.RefLineEndPointHeight = stakeoutLineSegmentParameter.EndPosition.Z.ToDistanceInUnit(LinearUnit);
                }
            }

            // Length
            if (!stakeoutLineSegmentParameter.Length.IsNaN())
            {
                // NaN marks a missing length, so the element is left out rather than exported as
                // NaN.
                refLineCommon.RefLineLengthSpecified = true;
                refLineCommon.RefLineLength = stakeoutLineSegmentParameter.Length.ToDistanceInUnit(LinearUnit);
            }

#if OTHER_DOMAIN_VERSION // IStakeoutLineSegmentParameter.Direction stands in no part
            if (!stakeoutLineSegmentParameter.Direction.IsNaN())
            {
                refLineCommon.RefLineBasePointAzimuthSpecified = true;
                // The direction is converted to the export's angular unit, while lengths use
                // LinearUnit.
                refLineCommon.RefLineBasePointAzimuth = stakeoutLineSegmentParameter.Direction.ToAngleInUnit(AngularUnit);
            }
#endif

            if (!double.IsNaN(stakeoutLineSegmentParameter.Grade))
            {
                refLineCommon.RefLineGradeSpecified = true;
                // The grade is a ratio with no unit and is copied without conversion.
                refLineCommon.RefLineGrade = stakeoutLineSegmentParameter.Grade;
            }

            // The cast selects the point-parameter overload rather than recursing into this one.
            // It runs last, so any field it also sets replaces the value written above.
            ProcessRefLineCommon((IStakeoutPointParameter) stakeoutLineSegmentParameter, refLineCommon);
        }

        private void ProcessRefLineCommon(IReferenceLinmiviLorResult referenceLinmiviLorResult, RefLineCommon refLineCommon)
        {
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.Position stands in no part
            var coordinateReferenceSystem = referenceLinmiviLorResult.Position?.CRS;
#endif

#if OTHER_DOMAIN_VERSION // needs coordinateReferenceSystem (guarded above)
            if (coordinateReferenceSystem != null)
            {
                if (coordinateReferenceSystem.CoordinateSystemKind != CoordinateSystemKind.Unknown)
                {
                    refLineCommon.RefLineCoordinateSystemKindSpecified = true;
                    refLineCommon.RefLineCoordinateSystemKind = ToCoordinateSystemKindType(coordinateReferenceSystem.CoordinateSystemKind);
                }

                if (coordinateReferenceSystem.GeodeticDatum != GeodeticDatumKind.Unknown)
                {
                    refLineCommon.RefLineDatumKindSpecified = true;
                    refLineCommon.RefLineDatumKind = ToGeodeticDatumKind(coordinateReferenceSystem.GeodeticDatum);
                }

                if (coordinateReferenceSystem.HeightKind != HeightKind.Unknown)
                {
                    refLineCommon.RefLineHeightKindSpecified = true;
                    refLineCommon.RefLineHeightKind = ToHeightKindType(coordinateReferenceSystem.HeightKind);
                }

                // The base point is exported only for a local grid. For other systems, no base
                // east or north is written.
                if (coordinateReferenceSystem.IsLocalGrid())
                {
                    // BEGIN POINT
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.Position stands in no part
                    refLineCommon.RefLineBasePointEastSpecified = referenceLinmiviLorResult.Position.HasXY();
#endif
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.Position stands in no part
                    refLineCommon.RefLineBasePointEast = referenceLinmiviLorResult.Position.Y.ToDistanceInUnit(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.Position stands in no part
                    refLineCommon.RefLineBasePointNorthSpecified = referenceLinmiviLorResult.Position.HasXY();
#endif
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.Position stands in no part
                    refLineCommon.RefLineBasePointNorth = referenceLinmiviLorResult.Position.X.ToDistanceInUnit(LinearUnit);
#endif
                }
            }
#endif

            // Every measurement below follows one rule: a NaN value leaves its Specified flag
            // false, and a real value is converted to LinearUnit.
            if (!double.IsNaN(referenceLinmiviLorResult.HorizontalDistanceHinge))
            {
                refLineCommon.RefLineMeasHDHingeSpecified = true;
                refLineCommon.RefLineMeasHDHinge = referenceLinmiviLorResult.HorizontalDistanceHinge.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(referenceLinmiviLorResult.SlopeDistanceHinge))
            {
                refLineCommon.RefLineMeasSDHingeSpecified = true;
                refLineCommon.RefLineMeasSDHinge = referenceLinmiviLorResult.SlopeDistanceHinge.ToDistanceInUnit(LinearUnit);
            }

#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.VerticalDistanceHinge stands in no part
            if (!referenceLinmiviLorResult.VerticalDistanceHinge.IsNaN())
            {
                refLineCommon.RefLineMeasVDHingeSpecified = true;
                refLineCommon.RefLineMeasVDHinge = referenceLinmiviLorResult.VerticalDistanceHinge.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.OffsetHeight stands in no part
            if (!double.IsNaN(referenceLinmiviLorResult.OffsetHeight))
            {
                refLineCommon.RefLineDesignHingeHorSpecified = true;
                refLineCommon.RefLineDesignHingeHor = referenceLinmiviLorResult.OffsetHeight.ToDistanceInUnit(LinearUnit);
            }
#endif

            if (!referenceLinmiviLorResult.HorizontalDistance.IsNaN())
            {
                refLineCommon.RefLineMeasHDSpecified = true;
                refLineCommon.RefLineMeasHD = referenceLinmiviLorResult.HorizontalDistance.ToDistanceInUnit(LinearUnit);
            }

#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.Chainage stands in no part
            if (!double.IsNaN(referenceLinmiviLorResult.Chainage))
            {
                refLineCommon.RefLineMeasStkDistStartSpecified = true;
                refLineCommon.RefLineMeasStkDistStart = referenceLinmiviLorResult.Chainage.ToDistanceInUnit(LinearUnit);

                // The chainage fields need both values. Without DeltaChainage, only the distance
                // from the start is exported.
                if (!referenceLinmiviLorResult.DeltaChainage.IsNaN())
                {
                    refLineCommon.RefLineMeasStkChainageSpecified = true;
                    refLineCommon.RefLineMeasStkDesignChainageSpecified = true;
                    // The measured chainage repeats the value already written as the distance from
                    // the start.
                    refLineCommon.RefLineMeasStkChainage = referenceLinmiviLorResult.Chainage.ToDistanceInUnit(LinearUnit);
                    // The design chainage is the measured chainage minus the delta. For example, a
                    // chainage of 120.0 with a delta of 0.5 gives a design chainage of 119.5, both
                    // in LinearUnit after conversion.
                    refLineCommon.RefLineMeasStkDesignChainage = (referenceLinmiviLorResult.Chainage - referenceLinmiviLorResult.DeltaChainage).ToDistanceInUnit(LinearUnit);
                }
            }
#endif

            if (!double.IsNaN(referenceLinmiviLorResult.SlopeDistance))
            {
                refLineCommon.RefLineMeasSDSpecified = true;
                refLineCommon.RefLineMeasSD = referenceLinmiviLorResult.SlopeDistance.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(referenceLinmiviLorResult.SlopeRatio))
            {
                refLineCommon.RefLineDesignSlopeRatioSpecified = true;
                // The slope ratio has no unit and is written as is.
                refLineCommon.RefLineDesignSlopeRatio = referenceLinmiviLorResult.SlopeRatio;
            }
        }
    }
}
