using System;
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
                CoordinateReferenceSystem = CoordinateReferenceSystem.LocalGrid
            };

            if (!string.IsNullOrEmpty(hexagonScan.name))
                scan.Name = hexagonScan.name;

            if (!string.IsNullOrEmpty(hexagonScan.ExplodedAsFilePath))
                scan.ExplodedAsFilePath = hexagonScan.ExplodedAsFilePath;

            // Times are marked Local without conversion, so the clock values from the file are
            // kept as they stand.
            if (hexagonScan.TimeCreatedSpecified)
                scan.TimeCreated = DateTime.SpecifyKind(hexagonScan.TimeCreated, DateTimeKind.Local);

            if (hexagonScan.TimeStartedSpecified)
                scan.TimeStarted = DateTime.SpecifyKind(hexagonScan.TimeStarted, DateTimeKind.Local);

            if (hexagonScan.TimeEndedSpecified)
                scan.TimeEnded = DateTime.SpecifyKind(hexagonScan.TimeEnded, DateTimeKind.Local);

            if (hexagonScan.PanoramaImage != null)
            {
                var panorama = GetPanorama(hexagonScan.PanoramaImage);

                // A panorama is linked only to a named scan; an unnamed scan keeps no panorama
                // even when the image resolves.
                if (!string.IsNullOrEmpty(scan.Name) && panorama != null)
                {
                    panorama.AssociateScan(scan);
                    // TryAdd keeps the first panorama recorded for a scan, so a repeated call for
                    // the same scan does not replace it.
                    PanoramaToScan.TryAdd(scan, panorama);
                    panorama.Image?.AssociateScan(scan);
                }
            }

            // A direct cast: a DocFileRef of any other type throws here instead of being skipped.
            V12.DocFileRef fileRef = (V12.DocFileRef) hexagonScan.DocFileRef;

            if (fileRef != null)
            {
                if (!string.IsNullOrEmpty(fileRef.fileReference))
                    fileReference = fileRef.fileReference;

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
                    scanFileName = FilePath.Combine(documentId, string.Format(CultureInfo.InvariantCulture, "{0}.{1}", fileReference, fileType));
                    ScansFileNames.TryAdd(scan, scanFileName);
                }
            }

            if (hexagonScan.ScanDefinition != null)
                scan.ScanParameters = CreateScanParameters(hexagonScan.ScanDefinition);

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
            if (!double.IsNaN(hexagonScanDefinitionParameters.AngleResolutionHz))
                scanParameters.AngleResolutionH = hexagonScanDefinitionParameters.AngleResolutionHz.ToAngle(AngularUnit);

            if (!double.IsNaN(hexagonScanDefinitionParameters.AngleResolutionV))
                scanParameters.AngleResolutionV = hexagonScanDefinitionParameters.AngleResolutionV.ToAngle(AngularUnit);

            scanParameters.ScanDirection = ToScanDirection(hexagonScanDefinitionParameters.ScanDirection);
            scanParameters.ScanMode = hexagonScanDefinitionParameters.ScanMode.ToScanMode();
            scanParameters.ScanRate = hexagonScanDefinitionParameters.ScanRate;
            scanParameters.ScanKind = ToScanKind(hexagonScanDefinition.ItemElementName);

            if (hexagonScanDefinitionParameters.ScanVelocitySpecified)
                scanParameters.ScanVelocity = hexagonScanDefinitionParameters.ScanVelocity;

            // Overlap is set only when both axes are given; a single axis is dropped.
            if (hexagonScanDefinitionParameters.OverlapInXSpecified && hexagonScanDefinitionParameters.OverlapInYSpecified)
                scanParameters.Overlap = new Vector2D(hexagonScanDefinitionParameters.OverlapInX.ToDistance(LinearUnit), hexagonScanDefinitionParameters.OverlapInY.ToDistance(LinearUnit));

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
                scanDefinitionPoint.Horizontal = hexagonScanDefinitionPoint.horizAngle.ToAngle(AngularUnit);

            if (!double.IsNaN(hexagonScanDefinitionPoint.vertAngle))
                scanDefinitionPoint.Vertical = hexagonScanDefinitionPoint.vertAngle.ToAngle(AngularUnit);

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
            stakedPoint.Flags |= TechnicalPointFlags.HasNotBeenCollected;

            ITechnicalPoint designPoint = GetTechnicalOrVirtualTechnicalPoint(application.DesignPointID);

            PointStakeoutResult result = new PointStakeoutResult()
            {
                TechnicalPoint = stakedPoint,
                DesignPointId  = string.IsNullOrEmpty(designPoint?.PointId()) ? application.DesignPointID : designPoint?.PointId()
            };

            // Easting and northing are passed as always specified; only the two heights depend on
            // their flags.
            result.DesignPosition = CreatePosition(CreateCoordinateReferenceSystem(application.StakeoutCoordinateSystemKind, application.StakeoutCoordinateSystemKindSpecified, application.StakeoutEPSGCRSID, application.StakeoutHeightKind, application.StakeoutEPSGVCRSID, application.StakeoutHeightKindSpecified), application.DesignPointEasting, true, application.DesignPointNorthing, true, application.DesignPointOrthoHeight, application.DesignPointOrthoHeightSpecified, application.DesignPointEllHeight, application.DesignPointEllHeightSpecified);

            if (application.StakedPointAzimuthSpecified)
                result.Azimuth = application.StakedPointAzimuth.ToAngle(AngularUnit);

            if (application.StakeoutCutFillSpecified)
            {
                result.StakeoutCutFill = application.StakeoutCutFill.ToDistance(HeightUnit);
                // A positive value means cut; zero or negative counts as fill.
                result.CutFill = result.StakeoutCutFill > 0 ? CutFillKind.Cut : CutFillKind.Fill;
            }

            if (application.StakeoutDTMHeightSpecified)
                result.UseDTMHeight = application.StakeoutDTMHeight;

            if (application.StakeoutDTMHeightDiffSpecified)
                result.StakeoutDTMHeightDiff = application.StakeoutDTMHeightDiff.ToDistance(HeightUnit);

            if (application.Stakeout2DCoordDiffSpecified)
                result.Stakeout2DCoordDiff = application.Stakeout2DCoordDiff.ToDistance(LinearUnit);

            if (application.Stakeout3DCoordDiffSpecified)
                result.Stakeout3DCoordDiff = application.Stakeout3DCoordDiff.ToDistance(LinearUnit);

            if (application.StakeoutEastingDiffSpecified)
                result.StakeoutEastingDiff = application.StakeoutEastingDiff.ToDistance(LinearUnit);

            if (application.StakeoutNorthingDiffSpecified)
                result.StakeoutNorthingDiff = application.StakeoutNorthingDiff.ToDistance(LinearUnit);

            if (application.StakeoutHeightDiffSpecified)
                result.StakeoutHeightDiff = application.StakeoutHeightDiff.ToDistance(HeightUnit);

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

            stakedPoint.Flags |= TechnicalPointFlags.HasNotBeenCollected;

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

            if (application.StakedDistDiffSpecified)
                result.Stakeout3DCoordDiff = application.StakedDistDiff.ToDistance(LinearUnit);

            if (application.StakedDesignHeightDiffSpecified)
                result.StakeoutHeightDiff = application.StakedDesignHeightDiff.ToDistance(HeightUnit);

            return result;
        }

        #endregion
    }
}
