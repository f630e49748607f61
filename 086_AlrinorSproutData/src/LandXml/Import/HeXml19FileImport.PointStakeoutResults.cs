using System;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using ApplicationType = Alrinor.Sprout.Data.LandXml.HeXml.V19.ApplicationType;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Copies the hidden-point height settings of both reference points onto the calculation
        /// parameter, converting lengths by LinearUnit and angles by AngularUnit. Fields absent
        /// from the record leave the parameter's existing values in place.
        /// </summary>
        private void ProcessHeightCalculationParameters(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint, ICogoCalculationParameter cogoCalculationParameter)
        {
            cogoCalculationParameter.HeightCalculationKind = LandXmlFileImport.ToCogoHeightCalculationKind(applicationGPSHiddenPoint.GPSHiddenPointHeightKind);

            // A point id that does not resolve leaves HeightPoint1 unchanged instead of clearing
            // it.
            TechnicalPoint heightPoint1 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointHeightPoint1);
            if (heightPoint1 != null)
            {
                cogoCalculationParameter.HeightPoint1 = heightPoint1;
            }

            // Slope distance and elevation angle win only when the method matches GetString(5374)
            // and both values are present; otherwise a height difference is used if given, and if
            // neither applies nothing is set for this point.
#if OTHER_DOMAIN_VERSION // GetString missing
            if (string.Equals(applicationGPSHiddenPoint.GPSHiddenPointHeightMethod1, GetString(5374))
                && applicationGPSHiddenPoint.GPSHiddenPointVElevAngle1Specified
                && applicationGPSHiddenPoint.GPSHiddenPointVSlopeDist1Specified)
            {
                cogoCalculationParameter.SlopeDistance1 = ConvertLinear(applicationGPSHiddenPoint.GPSHiddenPointVSlopeDist1, LinearUnit);
                cogoCalculationParameter.ElevationAngle1 = ConvertAngle(applicationGPSHiddenPoint.GPSHiddenPointVElevAngle1, AngularUnit);
            }
            else if (applicationGPSHiddenPoint.GPSHiddenPointHeightDiff1Specified)
            {
                cogoCalculationParameter.HeightDifference1 = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationGPSHiddenPoint.GPSHiddenPointHeightDiff1, LinearUnit);
            }
#endif

            // Height offsets are taken only when the height mode differs from GetString(5506); in
            // that mode HeightOffset1 is left untouched.
#if OTHER_DOMAIN_VERSION // GetString missing
            if (!string.Equals(applicationGPSHiddenPoint.GPSHiddenPointHeightMode, GetString(5506)))
            {
                double antennaHeight1 = applicationGPSHiddenPoint.GPSHiddenPointAntennaHeight1Specified
                    ? ConvertLinear(applicationGPSHiddenPoint.GPSHiddenPointAntennaHeight1, LinearUnit)
                    : 0.0;
                double targetHeight1 = applicationGPSHiddenPoint.GPSHiddenPointTargetHeight1Specified
                    ? ConvertLinear(applicationGPSHiddenPoint.GPSHiddenPointTargetHeight1, LinearUnit)
                    : 0.0;
                // Offset is antenna height minus target height, each treated as 0 when absent:
                // antenna 1.800 and target 0.300 give 1.500; only a target of 0.300 gives -0.300.
                cogoCalculationParameter.HeightOffset1 = antennaHeight1 - targetHeight1;
            }
#endif

            TechnicalPoint heightPoint2 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointHeightPoint2);
            if (heightPoint2 != null)
            {
                cogoCalculationParameter.HeightPoint2 = (Alrinor.Sprout.Geometry.Contracts.IPoint3)heightPoint2;
            }

#if OTHER_DOMAIN_VERSION // GetString missing
            if (string.Equals(applicationGPSHiddenPoint.GPSHiddenPointHeightMethod2, GetString(5374))
                && applicationGPSHiddenPoint.GPSHiddenPointVElevAngle2Specified
                && applicationGPSHiddenPoint.GPSHiddenPointVSlopeDist2Specified)
            {
                cogoCalculationParameter.SlopeDistance2 = ConvertLinear(applicationGPSHiddenPoint.GPSHiddenPointVSlopeDist2, LinearUnit);
                cogoCalculationParameter.ElevationAngle2 = ConvertAngle(applicationGPSHiddenPoint.GPSHiddenPointVElevAngle2, AngularUnit);
            }
            else if (applicationGPSHiddenPoint.GPSHiddenPointHeightDiff2Specified)
            {
                cogoCalculationParameter.HeightDifference2 = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationGPSHiddenPoint.GPSHiddenPointHeightDiff2, LinearUnit);
            }
#endif

            // In the mode matching GetString(5506) no second height offset is set, mirroring the
            // first-point branch, so HeightOffset2 keeps whatever value the parameter already had.
