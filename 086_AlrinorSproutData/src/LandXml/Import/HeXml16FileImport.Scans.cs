using static Alrinor.Sprout.Math.Units.UnitExtensions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

using System.Collections.Generic;

using HeXml16 = Alrinor.Sprout.Data.LandXml.HeXml.V16;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml16FileImport
    : LandXml12FileImport
    {
        private IScanParameters CreateScanParameters(HeXml16.HexagonLandXMLSurveyInstrumentSetupScanScanDefinition hexagonScanDefinition)
        {
            // A cast to ScanArea throws if Item holds another type; a null Item returns null.
            var scanArea = (HeXml16.ScanArea)hexagonScanDefinition.Item;
            if (scanArea is null) return null;

            var result = new ScanParameters();

            if (!double.IsNaN(scanArea.AngleResolutionHz))
            {
                result.HorizontalResolution = scanArea.AngleResolutionHz.ToAngle(AngularUnit);
            }

            if (!double.IsNaN(scanArea.AngleResolutionV))
            {
                result.VerticalResolution = scanArea.AngleResolutionV.ToAngle(AngularUnit);
            }

            // The element name enum is cast directly, so ScanType relies on both enums sharing the
            // same numeric values.
#if OTHER_DOMAIN_VERSION
            result.ScanType = (ScanType)hexagonScanDefinition.ItemElementName;
#endif

            // The filter range is set only when both limits are present, stored as (min, max), for
            // example (2.0, 150.0) in the project linear unit.
            if (scanArea.MaxDistanceSpecified && scanArea.MinDistanceSpecified)
            {
                result.FilterDistanceRange = new Vector2D(scanArea.MinDistance.ToDistance(LinearUnit),
                                                          scanArea.MaxDistance.ToDistance(LinearUnit));
            }

            // Without definition points the list stays as the new instance left it, so callers
            // must handle a null list.
            if (scanArea.ScanDefPoints is null) return result;

            // The list is created only if missing, so an existing list is appended to, not
            // replaced.
            if (result.ScanDefinitionPoints is null)
            {
                result.ScanDefinitionPoints = new List<IScanDefinitionPoint>();
            }

            HeXml16.ScanAreaScanDefPoints[] scanDefPoints = scanArea.ScanDefPoints;

            for (var i = 0; i < scanDefPoints.Length; i++)
            {
                HeXml16.ScanAreaScanDefPoints scanDefinitionPoint = scanDefPoints[i];
                IScanDefinitionPoint hawkerScanDefinitionPoint = ToScanDefinitionPoint(scanDefinitionPoint);
                // Null conversions are dropped, so the list can be shorter than the source array.
                if (hawkerScanDefinitionPoint is null) continue;
                result.ScanDefinitionPoints.Add(hawkerScanDefinitionPoint);
            }

            return result;
        }

        private IScanDefinitionPoint ToScanDefinitionPoint(HeXml16.ScanAreaScanDefPoints hexagonScanDefinitionPoint)
        {
            var result = new ScanDefinitionPoint();

            // Only a positive horizontal distance is kept; zero or negative leaves the property at
            // its default, while the angles are skipped only when NaN.
            if (hexagonScanDefinitionPoint.horizDistance > 0)
            {
#if OTHER_DOMAIN_VERSION
                result.HorizontalDistance = hexagonScanDefinitionPoint.horizDistance.ToDistance(LinearUnit);
#endif
            }

            if (!double.IsNaN(hexagonScanDefinitionPoint.horizAngle))
            {
                result.HorizontalAngle = hexagonScanDefinitionPoint.horizAngle.ToAngle(AngularUnit);
            }

            if (!double.IsNaN(hexagonScanDefinitionPoint.zenithAngle))
            {
                result.VerticalAngle = hexagonScanDefinitionPoint.zenithAngle.ToAngle(AngularUnit);
            }

            return result;
        }

        /// <summary>
        /// Returns null for other application types or an unknown design point; no partial result
        /// is produced.
        /// </summary>
#if OTHER_DOMAIN_VERSION // returns only through guarded statements
        private IStakeoutResult CreatePointStakeoutResult(HeXml16.ApplicationType applicationType)
        {
            if (!(applicationType is HeXml16.HexagonLandXMLApplicationResultsApplicationStakeout applicationStakeout))
            {
                return null;
            }

            var oldPoint = GetTechnicalPoint(applicationStakeout.DesignPointID);
            if (oldPoint is null) return null;

            // The design point is flagged as staked before the result is built, so the flag stays
            // set even if a later step throws; a missing design point returns null with no flag
            // change.
            oldPoint.PointFlags |= TechnicalPointFlags.Staked;

            // The staked point may be absent or have a blank ID; the result then falls back to the
            // design point ID, so PointId is never taken from an empty staked ID.
            ITechnicalPoint stakedPoint = GetTechnicalOrVirtualTechnicalPoint(applicationStakeout.StakedPointID);

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            var result = new PointStakeoutResult(oldPoint)
            {
#if OTHER_DOMAIN_VERSION
                PointId = (stakedPoint is null || string.IsNullOrWhiteSpace(stakedPoint.PointId()))
                    ? applicationStakeout.DesignPointID : stakedPoint.PointId(),
#endif

                DesignPosition = CreatePosition(CreateCoordinateReferenceSystem(applicationStakeout.CoordinateSystemLocationType,
                                                                                applicationStakeout.CoordinateSystemCoordinateType,
                                                                                applicationStakeout.CoordinateSystemLongRotationDirection,
                                                                                applicationStakeout.CoordinateSystemAngularMeasure,
                                                                                applicationStakeout.StakeoutHeightKind,
                                                                                applicationStakeout.StakeoutHeightKindSpecified),
                                                applicationStakeout.StakeoutNorthing,
                                                true,
                                                applicationStakeout.StakeoutEasting,
                                                true,
                                                applicationStakeout.StakeoutHeight,
                                                applicationStakeout.DesignPointHeightOffset,
                                                applicationStakeout.DesignMachineSlope,
                                                applicationStakeout.DesignPointIsSideslip)
            };
#endif

            if (applicationStakeout.StakeoutAzimuthSpecified)
            {
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                result.Azimuth = applicationStakeout.StakeoutAzimuth.ToAngle(AngularUnit);
#endif
            }

            if (applicationStakeout.Stakeout2DCoordDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION
                result.Delta2DCoordSplitPoint = applicationStakeout.Stakeout2DCoordDiff.ToDistance(LinearUnit);
#endif
            }

            if (applicationStakeout.Stakeout3DCoordDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION
                result.Delta3DCoordSplitPoint = applicationStakeout.Stakeout3DCoordDiff.ToDistance(LinearUnit);
#endif
            }

            if (applicationStakeout.StakeoutEastingDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                result.DeltaEasting = applicationStakeout.StakeoutEastingDiff.ToDistance(LinearUnit);
#endif
            }

            if (applicationStakeout.StakeoutNorthingDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                result.DeltaNorthing = applicationStakeout.StakeoutNorthingDiff.ToDistance(LinearUnit);
#endif
            }

            if (applicationStakeout.StakeoutHeightDiffSpecified)
            {
                // Height differences use HeightUnit, while plan and 3D differences use LinearUnit.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                result.DeltaHeight = applicationStakeout.StakeoutHeightDiff.ToDistance(HeightUnit);
#endif
            }

            // CutOrFill is set even when no height difference was read: DeltaHeight keeps its
            // default then, which is not above zero, so the result reads Fill; a zero difference
            // also reads Fill.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            result.CutFill = result.DeltaHeight > 0 ? CutFillKind.Cut : CutFillKind.Fill;
#endif

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            return result;
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION // returns only through guarded statements
        private IStakeoutResult CreatePointLevelStakeoutResult(HeXml16.ApplicationType applicationType)
        {
            if (!(applicationType is HeXml16.HexagonLandXMLApplicationResultsApplicationLevelStakeout applicationLevelStakeout))
            {
                return null;
            }

            // Level stakeout reverses the roles: the point looked up by StakedPointID is the one
            // flagged and wrapped, and the design point only supplies ID and position.
            TechnicalPoint oldPoint = GetTechnicalPoint(applicationLevelStakeout.StakedPointID);
            if (oldPoint is null) return null;

            oldPoint.PointFlags |= TechnicalPointFlags.Staked;

            ITechnicalPoint designPoint = GetTechnicalOrVirtualTechnicalPoint(applicationLevelStakeout.DesignPointID);

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            var result = new PointStakeoutResult(oldPoint)
            {
#if OTHER_DOMAIN_VERSION
                PointId = (designPoint is null || string.IsNullOrWhiteSpace(designPoint.PointId()))
                    ? applicationLevelStakeout.StakedPointID : designPoint.PointId(),
#endif

                DesignPosition = designPoint is null ? null : new Position(designPoint)
            };
#endif

            if (applicationLevelStakeout.RequiredSlopeDistSpecified)
            {
#if OTHER_DOMAIN_VERSION
                result.Delta3DCoordSplitPoint = applicationLevelStakeout.RequiredSlopeDist.ToDistance(LinearUnit);
#endif
            }

            if (!applicationLevelStakeout.StakedHeightDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                return result;
#endif
            }

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            result.DeltaHeight = applicationLevelStakeout.StakedHeightDiff.ToDistance(HeightUnit);
#endif

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            return result;
#endif
        }
#endif
    }
}
