using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using HA = Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math.Units;


namespace Alrinor.Sprout.Data.LandXml.Export
{
	/// <summary>
	/// This class is responsible for providing the HeXml19FileExport functionality.
	/// </summary>
	internal sealed partial class HeXml19FileExport : LandXml12FileExport
	{	
		/// <summary>
		/// Convert Stakeout geometry parameter into RefLineCommon geometry element.
		/// </summary>
		private void ProcessRefLineCommon(IStakeoutParameter stakeoutParameter, RefLineCommon refLineCommon)
		{		
			// A null parameter leaves refLineCommon untouched rather than clearing it.
			if (stakeoutParameter == null)
				return;

			// The checks are independent ifs, not else-ifs: a parameter implementing more than one
			// of these interfaces is processed once per interface, and later calls overwrite
			// fields the earlier ones set.
			if (stakeoutParameter is IStakeoutReferenceFeatureParameter geometryRef)
				this.ProcessRefLineCommon(geometryRef, refLineCommon);
			if (stakeoutParameter is IStakeoutLineSegmentParameter lineSegment)
				this.ProcessRefLineCommon(lineSegment, refLineCommon);
			if (stakeoutParameter is IStakeoutArcParameter arc)
				this.ProcessRefLineCommon(arc, refLineCommon);
		}


