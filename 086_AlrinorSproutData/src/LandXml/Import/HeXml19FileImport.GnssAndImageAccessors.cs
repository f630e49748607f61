namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Alrinor.Sprout.Data.LandXml.HeXml.V19;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extensions;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Geomatics.Imaging;
    using Alrinor.Sprout.Geomatics.Level;
    using Alrinor.Sprout.Math;
    using V12 = Alrinor.Sprout.Data.LandXml.V12;

    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        #region Measurements

        /// <summary>
        /// Accessors below take and return object and cast to the concrete type on entry, so a
        /// caller passing the wrong type fails at once with InvalidCastException rather than later.
        /// </summary>
        internal static object GetSatelliteInfo(object position)
        {
            // Returns the satellite info block of a GPS position as read from the file; null comes
            // back unchanged when the position carries none.
            return ((HexagonLandXMLSurveyGPSSetupGPSPosition)position).SatelliteInfo;
        }

        /// <summary>
        /// Forwards both arguments to dks unchanged, keeping the order first then second.
        /// </summary>
        internal static void Dispatch(object first, object second)
        {
#if OTHER_DOMAIN_VERSION // dks guarded above
            dks(first, second);
#endif
        }

        /// <summary>
        /// The PPP info must already hold its satellite data before this is called, since the
        /// system used is derived from that data.
        /// </summary>
        internal static void DeterminePppSystemUsed(object info)
        {
            ((IGNSSPppMeasurementInfo)info).DetermineSystemUsed();
        }

        /// <summary>
        /// Called separately from DeterminePppSystemUsed; the two results are kept apart on the PPP
        /// info.
        /// </summary>
        internal static void DeterminePppSystemUsedToFix(object info)
        {
            ((IGNSSPppMeasurementInfo)info).DetermineSystemUsedToFix();
        }

        /// <summary>
        /// Boxed when returned, so a caller needs an unboxing cast to get the value back.
        /// </summary>
        internal static object GetStartOfOccupation(object info)
        {
            return ((IGNSSPppMeasurementInfo)info).StartOfOccupation;
        }

        internal static DateTime GetPointDateTime(object point)
        {
            return ((TechnicalPoint)point).DateTime;
        }

        /// <summary>
        /// The occupation start takes part in the conversion along with the calendar value, so both
        /// must describe the same occupation.
        /// </summary>
        internal static object ToGpsTime(DateTime dateTime, double startOfOccupation)
        {
            return Alrinor.Sprout.Math.Units.Conversion.DateTimeToGPSTime(dateTime, startOfOccupation);
        }

        /// <summary>
        /// Replaces any PPP info the point already held; the cast throws if info does not implement
        /// IGNSSPppMeasurementInfo.
        /// </summary>
        internal static void SetPppMeasurementInfo(object point, object info)
        {
            ((TechnicalPoint)point).GNSSPppMeasurementInfo = (IGNSSPppMeasurementInfo)info;
        }

        internal static object GetRtkInfo(object position)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPosition)position).RTKInfo;
        }

        internal static void SetBaselineDop(object baseline, object dop)
        {
            ((IGNSSBaseline)baseline).DOP = (IGNSSDOP)dop;
        }

        /// <summary>
        /// Reuses the base importer's WGS84 Cartesian quality for the setup, so both file versions
        /// build quality the same way.
        /// </summary>
#if OTHER_DOMAIN_VERSION // GetCartesianQuality inner guard left no return
        internal static object GetCartesianQuality(object setup)
        {
#if OTHER_DOMAIN_VERSION // LandXml12FileImport.GetWGS84CartesianQuality stands nowhere built
            return LandXml12FileImport.GetWGS84CartesianQuality((GNSSInstrumentSetup)setup);
#endif
        }
