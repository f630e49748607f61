using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Data.LandXml.Import;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Math.Units;
using AutoMapper;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using m = Alrinor.Sprout.Data.LandXml.HeXml.V12;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Copies a measured reference-line result into refLineCommon. Each optional field is
        /// written only when its value is present: NaN distances and "None" kinds leave the
        /// matching *Specified flag false, so the serializer leaves that element out.
        /// </summary>
        private void ProcessRefLineCommon(IReferenceLinmiviLorResult referenceLinmiviLorResult, Data.LandXml.HeXml.V18.RefLineCommon refLineCommon)
        {
            // A missing base point or reference system skips only the coordinate-system, datum,
            // height and base-point fields. The measured distances below are still written.
#if OTHER_DOMAIN_VERSION
            ICoordinateReferenceSystem referenceSystem = referenceLinmiviLorResult.BasePoint?.ReferenceSystem;
#endif

#if OTHER_DOMAIN_VERSION
            if (referenceSystem != null)
            {
                if (referenceSystem.CoordinateSystem != CoordinateSystemKind.None)
                {
                    refLineCommon.RefLineCoordSysKindSpecified = true;
#if OTHER_DOMAIN_VERSION
                    refLineCommon.RefLineCoordSysKind = referenceSystem.CoordinateSystem.ToHeXmlCoordinateSystemKind();
#endif
                }

                if (referenceSystem.GeodeticDatum != GeodeticDatumKind.NONE)
                {
                    refLineCommon.RefLineDatumKindSpecified = true;
#if OTHER_DOMAIN_VERSION
                    refLineCommon.RefLineDatumKind = referenceSystem.GeodeticDatum.ToHeXmlGeodeticDatumKind();
#endif
                }

#if OTHER_DOMAIN_VERSION
                if (referenceSystem.Height != HeightKind.None)
                {
                    refLineCommon.RefLineHeightKindSpecified = true;
                    refLineCommon.RefLineHeightKind = referenceSystem.Height.ToHeXmlHeightKind();
                }
#endif

                // Base-point coordinates are written only for a local grid. The values are always
                // assigned, but the Specified flags follow HasXY(), so a point without XY is not
                // serialized.
                if (referenceSystem.IsLocalGrid())
                {
                    // East comes from Y and North from X, following the surveying convention where
                    // X points north. Swapping them would mirror the line.
                    refLineCommon.RefLineBasePointEastSpecified = referenceLinmiviLorResult.BasePoint.HasXY();
                    refLineCommon.RefLineBasePointEast = referenceLinmiviLorResult.BasePoint.Y.ToDistanceInUnit(LinearUnit);
                    refLineCommon.RefLineBasePointNorthSpecified = referenceLinmiviLorResult.BasePoint.HasXY();
                    refLineCommon.RefLineBasePointNorth = referenceLinmiviLorResult.BasePoint.X.ToDistanceInUnit(LinearUnit);
                }
            }
#endif

            // NaN marks a distance that was not measured. Each block below follows the same rule
            // and converts the stored value into the export's LinearUnit.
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

            if (!double.IsNaN(referenceLinmiviLorResult.Offset))
            {
                refLineCommon.RefLineMeasStkOffsetSpecified = true;
                refLineCommon.RefLineMeasStkOffset = referenceLinmiviLorResult.Offset.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(referenceLinmiviLorResult.DeltaHeight))
            {
                refLineCommon.RefLineMeasDeltaHtSpecified = true;
                refLineCommon.RefLineMeasDeltaHt = referenceLinmiviLorResult.DeltaHeight.ToDistanceInUnit(LinearUnit);
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLinmiviLorResult.VerticalDistanceHinge))
            {
                refLineCommon.RefLineDesignHingeVertSpecified = true;
                refLineCommon.RefLineDesignHingeVert = referenceLinmiviLorResult.VerticalDistanceHinge.ToDistanceInUnit(LinearUnit);
            }
