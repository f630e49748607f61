using System;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Creates the hexagon application stakeout element.
        /// </summary>
        /// <param name="pointStakeoutResult">The point stakeout result.</param>
        /// <param name="stakeoutApplication">The stakeout application.</param>
        /// <returns>HexagonLandXMLApplicationResultsApplicationStakeout.</returns>
        private HexagonLandXMLApplicationResultsApplicationStakeout CreateHexagonApplicationStakeout(IPointStakeoutResult pointStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            // Builds one stakeout entry, or returns null when the result has no technical point,
            // there is no application, or no unique id can be found. Callers must handle null and
            // leave the point out.
            HexagonLandXMLApplicationResultsApplicationStakeout applicationStakeout = null;
            if (pointStakeoutResult?.TechnicalPoint == null)
            {
                return null;
            }

            if (stakeoutApplication == null)
            {
                return null;
            }

            var technicalPoint = ((IPointSurveyResult)pointStakeoutResult).TechnicalPoint;
            // The unique id becomes the entry's Uuid. Without it the entry can't be referenced, so
            // the point is skipped with a warning rather than written without an id.
            if (!TryGetUniqueId(technicalPoint, out var uniqueIdAsString))
            {
                Logger.Warn("Unable to determine application point Uuid for Point Name: {0}", technicalPoint);
                return null;
            }

            applicationStakeout = new HexagonLandXMLApplicationResultsApplicationStakeout
            {
                Uuid = uniqueIdAsString,
                ApplicationName = "Stakeout",
                OriginatorId = 1.ToString(CultureInfo.InvariantCulture),
                TaskName = GetApplicationNumber(stakeoutApplication)
            };

            // DateTime.MinValue means no date was recorded, so the date is left unspecified. Note
            // that the application's end time is written into the start-time field.
#if OTHER_DOMAIN_VERSION
            if (stakeoutApplication.ApplicationEndDateTime != DateTime.MinValue)
            {
                applicationStakeout.ApplicationStartDateTimeSpecified = true;
                applicationStakeout.ApplicationStartDateTime = stakeoutApplication.ApplicationEndDateTime;
            }
#endif

#if OTHER_DOMAIN_VERSION
            applicationStakeout.PointName = pointStakeoutResult.PointName;
#endif

            // Coordinates and their system are written only when the design position carries a
            // reference system. Each part that is Unknown is left out on its own, so a partly
            // known system still exports what it can.
#if OTHER_DOMAIN_VERSION
            var coordinateReferenceSystem = pointStakeoutResult.DesignPosition?.CoordinateReferenceSystem;
#endif
#if OTHER_DOMAIN_VERSION
            if (coordinateReferenceSystem != null)
            {
                if (coordinateReferenceSystem.CoordinateSystem != CoordinateSystemKind.Unknown)
                {
                    applicationStakeout.StakeoutCoordSystemSpecified = true;
                    applicationStakeout.StakeoutCoordSystem = ToCoordinateKindType(coordinateReferenceSystem.CoordinateSystem);
                }

                if (coordinateReferenceSystem.GeodeticDatum != GeodeticDatumKind.Unknown)
                {
                    applicationStakeout.StakeoutGeodeticDatumSpecified = true;
                    applicationStakeout.StakeoutGeodeticDatum = coordinateReferenceSystem.GeodeticDatum.ToGeodeticDatumTypeWithDefaultValueIfUnknown();
                }

                if (coordinateReferenceSystem.HeightKind != HeightKind.Unknown)
                {
                    applicationStakeout.StakeoutHeightKindSpecified = true;
                    applicationStakeout.StakeoutHeightKind = coordinateReferenceSystem.HeightKind.ToHeightKindType();
                }

                // X and Y are written only for projected or local systems. Other systems still get
                // their kind, datum and height kind, but no coordinates.
                if (coordinateReferenceSystem.IsProjected() || coordinateReferenceSystem.IsLocal())
                {
                    applicationStakeout.StakeoutX = pointStakeoutResult.DesignPosition.X.ToDistanceInUnit(LinearUnit);
                    applicationStakeout.StakeoutY = pointStakeoutResult.DesignPosition.Y.ToDistanceInUnit(LinearUnit);

                    if (coordinateReferenceSystem.IsHeightOrthometric())
                    {
                        // The height goes into the orthometric or ellipsoidal field to match the
                        // system's height kind. Its Specified flag follows HasZ, so a 2D design
                        // point gives a value that is not marked as present.
                        applicationStakeout.StakeoutElevationSpecified = pointStakeoutResult.DesignPosition.HasZ();
                        applicationStakeout.StakeoutElevation = pointStakeoutResult
                            .DesignPosition.Z.ToDistanceInUnit(LinearUnit);
                    }
                    else if (coordinateReferenceSystem.IsHeightEllipsoidal())
                    {
                        applicationStakeout.StakeoutEllipsoidalHeightSpecified = pointStakeoutResult.DesignPosition.HasZ();
                        applicationStakeout.StakeoutEllipsoidalHeight = pointStakeoutResult
                            .DesignPosition.Z.ToDistanceInUnit(LinearUnit);
                    }
                }
            }
#endif

            // The nullable offsets follow one rule: a field is written only when the value is not
            // null and not NaN. A missing measurement is left out rather than written as NaN.
#if OTHER_DOMAIN_VERSION
            if (pointStakeoutResult.HorizontalAngleOffset != null &&
                !double.IsNaN((double) pointStakeoutResult.HorizontalAngleOffset))
            {
                applicationStakeout.StakeoutAngleDiffSpecified = true;
                applicationStakeout.StakeoutAngleDiff = pointStakeoutResult.HorizontalAngleOffset.ToAngleInUnit(AngularUnit);
            }
#endif

            // DeltaHeight is a plain double, so only NaN is checked before it is written.
            if (!double.IsNaN(pointStakeoutResult.DeltaHeight))
            {
                applicationStakeout.StakeoutElevationDiffSpecified = true;
                applicationStakeout.StakeoutElevationDiff = pointStakeoutResult.DeltaHeight.ToDistanceInUnit(HeightUnit);
            }

            // The DTM-height flag is always written, even when false.
            applicationStakeout.StakeoutDTMHeightSpecified = true;
            applicationStakeout.StakeoutDTMHeight = pointStakeoutResult.UseDTMHeight;

            // The 1D and potential offsets are vertical, so they are converted with HeightUnit.
            // The horizontal and 3D distances use LinearUnit.
#if OTHER_DOMAIN_VERSION
            if (pointStakeoutResult.OneDDistanceOffset != null &&
                !double.IsNaN((double) pointStakeoutResult.OneDDistanceOffset))
            {
                applicationStakeout.Stakeout1DCoordDiffSpecified = true;
                applicationStakeout.Stakeout1DCoordDiff = pointStakeoutResult.OneDDistanceOffset.ToDistanceInUnit(HeightUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (pointStakeoutResult.HorizontalPointOffset != null &&
                !double.IsNaN((double) pointStakeoutResult.HorizontalPointOffset))
            {
                applicationStakeout.StakeoutCoordDiffSpecified = true;
                applicationStakeout.StakeoutCoordDiff = pointStakeoutResult.HorizontalPointOffset.ToDistanceInUnit(LinearUnit);
            }
#endif

            if (pointStakeoutResult.SlopeDistance != null &&
                !double.IsNaN((double) pointStakeoutResult.SlopeDistance))
            {
                applicationStakeout.Stakeout3DCoordDiffSpecified = true;
                applicationStakeout.Stakeout3DCoordDiff = pointStakeoutResult.SlopeDistance.ToDistanceInUnit(LinearUnit);
            }

            if (pointStakeoutResult.DeltaEasting != null &&
                !double.IsNaN((double) pointStakeoutResult.DeltaEasting))
            {
                applicationStakeout.StakeoutEastingDiffSpecified = true;
                applicationStakeout.StakeoutEastingDiff = pointStakeoutResult.DeltaEasting.ToDistanceInUnit(LinearUnit);
            }

            if (pointStakeoutResult.DeltaNorthing != null &&
                !double.IsNaN((double) pointStakeoutResult.DeltaNorthing))
            {
                applicationStakeout.StakeoutNorthingDiffSpecified = true;
                applicationStakeout.StakeoutNorthingDiff = pointStakeoutResult.DeltaNorthing.ToDistanceInUnit(LinearUnit);
            }

#if OTHER_DOMAIN_VERSION
            if (pointStakeoutResult.PotentialOffset != null &&
                !double.IsNaN((double) pointStakeoutResult.PotentialOffset))
            {
                applicationStakeout.StakeoutPotentialGlobalDiffSpecified = true;
                applicationStakeout.StakeoutPotentialGlobalDiff = pointStakeoutResult.PotentialOffset.ToDistanceInUnit(HeightUnit);
            }
#endif

            return applicationStakeout;
        }
    }
}