		private void ProcessRefLineCommon(IReferenceLinmiviLorResult referenceLinmiviLorResult, RefLineCommon refLineCommon)
		{
			// A position without a CRS, or whose CRS is not an ICoordinateReferenceSystem, skips
			// the coordinate-system, datum and measured-point fields entirely.
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.MeasuredPosition
			var crsKind = referenceLinmiviLorResult.MeasuredPosition?.CRS as ICoordinateReferenceSystem;
#endif

#if OTHER_DOMAIN_VERSION // crsKind guarded above
			if (crsKind != null)
			{
				if (crsKind.CoordinateSystem != CoordinateSystemKind.Unknown)
				{ 
					refLineCommon.RefLineCoordSysKindSpecified = true;
					refLineCommon.RefLineCoordSysKind = ToCoordSysKind(crsKind.CoordinateSystem);
				}
				if (crsKind.GeodeticDatum != GeodeticDatumKind.Unknown)
				{ 
					refLineCommon.RefLineDatumKindSpecified = true;
					refLineCommon.RefLineDatumKind = ToGeodeticDatumKind(crsKind.GeodeticDatum);
				}
				if (crsKind.HeightKind != HeightKind.Unknown)
				{ 
					refLineCommon.RefLineHeightKindSpecified = true;
					refLineCommon.RefLineHeightKind = ToHeightKind(crsKind.HeightKind);
				}
				// Measured easting and northing are written only for grid systems; their Specified
				// flags follow HasPlanarCoordinates, so the numbers are assigned even when they
				// will not be emitted.
				if (crsKind.IsGrid)
				{
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.MeasuredPosition
					refLineCommon.RefLineMeasPointEastSpecified = referenceLinmiviLorResult.MeasuredPosition.HasPlanarCoordinates;
#endif
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.MeasuredPosition
					refLineCommon.RefLineMeasPointEast = referenceLinmiviLorResult.MeasuredPosition.Easting.ToDistanceInUnit(this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.MeasuredPosition
					refLineCommon.RefLineMeasPointNorthSpecified = referenceLinmiviLorResult.MeasuredPosition.HasPlanarCoordinates;
#endif
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.MeasuredPosition
					refLineCommon.RefLineMeasPointNorth = referenceLinmiviLorResult.MeasuredPosition.Northing.ToDistanceInUnit(this.LinearUnit);
#endif
				}
			}
#endif

			// Each measured value is written only when it is not NaN; NaN marks a value the survey
			// result does not carry, and its Specified flag then stays false so the element is
			// omitted.
			if (!double.IsNaN(referenceLinmiviLorResult.HorizontalDistanceHinge))
			{
				refLineCommon.RefLineMeasHDHingeSpecified = true;
				refLineCommon.RefLineMeasHDHinge = referenceLinmiviLorResult.HorizontalDistanceHinge.ToDistanceInUnit(this.LinearUnit);
			}

			if (!double.IsNaN(referenceLinmiviLorResult.SlopeDistanceHinge))
			{
				refLineCommon.RefLineMeasSDHingeSpecified = true;
				refLineCommon.RefLineMeasSDHinge = referenceLinmiviLorResult.SlopeDistanceHinge.ToDistanceInUnit(this.LinearUnit);
			}

			if (!double.IsNaN(referenceLinmiviLorResult.HeightDifferenceHinge))
			{
				refLineCommon.RefLineMeasDHHingeSpecified = true;
				refLineCommon.RefLineMeasDHHinge = referenceLinmiviLorResult.HeightDifferenceHinge.ToDistanceInUnit(this.LinearUnit);
			}

			if (!double.IsNaN(referenceLinmiviLorResult.HorizontalOffsetHinge))
			{ 
				refLineCommon.RefLineDesignHingeHorSpecified = true;
				refLineCommon.RefLineDesignHingeHor = referenceLinmiviLorResult.HorizontalOffsetHinge.ToDistanceInUnit(this.LinearUnit);
			}

			if (!double.IsNaN(referenceLinmiviLorResult.VerticalOffsetHinge))
			{ 
				refLineCommon.RefLineDesignHingeVertSpecified = true;
				refLineCommon.RefLineDesignHingeVert = referenceLinmiviLorResult.VerticalOffsetHinge.ToDistanceInUnit(this.LinearUnit);
			}

			if (!double.IsNaN(referenceLinmiviLorResult.HorizontalDistanceStartPoint))
			{
				refLineCommon.RefLineMeasStkDistStartSpecified = true;
				refLineCommon.RefLineMeasStkDistStart = referenceLinmiviLorResult.HorizontalDistanceStartPoint.ToDistanceInUnit(this.LinearUnit);
			}

			if (!double.IsNaN(referenceLinmiviLorResult.DeltaChainage))
			{
				// Both chainage flags depend only on DeltaChainage, so if
				// HorizontalDistanceStartPoint is NaN while DeltaChainage is not, both are marked
				// specified and carry NaN.
				refLineCommon.RefLineMeasStkChainageSpecified = true;
				refLineCommon.RefLineMeasStkDesignChainageSpecified = true;
				// The measured chainage reuses the horizontal distance from the start point rather
				// than a separate chainage value.
				refLineCommon.RefLineMeasStkChainage = (referenceLinmiviLorResult.HorizontalDistanceStartPoint).ToDistanceInUnit(this.LinearUnit);
				// Design chainage is derived as the measured start distance minus the chainage
				// difference; for example 25.40 measured with a delta of 0.15 gives 25.25 design.
				refLineCommon.RefLineMeasStkDesignChainage = (referenceLinmiviLorResult.HorizontalDistanceStartPoint-referenceLinmiviLorResult.DeltaChainage).ToDistanceInUnit(this.LinearUnit);
			}

			if (!double.IsNaN(referenceLinmiviLorResult.HorizontalDistanceEndPoint))
			{
				refLineCommon.RefLineMeasStkDistEndSpecified = true;
				refLineCommon.RefLineMeasStkDistEnd = referenceLinmiviLorResult.HorizontalDistanceEndPoint.ToDistanceInUnit(this.LinearUnit);
			}

#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.Slope
			if (!double.IsNaN(referenceLinmiviLorResult.Slope))
			{
				refLineCommon.RefLineMeasSlopeSpecified = true;
				// Slope is copied unconverted, unlike the distances, which go through LinearUnit.
				refLineCommon.RefLineMeasSlope = referenceLinmiviLorResult.Slope;
			}
#endif
		}

		void ProcessRefLineCommon (IStakeoutLineSegmentParameter stakeoutLineSegmentParameter, RefLineCommon refLineCommon)
		{
			if (stakeoutLineSegmentParameter == null)
				return;

			// The line type is written as an empty string for line segments.
			refLineCommon.RefLineType = "";
#if OTHER_DOMAIN_VERSION // IStakeoutLineSegmentParameter.Name
			refLineCommon.RefLineName = stakeoutLineSegmentParameter.Name;
#endif

			// The start position's CRS takes precedence; the end position's CRS is used only when
			// the start position or its CRS is null, and both points are assumed to share it.
			ICoordinateReferenceSystem crs = stakeoutLineSegmentParameter.StartPosition?.CRS ?? stakeoutLineSegmentParameter.EndPosition?.CRS;

			if (crs != null)
			{
				if (crs.CoordinateSystem != CoordinateSystemKind.Unknown)
				{
					refLineCommon.RefLineCoordSysKindSpecified = true;
					refLineCommon.RefLineCoordSysKind = ToCoordSysKind(crs.CoordinateSystem);
				}
				if (crs.GeodeticDatum != Alrinor.Sprout.Dom.GeodeticDatumKind.Unknown)
				{
					refLineCommon.RefLineDatumKindSpecified = true;
					refLineCommon.RefLineDatumKind = ToGeodeticDatumKind(crs.GeodeticDatum);
				}
				if (crs.HeightKind != HeightKind.Unknown)
				{
					refLineCommon.RefLineHeightKindSpecified = true;
					refLineCommon.RefLineHeightKind = ToHeightKind(crs.HeightKind);
				}
			}

			refLineCommon.RefLineStartPointID = stakeoutLineSegmentParameter.StartPointId;
			if (stakeoutLineSegmentParameter.StartPosition != null)
			{
				// Easting and northing are always assigned, but only emitted when the position has
				// planar coordinates.
#if OTHER_DOMAIN_VERSION // IPosition.HasPlanarCoordinates
				refLineCommon.RefLineStartPointEastSpecified = stakeoutLineSegmentParameter.StartPosition.HasPlanarCoordinates;
#endif
#if OTHER_DOMAIN_VERSION // IPosition.Easting
				refLineCommon.RefLineStartPointEast = stakeoutLineSegmentParameter.StartPosition.Easting.ToDistanceInUnit(this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IPosition.HasPlanarCoordinates
				refLineCommon.RefLineStartPointNorthSpecified = stakeoutLineSegmentParameter.StartPosition.HasPlanarCoordinates;
#endif
#if OTHER_DOMAIN_VERSION // IPosition.Northing
				refLineCommon.RefLineStartPointNorth = stakeoutLineSegmentParameter.StartPosition.Northing.ToDistanceInUnit(this.LinearUnit);
#endif
				// Height is flagged independently of the planar coordinates, so a point can export
				// height without easting and northing or the reverse.
#if OTHER_DOMAIN_VERSION // IPosition.HasHeight, IPosition.Height
				if (stakeoutLineSegmentParameter.StartPosition.HasHeight)
				{
					refLineCommon.RefLineStartPointHeightSpecified = true;
					refLineCommon.RefLineStartPointHeight = stakeoutLineSegmentParameter.StartPosition.Height.ToDistanceInUnit(this.LinearUnit);
				}
#endif
			}

			refLineCommon.RefLineEndPointID = stakeoutLineSegmentParameter.EndPointId;
			if (stakeoutLineSegmentParameter.EndPosition != null)
			{
#if OTHER_DOMAIN_VERSION // IPosition.HasPlanarCoordinates
				refLineCommon.RefLineEndPointEastSpecified = stakeoutLineSegmentParameter.EndPosition.HasPlanarCoordinates;
#endif
#if OTHER_DOMAIN_VERSION // IPosition.Easting
				refLineCommon.RefLineEndPointEast = stakeoutLineSegmentParameter.EndPosition.Easting.ToDistanceInUnit(this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IPosition.HasPlanarCoordinates
				refLineCommon.RefLineEndPointNorthSpecified = stakeoutLineSegmentParameter.EndPosition.HasPlanarCoordinates;
#endif
#if OTHER_DOMAIN_VERSION // IPosition.Northing
				refLineCommon.RefLineEndPointNorth = stakeoutLineSegmentParameter.EndPosition.Northing.ToDistanceInUnit(this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IPosition.HasHeight, IPosition.Height
				if (stakeoutLineSegmentParameter.EndPosition.HasHeight)
				{
					refLineCommon.RefLineEndPointHeightSpecified = true;
					refLineCommon.RefLineEndPointHeight = stakeoutLineSegmentParameter.EndPosition.Height.ToDistanceInUnit(this.LinearUnit);
				}
#endif
			}

			if (!double.IsNaN(stakeoutLineSegmentParameter.Length))
			{
				refLineCommon.RefLineLengthSpecified = true;
				refLineCommon.RefLineLength = stakeoutLineSegmentParameter.Length.ToDistanceInUnit(this.LinearUnit);
			}

			if (!double.IsNaN(stakeoutLineSegmentParameter.Azimuth))
			{
				refLineCommon.RefLineAzimuthSpecified = true;
				// The azimuth is written in degrees-minutes-seconds form according to AngularUnit
				// rather than as a distance-style unit conversion.
				refLineCommon.RefLineAzimuth =  (stakeoutLineSegmentParameter.Azimuth).ToAngleInUnit(this.AngularUnit);
			}

			if (!double.IsNaN(stakeoutLineSegmentParameter.Chainage))
			{
				refLineCommon.RefLineMeasStkChainageSpecified = true;
				// The segment's chainage is stored as is, without LinearUnit conversion, unlike
				// the measured chainage set from a survey result.
				refLineCommon.RefLineMeasStkChainage = stakeoutLineSegmentParameter.Chainage;
			}

			// The segment is also passed on as a point parameter so point-level fields are filled
			// after the line-specific ones; whatever that overload sets overrides the values
			// above.
			this.ProcessRefLineCommon((IStakeoutPointParameter)stakeoutLineSegmentParameter, refLineCommon);
		}
	}
}