#endif

            if (!double.IsNaN(referenceLinmiviLorResult.HorizontalDistanceStartPoint))
            {
                refLineCommon.RefLineMeasSDStartSpecified = true;
                refLineCommon.RefLineMeasSDStart = referenceLinmiviLorResult.HorizontalDistanceStartPoint.ToDistanceInUnit(LinearUnit);

                // Start distance and chainage are only written when both the start distance and
                // the delta chainage are known. Either NaN leaves both fields out.
                if (!double.IsNaN(referenceLinmiviLorResult.DeltaChainage))
                {
                    refLineCommon.RefLineMeasStkDistBegSpecified = true;
                    refLineCommon.RefLineMeasStkChainageSpecified = true;
                    refLineCommon.RefLineMeasStkDistBeg = referenceLinmiviLorResult.HorizontalDistanceStartPoint.ToDistanceInUnit(LinearUnit);
                    // Stakeout chainage is the start distance minus the delta chainage. For
                    // example, 25.000 m from the start with a delta chainage of 3.000 m gives
                    // 22.000 m.
                    refLineCommon.RefLineMeasStkChainage = (referenceLinmiviLorResult.HorizontalDistanceStartPoint - referenceLinmiviLorResult.DeltaChainage).ToDistanceInUnit(LinearUnit);
                }
            }

            if (!double.IsNaN(referenceLinmiviLorResult.HorizontalDistanceEndPoint))
            {
                refLineCommon.RefLineMeasStkDistEndSpecified = true;
                refLineCommon.RefLineMeasStkDistEnd = referenceLinmiviLorResult.HorizontalDistanceEndPoint.ToDistanceInUnit(LinearUnit);
            }

            // The design gradient is written as a ratio without unit conversion, because a slope
            // ratio is dimensionless.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLinmiviLorResult.DesignGradient))
            {
                refLineCommon.RefLineDesignSlopeRatioSpecified = true;
                refLineCommon.RefLineDesignSlopeRatio = referenceLinmiviLorResult.DesignGradient;
            }
