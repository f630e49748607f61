using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;
using GeodeticDatumKind = Alrinor.Sprout.Dom.GeodeticDatumKind;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	internal sealed partial class HeXml18FileExport : LandXml12FileExport
	{
		/// <summary>
		/// Fills the arc fields of a reference line. A null parameter returns before anything is
		/// set, leaving refLineCommon untouched, including its type and name.
		/// </summary>
		private void ProcessRefLineCommon(IStakeoutArcParameter stakeoutArcParameter, RefLineCommon refLineCommon)
		{
			if (stakeoutArcParameter == null)
			{
				return;
			}
			refLineCommon.RefLineType = RefLineType.Arc;
#if OTHER_DOMAIN_VERSION
			refLineCommon.RefLineName = stakeoutArcParameter.Name;
#endif
			// The first non-null CRS among start, end and mid positions is used for the whole arc;
			// the other positions are assumed to share it.
			ICoordinateReferenceSystem coordinateReferenceSystem = (stakeoutArcParameter.StartPosition?.CRS ?? stakeoutArcParameter.EndPosition?.CRS ?? stakeoutArcParameter.MidPosition?.CRS) as ICoordinateReferenceSystem;
			if (coordinateReferenceSystem != null)
			{
				// Each coordinate system attribute is marked present only when its kind is not
				// None, so an unset part of the CRS is left out instead of being written as a
				// default.
				if (coordinateReferenceSystem.CoordinateSystem != CoordinateSystemKind.None)
				{
					refLineCommon.RefLineCoordSysKindSpecified = true;
					refLineCommon.RefLineCoordSysKind = ToCoordSysKind(coordinateReferenceSystem.CoordinateSystem);
				}
				if (coordinateReferenceSystem.GeodeticDatum != GeodeticDatumKind.None)
				{
					refLineCommon.RefLineCoordSysGeoidSpecified = true;
					refLineCommon.RefLineCoordSysGeoid = ToCoordSysGeoid(coordinateReferenceSystem.GeodeticDatum);
				}
				if (coordinateReferenceSystem.HeightKind != HeightKind.None)
				{
					refLineCommon.RefLineCoordSysHeightKindSpecified = true;
					refLineCommon.RefLineCoordSysHeightKind = ToCoordSysHtKind(coordinateReferenceSystem.HeightKind);
				}
			}
#if OTHER_DOMAIN_VERSION
			refLineCommon.RefLineArcStartPointID = (string)stakeoutArcParameter.StartPointID;
#endif
			if (stakeoutArcParameter.StartPosition != null)
			{
				// The flag follows HasXY while the value is always assigned, so a position without
				// XY still writes a number that is marked absent.
				refLineCommon.RefLineArcStartPointEastingSpecified = stakeoutArcParameter.StartPosition.HasXY();
				// Easting is taken from Y and northing from X, so a position's X is its north
				// axis. Swapping these would transpose every exported coordinate.
				refLineCommon.RefLineArcStartPointEasting = stakeoutArcParameter.StartPosition.Y.ToDistanceInUnit(LinearUnit);
				refLineCommon.RefLineArcStartPointNorthingSpecified = stakeoutArcParameter.StartPosition.HasXY();
				refLineCommon.RefLineArcStartPointNorthing = stakeoutArcParameter.StartPosition.X.ToDistanceInUnit(LinearUnit);
				// Only an orthometric height is exported for arc points; an ellipsoidal or unknown
				// height leaves the height unspecified.
				if (stakeoutArcParameter.StartPosition.IsHeightOrthometric())
				{
					refLineCommon.RefLineArcStartPointOrthoHtSpecified = true;
					refLineCommon.RefLineArcStartPointOrthoHt = stakeoutArcParameter.StartPosition.Z.ToDistanceInUnit(LinearUnit);
				}
			}
#if OTHER_DOMAIN_VERSION
			refLineCommon.RefLineArc2ndPointIsOnCurve = stakeoutArcParameter.IsMidPointOnCurve;
#endif
			if (stakeoutArcParameter.MidPosition != null)
			{
				refLineCommon.RefLineArc2ndPointEastingSpecified = stakeoutArcParameter.MidPosition.HasXY();
				refLineCommon.RefLineArc2ndPointEasting = stakeoutArcParameter.MidPosition.Y.ToDistanceInUnit(LinearUnit);
				refLineCommon.RefLineArc2ndPointNorthingSpecified = stakeoutArcParameter.MidPosition.HasXY();
				refLineCommon.RefLineArc2ndPointNorthing = stakeoutArcParameter.MidPosition.X.ToDistanceInUnit(LinearUnit);
				if (stakeoutArcParameter.MidPosition.IsHeightOrthometric())
				{
					refLineCommon.RefLineArc2ndPointOrthoHtSpecified = true;
					refLineCommon.RefLineArc2ndPointOrthoHt = stakeoutArcParameter.MidPosition.Z.ToDistanceInUnit(LinearUnit);
				}
			}
#if OTHER_DOMAIN_VERSION
			refLineCommon.RefLineArcEndPointID = (string)stakeoutArcParameter.EndPointID;
#endif
			if (stakeoutArcParameter.EndPosition != null)
			{
				refLineCommon.RefLineArcEndPointEastingSpecified = stakeoutArcParameter.EndPosition.HasXY();
				refLineCommon.RefLineArcEndPointEasting = stakeoutArcParameter.EndPosition.Y.ToDistanceInUnit(LinearUnit);
				refLineCommon.RefLineArcEndPointNorthingSpecified = stakeoutArcParameter.EndPosition.HasXY();
				refLineCommon.RefLineArcEndPointNorthing = stakeoutArcParameter.EndPosition.X.ToDistanceInUnit(LinearUnit);
				if (stakeoutArcParameter.EndPosition.IsHeightOrthometric())
				{
					refLineCommon.RefLineArcEndPointOrthoHtSpecified = true;
					refLineCommon.RefLineArcEndPointOrthoHt = stakeoutArcParameter.EndPosition.Z.ToDistanceInUnit(LinearUnit);
				}
			}
			// NaN marks a value that was never computed. Such values stay unspecified instead of
			// being written as NaN.
			if (!double.IsNaN(stakeoutArcParameter.Radius))
			{
				refLineCommon.RefLineArcRadiusSpecified = true;
				refLineCommon.RefLineArcRadius = stakeoutArcParameter.Radius.ToDistanceInUnit(LinearUnit);
			}
#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(stakeoutArcParameter.ArcLength))
			{
				refLineCommon.RefLineArcLengthSpecified = true;
				refLineCommon.RefLineArcLength = stakeoutArcParameter.ArcLength.ToDistanceInUnit(LinearUnit);
			}
#endif
			// Arc parameters are also point parameters, so chainage, offset and height offset are
			// written by the point overload after the arc geometry.
			this.ProcessRefLineCommon((IStakeoutPointParameter)stakeoutArcParameter, refLineCommon);
		}

		/// <summary>
		/// A plain reference line has type Normal. The name is only set when a reference feature
		/// exists, otherwise the name keeps its earlier value.
		/// </summary>
		private void ProcessRefLineCommon(IStakeoutReferenceFeatureParameter stakeoutReferenceFeatureParameter, RefLineCommon refLineCommon)
		{
			if (stakeoutReferenceFeatureParameter == null)
			{
				return;
			}
			refLineCommon.RefLineType = RefLineType.Normal;
			if (stakeoutReferenceFeatureParameter.ReferenceFeature != null)
			{
#if OTHER_DOMAIN_VERSION
				refLineCommon.RefLineName = stakeoutReferenceFeatureParameter.ReferenceFeature.Name;
#endif
			}
			this.ProcessRefLineCommon((IStakeoutPointParameter)stakeoutReferenceFeatureParameter, refLineCommon);
		}

		private void ProcessRefLineCommon(IStakeoutPointParameter stakeoutPointParameter, RefLineCommon refLineCommon)
		{
			if (stakeoutPointParameter == null)
			{
				return;
			}
			if (!double.IsNaN(stakeoutPointParameter.Chainage))
			{
				refLineCommon.RefLineChainageSpecified = true;
				refLineCommon.RefLineChainage = stakeoutPointParameter.Chainage.ToDistanceInUnit(LinearUnit);
			}
			if (!double.IsNaN(stakeoutPointParameter.HeightOffset))
			{
				refLineCommon.RefLineHtOffsetSpecified = true;
				// Height offset uses HeightUnit while chainage and offset use LinearUnit, so the
				// two units can differ in the output.
				refLineCommon.RefLineHtOffset = stakeoutPointParameter.HeightOffset.ToDistanceInUnit(HeightUnit);
			}
			if (!double.IsNaN(stakeoutPointParameter.Offset))
			{
				refLineCommon.RefLineOffsetSpecified = true;
				refLineCommon.RefLineOffset = stakeoutPointParameter.Offset.ToDistanceInUnit(LinearUnit);
			}
		}

		/// <summary>
		/// Writes road stakeout deviations. The target is checked before the result, and a null for
		/// either writes nothing.
		/// </summary>
		private void ProcessRoadStakeoutResult(IRoadStakeoutResult stakeoutRoadResult, HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
		{
			if (applicationRoadRunnerRoad == null)
			{
				return;
			}
			if (stakeoutRoadResult == null)
			{
				return;
			}
			// The design point is written only when it has XY. Its height goes to the orthometric
			// field or the ellipsoidal field, never both, and neither when the height kind is
			// unknown.
			if (stakeoutRoadResult.DesignPosition != null && stakeoutRoadResult.DesignPosition.HasXY())
			{
				applicationRoadRunnerRoad.RRDesignPointEastingSpecified = true;
				applicationRoadRunnerRoad.RRDesignPointEasting = stakeoutRoadResult.DesignPosition.Y.ToDistanceInUnit(LinearUnit);
				applicationRoadRunnerRoad.RRDesignPointNorthingSpecified = true;
				applicationRoadRunnerRoad.RRDesignPointNorthing = stakeoutRoadResult.DesignPosition.X.ToDistanceInUnit(LinearUnit);
				if (stakeoutRoadResult.DesignPosition.IsHeightOrthometric())
				{
					applicationRoadRunnerRoad.RRDesignPointOrthoHeightSpecified = true;
					applicationRoadRunnerRoad.RRDesignPointOrthoHeight = stakeoutRoadResult.DesignPosition.Z.ToDistanceInUnit(LinearUnit);
				}
				else if (stakeoutRoadResult.DesignPosition.IsHeightEllipsoidal())
				{
					applicationRoadRunnerRoad.RRDesignPointEllipsoidHeightSpecified = true;
					applicationRoadRunnerRoad.RRDesignPointEllipsoidHeight = stakeoutRoadResult.DesignPosition.Z.ToDistanceInUnit(LinearUnit);
				}
			}
			if (!double.IsNaN(stakeoutRoadResult.Azimuth))
			{
				applicationRoadRunnerRoad.RRStakeAzimuthSpecified = true;
				applicationRoadRunnerRoad.RRStakeAzimuth = stakeoutRoadResult.Azimuth.ToAngleInUnit(AngularUnit);
			}
			// The presence check uses VerticalDistance, but the value written is Stake1DDiffInNAE.
			if (!double.IsNaN(stakeoutRoadResult.VerticalDistance))
			{
				applicationRoadRunnerRoad.RRStake1DDiffSpecified = true;
#if OTHER_DOMAIN_VERSION
				applicationRoadRunnerRoad.RRStake1DDiff = stakeoutRoadResult.Stake1DDiffInNAE.ToDistanceInUnit(LinearUnit);
#endif
			}
			if (!double.IsNaN(stakeoutRoadResult.HorizontalDistance))
			{
				applicationRoadRunnerRoad.RRStakeHorizDiffSpecified = true;
				applicationRoadRunnerRoad.RRStakeHorizDiff = stakeoutRoadResult.HorizontalDistance.ToDistanceInUnit(LinearUnit);
			}
#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(stakeoutRoadResult.Stake3DDiffInNAE))
			{
				applicationRoadRunnerRoad.RRStake3DDiffSpecified = true;
				applicationRoadRunnerRoad.RRStake3DDiff = stakeoutRoadResult.Stake3DDiffInNAE.ToDistanceInUnit(LinearUnit);
			}
			if (!double.IsNaN(stakeoutRoadResult.ChainageAlong))
			{
				applicationRoadRunnerRoad.RRChainageAlongSpecified = true;
				applicationRoadRunnerRoad.RRChainageAlong = stakeoutRoadResult.ChainageAlong.ToDistanceInUnit(LinearUnit);
			}
#endif
			// DeltaNorthing is written as the ortho distance and DeltaEasting as the along
			// distance.
			if (!double.IsNaN(stakeoutRoadResult.DeltaNorthing))
			{
				applicationRoadRunnerRoad.RRStakeOrthoDistanceSpecified = true;
				applicationRoadRunnerRoad.RRStakeOrthoDistance = stakeoutRoadResult.DeltaNorthing.ToDistanceInUnit(LinearUnit);
			}
			if (!double.IsNaN(stakeoutRoadResult.DeltaEasting))
			{
				applicationRoadRunnerRoad.RRStakeAlongDistanceSpecified = true;
				applicationRoadRunnerRoad.RRStakeAlongDistance = stakeoutRoadResult.DeltaEasting.ToDistanceInUnit(LinearUnit);
			}
		}

		/// <summary>
		/// Only filtered alignments that pass IsAlignmentToExport are turned into schema
		/// alignments.
		/// </summary>
		private HexagonLandXMLAlignments CreateAlignments()
		{
			return CreateHexagonAlignments(from alignment in GetFilteredAlignments()
			where CanProcessAlignment(alignment)
			select alignment);
		}

		private HexagonLandXMLAlignmentsAlignment CreateHexagonAlignment(IAlignment feature)
		{
			// Records the alignment as written so that it is not exported a second time.
			processedHexagonAlignments.Add(feature);
			return new HexagonLandXMLAlignmentsAlignment
			{
#if OTHER_DOMAIN_VERSION
				name = GetOrAddAlignmentName(feature),
#endif
				DisplayAttributes = CreateHexagonDisplayAttributes(feature),
			};
		}
	}
}
