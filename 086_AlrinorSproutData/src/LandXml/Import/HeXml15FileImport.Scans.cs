using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using V12 = Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        #region Private Methods

        /// <summary>
        /// Builds a Scan from one instrument setup scan, registering its image path and panorama in
        /// the importer's lookup tables.
        /// </summary>
#if OTHER_DOMAIN_VERSION // CS0161
        private Scan CreateScan(HexagonLandXMLSurveyInstrumentSetupScan hexagonScan)
        {
            var scan = new Scan { DataSource = DataSource, Creator = Creator, Name = hexagonScan.name };

            // A missing or empty status is treated as a scan still in progress, not as an error.
            if (!string.IsNullOrEmpty(hexagonScan.Status))
                scan.Status = MapScanStatus(hexagonScan.Status);
            else
                scan.Status = ScanStatus.InProcess;

            if (hexagonScan.ScanDefinition != null)
                scan.Parameters = this.CreateScanParameters(hexagonScan.ScanDefinition);

            // File times are converted to local time; an unspecified time leaves the property at
            // its default.
            if (hexagonScan.StartTimeSpecified)
                scan.ScanningStartTime = hexagonScan.StartTime.ToLocalDateTime();
            if (hexagonScan.EndTimeSpecified)
                scan.ScanningStopTime = hexagonScan.EndTime.ToLocalDateTime();

            var docFileRef = hexagonScan.DocumentFileRef as V12.DocFileRef;

            if (docFileRef != null)
            {
                var format = default(string);
                if (!string.IsNullOrEmpty(docFileRef.format))
                    format = docFileRef.format;
                else
                {
                    // When no explicit format is given, the extension of the file name wins over
                    // the extension of the content; if neither has one, the format stays null and
                    // the content type falls back to image/jpg.
                    var fileNameHasExt = !string.IsNullOrEmpty(Path.GetExtension(docFileRef.filename));
                    var contentHasExt = !string.IsNullOrEmpty(Path.GetExtension(docFileRef.content));

                    format = fileNameHasExt ?
                        Path.GetExtension(docFileRef.filename) :
                        contentHasExt ? Path.GetExtension(docFileRef.content) : null;
                }

                var contentType = default(string);
                // Unknown formats also fall back to image/jpg, so every document reference ends
                // with some content type.
                if (format == null || !Scan.ValidScanImageFormats.TryGetValue(format, out contentType))
                    contentType = "image/jpg";

                var fileNameExists = !string.IsNullOrEmpty(docFileRef.filename);
                var contentExists = !string.IsNullOrEmpty(docFileRef.content);
                // File name is preferred over content as the resource name; a fixed name is used
                // when both are empty so a path can still be built.
                var name = fileNameExists ?
                    docFileRef.filename : 
                    contentExists ? docFileRef.content : "{E25039A7-E916-4234-A7DD-548C6994AF21}";

                // The extension is found by reverse lookup of the content type, taking the first
                // matching key. An image extension already on the name is dropped first, so
                // "scan1.jpg" becomes FilePath\scan1 followed by the looked-up key.
                var imageResourcePath = $"{Path.Combine(FilePath, Scan.ValidScanImageFormats.ContainsKey(Path.GetExtension(name)) ? Path.ChangeExtension(name, null) : name)}.{Scan.ValidScanImageFormats.FirstOrDefault(key => key.Value == contentType).Key}";
                // TryAdd keeps the first path registered for a scan; a later one for the same scan
                // is ignored.
                ScansFileNames.TryAdd(scan, imageResourcePath);
            }


            var path = hexagonScan.panoramaFile;
            if (!string.IsNullOrEmpty(path))
            {
                var panorama = this.GetPanorama(path);
                if (panorama != null)
                {
                    // The panorama is linked only when it resolves, and its image gains the scan
                    // as an owner so both stay tied together.
                    this.PanoramaToScan.TryAdd(scan, panorama);
                    panorama.Image?.AddOwner(scan);
                }
            }

            return scan;
        }
