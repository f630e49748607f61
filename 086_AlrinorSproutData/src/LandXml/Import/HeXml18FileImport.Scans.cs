using System;
using System.Collections.Generic;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        private IScanParameters CreateScanParameters(HexagonLandXMLSurveyInstrumentSetupScanScanDefinition hexagonScanDefinition)
        {
            // Only area scan definitions become scan parameters; any other definition kind yields
            // null.
            var scanArea = hexagonScanDefinition.Item as ScanArea;
            if (scanArea == null)
                return null;

            var scanParameters = new ScanParameters();
            // NaN marks an angle absent from the file, so the parameter keeps its default.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(scanArea.StartAngleV))
                scanParameters.StartAngleV = scanArea.StartAngleV.ToAngle(AngularUnit);
            if (!double.IsNaN(scanArea.AngleResolutionV))
                scanParameters.AngleResolutionV = scanArea.AngleResolutionV.ToAngle(AngularUnit);
#endif
            scanParameters.ScanDirection = ToScanDirection(scanArea.ScanDirection);
            scanParameters.ScanMode = ToScanMode(scanArea.ScanMode);
#if OTHER_DOMAIN_VERSION
            scanParameters.ScanPattern = ToScanPattern(scanArea.ScanPattern);
#endif
            scanParameters.ScanKind = ToScanKind(hexagonScanDefinition.ScanKind);
#if OTHER_DOMAIN_VERSION
            if (scanArea.RangeThresholdSpecified)
                scanParameters.RangeThreshold = scanArea.RangeThreshold;
#endif
            if (scanArea.MaxDistanceSpecified)
            {
                // Distance is set only when both bounds are present; a lone minimum or maximum is
                // dropped.
#if OTHER_DOMAIN_VERSION
                if (scanArea.MinDistanceSpecified)
                    scanParameters.Distance = new Vector2D(scanArea.MinDistance.ToDistance(LinearUnit), scanArea.MaxDistance.ToDistance(LinearUnit));
#endif
            }
            // Without definition points the parameters are returned as they are, and the point
            // list is left untouched.
            if (scanArea.ScanDefPoints == null)
                return scanParameters;

            if (scanParameters.ScanDefinitionPoints == null)
                 scanParameters.ScanDefinitionPoints = new List<IScanDefinitionPoint>();
            var scanDefPoints = scanArea.ScanDefPoints;
            for (var i = 0; i < scanDefPoints.Length; i++)
            {
                // Null conversions are skipped so the list never holds null entries.
                var item = ToScanDefinitionPoint(scanDefPoints[i]);
                if (item == null)
                    continue;

                scanParameters.ScanDefinitionPoints.Add(item);
            }
            return scanParameters;
        }

        /// <summary>
        /// Each increment is converted only when present; absent values leave the point's defaults
        /// in place.
        /// </summary>
        private IScanDefinitionPoint ToScanDefinitionPoint(ScanAreaScanDefPoints hexagonScanDefinitionPoint)
        {
            var scanDefinitionPoint = new ScanDefinitionPoint();
            if (hexagonScanDefinitionPoint.DistanceInSairSpecified)
            {
                // A zero or negative distance is ignored, so the point keeps its default distance.
                if (hexagonScanDefinitionPoint.DistanceInSair > 0)
                    scanDefinitionPoint.Distance = hexagonScanDefinitionPoint.DistanceInSair.ToDistance(LinearUnit);
            }
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(hexagonScanDefinitionPoint.IncrementHz))
                scanDefinitionPoint.Hz = hexagonScanDefinitionPoint.IncrementHz.ToAngle(AngularUnit);
            if (!double.IsNaN(hexagonScanDefinitionPoint.IncrementVz))
                scanDefinitionPoint.Vz = hexagonScanDefinitionPoint.IncrementVz.ToAngle(AngularUnit);