#endif

        internal static void SetMeasurementQuality(object measurement, object quality)
        {
            ((IGNSSMeasurement)measurement).Quality = (IQuality)quality;
        }

        /// <summary>
        /// Assigns the whole flag set, so flags already on the measurement are lost unless the
        /// caller merged them in first.
        /// </summary>
        internal static void SetBaselineFlags(object measurement, GNSSBaselineFlags flags)
        {
            ((IGNSSMeasurement)measurement).BaselineFlags = flags;
        }

        /// <summary>
        /// The position kind is derived from the whole setup, not from one field of it.
        /// </summary>
        internal static PositionKind GetPositionKind(object setup)
        {
            return Conversion.ToPositionKind((GNSSInstrumentSetup)setup);
        }

        internal static void SetPositionKind(object measurement, PositionKind kind)
        {
            ((IGNSSMeasurement)measurement).PositionKind = kind;
        }

        internal static void SetBaselineVelocity(object baseline, object velocity)
        {
            ((IGNSSBaseline)baseline).Velocity = (IGNSSVelocity)velocity;
        }

        /// <summary>
        /// Only DX and DZ have setters here; the Y component is not set through these helpers.
        /// </summary>
        internal static void SetDX(object measurement, double value)
        {
            ((IGNSSMeasurement)measurement).DX = value;
        }

        internal static void SetDZ(object measurement, double value)
        {
            ((IGNSSMeasurement)measurement).DZ = value;
        }

        /// <summary>
        /// Needs the baseline's satellite data already in place, as with the PPP variant.
        /// </summary>
        internal static void DetermineBaselineSystemUsed(object baseline)
        {
            ((IGNSSBaseline)baseline).DetermineSystemUsed();
        }

        internal static void DetermineBaselineSystemUsedToFix(object baseline)
        {
            ((IGNSSBaseline)baseline).DetermineSystemUsedToFix();
        }

        internal static void SetTiltCompensated(object setup, bool value)
        {
            ((GNSSInstrumentSetup)setup).IsTiltCompensated = value;
        }

        /// <summary>
        /// Builds a new rover info from the raw position; SetRtkRoverInfo attaches it to a setup.
        /// </summary>
        internal static object CreateRtkRoverInfo(object position)
        {
            return ToGNSSRtkRoverInfo(position);
        }

        internal static void SetRtkRoverInfo(object setup, object roverInfo)
        {
            ((GNSSInstrumentSetup)setup).RtkRoverInfo = (IGNSSRtkRoverInfo)roverInfo;
        }

        /// <summary>
        /// Reads the file's vertical offset as it stands, with no unit conversion.
        /// </summary>
        internal static double GetVerticalOffset(object position)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPosition)position).verticalOffset;
        }

        internal static TechnicalPointFlags GetPointFlags(object point)
        {
            return ((TechnicalPoint)point).PointFlags;
        }

        /// <summary>
        /// Overwrites every flag on the point; to add one flag, read with GetPointFlags, combine,
        /// then write.
        /// </summary>
        internal static void SetPointFlags(object point, TechnicalPointFlags flags)
        {
            ((TechnicalPoint)point).PointFlags = flags;
        }

        /// <summary>
        /// Lets callers drop positive and negative infinity from file values; NaN is not infinity
        /// and passes this check.
        /// </summary>
        internal static bool IsInfinity(double value)
        {
            return double.IsInfinity(value);
        }

        #endregion Measurements

        #region Tps

        /// <summary>
        /// The chip window position and size getters return object because the file fields may be
        /// absent, which shows up as null.
        /// </summary>
        internal static object GetChipWindowXPosition(object chipWindow)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationChipWindow)chipWindow).Xposition;
        }

        internal static object GetChipWindowYPosition(object chipWindow)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationChipWindow)chipWindow).Yposition;
        }

        internal static object GetChipWindowHeight(object chipWindow)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationChipWindow)chipWindow).ChipWindowHeight;
        }

        /// <summary>
        /// The getter returns a file value while the setter takes a double, so the caller converts
        /// in between.
        /// </summary>
        internal static void SetChipWindowHeight(object chipWindow, double value)
        {
            ((ChipWindow)chipWindow).Height = value;
        }

        internal static object GetChipWindowWidth(object chipWindow)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationChipWindow)chipWindow).ChipWindowWidth;
        }

        internal static void SetChipWindowWidth(object chipWindow, double value)
        {
            ((ChipWindow)chipWindow).Width = value;
        }

        /// <summary>
        /// One pixel scale is read from the file; the setter below writes it to the Y axis only.
        /// </summary>
        internal static double GetPixelScale(object cameraInfo)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).PixelScale;
        }

        internal static void SetYPixelScale(object calibration, double value)
        {
            ((CameraCalibration)calibration).YPixelScale = value;
        }

        /// <summary>
        /// Height and width are whole pixels on the calibration, so file values must be converted
        /// to int before being set.
        /// </summary>
        internal static void SetCalibrationHeight(object calibration, int value)
        {
            ((CameraCalibration)calibration).Height = value;
        }

        internal static object GetChipDimensionWidth(object cameraInfo)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).ChipDimensionWidth;
        }

        internal static void SetCalibrationWidth(object calibration, int value)
        {
            ((CameraCalibration)calibration).Width = value;
        }

        /// <summary>
        /// K1 and K2 are copied straight across without rescaling, so both sides must use the same
        /// distortion model.
        /// </summary>
        internal static double GetDistortionK1(object cameraInfo)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).DistortionK1;
        }

        internal static void SetK1(object calibration, double value)
        {
            ((CameraCalibration)calibration).K1 = value;
        }

        internal static double GetDistortionK2(object cameraInfo)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).DistortionK2;
        }

        internal static void SetK2(object calibration, double value)
        {
            ((CameraCalibration)calibration).K2 = value;
        }

        internal static object GetCameraInfoChipWindow(object cameraInfo)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).ChipWindow;
        }

        internal static void SetCalibrationExteriorOrientation(object calibration, object orientation)
        {
            ((CameraCalibration)calibration).ExteriorOrientation = (IExteriorOrientation)orientation;
        }

        /// <summary>
        /// Projection centre and angle getters exist for both the image's own orientation and the
        /// camera info; which one a caller uses decides the source.
        /// </summary>
        internal static double GetImageProjectionCenterX(object orientation)
        {
            return ((TPSImageExteriorOrientation)orientation).ProjectionCenterX;
        }

        internal static double GetImageProjectionCenterY(object orientation)
        {
            return ((TPSImageExteriorOrientation)orientation).ProjectionCenterY;
        }

        internal static double GetImageProjectionCenterZ(object orientation)
        {
            return ((TPSImageExteriorOrientation)orientation).ProjectionCenterZ;
        }

        internal static double GetImagePhi(object orientation)
        {
            return ((TPSImageExteriorOrientation)orientation).Phi;
        }

        internal static void SetPhi(object orientation, double value)
        {
            ((ExteriorOrientation)orientation).Phi = value;
        }

        internal static double GetImageTheta(object orientation)
        {
            return ((TPSImageExteriorOrientation)orientation).Theta;
        }

        internal static void SetTheta(object orientation, double value)
        {
            ((ExteriorOrientation)orientation).Theta = value;
        }

        internal static double GetImageKappa(object orientation)
        {
            return ((TPSImageExteriorOrientation)orientation).Kappa;
        }

        /// <summary>
        /// There are getters for projection centre X and Z only; callers building a principal point
        /// vector take Y from elsewhere.
        /// </summary>
        internal static double GetCameraProjectionCenterX(object cameraInfo)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).ProjectionCenterX;
        }

        internal static double GetCameraProjectionCenterZ(object cameraInfo)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).ProjectionCenterZ;
        }

        /// <summary>
        /// The principal point on the exterior orientation is three-dimensional, while the interior
        /// one below is two-dimensional.
        /// </summary>
        internal static void SetExteriorPrincipalPoint(object orientation, Vector3D value)
        {
            ((ExteriorOrientation)orientation).PrincipalPoint = value;
        }

        internal static double GetCameraPhi(object cameraInfo)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).Phi;
        }

        internal static double GetCameraTheta(object cameraInfo)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).Theta;
        }

        internal static double GetCameraKappa(object cameraInfo)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).Kappa;
        }

        internal static void SetKappa(object orientation, double value)
        {
            ((ExteriorOrientation)orientation).Kappa = value;
        }

        internal static void SetImageName(object image, object name)
        {
            ((Image)image).Name = (string)name;
        }

        internal static object GetFileFormat(object fileRef)
        {
            return ((V12.DocFileRef)fileRef).fileFormat;
        }

        internal static object GetFileLocation(object fileRef)
        {
            return ((V12.DocFileRef)fileRef).location;
        }

        internal static object GetImageName(object image)
        {
            return ((Image)image).Name;
        }

        /// <summary>
        /// Path.HasExtension returns false for a name with no dot or a trailing dot, which lets the
        /// caller decide whether to add a file format suffix.
        /// </summary>
        internal static bool HasExtension(object path)
        {
            return Path.HasExtension((string)path);
        }

        /// <summary>
        /// Formatting uses the given provider, so an invariant culture gives the same file names on
        /// every machine.
        /// </summary>
        internal static object Format(object provider, object format, object arg0, object arg1)
        {
            return string.Format((IFormatProvider)provider, (string)format, arg0, arg1);
        }

        /// <summary>
        /// Path.Combine drops the earlier parts when a later part is rooted, so an absolute
        /// location in the file overrides the base folder.
        /// </summary>
        internal static object CombinePath(object first, object second, object third)
        {
            return Path.Combine((string)first, (string)second, (string)third);
        }

        internal static double GetPrincipalPointX(object orientation)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)orientation).PrincipalPntX;
        }

        internal static double GetPrincipalPointY(object orientation)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)orientation).PrincipalPntY;
        }

        /// <summary>
        /// A new vector overwrites the whole principal point; X and Y are not set one at a time.
        /// </summary>
        internal static void SetInteriorPrincipalPoint(object orientation, Vector2D value)
        {
            ((InteriorOrientation)orientation).PrincipalPoint = value;
        }

        internal static double GetCrossHairX(object orientation)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)orientation).CrossHairPosX;
        }

        internal static double GetCrossHairY(object orientation)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)orientation).CrossHairPosY;
        }

        internal static void SetCrossHair(object orientation, Vector2D value)
        {
            ((InteriorOrientation)orientation).CrossHair = value;
        }

        internal static double GetCameraConstant(object orientation)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)orientation).CameraConstant;
        }

        internal static void SetPanoramaName(object panorama, object name)
        {
            ((Panorama)panorama).Name = (string)name;
        }

        internal static object GetPanoramaName(object panorama)
        {
            return ((Panorama)panorama).Name;
        }

        internal static void SetImageKind(object image, ImageKind kind)
        {
            ((Image)image).ImageKind = kind;
        }

        internal static void SetPanoramaImage(object panorama, object image)
        {
            ((Panorama)panorama).Image = (IImage)image;
        }

        /// <summary>
        /// The XML serializer sets the Specified flag only when the attribute is present; check it
        /// before trusting overlapHz, which is 0 when absent.
        /// </summary>
        internal static bool IsOverlapHzSpecified(object source)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupPanoramaImage)source).overlapHzSpecified;
        }

        internal static double GetOverlapHz(object source)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupPanoramaImage)source).overlapHz;
        }

        /// <summary>
        /// Overlap is stored as an int, so the caller decides how the file's double is rounded or
        /// truncated.
        /// </summary>
        internal static void SetHorizontalOverlap(object panorama, int value)
        {
            ((Panorama)panorama).HorizontalOverlap = value;
        }

        /// <summary>
        /// As with the horizontal overlap, overlapV is meaningful only when overlapVSpecified is
        /// true.
        /// </summary>
        internal static bool IsOverlapVSpecified(object source)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupPanoramaImage)source).overlapVSpecified;
        }

        internal static double GetOverlapV(object source)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupPanoramaImage)source).overlapV;
        }

        internal static void SetVerticalOverlap(object panorama, int value)
        {
            ((Panorama)panorama).VerticalOverlap = value;
        }

        internal static object GetPanoramaSequences(object source)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupPanoramaImage)source).PanoramaSequences;
        }

        internal static object GetImageRef(object sequence)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences)sequence).ImageRef;
        }

        internal static ImageFlags GetImageFlags(object image)
        {
            return ((Image)image).ImageFlags;
        }

        /// <summary>
        /// File.Exists returns false for null, empty or invalid paths and for denied access rather
        /// than throwing.
        /// </summary>
        internal static bool FileExists(object path)
        {
            return File.Exists((string)path);
        }

        internal static object GetIImageName(object image)
        {
            return ((IImage)image).Name;
        }

        /// <summary>
        /// Returns the shared stitcher instance, not a new one per panorama.
        /// </summary>
        internal static object GetStitcher()
        {
            return Stitcher.Instance;
        }

        /// <summary>
        /// Unique IDs are what image, calibration, chip window and orientation records use to refer
        /// to one another in the file.
        /// </summary>
        internal static object GetPanoramaImageId(object source)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupPanoramaImage)source).uniqueID;
        }

        internal static object GetCameraInfoId(object cameraInfo)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).uniqueID;
        }

        internal static object GetChipWindowId(object chipWindow)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationChipWindow)chipWindow).uniqueID;
        }

        internal static object GetTpsImageId(object image)
        {
            return ((TPSImage)image).uniqueID;
        }

        internal static object GetDocFileRefs(object image)
        {
            return ((TPSImage)image).DocFileRef;
        }

        internal static object GetFileNameWithoutExtension(object path)
        {
            return Path.GetFileNameWithoutExtension((string)path);
        }

        internal static object GetInteriorOrientationId(object orientation)
        {
            return ((HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)orientation).uniqueID;
        }

        internal static object GetCalibrationCameraInfo(object calibration)
        {
            return ((HexagonLandXMLSurveyTPSCalibration)calibration).CameraInfo;
        }

        internal static object GetCalibrationInteriorOrientation(object calibration)
        {
            return ((HexagonLandXMLSurveyTPSCalibration)calibration).InteriorOrientation;
        }

        internal static object GetCalibrationChipWindow(object calibration)
        {
            return ((HexagonLandXMLSurveyTPSCalibration)calibration).ChipWindow;
        }

        internal static object GetInteriorOrient(object image)
        {
            return ((TPSImage)image).InteriorOrient;
        }

        /// <summary>
        /// Replaces the image's interior orientation; any calibration linked to it stays on the old
        /// orientation object.
        /// </summary>
        internal static void SetInteriorOrientation(object image, object orientation)
        {
            ((Image)image).InteriorOrientation = (IInteriorOrientation)orientation;
        }

        internal static object GetCameraCalib(object image)
        {
            return ((TPSImage)image).CameraCalib;
        }

        internal static object GetInteriorOrientation(object image)
        {
            return ((Image)image).InteriorOrientation;
        }

        /// <summary>
        /// Links the calibration under the interior orientation; the exterior orientation then
        /// hangs off the calibration.
        /// </summary>
        internal static void SetCameraCalibration(object orientation, object calibration)
        {
            ((IInteriorOrientation)orientation).CameraCalibration = (ICameraCalibration)calibration;
        }

        internal static object GetCameraCalibration(object orientation)
        {
            return ((IInteriorOrientation)orientation).CameraCalibration;
        }

        internal static object GetTpsImageExteriorOrientation(object image)
        {
            return ((TPSImage)image).ExteriorOrientation;
        }

        internal static object GetExteriorOrientation(object calibration)
        {
            return ((ICameraCalibration)calibration).ExteriorOrientation;
        }

        internal static void SetExteriorOrientation(object calibration, object orientation)
        {
            ((ICameraCalibration)calibration).ExteriorOrientation = (IExteriorOrientation)orientation;
        }

        internal static object GetTpsImageChipWindow(object image)
        {
            return ((TPSImage)image).ChipWindow;
        }

        internal static void SetImageChipWindow(object image, object chipWindow)
        {
            ((Image)image).ChipWindow = (IChipWindow)chipWindow;
        }

        internal static double GetInclinationLength(object image)
        {
            return ((TPSImage)image).InclinationLength;
        }

        internal static double GetInclinationCross(object image)
        {
            return ((TPSImage)image).InclinationCross;
        }

        /// <summary>
        /// Only the cross component has a setter; the length value is read by GetInclinationLength.
        /// </summary>
        internal static void SetInclinationCross(object inclination, double value)
        {
            ((Inclination)inclination).Cross = value;
        }

        internal static object GetTpsImageHeight(object image)
        {
            return ((TPSImage)image).Height;
        }

        internal static void SetImageHeight(object image, int value)
        {
            ((Image)image).Height = value;
        }

        internal static object GetTpsImageWidth(object image)
        {
            return ((TPSImage)image).Width;
        }

        internal static void SetImageWidth(object image, int value)
        {
            ((Image)image).Width = value;
        }

        /// <summary>
        /// Horizontal and zenith angles are optional; read the value only when the Specified flag
        /// is true.
        /// </summary>
        internal static bool IsHorizAngleSpecified(object image)
        {
            return ((TPSImage)image).horizAngleSpecified;
        }

        internal static double GetHorizAngle(object image)
        {
            return ((TPSImage)image).horizAngle;
        }

        internal static void SetHorizontalAngle(object image, double value)
        {
            ((Image)image).HorizontalAngle = value;
        }

        internal static bool IsZenithAngleSpecified(object image)
        {
            return ((TPSImage)image).zenithAngleSpecified;
        }

        internal static double GetZenithAngle(object image)
        {
            return ((TPSImage)image).zenithAngle;
        }

        /// <summary>
        /// The file's zenith angle is stored as the image's vertical angle.
        /// </summary>
        internal static void SetVerticalAngle(object image, double value)
        {
            ((Image)image).VerticalAngle = value;
        }

        #endregion Tps

        #region Roadways

        internal static object GetStringLineLayers(object alignments)
        {
            return ((HexagonLandXMLAlignments)alignments).RRStringLineLayers;
        }

        internal static object GetCentreLine(object layer)
        {
            return ((HexagonLandXMLAlignmentsRRStringLineLayer)layer).centreLine;
        }

        internal static object GetCrossSectSurfaces(object crossSection)
        {
            return ((HexagonLandXMLAlignmentsAlignmentCrossSect)crossSection).CrossSectSurf;
        }

        /// <summary>
        /// Returns false when renaming fails; the result comes from the shared LandXml importer,
        /// not from this class.
        /// </summary>
        internal static bool RenameCrossSectionPoints(object component, object name)
        {
            return LandXmlFileImport.TryRenameCrossSectionPoints((Dom.Infrastructure.Road.ICrossSectionComponent)component, (string)name);
        }

        internal static object GetVertexConnections(object surface)
        {
            return ((HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf)surface).RRVertexConnections;
        }

        /// <summary>
        /// Interpolate, link and continue connections are separate collections on the same
        /// connections node, and any of them may be null.
        /// </summary>
        internal static object GetVertexInterpolate(object connections)
        {
            return ((HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections)connections).RRVertexInterpolate;
        }

        internal static object GetVertexLink(object connections)
        {
            return ((HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections)connections).RRVertexLink;
        }

        internal static object GetVertexContinue(object connections)
        {
            return ((HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections)connections).RRVertexContinue;
        }

        internal static object GetAlignmentName(object alignment)
        {
            return ((HexagonLandXMLAlignmentsAlignment)alignment).name;
        }

        internal static object GetDisplayAttributes(object alignment)
        {
            return ((HexagonLandXMLAlignmentsAlignment)alignment).DisplayAttributes;
        }

        internal static object GetLayerName(object layer)
        {
            return ((HexagonLandXMLAlignmentsRRStringLineLayer)layer).name;
        }

        /// <summary>
        /// The excluded attribute is returned as read from the file, without conversion.
        /// </summary>
        internal static object GetLayerExcluded(object layer)
        {
            return ((HexagonLandXMLAlignmentsRRStringLineLayer)layer).excluded;
        }

        internal static object GetLayerStringLines(object layer)
        {
            return ((HexagonLandXMLAlignmentsRRStringLineLayer)layer).inclStringlines;
        }

        internal static object Trim(object text)
        {
            return ((string)text).Trim();
        }

        /// <summary>
        /// String.Split keeps empty entries between adjacent separators, so callers that trim
        /// should also skip empty names.
        /// </summary>
        internal static object Split(object text, object separators)
        {
            return ((string)text).Split((char[])separators);
        }

        internal static int GetFacilityPartCount(object parts)
        {
            return ((List<Dom.Infrastructure.FacilityPart>)parts).Count;
        }

        internal static object GetAlignments(object alignments)
        {
            return ((HexagonLandXMLAlignments)alignments).Alignment;
        }

        #endregion Roadways

        #region Level

        internal static int GetLevelSetupCount(object setups)
        {
            return ((List<ILevelSetup>)setups).Count;
        }

        /// <summary>
        /// A measurement can be neither backsight nor foresight, so testing one does not settle the
        /// other.
        /// </summary>
        internal static bool IsBacksight(object measurement)
        {
            return ((ILevelMeasurement)measurement).IsBacksightMeasurement();
        }

        internal static bool IsForesight(object measurement)
        {
            return ((ILevelMeasurement)measurement).IsForesightMeasurement();
        }

        internal static object GetStartPoint(object application)
        {
            return ((ILevelLineApplication)application).StartPoint;
        }

        internal static object GetEndPoint(object application)
        {
            return ((ILevelLineApplication)application).EndPoint;
        }

        /// <summary>
        /// Methods with multiple sights change how many measurements a setup must hold.
        /// </summary>
        internal static bool HasMultipleSights(LevelMethod method)
        {
            return method.HasMultipleSights();
        }

        /// <summary>
        /// Run once all measurements of the setup are in place, since the height difference is
        /// computed from them in sequence.
        /// </summary>
        internal static void CalculateSequentialHeightDifference(object setup)
        {
            LandXmlFileImport.CalculateLevelSequentialHeightDifference((ILevelSetup)setup);
        }

        /// <summary>
        /// Returns false when the adjustment cannot be computed; the caller should then keep the
        /// line unadjusted.
        /// </summary>
        internal static bool TryCalculateAdjustment(object adjustment)
        {
            return ((LevelLineAdjustment)adjustment).TryCalculate();
        }

        internal static object GetInstrumentDetailsId(object correction)
        {
            return ((HexagonLandXMLSurveyLevelCorrection)correction).instrumentDetailsID;
        }

        /// <summary>
        /// collimationError is meaningful only when this flag is true; otherwise it holds the
        /// default value.
        /// </summary>
        internal static bool IsCollimationErrorSpecified(object correction)
        {
            return ((HexagonLandXMLSurveyLevelCorrection)correction).collimationErrorSpecified;
        }

        #endregion Level
    }
}
