/*
 * Turns a TPS instrument's calibration, scans, traverse result and panoramas into HexagonLandXML
 * setup elements. ExportInteriorOrientations first builds lookup tables for cameras, interior
 * orientations and chip windows, so that the image record can refer to them by their generated
 * ids. ExportPanoramaImages walks down to the first scan location and hands off to
 * ExportPanoramicImages. That method either fills a fixed two-tile layout for the Sync method or
 * reads the first panorama in the export result. ExportScans, ExportSummary and
 * ExportPanoramaImages each assign their own member of the same instrument setup and replace
 * whatever value it held.
 */
namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using AutoMapper;

    using Alrinor.Sprout.Data.LandXml.HeXml.V18;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using NLog;

    /// <summary>
    /// This class provides methods for exporting HexagonLandXML files.
    /// </summary>
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        #region Private Methods

        /// <summary>
        /// Fills the three lookup arrays on the calibration element and at most one TPSImage, and
        /// leaves the target untouched when the calibration is null. Each pass keeps a dictionary
        /// from the domain object to the element built for it, because the image record later needs
        /// the ids of the objects it references.
        /// </summary>
        private static void ExportInteriorOrientations(
            ITPSCalibration tpsCalibration, HexagonLandXMLSurveyTPSCalibration hexagonLandXmlTPSCalibration)
        {
            if (tpsCalibration == null)
            {
                return;
            }

            // Each category gets its own generator instance, so camera, interior orientation and
            // chip window ids are drawn independently of one another.
            var cameraIdGenerator = new TruncatedIdGenerator(100);
            var cameraCalibrationToHexagonLandXmlCameraCalibration =
                new Dictionary<ICameraCalibration, HexagonLandXMLSurveyTPSCalibrationCameraInfo>();
            foreach (var cameraCalibration in tpsCalibration.CameraCalibrations)
            {
                var hexagonLandXmlCameraCalibration = new HexagonLandXMLSurveyTPSCalibrationCameraInfo
                                                          {
                                                              id = cameraIdGenerator.GetNextId(),
                                                              Manufacturer = cameraCalibration.Manufacturer,
                                                              ModelName = cameraCalibration.ModelName,
                                                              SerialNumber = cameraCalibration.SerialNumber
                                                          };
                // The indexer is used instead of Add, so a repeated key replaces the earlier entry
                // instead of throwing; the array then holds one element for that key, although an
                // id was already drawn for the replaced element.
                cameraCalibrationToHexagonLandXmlCameraCalibration[cameraCalibration] =
                    hexagonLandXmlCameraCalibration;
            }

            hexagonLandXmlTPSCalibration.CameraInfo =
                cameraCalibrationToHexagonLandXmlCameraCalibration.Values.ToArray();

            var interiorOrientationIdGenerator = new TruncatedIdGenerator(100);
            var interiorOrientationToHexagonLandXmlInteriorOrientation =
                new Dictionary<IInteriorOrientation, HexagonLandXMLSurveyTPSCalibrationInteriorOrientation>();
            foreach (var interiorOrientation in tpsCalibration.InteriorOrientations)
            {
                // FocalLength is written as the camera constant, and the cross hair and principal
                // point are each split into X and Y.
                var hexagonLandXmlInteriorOrientation = new HexagonLandXMLSurveyTPSCalibrationInteriorOrientation
                                                            {
                                                                CameraConstant = interiorOrientation.FocalLength,
                                                                CrossHairPosX = interiorOrientation.CrossHair.X,
                                                                CrossHairPosY = interiorOrientation.CrossHair.Y,
                                                                id = interiorOrientationIdGenerator.GetNextId(),
                                                                PrincipalPntX = interiorOrientation.PrincipalPoint.X,
                                                                PrincipalPntY = interiorOrientation.PrincipalPoint.Y
                                                            };
                interiorOrientationToHexagonLandXmlInteriorOrientation[interiorOrientation] =
                    hexagonLandXmlInteriorOrientation;
            }

            // The interior orientation array takes the dictionary's values in enumeration order.
            hexagonLandXmlTPSCalibration.InteriorOrientation =
                interiorOrientationToHexagonLandXmlInteriorOrientation.Values.ToArray();

            var chipWindowIdGenerator = new TruncatedIdGenerator(100);
            var chipWindowToHexagonLandXmlChipWindow =
                new Dictionary<IChipWindow, HexagonLandXMLSurveyTPSCalibrationChipWindow>();
            foreach (var chipWindow in tpsCalibration.ChipWindows)
            {
                var hexagonLandXmlChipWindow = new HexagonLandXMLSurveyTPSCalibrationChipWindow
                                                   {
                                                       id = chipWindowIdGenerator.GetNextId(),
                                                       NumberPixels = chipWindow.PixelCount,
                                                       PixelsInX = chipWindow.PixelSizes.X,
                                                       PixelsInY = chipWindow.PixelSizes.Y,
                                                       RotationZ = chipWindow.Rotation
                                                   };
                chipWindowToHexagonLandXmlChipWindow[chipWindow] = hexagonLandXmlChipWindow;
            }

            hexagonLandXmlTPSCalibration.ChipWindow =
                chipWindowToHexagonLandXmlChipWindow.Values.ToArray();

            // Only the first image that carries a calibration is exported, because the break at
            // the end of the body stops the loop; TPSImage holds a single record.
            foreach (var image in tpsCalibration.Images)
            {
                // Images without a calibration are skipped because both uniqueID and the exterior
                // orientation are read from it.
                if (image.Calibration == null)
                {
                    continue;
                }

                // Precondition: the image's interior orientation, that orientation's camera
                // calibration and the image's chip window must all be keys of the dictionaries
                // built above, or the indexers throw KeyNotFoundException; a null interior
                // orientation fails one line earlier.
                var interiorOrientation = image.InteriorOrientation;
                var cameraCalibration = interiorOrientation.CameraCalibration;
                var chipWindow = image.ChipWindow;
                // Width and Height are written as strings while the angles stay numeric;
                // zenithAngleSpecified makes the serializer emit zenithAngle.
                var imageType = new TPSImage
                                    {
                                        InclinationLength = image.Inclination.Length,
                                        InclinationCross = image.Inclination.Cross,
                                        Height = image.Height.ToString(),
                                        Width = image.Width.ToString(),
                                        horizAngle = image.HorizontalAngle,
                                        zenithAngle = image.VerticalAngle,
                                        zenithAngleSpecified = true,
                                        uniqueID = image.Calibration.Id.ToString(),
                                        CameraCalib = cameraCalibrationToHexagonLandXmlCameraCalibration[cameraCalibration].id,
                                        ChipWindow = chipWindowToHexagonLandXmlChipWindow[chipWindow].id,
                                        InteriorOrient = interiorOrientationToHexagonLandXmlInteriorOrientation[interiorOrientation].id
                                    };
                // The record is attached before its exterior orientation is filled in; this works
                // because imageType is the same object the calibration element now refers to.
                hexagonLandXmlTPSCalibration.TPSImage = imageType;

                // The eye point becomes the projection centre, and the orientation vector's X, Y
                // and Z components are written as Kappa, Azimuth and Phi in that order.
                var exteriorOrientation = new TPSImageExteriorOrientation
                                              {
                                                  ProjectionCenterX = image.Calibration.EyePoint.X,
                                                  ProjectionCenterY = image.Calibration.EyePoint.Y,
                                                  ProjectionCenterZ = image.Calibration.EyePoint.GetZ(),
                                                  Kappa = image.Calibration.Orientation.X,
                                                  Azimuth = image.Calibration.Orientation.Y,
                                                  Phi = image.Calibration.Orientation.Z
                                              };
                imageType.ExteriorOrient = exteriorOrientation;
                break;
            }
        }
        /// <summary>
        /// Exports panoramic images.
        /// </summary>
        /// <param name="appliedMethod">
        /// The applied method.
        /// </param>
        /// <param name="panoramaOutputDir">
        /// The panorama output directory.
        /// </param>
        /// <param name="panoramaId">
        /// The initial panorama identifier.
        /// </param>
        /// <param name="exportedImageId">
        /// The initial exported image identifier.
        /// </param>
        /// <param name="imageIdGenerator">
        /// The image identifier generator.
        /// </param>
        /// <param name="exportResult">
        /// The export result.
        /// </param>
        /// <returns>
        /// The panoramic images.
        /// </returns>
        private static Hexagon3DPanoramaImageExportResult ExportPanoramicImages(
            ExportMethod appliedMethod,
            string panoramaOutputDir,
            int panoramaId,
            int exportedImageId,
            TruncatedIdGenerator imageIdGenerator,
            ExportResult exportResult)
        {
            // Panorama stays null on the early returns below, and the caller reads that as nothing
            // to export.
            var returnValue = new Hexagon3DPanoramaImageExportResult();
            // The Sync method does not read exportResult. It writes a fixed layout of two
            // horizontal tiles by one vertical tile, with an overlap of 0.05 both ways.
            if (appliedMethod == ExportMethod.Sync)
            {
                var panoramaImage = new ExportedPanoramaImage
                                        {
                                            horizImages = 2,
                                            vertImages = 1,
                                            totalPanorImages = 2,
                                            overlapHz = 0.05,
                                            overlapV = 0.05,
                                            uniqueID = "" + panoramaId
                                        };
                returnValue.Panorama = panoramaImage;
                returnValue.Images = new List<Image>();
                // Mapper.Map depends on the static AutoMapper configuration holding a map from
                // ExportedPanoramaImage to Image; without that map the call throws.
                var image =
                    Mapper.Map<ExportedPanoramaImage, Image>(panoramaImage);

                image.Name = "sampleTile1.dds";
                image.Size = 4096;
                image.Kind = DomFileKind.UrlSrf;
                returnValue.Images.Add(image);
                // Both sequence arrays have two entries, matching totalPanorImages, one entry per
                // tile.
                var panoramaSequences = new PanoramaSequences
                                                {
                                                    TSHorizDirections = new[]
                                                                            {
                                                                                "3.68590901064",
                                                                                "5.06629902348"
                                                                            },
                                                    TintAndBrightInfo = new[]
                                                                            {
                                                                                "1500;28",
                                                                                "1500;30"
                                                                            }
                                                };
                returnValue.PanoramaImage = image;
                returnValue.Panorama.PanoramaSequences = panoramaSequences;
            }
            else
            {
                // With no panorama collection the result returns with Panorama still null and the
                // ids not copied.
                if (exportResult.Panoramas == null)
                {
                    return returnValue;
                }

                var panoramas = exportResult.Panoramas;
                // An empty collection counts as completed, and this early return also leaves
                // Panorama null.
                returnValue.Completed = panoramas.Collection.Count <= 0;
                if (returnValue.Completed)
                {
                    return returnValue;
                }

                // Only the first panorama is used, because the break at the end of the body ends
                // the loop after one pass; Images is rebuilt to hold just that image.
                foreach (var panorama in panoramas.Collection)
                {
                    var panoramaImage = new ExportedPanoramaImage();

                    panoramaImage.overlapHz = panorama.HorizontalOverlap;
                    panoramaImage.overlapV = panorama.VerticalOverlap;
                    // uniqueID is the decimal text of panoramaId, so the value 0 passed by
                    // ExportPanoramaImages gives "0".
                    panoramaImage.uniqueID = "" + panoramaId;

                    returnValue.Panorama = panoramaImage;
                    var image =
                        Mapper.Map<ExportedPanoramaImage, Image>(panoramaImage);

                    image.Name = panorama.Image.Name;

                    // A name equal to "unnamed i", ignoring case, is replaced by a generated one;
                    // if the generator yields 7, the image becomes "panorama7.png".
                    if (string.Compare(image.Name, "unnamed i", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        image.Name = "panorama" + imageIdGenerator.GetNextId() + ".png";
                    }

                    // Size and Kind take the same fixed values as in the Sync branch.
                    image.Size = 4096;
                    image.Kind = DomFileKind.UrlSrf;
                    returnValue.Images = new List<Image> { image };
                    returnValue.PanoramaImage = image;
                    var panoramaSequences = new PanoramaSequences();

                    // Both arrays are sized to the panorama's source image count, so each source
                    // image fills exactly one direction and one tint entry at the same index.
                    panoramaSequences.TSHorizDirections = new string[panorama.Images.Count];
                    panoramaSequences.TintAndBrightInfo = new string[panorama.Images.Count];

                    for (var i = 0; i < panorama.Images.Count; i++)
                    {
                        var im = panorama.Images[i];
                        // The direction passes through Toward0_2Pi and is formatted with the
                        // invariant culture, so the decimal separator is a period whatever the
                        // thread culture is.
                        panoramaSequences.TSHorizDirections[i] =
                            im.Orientation.Angles.Direction.Toward0_2Pi().Value.ToString(CultureInfo.InvariantCulture);
                        // Each entry is the intensity and the white balance joined by a semicolon;
                        // intensity 1200 with white balance 35 gives "1200;35".
                        panoramaSequences.TintAndBrightInfo[i] = string.Concat(im.Parameters.Intensity.Value, ";", im.Parameters.WhiteBalance.Value);
                    }

                    returnValue.Panorama.PanoramaSequences = panoramaSequences;
                    break;
                }
            }

            // Both identifiers are handed back as received, since nothing in this method advances
            // them.
            returnValue.ExportedImageId = exportedImageId;
            returnValue.PanoramaId = panoramaId;
            return returnValue;
        }

        /// <summary>
        /// Writes one scan record for each scan of the instrument's first scan location and stores
        /// them as InstrumentSurveyScanList. The first missing link in the chain of scan locations,
        /// first location, scans and inlined collection returns with the setup unchanged.
        /// </summary>
        private static void ExportScans(ITPSInstrument tpsInstrument, ExportResult exportResult, HexagonLandXMLSurveyInstrumentSetup instrumentSetup)
        {
            var scanLocations = tpsInstrument.ScanLocations;
            if (scanLocations == null)
            {
                return;
            }
            // Only the first scan location is considered; an empty collection becomes null so that
            // the next guard returns.
            var location = scanLocations.InlinedCollection.Count < 1 ? null : scanLocations.InlinedCollection[0];
            if (location == null)
            {
                return;
            }

            if (location.Scans == null)
            {
                return;
            }

            var scans = location.Scans.InlinedCollection;
            if (scans == null)
            {
                return;
            }

            var setups = new List<HexagonLandXMLSurveyInstrumentSetupScan>();
            foreach (var scan in scans)
            {
                // The name comes from the attribute bag, and the as cast yields null when the
                // entry holds something other than a string. The Specified flags make the
                // serializer emit the created, started and ended times.
                var scanSetup = new HexagonLandXMLSurveyInstrumentSetupScan
                {
                    name = scan.Attributes["Name"] as string,
                    description = scan.Description,
                    TimeCreated = scan.DateTime,
                    TimeCreatedSpecified = true,
                    TimeStarted = scan.StartDateTime,
                    TimeStartedSpecified = true,
                    TimeEnded = scan.EndDateTime,
                    TimeEndedSpecified = true,
                    TimeSaved = scan.Location.LastModified()
                };

                if (scan.Parameters != null)
                {
                    scanSetup.ScanDefinition = new HexagonLandXMLSurveyInstrumentSetupScanScanDefinition();
                    // Only the VMA kind produces a scan area; for any other kind ScanDefinition
                    // stays an empty element whose Item is not set.
                    switch (scan.Parameters.ScanKind)
                    {
                        case Dom.Scanning.ScanKind.VMA:
                            {
                                scanSetup.ScanDefinition.Item = new ScanArea
                                                                    {
                                                                        AngleResolutionHz = scan.Parameters.HorizontalResolution,
                                                                        AngleResolutionV = scan.Parameters.VerticalResolution,
                                                                        ScanDirection = ToScanDirection(scan.Parameters.ScanDirection),
                                                                        ScanMode = ToScanMode(scan.Parameters.ScanMode),
                                                                        ScanRate = ToScanRate(scan.Parameters.ScanRate),
                                                                        speedOfScan = scan.Parameters.ScanVelocity
                                                                    };
                                scanSetup.ScanDefinition.ItemElementName = ItemChoiceType.ScanArea;
                                // Only the X component of the filter distance range is written, as
                                // the minimum distance; with no range, MinDistance keeps its
                                // default.
                                var filterDistanceRange = scan.Parameters.FilterDistanceRange;
                                if (filterDistanceRange != null)
                                {
                                    ((ScanArea)scanSetup.ScanDefinition.Item).MinDistance = filterDistanceRange.X;
                                }

                                // The point array is sized from scan.ScanDefinition rather than
                                // from scan.Parameters, so a VMA scan must also carry a scan
                                // definition.
                                var scanDefinitionPoints = 
                                    ((ScanArea) scanSetup.ScanDefinition.Item).ScanDefPoints = new ScanAreaScanDefPoints[scan.ScanDefinition.ScanDefinitionPoints.Count]; 

                                for (var i = 0; i < scan.ScanDefinition.ScanDefinitionPoints.Count; i++)
                                {
                                    var scanDefinitionPoint = scan.ScanDefinition.ScanDefinitionPoints[i];
                                    scanDefinitionPoints[i] = new ScanAreaScanDefPoints
                                                                  {
                                                                      horizAngle = scanDefinitionPoint.HorizontalAngle,
                                                                      zenithAngle = scanDefinitionPoint.VerticalAngle,
                                                                      Distance = scanDefinitionPoint.Distance
                                                                  };
                                }
                                break;
                            }
                    }
                }

                // The point count, value ranges and bounds below are all read from scan.Points,
                // which must be non-null for every scan.
                scanSetup.DocFileRef = ToDocFileRef(scan);
                scanSetup.NumberPoints = scan.Points.Count;
                scanSetup.NumberPointsSpecified = true;
                var geometry = scan.Points;

                if (geometry.HasSnr)
                {
                    // The cast to long drops any fractional part, so a maximum of 12.9 is written
                    // as 12.
                    scanSetup.MaxSNR = (long)geometry.MaxSnr;
                    scanSetup.MaxSNRSpecified = true;
                    scanSetup.MinSNR = (long)geometry.MinSnr;
                }

                if (geometry.HasIntensity)
                {
                    scanSetup.MaxIntensity = (long)geometry.MaxIntensity;
                    scanSetup.MaxIntensitySpecified = true;
                    scanSetup.MinIntensity = (long)geometry.MinIntensity;
                    scanSetup.MinIntensitySpecified = true;
                }

                // The bounding box's X, Y and Z map to easting, northing and elevation.
                var bbox = geometry.BoundingBox;
                scanSetup.MinEasting = bbox.MinX;
                scanSetup.MinNorthing = bbox.MinY;
                scanSetup.MinNorthingSpecified = true;
                scanSetup.MinElevation = bbox.MinZ;
                scanSetup.MaxEasting = bbox.MaxX;
                scanSetup.MaxEastingSpecified = true;
                scanSetup.MaxNorthing = bbox.MaxY;
                scanSetup.MaxNorthingSpecified = true;
                scanSetup.MaxElevation = bbox.MaxZ;


                // X and Y are swapped in the transform before it is decomposed, and only the X and
                // Z scale factors of the decomposition are written.
                var transform = Matrix4D.SwapXY(geometry.Transform);

                {
                    var decomposition = transform.Decompose();
                    var tt = new Scan3DTransformationType
                        {
                            scaleX = decomposition.Scales.X,
                            scaleZ = decomposition.Scales.Z,
                        };
                    scanSetup.Scan3DTransformation = tt;
                }
                setups.Add(scanSetup);
            }

            // The new array replaces any earlier list, and a scan collection that exists but is
            // empty still writes an empty array.
            instrumentSetup.InstrumentSurveyScanList = setups.ToArray();
        }

        /// <summary>
        /// Writes a traverse closure summary only when userData is an ITPSTraverseResult; null or
        /// any other object leaves the setup unchanged.
        /// </summary>
        private static void ExportSummary(object userData, HexagonLandXMLSurveyInstrumentSetup instrumentSetup)
        {
            var traverseSummary = userData as ITPSTraverseResult;
            if (traverseSummary == null)
            {
                return;
            }

            var summary = new HexagonLandXMLApplicationResultsApplicationTraverse();
            // Each Specified flag set below makes the serializer emit the value assigned just
            // before it.
            summary.TravClosedDircError = traverseSummary.DirectionOfError;
            summary.TravClosedDircErrorSpecified = true;
            summary.TravClosedLengthError =
                traverseSummary.LengthOfError;
            summary.TravClosedAngMisc =
                traverseSummary.AngularMisclosure;
            summary.TravClosedAngMiscSpecified =
                true;
            summary.TravClosedNorthError =
                traverseSummary.NorthError;
            summary.TravClosedNorthErrorSpecified =
                true;
            summary.TravClosedHeightError =
                traverseSummary.HeightError;
            summary.TravClosedHeightErrorSpecified =
                true;
            // Both accuracies are written as text with the invariant culture, so the output does
            // not depend on the machine's locale.
            summary.TravClosed1DAcc =
                traverseSummary.Accuracy1D.ToString(CultureInfo.InvariantCulture);
            summary.TravClosed2DAcc =
                traverseSummary.Accuracy2D.ToString(CultureInfo.InvariantCulture);

            // The summary replaces any earlier ApplicationResults on the setup.
            instrumentSetup.ApplicationResults = new HexagonLandXMLApplicationResults { Item = summary };
        }

        /// <summary>
        /// Adds a single panorama image record to the setup, using the same location guards as
        /// ExportScans. The panorama content itself comes from exportResult, or from fixed values
        /// for Sync. The location's panorama collection only gates the export and supplies the
        /// count that controls the horizontal overlap.
        /// </summary>
        private static void ExportPanoramaImages(
            ITPSInstrument tpsInstrument,
            ExportMethod appliedMethod,
            string panoramaOutputDir,
            ExportResult exportResult,
            HexagonLandXMLSurveyInstrumentSetup instrumentSetup)
        {
            var scanLocations = tpsInstrument.ScanLocations;
            if (scanLocations == null)
            {
                return;
            }
            var location = scanLocations.InlinedCollection.Count < 1 ? null : scanLocations.InlinedCollection[0];

            if (location == null)
            {
                return;
            }

            var panoramas = location.Panoramas;

            if (panoramas == null)
            {
                return;
            }

            var imageList = panoramas.InlinedCollection;
            if (imageList == null)
            {
                return;
            }

            // Every call starts from zero ids and a new generator, so generated image names do not
            // carry over between calls.
            var panoramaId = 0;
            var exportedImageId = 0;
            var imageCount = imageList.Count;
            var imageIdGenerator = new TruncatedIdGenerator(100);
            var panoramaImageExportResult = ExportPanoramicImages(
                appliedMethod,
                panoramaOutputDir,
                panoramaId,
                exportedImageId,
                imageIdGenerator,
                exportResult);

            // A null Panorama means ExportPanoramicImages produced nothing, so no record is
            // written.
            if (panoramaImageExportResult.Panorama == null)
            {
                return;
            }

            // The setup receives a one-element array, which replaces any earlier value.
            instrumentSetup.PanoramaImage = new[]
                                                {
                                                    new HexagonLandXMLSurveyInstrumentSetupPanoramaImage
                                                        {
                                                            // horizImages, vertImages and totalPanorImages are
                                                            // only assigned in the Sync branch, so outside it
                                                            // they carry the defaults of ExportedPanoramaImage.
                                                            // The horizontal overlap is written as 0 when the
                                                            // location has no panoramas, while the vertical
                                                            // overlap is copied unchanged.
                                                            uniqueID = panoramaImageExportResult.Panorama.uniqueID,
                                                            DocFileRef = ToDocFileRef(panoramaImageExportResult.PanoramaImage),
                                                            PanoramaSequences = panoramaImageExportResult.Panorama.PanoramaSequences,
                                                            horizImages = panoramaImageExportResult.Panorama.horizImages,
                                                            vertImages = panoramaImageExportResult.Panorama.vertImages,
                                                            totalPanorImages = panoramaImageExportResult.Panorama.totalPanorImages,
                                                            overlapHz = imageCount > 0 ? panoramaImageExportResult.Panorama.overlapHz : 0,
                                                            overlapV = panoramaImageExportResult.Panorama.overlapV
                                                        }
                                                };
        }
        #endregion
    }
}
