using System;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Data.LandXml.Properties;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    using Dom;
    using Dom.Stakeout.Applications;
    using HeXml.V18;
    using GeodeticDatumKind = Alrinor.Sprout.Dom.GeodeticDatumKind;

    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the vendor stake-out record for one point, or returns null when the point, the
        /// application, the design CRS or a unique id is missing, so callers must allow for no
        /// record.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationStakeout CreateHexagonApplicationStakeout(IPointStakeoutResult pointStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            if (pointStakeoutResult?.TechnicalPoint == null) return null;
            if (stakeoutApplication == null) return null;

            var technicalPoint = (ITechnicalPoint)pointStakeoutResult.TechnicalPoint;

            ICoordinateReferenceSystem crs = pointStakeoutResult?.DesignPosition?.CRS;

            if (crs == null)
            {
                // Without a CRS none of the frame or coordinate-kind flags can be set, so the
                // point is logged and left out instead of written with partial data.
                Logger.Warn(Resources.CrsKindNotSetTechnicalPointWillNotContainHexagonVariationTxt, pointStakeoutResult.TechnicalPoint);
                return null;
            }

            if (!TryGetUniqueId(technicalPoint, out string uniqueId)) return null;

            var applicationStakeout = new HexagonLandXMLApplicationResultsApplicationStakeout();

            applicationStakeout.UniqueID = uniqueId;
            applicationStakeout.ApplicationType = Resources.lx20explicitApplicationType_Stakeout;
            applicationStakeout.ApplicationVersionNumber = (1).ToString(VersionNumberFormatter);
            applicationStakeout.ApplicationNumber = GetApplicationNumber(stakeoutApplication);
            // DateTime.MinValue stands for an unset start time; the element is then left out
            // rather than written with that value.
#if OTHER_DOMAIN_VERSION
            if (stakeoutApplication.StartDateTime != DateTime.MinValue)
            {
                applicationStakeout.ApplicationStartDateTime = stakeoutApplication.StartDateTime;
            }
#endif

            // Unknown and Local datums name no global frame, so no horizontal transform is flagged
            // for them.
            if (crs.GeodeticDatum != GeodeticDatumKind.Unknown && crs.GeodeticDatum != GeodeticDatumKind.Local)
            {
                applicationStakeout.CoordTransform = true;
                applicationStakeout.HorizontalFrame = crs.GeodeticDatum.ToString();
            }
            if (crs.HeightKind != HeightKind.Unknown && crs.HeightKind != HeightKind.Local)
            {
                applicationStakeout.HeightTransform = true;
                applicationStakeout.VerticalFrame = crs.HeightKind.ToString();
            }
            // Local grid is checked before projected, so a CRS that reports both is written as
            // grid only; anything neither grid nor projected falls back to local.
#if OTHER_DOMAIN_VERSION
            if (crs.IsLocalGrid() || crs.CoordinateSystem == CoordinateSystemKind.LocalGrid)
            {
                applicationStakeout.GridCoord = true;
            }
            else if (crs.IsProjected() || crs.CoordinateSystem == CoordinateSystemKind.Projected)
            {
                applicationStakeout.PlaneCoord = true;
                applicationStakeout.PlaneProjection = crs.Projection.Projection.ToString();
            }
            else
            {
                applicationStakeout.LocalCoord = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            applicationStakeout.StakeoutDescription = stakeoutApplication.Name;
#endif

            applicationStakeout.StakeoutMethod = Resources.lx20explicitApplicationStakeoutStakeoutMethod_Versus3DPoints;
            applicationStakeout.DesignCoordLinearUnit = LinearUnit;
            applicationStakeout.DeltaNorthingSpecified = true;
            // Horizontal deltas use the linear unit while height differences and offsets use the
            // height unit, so the two may differ in one record.
            applicationStakeout.DeltaNorthing = pointStakeoutResult.DeltaNorthing.ToDistanceInUnit(LinearUnit);
            applicationStakeout.DeltaEastSpecified = true;
            applicationStakeout.DeltaEast = pointStakeoutResult.DeltaEasting.ToDistanceInUnit(LinearUnit);

            // NaN marks a height difference that was not measured; the value and its Specified
            // flag are then both omitted.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(pointStakeoutResult.HelmertHeightDiff))
            {
                applicationStakeout.StakeoutHeightDiffSpecified = true;
                applicationStakeout.StakeoutHeightDiff = pointStakeoutResult.HelmertHeightDiff.ToDistanceInUnit(HeightUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            applicationStakeout.StakeoutHeightKind = crs.HeightKind.ToHexagonAppStakeoutHeightKind();
#endif

#if OTHER_DOMAIN_VERSION
            if (pointStakeoutResult.TechnicalPoint is IBorePoint borePoint)
            {
                // Instead of pointStakeoutResult.DesignPosition we use borePoint.Position since it is more reliable if one is using reference targets
                if (borePoint.Position != null)
                {
                    applicationStakeout.StakeoutDTMHeightSpecified = true;
                    // This DTM height uses the linear unit, not the height unit.
                    applicationStakeout.StakeoutDTMHeight = borePoint.Position.Z.ToDistanceInUnit(LinearUnit);
                }
            }
#endif

            if (!double.IsNaN(pointStakeoutResult.HeightOffset))
            {
                applicationStakeout.StakeoutElevOffsetPositionSpecified = true;
                applicationStakeout.StakeoutElevOffsetPosition = pointStakeoutResult.HeightOffset.ToDistanceInUnit(HeightUnit);
            }

            if (pointStakeoutResult.DesignPosition.HasZ())
            {
                applicationStakeout.DesignCoordZSpecified = true;
                applicationStakeout.DesignCoordZ = pointStakeoutResult.DesignPosition.Z.ToDistanceInUnit(LinearUnit);
            }
            // This element is filled from the measured point's Z, not from a coordinate
            // difference.
#if OTHER_DOMAIN_VERSION
            if (pointStakeoutResult.TechnicalPoint.TechnicalPosition.HasZ())
            {
                applicationStakeout.Stakeout3DCoordDiffSpecified = true;
                applicationStakeout.Stakeout3DCoordDiff = pointStakeoutResult.TechnicalPoint.TechnicalPosition.Z.ToDistanceInUnit(LinearUnit);
            }
#endif
            return applicationStakeout;
        }
    }
}
