using System;
using Alrinor.Sprout.Data.LandXml.Properties;
using System.Collections.Generic;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        #region Scan

        /// <summary>
        /// Builds a scan in the local grid from the setup scan element. Optional fields that are
        /// empty or unspecified leave the scan's defaults untouched.
        /// </summary>
        private Scan CreateScan(HexagonLandXMLSurveyInstrumentSetupScan hexagonScan)
        {
            Scan scan         = null;
            string scanFileName;
            string fileReference = null, fileType, documentId;

            scan = new Scan
            {
                DataSource = DataSource,
#if OTHER_DOMAIN_VERSION // Scan.CoordinateReferenceSystem stands in no part
                CoordinateReferenceSystem = CoordinateReferenceSystem.LocalGrid
#endif
            };

#if OTHER_DOMAIN_VERSION // Scan.Name stands in no part
            if (!string.IsNullOrEmpty(hexagonScan.name))
                scan.Name = hexagonScan.name;
#endif

#if OTHER_DOMAIN_VERSION // Scan.ExplodedAsFilePath stands in no part
            if (!string.IsNullOrEmpty(hexagonScan.ExplodedAsFilePath))
                scan.ExplodedAsFilePath = hexagonScan.ExplodedAsFilePath;
#endif

            // Times are marked Local without conversion, so the clock values from the file are
            // kept as they stand.
#if OTHER_DOMAIN_VERSION // Scan.TimeCreated stands in no part
            if (hexagonScan.TimeCreatedSpecified)
                scan.TimeCreated = DateTime.SpecifyKind(hexagonScan.TimeCreated, DateTimeKind.Local);
#endif

#if OTHER_DOMAIN_VERSION // Scan.TimeStarted stands in no part
            if (hexagonScan.TimeStartedSpecified)
                scan.TimeStarted = DateTime.SpecifyKind(hexagonScan.TimeStarted, DateTimeKind.Local);
#endif

#if OTHER_DOMAIN_VERSION // Scan.TimeEnded stands in no part
            if (hexagonScan.TimeEndedSpecified)
                scan.TimeEnded = DateTime.SpecifyKind(hexagonScan.TimeEnded, DateTimeKind.Local);
#endif

            if (hexagonScan.PanoramaImage != null)
            {
                var panorama = GetPanorama(hexagonScan.PanoramaImage);

                // A panorama is linked only to a named scan; an unnamed scan keeps no panorama
                // even when the image resolves.
#if OTHER_DOMAIN_VERSION // Scan.Name, Panorama.AssociateScan stand in no part
                if (!string.IsNullOrEmpty(scan.Name) && panorama != null)
                {
                    panorama.AssociateScan(scan);
                    // TryAdd keeps the first panorama recorded for a scan, so a repeated call for
                    // the same scan does not replace it.
                    PanoramaToScan.TryAdd(scan, panorama);
                    panorama.Image?.AssociateScan(scan);
                }
#endif
            }

            // A direct cast: a DocFileRef of any other type throws here instead of being skipped.
            V12.DocFileRef fileRef = (V12.DocFileRef) hexagonScan.DocFileRef;

            if (fileRef != null)
            {
                if (!string.IsNullOrEmpty(fileRef.name))
                    fileReference = fileRef.name;

                // ZLib is the default extension when the file reference gives no type.
                fileType = "ZLib";

                if (!string.IsNullOrEmpty(fileRef.fileType))
                    fileType = fileRef.fileType;

                documentId = Resources.AdvancedReport_UntitledScan;

                if (!string.IsNullOrEmpty(fileRef.location))
                    documentId = fileRef.location;

                if (!string.IsNullOrEmpty(fileReference))
                {
                    // The scan file path is the location folder plus "reference.type"; with
                    // reference "s01", no type and no location it becomes the untitled-scan folder
                    // joined with "s01.ZLib". Without a reference no file name is recorded for the
                    // scan.
                    scanFileName = System.IO.Path.Combine(documentId, string.Format(CultureInfo.InvariantCulture, "{0}.{1}", fileReference, fileType));
                    ScansFileNames.TryAdd(scan, scanFileName);
                }
            }

            if (hexagonScan.ScanDefinition != null)
                scan.Parameters = CreateScanParameters(hexagonScan.ScanDefinition);

            return scan;
        }

        #endregion

        #region ScanDefinition

        private IScanParameters CreateScanParameters(HexagonLandXMLSurveyInstrumentSetupScanScanDefinition hexagonScanDefinition)
        {
            // The cast throws when the definition item is not a ScanArea; a null definition or
            // item yields no parameters.
            ScanArea hexagonScanDefinitionParameters = (ScanArea) hexagonScanDefinition?.Item;

            if (hexagonScanDefinitionParameters == null)
                return null;

            ScanParameters scanParameters = new ScanParameters();

            // NaN marks an angle that is absent, so the default is kept instead of storing NaN.
#if OTHER_DOMAIN_VERSION // ScanParameters.AngleResolutionH stands in no part
            if (!double.IsNaN(hexagonScanDefinitionParameters.AngleResolutionHz))
                scanParameters.AngleResolutionH = hexagonScanDefinitionParameters.AngleResolutionHz.ToAngle(AngularUnit);
#endif

#if OTHER_DOMAIN_VERSION // ScanParameters.AngleResolutionV stands in no part
            if (!double.IsNaN(hexagonScanDefinitionParameters.AngleResolutionV))
                scanParameters.AngleResolutionV = hexagonScanDefinitionParameters.AngleResolutionV.ToAngle(AngularUnit);
#endif

            scanParameters.ScanDirection = ToScanDirection(hexagonScanDefinitionParameters.ScanDirection);
            scanParameters.ScanMode = ToScanMode(hexagonScanDefinitionParameters.ScanMode);
            scanParameters.ScanRate = ToScanRate(hexagonScanDefinitionParameters.ScanRate);
            scanParameters.ScanKind = ToScanKind(hexagonScanDefinition.ItemElementName);

            if (hexagonScanDefinitionParameters.ScanVelocitySpecified)
                scanParameters.ScanVelocity = hexagonScanDefinitionParameters.ScanVelocity;

            // Overlap is set only when both axes are given; a single axis is dropped.
#if OTHER_DOMAIN_VERSION // ScanParameters.Overlap stands in no part
            if (hexagonScanDefinitionParameters.OverlapInXSpecified && hexagonScanDefinitionParameters.OverlapInYSpecified)
                scanParameters.Overlap = new Vector2D(hexagonScanDefinitionParameters.OverlapInX.ToDistance(LinearUnit), hexagonScanDefinitionParameters.OverlapInY.ToDistance(LinearUnit));
#endif

            // An absent point list leaves ScanDefinitionPoints untouched, while an empty one still
            // creates an empty list.
            if (hexagonScanDefinitionParameters.ScanDefPoints != null)
            {
                if (scanParameters.ScanDefinitionPoints == null)
                    scanParameters.ScanDefinitionPoints = new List<IScanDefinitionPoint>();

                int size = hexagonScanDefinitionParameters.ScanDefPoints.Length;
                ScanAreaScanDefPoints hexagonScanDefinitionPoint;

                for (int i = 0; i < size; i++)
                {
                    hexagonScanDefinitionPoint = hexagonScanDefinitionParameters.ScanDefPoints[i];
                    IScanDefinitionPoint scanDefinitionPoint = ToScanDefinitionPoint(hexagonScanDefinitionPoint);

                    if (scanDefinitionPoint == null)
                        continue;

                    scanParameters.ScanDefinitionPoints.Add(scanDefinitionPoint);
                }
            }

            return scanParameters;
        }

        private IScanDefinitionPoint ToScanDefinitionPoint(ScanAreaScanDefPoints hexagonScanDefinitionPoint)
        {
            ScanDefinitionPoint scanDefinitionPoint = new ScanDefinitionPoint();

            // Zero or negative distances are treated as absent, so the point keeps only its
            // angles.
            if (hexagonScanDefinitionPoint.horizDistanceSpecified && hexagonScanDefinitionPoint.horizDistance > 0)
                scanDefinitionPoint.Distance = hexagonScanDefinitionPoint.horizDistance.ToDistance(LinearUnit);

            if (!double.IsNaN(hexagonScanDefinitionPoint.horizAngle))
                scanDefinitionPoint.HorizontalAngle = hexagonScanDefinitionPoint.horizAngle.ToAngle(AngularUnit);

            if (!double.IsNaN(hexagonScanDefinitionPoint.vertAngle))
                scanDefinitionPoint.VerticalAngle = hexagonScanDefinitionPoint.vertAngle.ToAngle(AngularUnit);

            return scanDefinitionPoint;
        }

        #endregion

        #region Stakeout

        /// <summary>
        /// Returns null when the application is not a point stakeout or its staked point cannot be
        /// resolved.
        /// </summary>
        private IStakeoutResult CreatePointStakeoutResult(ApplicationType applicationType)
        {
            HexagonLandXMLApplicationResultsApplicationStakeout application =
                applicationType as HexagonLandXMLApplicationResultsApplicationStakeout;

            if (application == null)
                return null;

            TechnicalPoint stakedPoint = GetTechnicalPoint(application.StakedPoint);

            if (stakedPoint == null)
                return null;

            // The staked point is flagged as not collected, which separates it from surveyed
            // points.
#if OTHER_DOMAIN_VERSION // TechnicalPoint.Flags stands in no part
            stakedPoint.Flags |= TechnicalPointFlags.HasNotBeenCollected;
#endif

            ITechnicalPoint designPoint = GetTechnicalOrVirtualTechnicalPoint(application.DesignPointID);

            PointStakeoutResult result = new PointStakeoutResult()
            {
                TechnicalPoint = stakedPoint,
                DesignPointId  = string.IsNullOrEmpty(designPoint?.PointId()) ? application.DesignPointID : designPoint?.PointId()
            };

            // Easting and northing are passed as always specified; only the two heights depend on
            // their flags.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationStakeout.StakeoutEPSGCRSID: a HeXML element of another schema generation
            result.DesignPosition = CreatePosition(CreateCoordinateReferenceSystem(application.StakeoutCoordinateSystemKind, application.StakeoutCoordinateSystemKindSpecified, application.StakeoutEPSGCRSID, application.StakeoutHeightKind, application.StakeoutEPSGVCRSID, application.StakeoutHeightKindSpecified), application.DesignPointEasting, true, application.DesignPointNorthing, true, application.DesignPointOrthoHeight, application.DesignPointOrthoHeightSpecified, application.DesignPointEllHeight, application.DesignPointEllHeightSpecified);
#endif

            if (application.StakedPointAzimuthSpecified)
                result.Azimuth = application.StakedPointAzimuth.ToAngle(AngularUnit);

            if (application.StakeoutCutFillSpecified)
            {
#if OTHER_DOMAIN_VERSION // PointStakeoutResult.StakeoutCutFill stands in no part
                result.StakeoutCutFill = application.StakeoutCutFill.ToDistance(HeightUnit);
#endif
                // A positive value means cut; zero or negative counts as fill.
#if OTHER_DOMAIN_VERSION // PointStakeoutResult.StakeoutCutFill stands in no part
                result.CutFill = result.StakeoutCutFill > 0 ? CutFillKind.Cut : CutFillKind.Fill;
#endif
            }

            if (application.StakeoutDTMHeightSpecified)
                result.UseDTMHeight = application.StakeoutDTMHeight;

#if OTHER_DOMAIN_VERSION // PointStakeoutResult.StakeoutDTMHeightDiff stands in no part
            if (application.StakeoutDTMHeightDiffSpecified)
                result.StakeoutDTMHeightDiff = application.StakeoutDTMHeightDiff.ToDistance(HeightUnit);
#endif

#if OTHER_DOMAIN_VERSION // PointStakeoutResult.Stakeout2DCoordDiff stands in no part
            if (application.Stakeout2DCoordDiffSpecified)
                result.Stakeout2DCoordDiff = application.Stakeout2DCoordDiff.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION // PointStakeoutResult.Stakeout3DCoordDiff stands in no part
            if (application.Stakeout3DCoordDiffSpecified)
                result.Stakeout3DCoordDiff = application.Stakeout3DCoordDiff.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION // PointStakeoutResult.StakeoutEastingDiff stands in no part
            if (application.StakeoutEastingDiffSpecified)
                result.StakeoutEastingDiff = application.StakeoutEastingDiff.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION // PointStakeoutResult.StakeoutNorthingDiff stands in no part
            if (application.StakeoutNorthingDiffSpecified)
                result.StakeoutNorthingDiff = application.StakeoutNorthingDiff.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION // PointStakeoutResult.StakeoutHeightDiff stands in no part
            if (application.StakeoutHeightDiffSpecified)
                result.StakeoutHeightDiff = application.StakeoutHeightDiff.ToDistance(HeightUnit);
#endif

            return result;
        }

        /// <summary>
        /// Level stakeout records the same kind of result, but with fewer differences and no
        /// azimuth or cut/fill.
        /// </summary>
        private IStakeoutResult CreatePointLevelStakeoutResult(ApplicationType applicationType)
        {
            HexagonLandXMLApplicationResultsApplicationLevelStakeout application =
                applicationType as HexagonLandXMLApplicationResultsApplicationLevelStakeout;

            if (application == null)
                return null;

            TechnicalPoint stakedPoint = GetTechnicalPoint(application.StakedPoint);

            if (stakedPoint == null)
                return null;

#if OTHER_DOMAIN_VERSION // TechnicalPoint.Flags stands in no part
            stakedPoint.Flags |= TechnicalPointFlags.HasNotBeenCollected;
#endif

            ITechnicalPoint designPoint = GetTechnicalOrVirtualTechnicalPoint(application.DesignPointID);

            PointStakeoutResult result = new PointStakeoutResult()
            {
                TechnicalPoint = stakedPoint,
                DesignPointId  = string.IsNullOrEmpty(designPoint?.PointId()) ? application.DesignPointID : designPoint?.PointId()
            };

            // Unlike point stakeout, the design position comes from the resolved design point
            // rather than from coordinates in the file, so it is null when that point is not
            // found.
            result.DesignPosition            = designPoint == null ? null : new Position(designPoint);

#if OTHER_DOMAIN_VERSION // PointStakeoutResult.Stakeout3DCoordDiff stands in no part
            if (application.StakedDistDiffSpecified)
                result.Stakeout3DCoordDiff = application.StakedDistDiff.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION // PointStakeoutResult.StakeoutHeightDiff stands in no part
            if (application.StakedDesignHeightDiffSpecified)
                result.StakeoutHeightDiff = application.StakedDesignHeightDiff.ToDistance(HeightUnit);
#endif

            return result;
        }

        #endregion
    }
}