#endif
            return scanDefinitionPoint;
        }

        /// <summary>
        /// Returns null when the application is not a point stakeout or the staked point is not
        /// found, so the caller can skip it.
        /// </summary>
        private IStakeoutResult CreatePointStakeoutResult(ApplicationType applicationType)
        {
            var stakeoutType = applicationType as HexagonLandXMLApplicationResultsApplicationStakeout;
            if (stakeoutType == null)
                return null;

            var technicalPoint = GetTechnicalPoint(stakeoutType.StakedPointID);
            if (technicalPoint == null)
                return null;

            // The staked point is marked as a stakeout result before the result object is built,
            // so the flag stays set even if later steps fail.
#if OTHER_DOMAIN_VERSION
            technicalPoint.Flags |= TechnicalPointFlags.StakeoutResult;
#endif
            var designPoint = GetTechnicalOrVirtualTechnicalPoint(stakeoutType.DesignPointID);
            var pointStakeoutResult = new PointStakeoutResult
            {
                TechnicalPoint = technicalPoint,
#if OTHER_DOMAIN_VERSION
                Source = !string.IsNullOrWhiteSpace(designPoint?.PointId()) ? designPoint.PointId() : stakeoutType.DesignPointID,
                Position = CreatePosition(ToCoordinateReferenceSystem(stakeoutType.StakeoutCoordinateSystemKind, stakeoutType.StakeoutEpsgCode, stakeoutType.StakeoutDatumKind, stakeoutType.StakeoutDatumIdentifier, stakeoutType.StakeoutProjectionKind, stakeoutType.StakeoutZoneKind), stakeoutType.DesignPointCoordinates, true, pointId: stakeoutType.DesignPointID, needsPointId: true, orthoHeight: stakeoutType.DesignPointOrthoHeight, azimuth: stakeoutType.DesignPointAzimuth, ellHeight: stakeoutType.DesignPointEllHeight, isHorizontalPlane: stakeoutType.IsHorizontalPlane)
#endif
            };
            // Each optional value is copied only when the file marks it as specified, leaving the
            // result's defaults otherwise.
            if (stakeoutType.StakeoutHzDiffSpecified)
                pointStakeoutResult.Azimuth = stakeoutType.StakeoutHzDiff.ToAngle(AngularUnit);
            if (stakeoutType.DesignPointHeightOffsetSpecified)
            {
                // Heights use the height unit, while plan differences and station use the linear
                // unit.
                pointStakeoutResult.DeltaHeight = stakeoutType.DesignPointHeightOffset.ToDistance(HeightUnit);
                // A zero or negative offset is classed as Cut; only a strictly positive offset
                // counts as Fill.
                pointStakeoutResult.CutFill = pointStakeoutResult.DeltaHeight > 0.0 ? CutFillKind.Fill : CutFillKind.Cut;
            }
#if OTHER_DOMAIN_VERSION
            if (stakeoutType.DesignPointSlopeAngleSpecified)
                pointStakeoutResult.SlopeAngle = stakeoutType.DesignPointSlopeAngle;
            if (stakeoutType.DesignPointOrthoHeightSpecified)
                pointStakeoutResult.OrthoHeight = stakeoutType.DesignPointOrthoHeight.ToDistance(HeightUnit);
            if (stakeoutType.DesignPointStationSpecified)
                pointStakeoutResult.Distance = stakeoutType.DesignPointStation.ToDistance(LinearUnit);
            if (stakeoutType.Stakeout3DCoordDiffSpecified)
                pointStakeoutResult.Stakeout3DCoordDifference = stakeoutType.Stakeout3DCoordDiff.ToDistance(LinearUnit);
            if (stakeoutType.StakeoutEastingDiffSpecified)
                pointStakeoutResult.EastDifference = stakeoutType.StakeoutEastingDiff.ToDistance(LinearUnit);
            if (stakeoutType.StakeoutNorthingDiffSpecified)
                pointStakeoutResult.NorthDifference = stakeoutType.StakeoutNorthingDiff.ToDistance(LinearUnit);
            if (stakeoutType.DesignPointElevationSpecified)
                pointStakeoutResult.Elevation = stakeoutType.DesignPointElevation.ToDistance(HeightUnit);
#endif
            return pointStakeoutResult;
        }

        /// <summary>
        /// Returns null when the application is not a level stakeout or the staked point is not
        /// found; only height and 3D differences are read.
        /// </summary>
        private IStakeoutResult CreatePointLevelStakeoutResult(ApplicationType applicationType)
        {
            var stakeoutType = applicationType as HexagonLandXMLApplicationResultsApplicationLevelStakeout;
            if (stakeoutType == null)
                return null;

            var technicalPoint = GetTechnicalPoint(stakeoutType.StakedPointID);
            if (technicalPoint == null)
                return null;

#if OTHER_DOMAIN_VERSION
            technicalPoint.Flags |= TechnicalPointFlags.StakeoutResult;
#endif
            var designPoint = GetTechnicalOrVirtualTechnicalPoint(stakeoutType.DesignPointID);
            var pointStakeoutResult = new PointStakeoutResult();
            pointStakeoutResult.TechnicalPoint = technicalPoint;
#if OTHER_DOMAIN_VERSION
            pointStakeoutResult.Source = !string.IsNullOrWhiteSpace(designPoint?.PointId()) ? designPoint.PointId() : stakeoutType.DesignPointID;
#endif

            // A level stakeout carries no design coordinates, so the position comes from the
            // resolved design point and stays null when that point is not found.
#if OTHER_DOMAIN_VERSION
            pointStakeoutResult.Position = designPoint != null ? new Position(designPoint) : null;
#endif

            if (stakeoutType.StakeoutHeightDiffSpecified)
                pointStakeoutResult.DeltaHeight = stakeoutType.StakeoutHeightDiff.ToDistance(HeightUnit);
#if OTHER_DOMAIN_VERSION
            if (stakeoutType.Stakeout3DCoordDiffSpecified)
                pointStakeoutResult.Stakeout3DCoordDifference = stakeoutType.Stakeout3DCoordDiff.ToDistance(LinearUnit);
#endif
            return pointStakeoutResult;
        }
    }
}
