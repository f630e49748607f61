/*
 * Converts parsed LandXML survey entries into Sprout Dom objects. GPS entries become GNSS
 * baselines, and TPS calibration becomes a camera calibration. A scan gets scan parameters and a
 * panorama, which ProcessPanoramaImage builds from TPS images that ProcessTPSImage finds in the
 * images collection or in LandXMLSessionTable, and which may then be stitched. The first alignment
 * becomes a road alignment with cross section components and stationing, which are recorded in
 * crossAlignments, crossStationing and stationings. The methods share instance state such as
 * images, destPath, sourceFolderPath, azimuthsQuality, CRS and suppressSurfaceSelection.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Dom = Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Converts the GNSS baseline data in the dataset to Sprout.Dom data structures.
        /// </summary>
        /// <param name="gpsEntities">GPS entities from the dataset.</param>
        /// <returns>GNSSBaseline entries from the dataset.</returns>
        private ICollection<Dom.Gnss.IGNSSBaseline> ProcessGnssBaselines(LandXMLSurveyGPS[] gpsEntities)
        {
            // One baseline is produced for every GPS entity, even one with no observations or
            // setups, so the result count equals the input length.
            var baselines = new List<Dom.Gnss.IGNSSBaseline>();

            // gpsEntities must be non-null, because foreach over a null array throws
            // NullReferenceException.
            foreach (LandXMLSurveyGPS gps in gpsEntities)
            {
                var baseline = new Dom.Gnss.GNSSBaseline();

                if (gps.GPSObservation != null)
                {
                    foreach (LandXMLSurveyGPSObservation observation in gps.GPSObservation)
                    {
                        // Only the first GNSS setup of each observation is read. The
                        // null-conditional gives null when GNSSSetUp is null, but a non-null empty
                        // array would throw IndexOutOfRangeException.
                        LandXMLSurveyGPSObservationGPSSetup firstSetup = observation.GNSSSetUp?[0];

                        // Process vector(s)
                        if (firstSetup != null)
                        {
                            // GPSVector is iterated without a null check, so a setup must carry a
                            // vector array.
                            foreach (LandXMLSurveyGPSObservationGPSSetupGPSVector vector in firstSetup.GPSVector)
                            {
                                // The baseline's ReferenceDateTime is passed as it stands after
                                // construction, because nothing in this method assigns it before
                                // the vectors are processed.
                                GNSSBaselineComparison comparison = ProcessGNSSVector(vector, baseline.ReferenceDateTime);

                                baseline.Comparisons.Add(comparison);
                            }
                        }
                    }
                }

                // Receivers are added after all comparisons, so the Determine calls below see both
                // collections complete.
                if (gps.GPSSetup != null)
                {
                    foreach (LandXMLSurveyGPSSetup gpsSetup in gps.GPSSetup)
                    {
                        baseline.Receivers.Add(ProcessGNSSReceiver(gpsSetup));
                    }
                }

                // Both Determine calls run only after all comparisons and receivers are in place.
                baseline.DetermineSystemUsed();
                baseline.DetermineSystemUsedToFix();

                baselines.Add(baseline);
            }

            return baselines;
        }

        private void GetMatrixData(HexagonLandXMLSurveyGPSSetupGPSPosition position)
        {
            // Prefers the single satellite info entry typed "Tracking" and otherwise falls back to
            // the first entry. SingleOrDefault throws InvalidOperationException if two entries are
            // typed "Tracking". The result is null when SatelliteInfo is null or empty.
            var SatelliteInformation =
                position.SatelliteInfo?.SingleOrDefault(s => s.satelliteInfoType == "Tracking") ??
                position.SatelliteInfo?.FirstOrDefault();
            if (SatelliteInformation?.GNSSSatelliteInfo != null)
            {
                // Each satellite info item is handed to ProcessGNSSSatelliteInfo together with the
                // position; this method returns nothing itself.
                foreach (var item in SatelliteInformation.GNSSSatelliteInfo)
                {
                    ProcessGNSSSatelliteInfo(position, item);
                }
            }
        }

        /// <summary>
        /// Processes the TPS calibration data in the dataset.
        /// </summary>
        /// <param name="tpsCalibration"></param>
        /// <returns>Calibration object that describes the TPS calibration information in LandXML.</returns>
        private Dom.Imaging.ICameraCalibration ProcessTPSCalibration(HexagonLandXMLSurveyTPSCalibration tpsCalibration)
        {
            // CameraInfo and ChipWindow are dereferenced below without null checks, so the
            // calibration entry must contain both.
            HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraInfo = tpsCalibration.CameraInfo;
            HexagonLandXMLSurveyTPSCalibrationInteriorOrientation intOrient = tpsCalibration.InteriorOrientation;
            HexagonLandXMLSurveyTPSCalibrationChipWindow chipWindow = tpsCalibration.ChipWindow;

            // The chip window position is built from X and Y, and its height and width are copied
            // as they are.
            Dom.Imaging.ChipWindow sproutChipWindow = new Dom.Imaging.ChipWindow
            {
                Position = new Alrinor.Sprout.Math.Vector2D(
                    chipWindow.Xposition,
                    chipWindow.Yposition),
                Height = chipWindow.ChipWindowHeight,
                Width = chipWindow.ChipWindowWidth
            };

            // A NaN pixel size or pixel scale in the file is replaced by the matching value from
            // azimuthsQuality; for example, a NaN PixelSize takes azimuthsQuality.PixelSize. The
            // projection centre fills the exterior orientation's PrincipalPoint.
            Dom.Imaging.CameraCalibration sproutCamCalibrationData = new Dom.Imaging.CameraCalibration
            {
                XPixelSize = double.IsNaN(cameraInfo.PixelSize) ?
                     this.azimuthsQuality.PixelSize :
                     cameraInfo.PixelSize,
                YPixelScale = double.IsNaN(cameraInfo.PixelScale) ?
                    this.azimuthsQuality.PixelScale :
                    cameraInfo.PixelScale,
                Height = cameraInfo.ChipDimensionHeight,
                Width = cameraInfo.ChipDimensionWidth,
                K1 = cameraInfo.DistortionK1,
                ChipWindow = sproutChipWindow,
                ExteriorOrientation = new Dom.Imaging.ExteriorOrientation
                {
                    PrincipalPoint = new Alrinor.Sprout.Math.Vector3D(
                        cameraInfo.ProjectionCenterX,
                        cameraInfo.ProjectionCenterY,
                        cameraInfo.ProjectionCenterZ),
                    Phi = cameraInfo.Phi,
                    Theta = cameraInfo.Theta,
                    Kappa = cameraInfo.Kappa
                }
            };

            return sproutCamCalibrationData;
        }

        /// <summary>
        /// Processes the panoramic image data in the dataset.
        /// </summary>
        /// <param name="panImage">Source panorama entry from LandXML.</param>
        /// <param name="baseDirectory">The base directory that the camera image will have been copied to.</param>
        /// <param name="imprt">An Import object containing details of the import, including the source filename.</param>
        /// <returns>Panorama object that gives the panorama image info from LandXML.</returns>
        private Dom.Imaging.IPanorama ProcessPanoramaImage(
            HexagonLandXMLSurveyInstrumentSetupPanoramaImage panImage,
            string baseDirectory,
            Import imprt)
        {
            // The horizontal overlap is rounded up to an integer, so an overlapHz of 12.2 becomes
            // 13. An unspecified overlap becomes 0 in either direction.
            var sproutPagoramaImageData = new Dom.Imaging.Panorama
            {
                Name = panImage.DocFileRef,
                HorizontalOverlap = panImage.overlapHzSpecified ? (int)System.Math.Ceiling(panImage.overlapHz) : 0,
                VerticalOverlap = panImage.overlapVSpecified ? panImage.overlapV : 0,
            };

            // Each sequence is resolved through ProcessTPSImage, and sequences with no image data
            // are skipped rather than failing the panorama.
            foreach (HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences sequence in panImage.PanoramaSequences)
            {
                var image = ProcessTPSImage(sequence.ImageRef, panImage);
                if (image == null)
                    continue;
                // When the image came from the shared images collection, this and the flag
                // assignment below change that shared instance.
                image.Name = sequence.ImageRef.DocFileRef;
                // Both flags start set. The vertical one is dropped only when the zenith angle is
                // exactly 0.0 and was not specified, so a specified 0.0 keeps it.
                var imageFlags = Dom.Imaging.ImageFlags.HorizontalSpecified | Dom.Imaging.ImageFlags.VerticalSpecified;
                // remove the vertical specified flag if it is not specified.
                if (sequence.ImageRef.zenithAngle is 0.0 && !sequence.ImageRef.zenithAngleSpecified)
                    imageFlags &= ~Dom.Imaging.ImageFlags.VerticalSpecified;
                image.ImageFlags = imageFlags;
                sproutPagoramaImageData.Image.Add(image);
            }

            var stitcher = Stitcher.Instance;
            // Stitching happens only when every sequence yielded an image. For example, 8
            // sequences with one skipped leave Count at 7, and no stitch is done.
            if (sproutPagoramaImageData.Image.Count == panImage.PanoramaSequences.Length)
            {
                //Check if image has already been stitched
                string panName = Path.Combine(baseDirectory, panImage.DocFileRef + ".jpg");
                if (File.Exists(panName) == false)
                    stitcher.Stitch(sproutPagoramaImageData);
            }

            return sproutPagoramaImageData;
        }

        /// <summary>
        /// Converts the scan data in the dataset to Sprout.Dom data structures.
        /// </summary>
        /// <param name="scan">A scan entry from LandXml.</param>
        /// <param name="imprt">An Import object containing details of the import, including the source filename.</param>
        /// <returns>Scan entry from the dataset.</returns>
        private Dom.Features.Scan ProcessGpsScan(HexagonLandXMLSurveyInstrumentSetupScan scan, Import imprt)
        {
            // Missing start and end times become DateTime.MinValue. The start time has its Kind
            // reset to Unspecified, while the end time keeps its parsed Kind. The panorama is
            // built with destPath as its base directory.
            var sproutScan = new Scan()
            {
                AlgorithmicReference = scan.name,
                Description = scan.description,
                Init = new DateTimeStamp(scan.TimeCreated, DateTimeStampKind.Initialisation),
                StartDateTime = scan.TimeStartedSpecified ? DateTime.SpecifyKind(scan.TimeStarted, DateTimeKind.Unspecified) : DateTime.MinValue,
                EndDateTime = scan.TimeEndedSpecified ? scan.TimeEnded : DateTime.MinValue,

                //Get the pano image
                Panorama = ProcessPanoramaImage(scan.PanoramaImage, this.destPath, imprt)
            };
            // ProcessPanoramaImage always returns a new Panorama object, so the back reference to
            // the scan can be set without a null check.
            sproutScan.Panorama.Owner = sproutScan;

            // Dispatches on the runtime type name of the definition item. ScanArea and ScanCorners
            // map field for field the same way, and any other item type leaves Parameters unset.
            // ScanKind comes from ItemElementName, not from the type.
            switch (scan.ScanDefinition.Item.GetType().Name)
            {
                case nameof(ScanArea):
                    var scanArea = (ScanArea)scan.ScanDefinition.Item;
                    sproutScan.Parameters = new Dom.Scanning.ScanParameters()
                    {
                        AngleResolutionHz = scanArea.AngleResolutionHz,
                        AngleResolutionV = scanArea.AngleResolutionV,
                        ScanDirection = ToScanDirection(scanArea.ScanDirection),
                        ScanMode = ToScanMode(scanArea.ScanMode),
                        ScanRate = ToScanRate(scanArea.ScanRate),
                        ScanKind = ToScanKind(scan.ScanDefinition.ItemElementName),
                        ScanVelocity = scanArea.ScanVelocity,
                        MaxDistance = scanArea.MaxDistanceSpecified ? scanArea.MaxDistance : 0.0
                    };
                    break;
                case nameof(ScanCorners):
                    var scanCorners = (ScanCorners)scan.ScanDefinition.Item;
                    sproutScan.Parameters = new Dom.Scanning.ScanParameters()
                    {
                        AngleResolutionHz = scanCorners.AngleResolutionHz,
                        AngleResolutionV = scanCorners.AngleResolutionV,
                        ScanDirection = ToScanDirection(scanCorners.ScanDirection),
                        ScanMode = ToScanMode(scanCorners.ScanMode),
                        ScanRate = ToScanRate(scanCorners.ScanRate),
                        ScanKind = ToScanKind(scan.ScanDefinition.ItemElementName),
                        ScanVelocity = scanCorners.ScanVelocity,
                        MaxDistance = scanCorners.MaxDistanceSpecified ? scanCorners.MaxDistance : 0.0
                    };
                    break;
            }

            return sproutScan;
        }

        /// <summary>
        /// Converts the first alignment of the dataset, with its cross sections and stationing, to Sprout.Dom data structures.
        /// </summary>
        /// <param name="alignments">The alignments entry from LandXML.</param>
        /// <param name="designTemplates">The design templates from LandXML.</param>
        /// <param name="dpmMainOutput">The DPM main output entries from LandXML.</param>
        /// <param name="dpmSettings">The DPM settings entries from LandXML.</param>
        /// <param name="features">The feature entries from LandXML.</param>
        /// <returns>The alignment created from the first alignment entry, or null when there is none.</returns>
        private Alignment ProcessLandXMLAlignment(
            HexagonLandXMLAlignments alignments,
            HexagonLandXMLDesignTemplate[] designTemplates,
            HexagonLandXMLSurveyDpmMainOutput[] dpmMainOutput,
            HexagonLandXMLSurveyDpmSettings[] dpmSettings,
            HexagonLandXMLFeatures[] features)
        {
            // Keeps only layers that match Guid.Empty's text as centreLine, are not excluded, and
            // have a name equal to "Import" after trimming. Each kept layer becomes one cross
            // section component below.
            var layers = alignments.RRStringLineLayers
                .Where(l =>
                    l.centreLine == Guid.Empty.ToString()
                    && l.excluded == HexagonLandXMLAlignmentsRRStringLineLayerExcluded.False
                    && l.name.Trim() == "Import"
                    && l.inclStringlines.Split(' ').Length > 0)
                .ToList();

            // Null is returned when the file has no alignment entries.
            Alignment retAlignment = null;
            if (alignments.Alignment == null ||
                alignments.Alignment.Length == 0)
                return retAlignment;

            // Only the first alignment is converted; any others are ignored.
            var importLandXMlAlignment = alignments.Alignment.FirstOrDefault(); // Only support 1 alignment for a import file.
            if (importLandXMlAlignment != null)
            {
                var airAlignment = new Dom.Infrastructure.Road.Alignment();
                if (airAlignment != null)
                {
                    airAlignment.DescriptiveName = importLandXMlAlignment.name;
                    airAlignment.CRS = CRS;

                    var siCrossSections = importLandXMlAlignment.CrossSect;
                    // Without cross sections, no components are added here, but design templates
                    // and stationing are still processed.
                    if (siCrossSections != null && siCrossSections.Length > 0)
                    {
                        foreach (var neededLayer in layers)
                        {
                            // The component keeps the layer's untrimmed name, which may carry
                            // spaces around "Import".
                            var crossSectionComponent = new Dom.Infrastructure.Road.CrossSectionComponent { DescriptiveName = neededLayer.name, };
                            // Splitting on single spaces keeps empty strings. For example, "A  B"
                            // gives ["A","","B"], so litCount becomes 3, and "" counts as found
                            // only if a surface has an empty RRVertexName.
                            var layerNames = neededLayer.inclStringlines.Split(' ').Select(n => n.Trim()).ToList();

                            // Falls back to the first section when no section qualifies.
                            var bestNamedCrossSectionSurface = siCrossSections[0];
                            var cnt = 0;
                            // The large starting value lets the first fully matching section win.
                            // After that, only a section with strictly fewer surfaces replaces it,
                            // so on a tie the earlier section is kept.
                            int allLayerCount = 1000000;
                            int neededSurfCount = 0;
                            foreach (var siCrossSect in siCrossSections)
                            {
                                // Sections without surfaces are skipped before cnt is incremented,
                                // so cnt counts only sections that have surfaces.
                                if (siCrossSect.CrossSectSurf == null)
                                    continue;

                                int litCount = 0;
                                int litFound = 0;

                                // A section fully matches when every listed name appears as an
                                // RRVertexName among its surfaces.
                                foreach (var layerName in layerNames)
                                {
                                    if (layerName != null)
                                    {
                                        ++litCount;
                                        if (siCrossSect.CrossSectSurf.Any(s => s.RRVertexName == layerName))
                                            ++litFound;
                                    }
                                }

                                // With selection enabled, the smallest fully matching section is
                                // preferred. For example, if sections with 12 and 7 surfaces both
                                // contain all names, the 7-surface one is chosen.
                                if (suppressSurfaceSelection == false)
                                {
                                    if (allLayerCount > siCrossSect.CrossSectSurf.Length && litCount == litFound)
                                    {
                                        allLayerCount = siCrossSect.CrossSectSurf.Length;
                                        bestNamedCrossSectionSurface = siCrossSect;
                                    }
                                }

                                // A name match overrides the count choice whether or not selection
                                // is suppressed. Because the count check runs first on each pass,
                                // a later, smaller fully matching section can still displace an
                                // earlier name match.
                                if (siCrossSect.name == neededLayer.name)
                                {
                                    bestNamedCrossSectionSurface = siCrossSect;
                                    neededSurfCount = cnt;
                                }

                                ++cnt;
                            }

                            // The trace is written only when there are several sections and the
                            // chosen one does not carry the layer's name; a single section never
                            // triggers it.
                            if (siCrossSections.Length > 1)
                            {
                                if (bestNamedCrossSectionSurface.name != neededLayer.name)
                                    Trace.WriteLine("***> Wrong cross section layer retrieved from the list<***");
                            }

                            // The fallback first section may have no surfaces, because the skip
                            // above does not change the fallback, so this null check guards the
                            // loop.
                            if (bestNamedCrossSectionSurface.CrossSectSurf != null)
                            {
                                foreach (var siCrossSurface in bestNamedCrossSectionSurface.CrossSectSurf)
                                {
                                    // With selection enabled, only surfaces named like the layer
                                    // are used.
                                    if (suppressSurfaceSelection == false && neededLayer != null && neededLayer.name != siCrossSurface.name)
                                        continue;
                                    // TryRenameCrossSectionPoints runs only for vertex names
                                    // listed in the layer, because && short-circuits. A successful
                                    // call resets the component's UniqueID to Guid.Empty.
                                    if (layerNames.Contains(siCrossSurface.RRVertexName) && TryRenameCrossSectionPoints(crossSectionComponent, siCrossSurface.RRVertexName))
                                        crossSectionComponent.UniqueID = Guid.Empty;
                                }
                            }

                            // The component is added even when no surface matched.
                            airAlignment.CrossSectionComponents.Add(crossSectionComponent);
                        }
                        // Once every component is built, each nested parameter's Name is replaced
                        // by its TranslatedLabel.
                        foreach (var airCSect in airAlignment.CrossSectionComponents)
                        {
                            foreach (var crossSurface in airCSect.Parameters.SelectMany(p => p.Parameters))
                            {
                                crossSurface.Name = crossSurface.TranslatedLabel;
                            }
                        }
                    }

                    // Design templates are applied whether or not cross sections were present.
                    incorporateDesignTemplate(designTemplates, importLandXMlAlignment.DisplayAttributes, airAlignment);

                    var airStationing = new Dom.Infrastructure.Road.StationingComponent();

                    airStationing.DescriptiveName = importLandXMlAlignment.name;
                    airStationing.DoExtend = false;

                    // Tag is iterated without a null check. UniqueID is reset to Guid.Empty only
                    // when at least one tag exists; otherwise it keeps its constructor value.
                    foreach (var item in importLandXMlAlignment.Tag)
                    {
                        airStationing.UniqueID = Guid.Empty;

                        // Tags are told apart by the runtime type name, and the plain tag branch
                        // ends with continue, so it never reaches the radius point check.
                        if (item.GetType().Name == "HexagonLandXMLAlignmentTag")
                        {
                            var siTag = (HexagonLandXMLAlignmentTag)item;
                            if (siTag != null)
                            {
                                // An end point is added unless both origin and sta are specified;
                                // a tag with both specified adds nothing. Northing is stored as
                                // the vector's first component, and station and offset are fixed
                                // at 0.
                                if (!(siTag.originSpecified && siTag.staSpecified))
                                {
                                    var endPointItem = new EndPoint
                                    {
                                        DescriptiveName = siTag.InfrastructureName,
                                        Position = new Vector2D(stringToDouble(siTag.pntN), stringToDouble(siTag.pntE)),
                                        StationValue = 0.0,
                                        OffsetValue = 0.0,
                                    };
                                    airStationing.StationingData.Add(endPointItem);
                                }

                                continue;
                            }
                        }

                        // Every radius point is added with its own station value, no descriptive
                        // name and an offset of 0.
                        if (item.GetType().Name == "HexagonLandXMLAlignmentTagRadiusPoint")
                        {
                            var siTag = (HexagonLandXMLAlignmentTagRadiusPoint)item;
                            if (siTag != null)
                            {
                                var endPointItem = new EndPoint
                                {
                                    Position = new Vector2D(stringToDouble(siTag.pntN), stringToDouble(siTag.pntE)),
                                    StationValue = siTag.sta,
                                    OffsetValue = 0.0,
                                };
                                airStationing.StationingData.Add(endPointItem);
                            }
                        }
                    }

                    // The alignment and the stationing are both recorded against the source
                    // LandXML alignment, and the stationing is also appended to stationings.
                    crossAlignments.Add(airAlignment, importLandXMlAlignment);
                    crossStationing.Add(airStationing, importLandXMlAlignment);
                    this.stationings.Add(airStationing);
                    retAlignment = airAlignment;
                }
            }

            return retAlignment;
        }

        /// <summary>
        /// Converts the TPS image data in the dataset to Sprout.Dom data structures.
        /// </summary>
        /// <param name="imageRef">The image reference of a panorama sequence.</param>
        /// <param name="panoramaImage">The panorama the image belongs to.</param>
        /// <returns>The image, or null when no image data was found.</returns>
        private Dom.Imaging.Image ProcessTPSImage(HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequencesImageRef imageRef, HexagonLandXMLSurveyInstrumentSetupPanoramaImage panoramaImage)
        {
            // An image already in the images collection under the same name is returned unchanged,
            // and its orientation data is not rebuilt.
            var retImage = this.images.Where(i => i.Name == imageRef.DocFileRef).FirstOrDefault();
            if (retImage == null)
            {
                // Lookup order: first the unique ID, then the path under sourceFolderPath combined
                // with DocFileRef.
                var tpsImage = LandXMLSessionTable.Lookup(imageRef.uniqueID) ?? (imageRef.DocFileRef != null ? LandXMLSessionTable.Lookup(Path.Combine(this.sourceFolderPath, imageRef.DocFileRef)) : null);
                if (tpsImage == null)
                {
                    // Next comes a value lookup by TPSImage type and the file name without its
                    // extension, so "img/pano_01.jpg" is looked up as "pano_01". The unique ID
                    // path under sourceFolderPath is tried only when DocFileRef is null.
                    if (imageRef.DocFileRef != null)
                    {
                        var documentFileName = Path.GetFileNameWithoutExtension(imageRef.DocFileRef);
                        tpsImage = LandXMLSessionTable.LookupValues(new List<object> { typeof(TPSImage), documentFileName });
                    }
                    else if (imageRef.uniqueID != Guid.Empty)
                    {
                        var documentFileName = Path.Combine(this.sourceFolderPath, imageRef.uniqueID.ToString());
                        tpsImage = LandXMLSessionTable.Lookup(documentFileName);
                    }
                }

                // When every lookup fails, null is returned and ProcessPanoramaImage skips that
                // sequence.
                if (tpsImage != null)
                {
                    // The image is created with empty orientation, chip window and inclination
                    // objects, so the copies below have targets. Calibration height and width come
                    // from the panorama's source size.
                    retImage = new Dom.Imaging.Image()
                    {
                        Name = imageRef.DocFileRef,
                        InteriorOrientation = new Dom.Imaging.InteriorOrientation
                        {
                            CameraCalibration = new Dom.Imaging.CameraCalibration()
                            {
                                Height = panoramaImage.SourceHeight,
                                Width = panoramaImage.SourceWidth,
                                ExteriorOrientation = new Dom.Imaging.ExteriorOrientation(),
                            },
                        },
                        ChipWindow = new Dom.Imaging.ChipWindow(),
                        Inclination = new Dom.Inclination(),
                    };

                    // If the session entry is not a TPSImage, all three values are null and the
                    // defaults stay in place.
                    var interiorOrientation = (tpsImage as TPSImage)?.InteriorOrient;
                    var exteriorOrientation = (tpsImage as TPSImage)?.ExteriorOrientation;
                    var chipWindow = (tpsImage as TPSImage)?.ChipWindow;

                    var cameraCalibration = retImage.InteriorOrientation.CameraCalibration;

                    if (exteriorOrientation != null)
                    {
                        cameraCalibration.ExteriorOrientation.PrincipalPoint = new Vector3D(exteriorOrientation.ProjectionCenterX, exteriorOrientation.ProjectionCenterY, exteriorOrientation.ProjectionCenterZ);
                        cameraCalibration.ExteriorOrientation.Phi = exteriorOrientation.Phi;
                        cameraCalibration.ExteriorOrientation.Theta = exteriorOrientation.Theta;
                        cameraCalibration.ExteriorOrientation.Kappa = exteriorOrientation.Kappa;
                    }

                    var chipWin = retImage.ChipWindow;

                    if (chipWindow != null)
                    {
                        chipWin.Position = new Vector2D(chipWindow.Xposition, chipWindow.Yposition);
                        chipWin.Height = chipWindow.Height;
                        chipWin.Width = chipWindow.Width;
                    }

                    retImage.ChipWindow = chipWin;

                    var inclination = retImage.Inclination;

                    if (tpsImage is TPSImage image)
                    {
                        inclination.Cross = image.InclinationCross;
                        inclination.Length = image.InclinationLength;
                        retImage.Height = image.Height;
                        retImage.Width = image.Width;
                        // default to 0. if we can't find the value...
                        double verticalAngle = image.zenithAngleSpecified ?
                            image.zenithAngle :
                            image.horizAngleSpecified ? image.horizAngle : 0.0;

                        retImage.VerticalAngle = verticalAngle;
                    }

                    retImage.InteriorOrientation.CameraCalibration = cameraCalibration;
                }
            }

            return retImage;
        }
    }
}
