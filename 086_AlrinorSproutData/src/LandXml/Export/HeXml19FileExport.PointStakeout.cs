using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Globalization;
using System.Xml.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Stakeout.Applications;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Builds the vendor-specific stakeout entry of the exported exchange file from a recorded
    /// point stakeout; each optional value is written only when known, by setting its paired
    /// Specified flag.
    /// </summary>
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Creates the hexagon application stakeout.
        /// </summary>
        /// <param name="pointStakeoutResult">The point stakeout result.</param>
        /// <param name="stakeoutApplication">The stakeout application.</param>
        /// <returns></returns>
        private HexagonLandXMLApplicationResultsApplicationStakeout CreateHexagonApplicationStakeout(IPointStakeoutResult pointStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            // A missing result, technical point or application yields no entry at all rather than
            // a partial one.
            if (pointStakeoutResult?.TechnicalPoint == null || stakeoutApplication == null)
            {
                return null;
            }

            var point = pointStakeoutResult.TechnicalPoint;

            // An entry cannot be written without the point's unique ID, so the point is skipped
            // with a warning.
            if (!TryGetUniqueId(point, out var id))
            {
                LandXmlFileExport.Logger.Warn("Could not find unique ID for point", pointStakeoutResult.TechnicalPoint);
                return null;
            }

            var stakedoutPoint = new HexagonLandXMLApplicationResultsApplicationStakeout
            {
                StakedPointID = id,
                HexagonMarker = "T",
                MarkerVisibility = 1.ToString(CultureInfo.InvariantCulture),
                Index = GetApplicationNumber(stakeoutApplication)
            };

            // The reference-system kinds and design coordinates come only from the computed mapped
            // position; without it none of them are written.
#if OTHER_DOMAIN_VERSION // IPointStakeoutResult.ComputedMappedPosition
            var coordinateReferenceSystem = pointStakeoutResult.ComputedMappedPosition?.CoordinateReferenceSystem;
#endif

#if OTHER_DOMAIN_VERSION // coordinateReferenceSystem guarded above
            if (coordinateReferenceSystem != null)
            {
                // A None kind leaves its Specified flag false, so the element is left out instead
                // of written with an empty kind.
                if (coordinateReferenceSystem.CoordinateSystem != CoordinateSystemKind.None)
                {
                    stakedoutPoint.StakeoutCoordinateSystemSpecified = true;
                    stakedoutPoint.StakeoutCoordinateSystem = ToCoordinateKindType(coordinateReferenceSystem.CoordinateSystem);
                }

                if (coordinateReferenceSystem.GeodeticDatum != GeodeticDatumKind.None)
                {
                    stakedoutPoint.StakeoutDatumKindSpecified = true;
                    stakedoutPoint.StakeoutDatumKind = ToGeodeticDatumKindType(coordinateReferenceSystem.GeodeticDatum);
                }

                if (coordinateReferenceSystem.HeightKind != HeightKind.None)
                {
                    stakedoutPoint.DesignHeightTypeSpecified = true;
                    stakedoutPoint.DesignHeightType = ToHeightKindType(coordinateReferenceSystem.HeightKind);
                }

                // Northing and easting are written only for projected or local systems; Y maps to
                // northing and X to easting.
                if (coordinateReferenceSystem.IsProjected || coordinateReferenceSystem.IsLocal)
                {
                    stakedoutPoint.StakeoutNorthing = pointStakeoutResult.DesignPosition.Y.ToDistanceInUnit(LinearUnit);
                    stakedoutPoint.StakeoutEasting = pointStakeoutResult.DesignPosition.X.ToDistanceInUnit(LinearUnit);

                    // Only one design height is written: orthometric when the system has it,
                    // otherwise ellipsoidal.
                    if (coordinateReferenceSystem.HasOrthometricHeight)
                    {
#if OTHER_DOMAIN_VERSION // IPointStakeoutResult.ComputedMappedPosition
                        stakedoutPoint.DesignPointOrthoHeightSpecified = pointStakeoutResult.ComputedMappedPosition != null;
#endif
                        stakedoutPoint.DesignPointOrthoHeight = pointStakeoutResult.DesignPosition.Z.ToDistanceInUnit(LinearUnit);
                    }
                    else if (coordinateReferenceSystem.HasEllipsoidalHeight)
                    {
#if OTHER_DOMAIN_VERSION // IPointStakeoutResult.ComputedMappedPosition
                        stakedoutPoint.DesignPointEllHeightSpecified = pointStakeoutResult.ComputedMappedPosition != null;
#endif
                        // The ellipsoidal height is taken from the computed mapped position, not
                        // from the design position as the orthometric height is.
#if OTHER_DOMAIN_VERSION // IPointStakeoutResult.ComputedMappedPosition
                        stakedoutPoint.DesignPointEllHeight = pointStakeoutResult.ComputedMappedPosition.Z.ToDistanceInUnit(LinearUnit);
#endif
                    }
                }
            }
#endif

            // NaN marks a value that was not measured; such values are left out of the entry.
            if (!double.IsNaN(pointStakeoutResult.DeltaNorthing))
            {
                stakedoutPoint.StakeoutNorthingDiffSpecified = true;
                var stakeoutNorthingDiff = pointStakeoutResult.DeltaNorthing;
                stakedoutPoint.StakeoutNorthingDiff = stakeoutNorthingDiff.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(pointStakeoutResult.DeltaEasting))
            {
                stakedoutPoint.StakeoutEastingDiffSpecified = true;
                stakedoutPoint.StakeoutEastingDiff = pointStakeoutResult.DeltaEasting.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(pointStakeoutResult.HorizontalDistance))
            {
                stakedoutPoint.Stakeout2DCoordDiffSpecified = true;
                stakedoutPoint.Stakeout2DCoordDiff = pointStakeoutResult.HorizontalDistance.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(pointStakeoutResult.SlopeDistance))
            {
                stakedoutPoint.Stakeout3DCoordDiffSpecified = true;
                stakedoutPoint.Stakeout3DCoordDiff = pointStakeoutResult.SlopeDistance.ToDistanceInUnit(LinearUnit);
            }

            // Height values are converted with the height unit, while the horizontal and slope
            // values above use the linear unit.
            if (!double.IsNaN(pointStakeoutResult.DeltaHeight))
            {
                stakedoutPoint.StakeoutHeightDiffSpecified = true;
                stakedoutPoint.StakeoutHeightDiff = pointStakeoutResult.DeltaHeight.ToDistanceInUnit(HeightUnit);
            }

            if (!double.IsNaN(pointStakeoutResult.HeightOffset))
            {
                stakedoutPoint.DesignPointHeightOffsetSpecified = true;
                stakedoutPoint.DesignPointHeightOffset = pointStakeoutResult.HeightOffset.ToDistanceInUnit(HeightUnit);
            }

            // The DTM height flag is always written, including when it is false.
            stakedoutPoint.UseDTMHeightSpecified = true;
            stakedoutPoint.UseDTMHeight = pointStakeoutResult.UseDTMHeight;

#if OTHER_DOMAIN_VERSION // IPointStakeoutResult.DesignHeight
            if (!double.IsNaN(pointStakeoutResult.DesignHeight))
            {
                stakedoutPoint.DesignHeightSpecified = true;
                stakedoutPoint.DesignHeight = pointStakeoutResult.DesignHeight.ToDistanceInUnit(HeightUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IPointStakeoutResult.DesignDistance
            if (!double.IsNaN(pointStakeoutResult.DesignDistance))
            {
                stakedoutPoint.StakeoutHzBearingDiffSpecified = true;
                // This value is converted as an angle into the angular unit, not as a distance.
                stakedoutPoint.StakeoutHzBearingDiff = pointStakeoutResult.DesignDistance.ToAngleInUnit(AngularUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // GetApplicationUId missing
            stakedoutPoint.ApplicationUId = GetApplicationUId(stakeoutApplication);
#endif

            // DateTime.MinValue stands for an unknown start time, which is then left out.
            if (stakeoutApplication != null && stakeoutApplication.DateTime != DateTime.MinValue)
            {
                stakedoutPoint.ApplicationStartDateTimeSpecified = true;
                stakedoutPoint.ApplicationStartDateTime = stakeoutApplication.DateTime;
            }

            return stakedoutPoint;
        }
    }
}