#if OTHER_DOMAIN_VERSION // GetString missing
            if (string.Equals(applicationGPSHiddenPoint.GPSHiddenPointHeightMode, GetString(5506)))
            {
                return;
            }
#endif

            double antennaHeight2 = applicationGPSHiddenPoint.GPSHiddenPointAntennaHeight2Specified
                ? ConvertLinear(applicationGPSHiddenPoint.GPSHiddenPointAntennaHeight2, LinearUnit)
                : 0.0;
            double targetHeight2 = applicationGPSHiddenPoint.GPSHiddenPointTargetHeight2Specified
                ? ConvertLinear(applicationGPSHiddenPoint.GPSHiddenPointTargetHeight2, LinearUnit)
                : 0.0;
            cogoCalculationParameter.HeightOffset2 = antennaHeight2 - targetHeight2;
        }
        /// <summary>
        /// Builds a stakeout result from a point stakeout record. Returns null when the record is
        /// of another kind or when its staked point id does not resolve, so callers must handle
        /// null.
        /// </summary>
        private IStakeoutResult CreatePointStakeoutResult(ApplicationType applicationType)
        {
            HexagonLandXMLApplicationResultsApplicationStakeout hexagonLandXMLApplicationResultsApplicationStakeout = applicationType as HexagonLandXMLApplicationResultsApplicationStakeout;
            if (hexagonLandXMLApplicationResultsApplicationStakeout == null)
            {
                return null;
            }
            TechnicalPoint stakedPoint = GetTechnicalPoint(hexagonLandXMLApplicationResultsApplicationStakeout.StakedPointID);
            if (stakedPoint == null)
            {
                return null;
            }
            // The staked point is flagged before the result is built, so the flag stays set on the
            // point whenever the id resolved.
#if OTHER_DOMAIN_VERSION // TechnicalPointFlags.IsStakedOut
            stakedPoint.PointFlags |= TechnicalPointFlags.IsStakedOut;
#endif
            ITechnicalPoint designPoint = GetTechnicalOrVirtualTechnicalPoint(hexagonLandXMLApplicationResultsApplicationStakeout.DesignPointID);
            PointStakeoutResult pointStakeoutResult = new PointStakeoutResult();
            ((PointSurveyResult)pointStakeoutResult).TechnicalPoint = stakedPoint;
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.Name
            string designPointName = designPoint != null ? designPoint.Name : null;
#endif
            // Falls back to the raw design id when the design point cannot be found or has an
            // empty name, so the result keeps a design name for unresolved ids.
#if OTHER_DOMAIN_VERSION // PointStakeoutResult.DesignPointName
            pointStakeoutResult.DesignPointName = !string.IsNullOrEmpty(designPointName) ? designPointName : hexagonLandXMLApplicationResultsApplicationStakeout.DesignPointID;
#endif
            // East and north are always passed as present; only the orthometric and ellipsoidal
            // heights carry their own presence flags. The design position is built from the
            // record's coordinates, not from the resolved design point.
            pointStakeoutResult.DesignPosition = CreatePosition(
                CreateCoordinateReferenceSystem(
                    hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutCoordinateSystemKind,
                    hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutCoordinateSystemName,
                    hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutDatumKind,
                    hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutDatumName,
                    hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutDatumEpoch,
                    hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutDatumOriginalCoordinates),
                hexagonLandXMLApplicationResultsApplicationStakeout.DesignPointEasting,
                true,
                hexagonLandXMLApplicationResultsApplicationStakeout.DesignPointNorthing,
                true,
                hexagonLandXMLApplicationResultsApplicationStakeout.DesignPointHeight,
                hexagonLandXMLApplicationResultsApplicationStakeout.DesignPointHeightSpecified,
                hexagonLandXMLApplicationResultsApplicationStakeout.DesignPointEllHeight,
                hexagonLandXMLApplicationResultsApplicationStakeout.DesignPointEllHeightSpecified);

            if (hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutAngleSpecified)
            {
#if OTHER_DOMAIN_VERSION // PointStakeoutResult.AngularDirection
                pointStakeoutResult.AngularDirection = ConvertAngle(hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutAngle, AngularUnit);
#endif
            }
            if (hexagonLandXMLApplicationResultsApplicationStakeout.DesignPointHeightOffsetSpecified)
            {
                // Height values use HeightUnit, while plan differences and distances use
                // LinearUnit.
#if OTHER_DOMAIN_VERSION // PointStakeoutResult.DesignHeightOffset
                pointStakeoutResult.DesignHeightOffset = ConvertLinear(hexagonLandXMLApplicationResultsApplicationStakeout.DesignPointHeightOffset, HeightUnit);
#endif
                // Cut or fill follows the sign of the design height offset: 0.25 gives Cut, while
                // -0.25 and exactly 0 give Fill.
#if OTHER_DOMAIN_VERSION // PointStakeoutResult.DesignHeightOffset
                pointStakeoutResult.CutFill = ((pointStakeoutResult.DesignHeightOffset <= 0.0) ? CutFillKind.Fill : CutFillKind.Cut);
#endif
            }
            if (hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutDTMHeightSpecified)
            {
                // The DTM height is stored as read, without a unit conversion, unlike the DTM
                // height difference below.
#if OTHER_DOMAIN_VERSION // PointStakeoutResult.DtmHeight
                pointStakeoutResult.DtmHeight = hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutDTMHeight;
#endif
            }
            if (hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutDTMHeightDiffSpecified)
            {
                // The DTM height difference and the plain height difference both write
                // VerticalDistance; when both are present the height difference assigned later
                // wins.
                pointStakeoutResult.VerticalDistance = ConvertLinear(hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutDTMHeightDiff, HeightUnit);
            }
            if (hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutEastingDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION // PointStakeoutResult.EastingDifference
                pointStakeoutResult.EastingDifference = ConvertLinear(hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutEastingDiff, LinearUnit);
#endif
            }
            if (hexagonLandXMLApplicationResultsApplicationStakeout.Stakeout3DCoordDiffSpecified)
            {
                // The 3D coordinate difference is stored in HorizontalDist.
                pointStakeoutResult.HorizontalDistance = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(hexagonLandXMLApplicationResultsApplicationStakeout.Stakeout3DCoordDiff, LinearUnit);
            }
            if (hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutOffsetDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION // PointStakeoutResult.OffsetDifference
                pointStakeoutResult.OffsetDifference = ConvertLinear(hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutOffsetDiff, LinearUnit);
#endif
            }
            if (hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutNorthingDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION // PointStakeoutResult.NorthingDifference
                pointStakeoutResult.NorthingDifference = ConvertLinear(hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutNorthingDiff, LinearUnit);
#endif
            }
            if (hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutHeightDiffSpecified)
            {
                pointStakeoutResult.VerticalDistance = ConvertLinear(hexagonLandXMLApplicationResultsApplicationStakeout.StakeoutHeightDiff, HeightUnit);
            }
            return pointStakeoutResult;
        }
        /// <summary>
        /// Builds a stakeout result from a level stakeout record, with the same null returns and
        /// staked flag as the point stakeout.
        /// </summary>
        private IStakeoutResult CreatePointLevelStakeoutResult(ApplicationType applicationType)
        {
            HexagonLandXMLApplicationResultsApplicationLevelStakeout hexagonLandXMLApplicationResultsApplicationLevelStakeout = applicationType as HexagonLandXMLApplicationResultsApplicationLevelStakeout;
            if (hexagonLandXMLApplicationResultsApplicationLevelStakeout == null)
            {
                return null;
            }
            TechnicalPoint stakedPoint = GetTechnicalPoint(hexagonLandXMLApplicationResultsApplicationLevelStakeout.StakedPointID);
            if (stakedPoint == null)
            {
                return null;
            }
#if OTHER_DOMAIN_VERSION // TechnicalPointFlags.IsStakedOut
            stakedPoint.PointFlags |= TechnicalPointFlags.IsStakedOut;
#endif
            ITechnicalPoint designPoint = GetTechnicalOrVirtualTechnicalPoint(hexagonLandXMLApplicationResultsApplicationLevelStakeout.DesignPointID);
            PointStakeoutResult pointStakeoutResult = new PointStakeoutResult();
            ((PointSurveyResult)pointStakeoutResult).TechnicalPoint = stakedPoint;
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.Name
            string designPointName = designPoint != null ? designPoint.Name : null;
#endif
#if OTHER_DOMAIN_VERSION // PointStakeoutResult.DesignPointName
            pointStakeoutResult.DesignPointName = !string.IsNullOrEmpty(designPointName) ? designPointName : hexagonLandXMLApplicationResultsApplicationLevelStakeout.DesignPointID;
#endif
            // The design position comes from the resolved design point itself and is null when
            // that point is not found; a level record supplies no design coordinates.
            pointStakeoutResult.DesignPosition = ((designPoint == null) ? null : new Alrinor.Sprout.Dom.Position((Alrinor.Sprout.Geometry.Contracts.IPoint3)designPoint));
            if (hexagonLandXMLApplicationResultsApplicationLevelStakeout.StakedDistDiffSpecified)
            {
                // The staked distance difference is stored in HorizontalDist, and only the
                // distance and height differences are taken from a level record.
                pointStakeoutResult.HorizontalDistance = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(hexagonLandXMLApplicationResultsApplicationLevelStakeout.StakedDistDiff, LinearUnit);
            }
            if (hexagonLandXMLApplicationResultsApplicationLevelStakeout.StakedHeightDiffSpecified)
            {
                pointStakeoutResult.VerticalDistance = ConvertLinear(hexagonLandXMLApplicationResultsApplicationLevelStakeout.StakedHeightDiff, HeightUnit);
            }
            return pointStakeoutResult;
        }
    }
}