#endif

        private Dom.Scanning.IScanParameters CreateScanParameters(HexagonLandXMLSurveyInstrumentSetupScanScanDefinition hexagonScanDefinition)
        {
            var parameters = new ScanParameters();

            var hexagonScanArea = hexagonScanDefinition.Item as ScanArea;
            if (hexagonScanArea != null)
            {
                // Extract scan area's filter distance range
                var distanceRangeSpecified = hexagonScanArea.ScanFilterRangeSpecified;

                // Both range bounds are converted with the linear unit; without the specified flag
                // the range is left untouched.
#if OTHER_DOMAIN_VERSION // ScanArea.ScanFilterRange
                if (distanceRangeSpecified)
                    parameters.FilterDistanceRange = new Vector2D(
                        hexagonScanArea.ScanFilterRange.Value1.ToDistance(this.LinearUnit),
                        hexagonScanArea.ScanFilterRange.Value2.ToDistance(this.LinearUnit));
#endif

#if OTHER_DOMAIN_VERSION // ScanParameters.AngularFoV
                parameters.AngularFoV = hexagonScanArea.AngularFoV;
#endif
#if OTHER_DOMAIN_VERSION // ScanArea.AngularStepRate
                parameters.ScanRate = hexagonScanArea.AngularStepRate.Value;
#endif
                // Scan mode and direction are cast by numeric value, so the file enum and the
                // domain enum must keep the same numbering.
                parameters.ScanMode = (ScanMode)hexagonScanArea.ScanMode;
                parameters.ScanDirection = (ScanDirection)hexagonScanArea.ScanDirection;
#if OTHER_DOMAIN_VERSION // ScanParameters.RangeLimit
                parameters.RangeLimit = hexagonScanArea.RangeLimit;
#endif

                // Extract scan area's angle resolution
#if OTHER_DOMAIN_VERSION // ScanParameters.AngularResolutionInDegree
                if (!double.IsNaN(hexagonScanArea.AngleResolutionHz))
                    parameters.AngularResolutionInDegree = hexagonScanArea.AngleResolutionHz.ToAngle(this.AngularUnit);
#endif

                // Both resolutions write the same property, so when the vertical value is
                // specified it replaces the horizontal one.
                var angleResolutionVSpecified = hexagonScanArea.AngleResolutionVSpecified;
#if OTHER_DOMAIN_VERSION // ScanParameters.AngularResolutionInDegree
                if (angleResolutionVSpecified)
                    parameters.AngularResolutionInDegree = hexagonScanArea.AngleResolutionV.ToAngle(this.AngularUnit);
#endif

                var hexagonScanDefinitionPoints = hexagonScanArea.ScanDefPoints as Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanAreaScanDefPoints[];
                if (hexagonScanDefinitionPoints != null)
                {
                    // The list is created only when absent, so points already present are kept and
                    // new ones are appended in file order.
                    if (parameters.ScanDefinitionPoints == null)
                        parameters.ScanDefinitionPoints = new List<IScanDefinitionPoint>();

                    for (var index = 0; index < hexagonScanDefinitionPoints.Length; index++)
                    {
                        var scanDefinitionPoint = this.ToScanDefinitionPoint(hexagonScanDefinitionPoints[index]);
                        parameters.ScanDefinitionPoints.Add(scanDefinitionPoint);
                    }
                }
            }

            return parameters;
        }

        private IScanDefinitionPoint ToScanDefinitionPoint(Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanAreaScanDefPoints hexagonScanDefinitionPoint)
        {
            var scanDefinitionPoint = new ScanDefinitionPoint();

            // Zero or negative distances are not applied, leaving the point's distance at its
            // default.
            if (hexagonScanDefinitionPoint.horizDistanceSpecified && hexagonScanDefinitionPoint.horizDistance > 0.0)
                scanDefinitionPoint.Distance = hexagonScanDefinitionPoint.horizDistance.ToDistance(this.LinearUnit);

            // NaN marks an absent angle in the source, so such angles are left unset rather than
            // converted.
            if (!double.IsNaN(hexagonScanDefinitionPoint.horizAngle))
                scanDefinitionPoint.HorizontalAngle = hexagonScanDefinitionPoint.horizAngle.ToAngle(this.AngularUnit);

            if (!double.IsNaN(hexagonScanDefinitionPoint.zenithAngle))
                scanDefinitionPoint.VerticalAngle = hexagonScanDefinitionPoint.zenithAngle.ToAngle(this.AngularUnit);

            return scanDefinitionPoint;
        }

        private IStakeoutResult CreatePointStakeoutResult(ApplicationType applicationType)
        {
            var hexagonApplicationStakeout = applicationType as HexagonLandXMLApplicationResultsApplicationStakeout;
            // Returns null for any other application type, and also when the staked point cannot
            // be found.
            if (hexagonApplicationStakeout == null)
                return null;

            var technicalPoint = this.GetTechnicalPoint(hexagonApplicationStakeout.StakedPointName);
            if (technicalPoint == null)
                return null;

            // The Staked flag is set on the shared technical point itself, even if the design
            // point later fails to resolve.
            technicalPoint.PointFlags = technicalPoint.PointFlags | TechnicalPointFlags.Staked;
            var stakedTechnicalPoint = technicalPoint;

            // The design point may be technical or virtual; when neither is found the raw design
            // name from the file is used.
            var designTechnicalPoint = this.GetTechnicalOrVirtualTechnicalPoint(hexagonApplicationStakeout.DesignPointName);
            var stakeoutResult = new PointStakeoutResult
            {
                TechnicalPoint = stakedTechnicalPoint,
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.Name, PointStakeoutResult.StakedPointName
                StakedPointName = designTechnicalPoint?.Name ?? hexagonApplicationStakeout.DesignPointName
#endif
            };

            if (hexagonApplicationStakeout.StakedPointAzimuthSpecified)
                stakeoutResult.Azimuth = hexagonApplicationStakeout.StakedPointAzimuth.ToAngle(this.AngularUnit);

            stakeoutResult.HeightOffset = hexagonApplicationStakeout.DesignPointHeightOffset.ToDistance(this.HeightUnit);
            // A positive height offset means cut; zero or negative means fill.
            stakeoutResult.CutFill = stakeoutResult.HeightOffset > 0.0 ? CutFillKind.Cut : CutFillKind.Fill;

            if (hexagonApplicationStakeout.StakeoutDTMHeightSpecified)
                stakeoutResult.UseDTMHeight = hexagonApplicationStakeout.StakeoutDTMHeight;

            return stakeoutResult;
        }

        private IStakeoutResult CreateReferenceLineStakeoutResult(ApplicationType applicationType)
        {
            var hexagonApplicationStakeout = applicationType as HexagonLandXMLApplicationResultsApplicationRefLineStakeout;
            if (hexagonApplicationStakeout == null)
                return null;

            // The reference line name is used to find the staked technical point; no point means
            // no result.
            var stakedTechnicalPoint = this.GetTechnicalPoint(hexagonApplicationStakeout.RefLineName);
            if (stakedTechnicalPoint == null)
                return null;

            stakedTechnicalPoint.PointFlags = stakedTechnicalPoint.PointFlags | TechnicalPointFlags.Staked;
            var result = new ReferenceLineStakeoutResult
            {
                TechnicalPoint = stakedTechnicalPoint,
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.StakedPointName
                StakedPointName = hexagonApplicationStakeout.RefLineName,
#endif
                DesignPointVerticalType = hexagonApplicationStakeout.RefLineDesignVertType
            };

#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.DesignPointDistance
            if (hexagonApplicationStakeout.RefLineDesignDistSpecified)
                result.DesignPointDistance = hexagonApplicationStakeout.RefLineDesignDist.ToDistance(this.LinearUnit);
#endif

            result.UseDTMHeight = hexagonApplicationStakeout.RefLineDTM;

            // The coordinate reference system is chosen from the line's coordinate kind together
            // with design grid and geodetic values, then the position is built from the same
            // values.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationRefLineStakeout.GetDesignEasting, HexagonLandXMLApplicationResultsApplicationRefLineStakeout.GetDesignNorth
            result.DesignPosition = this.CreatePosition(
                this.CreateCoordinateReferenceSystem(
                    hexagonApplicationStakeout.RefLineCoordSysKind,
                    hexagonApplicationStakeout.GetDesignEasting(),
                    hexagonApplicationStakeout.GetDesignNorthing(),
                    hexagonApplicationStakeout.DesignLatitude,
                    hexagonApplicationStakeout.DesignLongitude,
                    hexagonApplicationStakeout.RefLineCoordSysKindSpecified
                ),
                hexagonApplicationStakeout.DesignEasting,
                true,
                hexagonApplicationStakeout.DesignNorthing,
                true,
                hexagonApplicationStakeout.DesignLatitude,
                hexagonApplicationStakeout.DesignLongitude,
                hexagonApplicationStakeout.DesignHeight,
                hexagonApplicationStakeout.DesignPointEllHeightSpecified);
#endif

            // Optional offsets and station are converted only when flagged as specified; otherwise
            // they keep their defaults.
            if (hexagonApplicationStakeout.RefLineDesignHtOffsetSpecified)
                result.Offset = hexagonApplicationStakeout.RefLineDesignHtOffset.ToDistance(this.HeightUnit);

#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.BeginStation
            if (hexagonApplicationStakeout.RefLineDistStartSpecified)
                result.BeginStation = hexagonApplicationStakeout.RefLineDistStart.ToDistance(this.LinearUnit);
#endif

            return result;
        }
        #endregion
    }
}