#endif
        }

        /// <summary>
        /// Dispatches to the overloads for each stakeout parameter kind. A null parameter leaves
        /// refLineCommon unchanged.
        /// </summary>
        private void ProcessRefLineCommon(IStakeoutParameter stakeoutParameter, Data.LandXml.HeXml.V18.RefLineCommon refLineCommon)
        {
            if (stakeoutParameter == null) { return; }

            // These checks are independent ifs, not else-ifs. A parameter implementing several
            // interfaces runs every matching overload in this order, and later ones overwrite
            // fields the earlier ones set.
            if (stakeoutParameter is IStakeoutReferenceFeatureParameter stakeoutReferenceFeatureParameter) 
            {
                ProcessRefLineCommon(stakeoutReferenceFeatureParameter, refLineCommon);
            }

            if (stakeoutParameter is IStakeoutLineSegmentParameter stakeoutLineSegmentParameter)
            {
                ProcessRefLineCommon(stakeoutLineSegmentParameter, refLineCommon);
            }

            if (stakeoutParameter is IStakeoutArcParameter stakeoutArcParameter)
            {
                ProcessRefLineCommon(stakeoutArcParameter, refLineCommon);
            }
        }

        /// <summary>
        /// Fills name, reference system, end points, length, azimuth and grade from a designed line
        /// segment, then hands on to the point-parameter overload.
        /// </summary>
        private void ProcessRefLineCommon(IStakeoutLineSegmentParameter stakeoutLineSegmentParameter, Data.LandXml.HeXml.V18.RefLineCommon refLineCommon)
        {
            if (stakeoutLineSegmentParameter == null) { return; }

            refLineCommon.RefLineType = "";
#if OTHER_DOMAIN_VERSION
            refLineCommon.RefLineName = stakeoutLineSegmentParameter.Name;
#endif

            // The start point's reference system takes precedence. The end point's is used only
            // when the start position or its system is null.
#if OTHER_DOMAIN_VERSION
            var referenceSystem = stakeoutLineSegmentParameter.StartPosition?.ReferenceSystem ?? stakeoutLineSegmentParameter.EndPosition?.ReferenceSystem;
#endif

#if OTHER_DOMAIN_VERSION
            if (referenceSystem != null)
            {
                if (referenceSystem.CoordinateSystem != CoordinateSystemKind.None)
                {
                    refLineCommon.RefLineCoordSysKindSpecified = true;
                    refLineCommon.RefLineCoordSysKind = referenceSystem.CoordinateSystem.ToHeXmlCoordinateSystemKind();
                }

                if (referenceSystem.GeodeticDatum != GeodeticDatumKind.NONE)
                {
                    refLineCommon.RefLineDatumKindSpecified = true;
                    refLineCommon.RefLineDatumKind = referenceSystem.GeodeticDatum.ToHeXmlGeodeticDatumKind();
                }

                if (referenceSystem.Height != HeightKind.None)
                {
                    refLineCommon.RefLineHeightKindSpecified = true;
                    refLineCommon.RefLineHeightKind = ToHeightKindType(referenceSystem.Height);
                }
            }
#endif

            refLineCommon.RefLineStartPointID = stakeoutLineSegmentParameter.StartPointId;

            if (stakeoutLineSegmentParameter.StartPosition != null)
            {
                // Same axis mapping as the base point: East is Y and North is X. A position
                // without XY keeps the Specified flags false even though values are assigned.
                refLineCommon.RefLineStartPointEastSpecified = stakeoutLineSegmentParameter.StartPosition.HasXY();
                refLineCommon.RefLineStartPointEast = stakeoutLineSegmentParameter.StartPosition.Y.ToDistanceInUnit(LinearUnit);
                refLineCommon.RefLineStartPointNorthSpecified = stakeoutLineSegmentParameter.StartPosition.HasXY();
                refLineCommon.RefLineStartPointNorth = stakeoutLineSegmentParameter.StartPosition.X.ToDistanceInUnit(LinearUnit);

                // Height is written only when the position carries Z, so a 2D point produces no
                // height element.
                if (stakeoutLineSegmentParameter.StartPosition.HasZ())
                {
                    refLineCommon.RefLineStartPointOrthoHtSpecified = true;
                    refLineCommon.RefLineStartPointOrthoHt = stakeoutLineSegmentParameter.StartPosition.Z.ToDistanceInUnit(LinearUnit);
                }
            }

            if (stakeoutLineSegmentParameter.EndPosition != null)
            {
                refLineCommon.RefLineEndPointEastSpecified = stakeoutLineSegmentParameter.EndPosition.HasXY();
                refLineCommon.RefLineEndPointEast = stakeoutLineSegmentParameter.EndPosition.Y.ToDistanceInUnit(LinearUnit);
                refLineCommon.RefLineEndPointNorthSpecified = stakeoutLineSegmentParameter.EndPosition.HasXY();
                refLineCommon.RefLineEndPointNorth = stakeoutLineSegmentParameter.EndPosition.X.ToDistanceInUnit(LinearUnit);

                if (stakeoutLineSegmentParameter.EndPosition.HasZ())
                {
                    refLineCommon.RefLineEndPointOrthoHtSpecified = true;
                    refLineCommon.RefLineEndPointOrthoHt = stakeoutLineSegmentParameter.EndPosition.Z.ToDistanceInUnit(LinearUnit);
                }
            }

            // The segment length is exported as the stakeout distance to the end point.
            if (!double.IsNaN(stakeoutLineSegmentParameter.Length))
            {
                refLineCommon.RefLineMeasStkDistEndSpecified = true;
                refLineCommon.RefLineMeasStkDistEnd = stakeoutLineSegmentParameter.Length.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(stakeoutLineSegmentParameter.Azimuth))
            {
                refLineCommon.RefLineDesignAngSpecified = true;
                // Azimuth is converted into the export's AngularUnit, while all distances use
                // LinearUnit.
                refLineCommon.RefLineDesignAng = stakeoutLineSegmentParameter.Azimuth.ToAngleInUnit(AngularUnit);
            }

            refLineCommon.RefLineDesignGradeSpecified = !double.IsNaN(stakeoutLineSegmentParameter.Grade); //NaN ist hier "nicht spezifiziert"
            if (refLineCommon.RefLineDesignGradeSpecified)
            {
                refLineCommon.RefLineGrade = stakeoutLineSegmentParameter.Grade;
            }

            // The cast selects the point-parameter overload. It runs last, so any field it sets
            // replaces the value assigned above.
            ProcessRefLineCommon((IStakeoutPointParameter)stakeoutLineSegmentParameter, refLineCommon);
        }      
    }
}
