/*
 * Converts camera, camera design, photo station, image and flight mission records from a job file
 * into camera calibrations, interior and exterior orientations, camera poses, images and image
 * groups. It also writes the images and image groups into a catalog unit. The methods share
 * dictionaries keyed by record ID or point name. Call order matters: design records must be stored
 * before CameraRecord2 records that refer to them, and cameras and setups or poses must exist
 * before images. Images from camera poses must exist before flight missions group them. Point
 * records can later bind poses whose station name was not yet known. Image files are always looked
 * up in the folder of the job file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.TrimbleXml.Base;
using Alrinor.Sprout.Data.TrimbleXml.FeatureCoding;
using Alrinor.Sprout.Data.TrimbleXml.JobXml;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.TrimbleXml.Import
{
    internal partial class TrimbleJobXmlFileImport : TrimbleXmlFile
    {
        private CodeLookupTable codeLookupTable;
        private CodeTableBuilder codeTableBuilder;
        private const int EllipsoidFlatteningComparerFractionalDigits = 12;
        private const int EllipsoidSemiMajorAxisComparerFractionalDigits = 4;
        private TransformationSet transformationSet;

        private readonly FeatureCodingDefinitions featureCodingDefinitions;

        /// <summary>
        /// Path of the job file being imported. Its folder is the base for every relative image
        /// file name handled below.
        /// </summary>
        private readonly string fileName;

        private readonly JOBFile jobFile;

        /// <summary>
        /// Stamped onto every camera pose, image and image group created here.
        /// </summary>
        private DataSource dataSource;

        /// <summary>
        /// Builds a calibration from the older camera record. Each value is copied only when
        /// present, so absent values keep the CameraCalibration defaults, and this overload always
        /// returns an object.
        /// </summary>
        private static CameraCalibration CreateCameraCalibration(CameraRecord cameraRecord)
        {
            var cameraCalibration = new CameraCalibration();
            if (!double.IsNaN(cameraRecord.PixelSizeX))
            {
                cameraCalibration.XPixelSize = cameraRecord.PixelSizeX;
                if (!double.IsNaN(cameraRecord.PixelSizeY))
                {
                    // Y is stored as a scale relative to X, not as a size. For example, PixelSizeX
                    // 0.002 and PixelSizeY 0.003 give YPixelScale 1.5.
                    cameraCalibration.YPixelScale = cameraRecord.PixelSizeY/cameraRecord.PixelSizeX;
                }
            }
            if (!string.IsNullOrEmpty(cameraRecord.PixelCountX))
            {
                cameraCalibration.Width = cameraRecord.PixelCountX.ToInt();
            }
            if (!string.IsNullOrEmpty(cameraRecord.PixelCountY))
            {
                cameraCalibration.Height = cameraRecord.PixelCountY.ToInt();
            }
            if (!string.IsNullOrEmpty(cameraRecord.K1))
            {
                // K1 is multiplied by the X pixel size, and K2 is reset to 0 because the record
                // carries only one radial term. If PixelSizeX is NaN, K1 becomes NaN.
                cameraCalibration.K1 = cameraRecord.K1.ToDouble()*cameraRecord.PixelSizeX;
                cameraCalibration.K2 = 0;
            }
            // Tangential distortion is set only when both P1 and P2 are present, in the order P1,
            // P2.
            if (!string.IsNullOrEmpty(cameraRecord.P1) && !string.IsNullOrEmpty(cameraRecord.P2))
            {
                cameraCalibration.TangentialDistortion = new[]
                                                         {
                                                             cameraRecord.P1.ToDouble(), cameraRecord.P2.ToDouble()
                                                         };
            }
            cameraCalibration.ExteriorOrientation = CreateExteriorOrientation(cameraRecord);
            // A chip window covering the whole sensor from the origin is made only when both
            // dimensions are known and non-zero.
            if ((cameraCalibration.Width != 0) && (cameraCalibration.Height != 0))
            {
                cameraCalibration.ChipWindow = new ChipWindow
                                               {
                                                   Height = cameraCalibration.Height,
                                                   Width = cameraCalibration.Width,
                                                   Position = Vector2D.Zero
                                               };
            }
            return cameraCalibration;
        }

        /// <summary>
        /// S0, C0 and Z0 are treated as spherical coordinates: S0 is the distance, C0 the angle
        /// from the Z axis and Z0 the angle within the XY plane. All three must be present, or the
        /// principal point stays unset.
        /// </summary>
        private static IExteriorOrientation CreateExteriorOrientation(CameraRecord cameraRecord)
        {
            var exteriorOrientation = new ExteriorOrientation();
            if (!double.IsNaN(cameraRecord.S0) && !double.IsNaN(cameraRecord.C0) && !double.IsNaN(cameraRecord.Z0))
            {
                var c0 = cameraRecord.C0.ToAngle(AngularUnit.Radians);
                var z0 = cameraRecord.Z0.ToAngle(AngularUnit.Radians);
                // Worked example: S0 = 0.1, C0 = π/2 and Z0 = 0 give sin(C0) = 1 and cos(C0) = 0,
                // so the point is (0.1, 0, 0).
                exteriorOrientation.PrincipalPoint = new Vector3D(cameraRecord.S0*System.Math.Sin(c0)*System.Math.Cos(z0),
                    cameraRecord.S0*System.Math.Sin(c0)*System.Math.Sin(z0), cameraRecord.S0*System.Math.Cos(c0));
            }
            // The three rotation angles are set together or not at all. Omega is stored in the
            // Theta property.
            if (!double.IsNaN(cameraRecord.Phi) && !double.IsNaN(cameraRecord.Omega) && !double.IsNaN(cameraRecord.Kappa))
            {
                exteriorOrientation.Phi = cameraRecord.Phi.ToAngle(AngularUnit.Radians);
                exteriorOrientation.Theta = cameraRecord.Omega.ToAngle(AngularUnit.Radians);
                exteriorOrientation.Kappa = cameraRecord.Kappa.ToAngle(AngularUnit.Radians);
            }
            return exteriorOrientation;
        }

        /// <summary>
        /// Reads the offset and angles from the record's Geometry block and returns null when that
        /// block is missing. The caller stores the null as the calibration's exterior orientation.
        /// </summary>
        private static IExteriorOrientation CreateExteriorOrientation(CameraRecord2 cameraRecord)
        {
            var cameraRecord2Geometry = cameraRecord.Geometry;
            if (cameraRecord2Geometry == null)
            {
                return null;
            }
            var exteriorOrientation = new ExteriorOrientation();
            // The offset is used as the principal point directly, with no spherical conversion,
            // and only when all three components are numbers.
            if (cameraRecord2Geometry.VectorOffsetSpecified && !double.IsNaN(cameraRecord2Geometry.VectorOffset.X) && !double.IsNaN(
                cameraRecord2Geometry.VectorOffset.Y) && !double.IsNaN(cameraRecord2Geometry.VectorOffset.Z))
            {
                exteriorOrientation.PrincipalPoint = new Vector3D(cameraRecord2Geometry.VectorOffset.X, cameraRecord2Geometry.VectorOffset.Y, cameraRecord2Geometry.VectorOffset.Z);
            }
            if (cameraRecord2Geometry.BiVectorAngleSpecified && !string.IsNullOrEmpty(cameraRecord2Geometry.BiVectorAngle.XX) &&
                !string.IsNullOrEmpty(cameraRecord2Geometry.BiVectorAngle.YY) &&
                !string.IsNullOrEmpty(cameraRecord2Geometry.BiVectorAngle.ZZ))
            {
                // The axes are remapped: YY becomes Phi, ZZ becomes Theta and XX becomes Kappa.
                exteriorOrientation.Phi = cameraRecord2Geometry.BiVectorAngle.YY.ToAngle(AngularUnit.Radians);
                exteriorOrientation.Theta = cameraRecord2Geometry.BiVectorAngle.ZZ.ToAngle(AngularUnit.Radians);
                exteriorOrientation.Kappa = cameraRecord2Geometry.BiVectorAngle.XX.ToAngle(AngularUnit.Radians);
            }
            return exteriorOrientation;
        }

        /// <summary>
        /// Never returns null, so the null check in the older ProcessCameraRecord overload does not
        /// fire for this overload.
        /// </summary>
        private static InteriorOrientation CreateInteriorOrientation(CameraRecord cameraRecord)
        {
            var interiorOrientation = new InteriorOrientation();
            if (!double.IsNaN(cameraRecord.X0) && !double.IsNaN(cameraRecord.Y0))
            {
                interiorOrientation.PrincipalPoint = new Vector2D(cameraRecord.X0, cameraRecord.Y0);
            }
            if (!double.IsNaN(cameraRecord.CK))
            {
                // The absolute value is taken, so a negative CK yields a positive focal length.
                interiorOrientation.FocalLength = System.Math.Abs(cameraRecord.CK);
            }
            return interiorOrientation;
        }

        /// <summary>
        /// Returns the earlier of the file's creation and last-write times. Returns
        /// DateTime.MinValue when the path is empty or the file does not exist.
        /// </summary>
        private static DateTime GetDateTime(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return DateTime.MinValue;
            }
            var fileInfo = new FileInfo(path);
            if (fileInfo.CreationTime > fileInfo.LastWriteTime)
            {
                return fileInfo.LastWriteTime;
            }
            return fileInfo.CreationTime;
        }

        /// <summary>
        /// Only .jpg and .png count, compared case-insensitively after trimming. ".jpeg" does not
        /// count, and neither does null.
        /// </summary>
        private static bool HasImageFileExtension(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            value = value.Trim();
            return value.EndsWith(".jpg", StringComparison.InvariantCultureIgnoreCase) ||
                   value.EndsWith(".png", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Most values come from the camera design record referenced by CameraDesignID, so
        /// ProcessCameraDesignRecord must already have stored it. Without the design record the
        /// result is null and the camera gets no calibration.
        /// </summary>
        private CameraCalibration CreateCameraCalibration(CameraRecord2 cameraRecord)
        {
            var cameraDesignID = cameraRecord.CameraDesignID;
            if (string.IsNullOrEmpty(cameraDesignID) || !this.cameraDesignRecordByUniqueId.TryGetValue(cameraDesignID, out var cameraDesignRecord))
            {
                return null;
            }
            var cameraCalibration = new CameraCalibration();
            if (!double.IsNaN(cameraDesignRecord.PixelSize))
            {
                cameraCalibration.XPixelSize = cameraDesignRecord.PixelSize;
            }
            if (cameraDesignRecord.WidthPixelsSpecified)
            {
                cameraCalibration.Width = (int) cameraDesignRecord.WidthPixels;
            }
            if (cameraDesignRecord.HeightPixelsSpecified)
            {
                cameraCalibration.Height = (int) cameraDesignRecord.HeightPixels;
            }
            if (cameraRecord.Optics != null)
            {
                var angleSymmetricDistortion = cameraRecord.Optics.AngleSymmetricDistortion;
                if (angleSymmetricDistortion != null)
                {
                    // Radial terms are collected in the order 3, 5, 7, 9, and absent orders are
                    // skipped rather than zero-filled. For example, only Order3 and Order7 give
                    // the two-element array [Order3, Order7].
                    var radialDistortion = new List<double>();
                    if (angleSymmetricDistortion.Order3Specified)
                    {
                        radialDistortion.Add(angleSymmetricDistortion.Order3);
                    }
                    if (angleSymmetricDistortion.Order5Specified)
                    {
                        radialDistortion.Add(angleSymmetricDistortion.Order5);
                    }
                    if (angleSymmetricDistortion.Order7Specified)
                    {
                        radialDistortion.Add(angleSymmetricDistortion.Order7);
                    }
                    if (angleSymmetricDistortion.Order9Specified)
                    {
                        radialDistortion.Add(angleSymmetricDistortion.Order9);
                    }
                    if (radialDistortion.Count > 0)
                    {
                        // If no order is specified, RadialDistortion keeps its default instead of
                        // getting an empty array.
                        cameraCalibration.RadialDistortion = radialDistortion.ToArray();
                    }
                }
                var angleDecenteringDistortion = cameraRecord.Optics.AngleDecenteringDistortion;
                if (angleDecenteringDistortion != null)
                {
                    // Tangential terms are collected as column first, then row. A lone Row value
                    // becomes element 0.
                    var tangentialDistortion = new List<double>();
                    if (angleDecenteringDistortion.ColumnSpecified)
                    {
                        tangentialDistortion.Add(angleDecenteringDistortion.Column);
                    }
                    if (angleDecenteringDistortion.RowSpecified)
                    {
                        tangentialDistortion.Add(angleDecenteringDistortion.Row);
                    }
                    if (tangentialDistortion.Count > 0)
                    {
                        cameraCalibration.TangentialDistortion = tangentialDistortion.ToArray();
                    }
                }
            }
            cameraCalibration.ExteriorOrientation = CreateExteriorOrientation(cameraRecord);
            if ((cameraCalibration.Width != 0) && (cameraCalibration.Height != 0))
            {
                cameraCalibration.ChipWindow = new ChipWindow
                                               {
                                                   Height = cameraCalibration.Height,
                                                   Width = cameraCalibration.Width,
                                                   Position = Vector2D.Zero
                                               };
            }
            return cameraCalibration;
        }

        /// <summary>
        /// Creates a camera pose for a photo station and stores it under the station record ID.
        /// Records without an ID or a station name are ignored.
        /// </summary>
        private void CreateCameraPose(PhotoStationRecord photoStationRecord)
        {
            var id = photoStationRecord?.ID;
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(photoStationRecord.StationName))
            {
                return;
            }

            ITechnicalPoint technicalPoint = null;
            // When a point with the station name is already known, the pose wraps it as a camera
            // station. The point is then removed from technicalPointsByName and, through
            // technicalPointsNameToUniqueId, from technicalPointsByUniqueId, so those maps no
            // longer hold it.
            if (this.technicalPointsByName.TryGetValue(photoStationRecord.StationName, out var stationPoint))
            {
                technicalPoint = new VirtualTechnicalPoint(stationPoint)
                                 {
                                     PointRole = PointRole.CameraStation
                                 };
                this.technicalPointsByName.Remove(photoStationRecord.StationName);
                if (this.technicalPointsNameToUniqueId.TryGetValue(photoStationRecord.StationName,
                    out var uniqueId))
                {
                    this.technicalPointsByUniqueId.Remove(uniqueId);
                }
            }
            var cameraPose = new CameraPose(technicalPoint)
                             {
                                 DateTime = photoStationRecord.TimeStamp,
                                 DataSource = this.dataSource
                             };
            this.cameraPoseByUniqueId.AddOrUpdate(id, cameraPose);
            // With no point found yet, the pose keeps a null point and the station name is
            // remembered. UpdateUnresolvedCameraPose can then bind it when a point with that name
            // arrives.
            if (technicalPoint == null)
            {
                this.unresolvedCameraPoseIdByName.AddOrUpdate(photoStationRecord.StationName, id);
            }
        }

        /// <summary>
        /// Builds or reuses the image for an image record and links it to its station, camera and
        /// size. Records missing the ID, station ID or file name are skipped, as are records whose
        /// station matches no setup or pose.
        /// </summary>
        private void CreateImage(ImageRecord imageRecord)
        {
            var id = imageRecord?.ID;
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(imageRecord.StationID) || string.IsNullOrEmpty(imageRecord.FileName))
            {
                return;
            }
            ISetup setup = null;
            // TPS instrument setups take priority over camera poses that share the same station
            // ID. tpsInstrumentSetup stays null when the lookup fails, and the branch further down
            // relies on that.
            if (this.tpsInstrumentSetupByUniqueId.TryGetValue(imageRecord.StationID, out var tpsInstrumentSetup))
            {
                setup = tpsInstrumentSetup;
            }
            else if (this.cameraPoseByUniqueId.TryGetValue(imageRecord.StationID, out var cameraPose))
            {
                setup = cameraPose;
            }
            if (setup == null)
            {
                return;
            }
            var directoryName = Path.GetDirectoryName(this.fileName);
            if (string.IsNullOrEmpty(directoryName))
            {
                return;
            }
            // Images are keyed by file name, so several records naming the same file share one
            // Image object, and each record overwrites its orientation and setup. A file that does
            // not exist on disk ends the method without storing anything.
            if (!this.imagesByName.TryGetValue(imageRecord.FileName, out Image image))
            {
                var path = Path.Combine(directoryName, imageRecord.FileName);
                if (File.Exists(path))
                {
                    image = new Image
                            {
                                DataSource = this.dataSource,
                                Name = Path.GetFileNameWithoutExtension(path),
                                DateTime = GetDateTime(path)
                            };
                    this.imagesByName.AddOrUpdate(imageRecord.FileName, image);
                }
            }
            if (image == null)
            {
                return;
            }
            var cameraID = imageRecord.CameraID;
            if (string.IsNullOrEmpty(cameraID))
            {
                return;
            }
            // The stored interior orientation is passed to the InteriorOrientation constructor to
            // make this image's own instance. The calibration object itself is assigned, so all
            // images of one camera refer to the same calibration. Without a known camera ID, no
            // orientation is set.
            if (this.interiorOrientationByCameraId.TryGetValue(cameraID, out var interiorOrientation))
            {
                image.InteriorOrientation = new InteriorOrientation(interiorOrientation);
                if (this.cameraCalibrationByCameraId.TryGetValue(cameraID, out var cameraCalibration))
                {
                    image.InteriorOrientation.CameraCalibration = cameraCalibration;
                    image.ChipWindow = cameraCalibration.ChipWindow;
                }
            }
            image.InstrumentSetup = setup;
            // Images from a TPS setup are treated as metric only when they have interior
            // orientation. Their angles become NaN when the record does not specify them, and
            // their inclination is zeroed.
            if ((tpsInstrumentSetup != null) && (image.InteriorOrientation != null))
            {
                image.HorizontalAngle = imageRecord.HorizontalAngleSpecified ? imageRecord.HorizontalAngle.ToAngle(AngularUnit.Radians) : double.NaN;
                image.VerticalAngle = imageRecord.VerticalAngleSpecified ? imageRecord.VerticalAngle.ToAngle(AngularUnit.Radians) : double.NaN;
                image.ImageKind = ImageKind.Metric;
                image.CameraKind = this.DetermineCameraKind(cameraID);
                image.Inclination = new Inclination
                                    {
                                        Length = 0,
                                        Cross = 0
                                    };
            }
            else if (image.InstrumentSetup is CameraPose)
            {
                // Images from camera poses are always free metric images. They are indexed by
                // station ID so ProcessFlightMissionRecord can find them, and a later image on the
                // same station replaces the earlier one in that index.
                image.ImageKind = ImageKind.Metric;
                image.CameraKind = CameraKind.Free;
                this.imagesByStationId.AddOrUpdate(imageRecord.StationID, image);
            }
            // Size comes from the record only while the image still has none. As a result, the
            // first record with a size decides it for a shared file.
            if ((image.Height == 0) && imageRecord.HeightSpecified)
            {
                image.Height = imageRecord.Height.ToInt();
            }
            if ((image.Width == 0) && imageRecord.WidthSpecified)
            {
                image.Width = imageRecord.Width.ToInt();
            }
            this.imagesByUniqueId.AddOrUpdate(id, image);
        }

        /// <summary>
        /// Like the calibration, this needs the design record and returns null without it, which
        /// also stops ProcessCameraRecord from storing anything for the camera.
        /// </summary>
        private InteriorOrientation CreateInteriorOrientation(CameraRecord2 cameraRecord)
        {
            var cameraDesignID = cameraRecord.CameraDesignID;
            if (string.IsNullOrEmpty(cameraDesignID) || !this.cameraDesignRecordByUniqueId.TryGetValue(cameraDesignID, out var cameraDesignRecord))
            {
                return null;
            }
            var interiorOrientation = new InteriorOrientation();
            if (!double.IsNaN(cameraDesignRecord.NominalFocalLength))
            {
                interiorOrientation.FocalLength = cameraDesignRecord.NominalFocalLength;
            }
            var perspectiveCenterPixels = cameraRecord.Geometry?.PerspectiveCenterPixels;
            if (perspectiveCenterPixels != null)
            {
                if (perspectiveCenterPixels.PrincipalPointColumnSpecified && perspectiveCenterPixels.PrincipalPointRowSpecified)
                {
                    // Absolute values are taken, so a negative column or row still gives a
                    // positive principal point.
                    interiorOrientation.PrincipalPoint = new Vector2D(System.Math.Abs(perspectiveCenterPixels.PrincipalPointColumn), System.Math.Abs(perspectiveCenterPixels.PrincipalPointRow));
                }
                // The principal distance is used only when the nominal focal length is missing or
                // effectively zero. It is converted from pixels by the pixel size: 2500 pixels at
                // 0.002 per pixel give 5. A NaN pixel size makes the focal length NaN.
                if (perspectiveCenterPixels.PrincipalDistanceSpecified && MathPrecision.AlmostZero(interiorOrientation.FocalLength))
                {
                    interiorOrientation.FocalLength = System.Math.Abs(perspectiveCenterPixels.PrincipalDistance)*cameraDesignRecord.PixelSize;
                }
            }
            return interiorOrientation;
        }
        
        /// <summary>
        /// Classifies the camera by its design record's Type text. "Primary" is checked before
        /// "Overview", so a type containing both gives the panorama kind. Only CameraRecord2
        /// cameras are in cameraRecordByUniqueId, so older camera records always give Undefined.
        /// </summary>
        private CameraKind DetermineCameraKind(string cameraId)
        {
            if (this.cameraRecordByUniqueId.TryGetValue(cameraId, out var cameraRecord) && cameraRecord.CameraDesignIDSpecified &&
                this.cameraDesignRecordByUniqueId.TryGetValue(cameraRecord.CameraDesignID, out var cameraDesignRecord) && cameraDesignRecord.TypeSpecified)
            {
                if (cameraDesignRecord.Type.Contains("Primary", StringComparison.InvariantCultureIgnoreCase))
                {
                    return CameraKind.ThreeHundredSixtyPano;
                }
                if (cameraDesignRecord.Type.Contains("Overview", StringComparison.InvariantCultureIgnoreCase))
                {
                    return CameraKind.Down;
                }
            }
            return CameraKind.Undefined;
        }

        private void ProcessCameraDesignRecord(CameraDesignRecord cameraDesignRecord)
        {
            // Design records without an ID are dropped, so no camera can reference them.
            var id = cameraDesignRecord?.ID;
            if (string.IsNullOrEmpty(id))
            {
                return;
            }
            this.cameraDesignRecordByUniqueId.AddOrUpdate(id, cameraDesignRecord);
        }

        /// <summary>
        /// Stores calibration and interior orientation under the camera ID only when both were
        /// built. CreateImage reads them by the image's CameraID.
        /// </summary>
        private void ProcessCameraRecord(CameraRecord cameraRecord)
        {
            var id = cameraRecord?.ID;
            if (string.IsNullOrEmpty(id))
            {
                return;
            }
            var cameraCalibration = CreateCameraCalibration(cameraRecord);
            if (cameraCalibration == null)
            {
                return;
            }
            var interiorOrientation = CreateInteriorOrientation(cameraRecord);
            if (interiorOrientation == null)
            {
                return;
            }
            this.cameraCalibrationByCameraId.AddOrUpdate(id, cameraCalibration);
            this.interiorOrientationByCameraId.AddOrUpdate(id, interiorOrientation);
        }

        private void ProcessCameraRecord(CameraRecord2 cameraRecord)
        {
            var id = cameraRecord?.ID;
            if (string.IsNullOrEmpty(id))
            {
                return;
            }
            // The raw record is stored before anything can fail, so DetermineCameraKind can still
            // find the camera when its design record is missing.
            this.cameraRecordByUniqueId.AddOrUpdate(id, cameraRecord);
            var cameraCalibration = CreateCameraCalibration(cameraRecord);
            if (cameraCalibration == null)
            {
                return;
            }
            var interiorOrientation = CreateInteriorOrientation(cameraRecord);
            if (interiorOrientation == null)
            {
                return;
            }
            this.cameraCalibrationByCameraId.AddOrUpdate(id, cameraCalibration);
            this.interiorOrientationByCameraId.AddOrUpdate(id, interiorOrientation);
        }

        /// <summary>
        /// Turns each flight block that has station IDs into an image group named after the mission
        /// and timed at the block start. Images must already be indexed by station in CreateImage,
        /// or the group stays empty.
        /// </summary>
        private void ProcessFlightMissionRecord(FlightMissionRecord flightMissionRecord)
        {
            if (string.IsNullOrEmpty(flightMissionRecord?.ID) || flightMissionRecord.FlightBlock == null ||
                flightMissionRecord.FlightBlock.Length == 0)
            {
                return;
            }
            foreach (var flightBlock in flightMissionRecord.FlightBlock.Where(fb => (fb.StationList?.StationID != null) && (fb.StationList.StationID.Length != 0)))
            {
                var imageGroup = new ImageGroup
                                 {
                                     DataSource = this.dataSource,
                                     DateTime = flightBlock.startTime,
                                     Name = flightMissionRecord.Name
                                 };
                var stationIds = flightBlock.StationList.StationID;
                foreach (var stationId in stationIds)
                {
                    if (!this.imagesByStationId.TryGetValue(stationId, out var image))
                    {
                        continue;
                    }
                    // Only images whose setup is a camera pose with a full XYZ position are
                    // grouped. A pose whose station point was never resolved is skipped.
                    if (!(image.InstrumentSetup is ICameraPose cameraPose) || !cameraPose.CameraPosePosition().HasXYZ())
                    {
                        continue;
                    }
                    // Each station gets its own ImageStation holding its single image.
                    imageGroup.ImageStations.Add(new ImageStation
                                                 {
                                                     Setup = image.InstrumentSetup,
                                                     Images = {image}
                                                 });
                }
                // Blocks where no station qualified add no group.
                if (imageGroup.ImageStations.Count > 0)
                {
                    this.imageGroups.Add(imageGroup);
                }
            }
        }

        /// <summary>
        /// Scans a code instance's attributes for string values ending in .jpg or .png, treats them
        /// as file names beside the job file, and adds the entity as an owner of that image. The
        /// cast expects the attributes to be a string-keyed dictionary and throws
        /// InvalidCastException otherwise.
        /// </summary>
        private void ProcessImage(ICodeInstance codeInstance, IEntity entity)
        {
            var directoryName = Path.GetDirectoryName(this.fileName);
            if (string.IsNullOrEmpty(directoryName))
            {
                return;
            }
            if (codeInstance?.Attributes != null)
            {
                foreach (var keyValuePair in (IDictionary<string, object>) codeInstance.Attributes)
                {
                    if (!(keyValuePair.Value is string value) || !HasImageFileExtension(value))
                    {
                        continue;
                    }
                    // Uses the same imagesByName map as CreateImage, so a file named by both a
                    // feature attribute and an image record becomes one Image. A file missing on
                    // disk is skipped without error.
                    if (!this.imagesByName.TryGetValue(value, out Image image))
                    {
                        var path = Path.Combine(directoryName, value);
                        if (File.Exists(path))
                        {
                            image = new Image
                                    {
                                        DataSource = this.dataSource,
                                        Name = Path.GetFileNameWithoutExtension(path),
                                        DateTime = GetDateTime(path)
                                    };
                            this.imagesByName.AddOrUpdate(value, image);
                        }
                    }
                    image?.AddOwner(entity);
                }
            }
        }

        private void ProcessPhotoInstrumentRecord(PhotoInstrumentRecord photoInstrumentRecord)
        {
            var id = photoInstrumentRecord?.ID;
            if (string.IsNullOrEmpty(id))
            {
                return;
            }
            // Stored by ID only. Records without an ID are ignored.
            this.photoInstrumentRecordByUniqueId.AddOrUpdate(id, photoInstrumentRecord);
        }

        /// <summary>
        /// Puts every group collected by ProcessFlightMissionRecord into the unit.
        /// </summary>
        private void PutImageGroups(ICatalogOperationUnit unit)
        {
            foreach (var imageGroup in this.imageGroups)
            {
                unit.Put(imageGroup, true);
            }
        }

        /// <summary>
        /// Imports the file for every image collected by CreateImage or ProcessImage from the job
        /// file's folder, using the map key as the relative name, then puts the image into the
        /// unit. Nothing is written when the job file path has no folder.
        /// </summary>
        private void PutImages(ICatalogOperationUnit unit, ITransformationSetProvider transformationSetProvider)
        {
            var directoryName = Path.GetDirectoryName(this.fileName);
            if (string.IsNullOrEmpty(directoryName))
            {
                return;
            }
            foreach (var keyValuePair in this.imagesByName)
            {
                keyValuePair.Value.ImportImage(unit, transformationSetProvider,
                    Path.Combine(directoryName, keyValuePair.Key));
                unit.Put(keyValuePair.Value, true);
            }
        }

        /// <summary>
        /// Binds a pending camera pose to a point that arrived after its photo station. It does
        /// nothing unless the point's name was recorded as unresolved and its pose still exists.
        /// </summary>
        private void UpdateUnresolvedCameraPose(PointRecord pointRecord, TechnicalPoint technicalPoint)
        {
            if (pointRecord == null || technicalPoint == null)
            {
                return;
            }
            if (!this.unresolvedCameraPoseIdByName.TryGetValue(pointRecord.Name, out var cameraPoseId) ||
                !this.cameraPoseByUniqueId.TryGetValue(cameraPoseId, out var cameraPose))
            {
                return;
            }
            var virtualTechnicalPoint = new VirtualTechnicalPoint(technicalPoint)
                                  {
                                      PointRole = PointRole.CameraStation
                                  };
            // A new pose object is made rather than mutating the old one, and only its time is
            // carried over. Only images created after this call see the bound pose through
            // cameraPoseByUniqueId.
            var resolvedCameraPose = new CameraPose(virtualTechnicalPoint)
                              {
                                  DateTime = cameraPose.DateTime,
                                  DataSource = this.dataSource
                              };
            // The point is removed from the name map and from the ID map, here by the point
            // record's ID. It then exists only inside the pose, and removing the pending entry
            // ensures the pose is bound only once.
            this.technicalPointsByName.Remove(pointRecord.Name);
            this.technicalPointsByUniqueId.Remove(pointRecord.ID);
            this.unresolvedCameraPoseIdByName.Remove(pointRecord.Name);
            this.cameraPoseByUniqueId.AddOrUpdate(cameraPoseId, resolvedCameraPose);
        }
    }
}
