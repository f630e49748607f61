namespace Alrinor.Sprout.Data.LandXml.Export
{
    using Alrinor.Sprout.Data.LandXml;
    using Alrinor.Sprout.Data.LandXml.HeXml.V18;
    using Hsp = Alrinor.Sprout.Data.LandXml.HeXml.V18;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math.Units;
    using System.Collections.Generic;
    using System.Globalization;

    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Every field is optional, and a NaN value leaves its attribute unset instead of writing
        /// the text "NaN".
        /// </summary>
        private HexagonLandXMLSurveyTPSCalibrationChipWindow CreateChipWindow(IChipWindow chipWindow)
        {
            var chipWindowOfLandXml = new HexagonLandXMLSurveyTPSCalibrationChipWindow { uniqueID = GetUniqueId() };
            var position = chipWindow.Position;
            // A position with any NaN part writes no x or y at all; each count is written only
            // together with its position on the same axis.
            if (!position.IsPartialNaN)
            {
                if (!double.IsNaN(chipWindow.Position.X))
                {
#if OTHER_DOMAIN_VERSION
                    if (!double.IsNaN(chipWindow.XCount))
                    {
                        // The invariant culture keeps the decimal point fixed whatever the machine
                        // locale is, so the file can be read anywhere.
                        chipWindowOfLandXml.xCount = chipWindow.XCount.ToString(CultureInfo.InvariantCulture);
                    }
#endif

                    chipWindowOfLandXml.Xposition = chipWindow.Position.X.ToString(CultureInfo.InvariantCulture);
                }

                if (!double.IsNaN(chipWindow.Position.Y))
                {
#if OTHER_DOMAIN_VERSION
                    if (!double.IsNaN(chipWindow.YCount))
                    {
                        chipWindowOfLandXml.yCount = chipWindow.YCount.ToString(CultureInfo.InvariantCulture);
                    }
#endif

                    chipWindowOfLandXml.Yposition = chipWindow.Position.Y.ToString(CultureInfo.InvariantCulture);
                }
            }

            if (!double.IsNaN(chipWindow.Width))
            {
                chipWindowOfLandXml.width = chipWindow.Width.ToString(CultureInfo.InvariantCulture);
            }

            if (!double.IsNaN(chipWindow.Height))
            {
                chipWindowOfLandXml.height = chipWindow.Height.ToString(CultureInfo.InvariantCulture);
            }

            return chipWindowOfLandXml;
        }

        /// <summary>
        /// Missing components stay at the default of the generated class instead of being written
        /// as NaN.
        /// </summary>
        private TPSImageExteriorOrientation CreateExteriorOrientation(IExteriorOrientation exteriorOrientation)
        {
            var orientation = new TPSImageExteriorOrientation();
#if OTHER_DOMAIN_VERSION
            var projectionCenter = exteriorOrientation.ProjectionCenter;
            if (!projectionCenter.IsPartialNaN)
            {
                if (!double.IsNaN(projectionCenter.X))
                {
#if OTHER_DOMAIN_VERSION
                    orientation.ProjectionCenterX = exteriorOrientation.ProjectionCenter.X.ToDistanceInUnit(LinearUnit);
#endif
                }

#if OTHER_DOMAIN_VERSION
                if (!double.IsNaN(exteriorOrientation.ProjectionCenter.Y))
                {
                    orientation.ProjectionCenterY = exteriorOrientation.ProjectionCenter.Y.ToDistanceInUnit(LinearUnit);
                }
#endif

#if OTHER_DOMAIN_VERSION
                if (!double.IsNaN(exteriorOrientation.ProjectionCenter.Z))
                {
                    orientation.ProjectionCenterZ = exteriorOrientation.ProjectionCenter.Z.ToDistanceInUnit(LinearUnit);
                }
#endif
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(exteriorOrientation.Omega))
            {
                orientation.Omega = exteriorOrientation.Omega.ToRawAngleInUnit(AngularUnit);
            }
#endif

            if (!double.IsNaN(exteriorOrientation.Phi))
            {
                orientation.Phi = exteriorOrientation.Phi.ToRawAngleInUnit(AngularUnit);
            }

            if (!double.IsNaN(exteriorOrientation.Kappa))
            {
                orientation.Kappa = exteriorOrientation.Kappa.ToRawAngleInUnit(AngularUnit);
            }

            return orientation;
        }

        private HexagonLandXMLSurveyInstrumentSetupTPSImage CreateImage(IImage image)
        {
            // An image with no owners is not written, because its interior orientation and camera
            // calibration are both reached through the owner chain below.
            if (null == image.Owners())
            {
                return null;
            }

            // Chip windows are shared across images through the lookup, so equal windows are
            // written once; without a window the image is left out entirely and null is returned.
            HexagonLandXMLSurveyTPSCalibrationChipWindow chipWindow = GetOrCreateChipWindow(image.ChipWindow);
            if (null == chipWindow)
            {
                return null;
            }

            #region Create Image
            // A fresh unique id is issued for each image, so the same image exported twice gets
            // two different ids.
            var tpsImage = new HexagonLandXMLSurveyInstrumentSetupTPSImage { uniqueID = GetUniqueId(), DocFileRef = ToDocFileRef(image) };
            if (!double.IsNaN(image.HorizontalAngle))
            {
                tpsImage.horizAngle = image.HorizontalAngle.ToRawAngleInUnit(AngularUnit);
            }

            if (!double.IsNaN(image.VerticalAngle))
            {
                tpsImage.zenithAngle = image.VerticalAngle.ToRawAngleInUnit(AngularUnit);
            }

            #region Inclination
            var inclination = (IInclination)image;
            if (null != inclination)
            {
                if (!double.IsNaN(inclination.Length))
                {
                    tpsImage.inclinationIndex = inclination.Length.ToRawAngleInUnit(AngularUnit).ToString(CultureInfo.InvariantCulture);
                }

                if (!double.IsNaN(inclination.Cross))
                {
                    tpsImage.tiltOrientAngle = inclination.Cross.ToRawAngleInUnit(AngularUnit).ToString(CultureInfo.InvariantCulture);
                }
            }
            #endregion Inclination
            // The Specified flags decide whether the serializer writes each attribute. A standard
            // deviation is written only when its angle is present as well.
            if (double.IsNaN(image.HorizontalAngle))
            {
                tpsImage.horizAngleSpecified = false;
            }
            else
            {
                tpsImage.horizAngleSpecified = true;
#if OTHER_DOMAIN_VERSION
                if (double.IsNaN(image.HorizontalStdev))
                {
                    tpsImage.horizAngleStdVSpecified = false;
                }
                else
                {
                    tpsImage.horizAngleStdVSpecified = true;
                    tpsImage.horizAngleStdV = image.HorizontalStdev.ToRawAngleInUnit(AngularUnit).ToString(CultureInfo.InvariantCulture);
                }
#endif
            }

            if (double.IsNaN(image.VerticalAngle))
            {
                tpsImage.zenithAngleSpecified = false;
            }
            else
            {
                tpsImage.zenithAngleSpecified = true;
#if OTHER_DOMAIN_VERSION
                if (double.IsNaN(image.VerticalStdev))
                {
                    tpsImage.zenithAngleStdVSpecified = false;
                }
                else
                {
                    tpsImage.zenithAngleStdVSpecified = true;
                    tpsImage.zenithAngleStdV = image.VerticalStdev.ToRawAngleInUnit(AngularUnit).ToString(CultureInfo.InvariantCulture);
                }
#endif
            }

            // The index and tilt values are written as they are, without converting to the angular
            // unit, and this replaces any inclination values that were set above.
#if OTHER_DOMAIN_VERSION
            if (double.IsNaN(image.InclinationIndex))
            {
                tpsImage.inclinationIndexSpecified = false;
            }
            else
            {
                tpsImage.inclinationIndexSpecified = true;
                tpsImage.inclinationIndex = image.InclinationIndex.ToString(CultureInfo.InvariantCulture);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (double.IsNaN(image.InclinationIndex))
            {
                tpsImage.inclinationIndexSpecified = false;
            }
            else
            {
                tpsImage.inclinationIndexSpecified = true;
                if (double.IsNaN(image.InclinationLongitudinalStdev))
                {
                    tpsImage.inclinationIndexStdVSpecified = false;
                }
                else
                {
                    tpsImage.inclinationIndexStdVSpecified = true;
                    // This uses the raw angle with no target unit, unlike the horizontal and
                    // zenith deviations, which are converted to the export angular unit.
                    tpsImage.inclinationIndexStdV = image.InclinationLongitudinalStdev.ToRawAngle().ToString(CultureInfo.InvariantCulture);
                }
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (double.IsNaN(image.TiltIndex))
            {
                tpsImage.tiltOrientAngleSpecified = false;
            }
            else
            {
                tpsImage.tiltOrientAngleSpecified = true;
                tpsImage.tiltOrientAngle = image.TiltIndex.ToString(CultureInfo.InvariantCulture);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (double.IsNaN(image.TiltIndex))
            {
                tpsImage.tiltOrientAngleSpecified = false;
            }
            else
            {
                tpsImage.tiltOrientAngleSpecified = true;
                if (double.IsNaN(image.InclinationLateralStdev))
                {
                    tpsImage.tiltOrientAngleStdVSpecified = false;
                }
                else
                {
                    tpsImage.tiltOrientAngleStdVSpecified = true;
                    tpsImage.tiltOrientAngleStdV = image.InclinationLateralStdev.ToRawAngle().ToString(CultureInfo.InvariantCulture);
                }
            }
#endif

            tpsImage.ChipWindow = chipWindow.uniqueID;
            // The first owner chain goes from the image to its interior orientation and then on to
            // the camera calibration. Each step may be null, and that only leaves out the parts
            // that depend on it.
            var interiorOrientation = (IInteriorOrientation)image.Owners();
            if (interiorOrientation != null)
            {
                var interiorOrientationOfLandXml = GetOrCreateInteriorOrientation(interiorOrientation);
                if (interiorOrientationOfLandXml != null)
                {
                    tpsImage.InteriorOrientation = interiorOrientationOfLandXml;
                }

#if OTHER_DOMAIN_VERSION
                var cameraCalibration = (ICameraCalibration)interiorOrientation.Owners();
                if (cameraCalibration != null)
                {
                    var cameraInfo = GetOrCreateCamerCalibration(cameraCalibration);
                    if (cameraInfo != null)
                    {
                        // The camera type comes from the image, but the calibration object is
                        // shared, so the last image exported sets the type for every image that
                        // uses it.
#if OTHER_DOMAIN_VERSION
                        cameraInfo.CameraType = ToCameraType(image.CameraType);
#endif
                        tpsImage.CameraInfoID = cameraInfo.uniqueID;
                    }

#if OTHER_DOMAIN_VERSION
                    var calibrationConstant = cameraCalibration.CalibrationConstant;
#endif
                    if (!double.IsNaN(calibrationConstant))
                    {
                        tpsImage.cameraConstant = calibrationConstant.ToDistanceInUnit(LinearUnit);
                        // The deviation is written only when the constant itself exists, and a NaN
                        // deviation clears its Specified flag.
#if OTHER_DOMAIN_VERSION
                        if (double.IsNaN(((IStdevable)cameraCalibration).CalibrationConstantStdev))
                        {
                            tpsImage.cameraConstantStdVSpecified = false;
                        }
                        else
                        {
                            tpsImage.cameraConstantStdVSpecified = true;
#if OTHER_DOMAIN_VERSION
                            tpsImage.cameraConstantStdV = cameraCalibration.CalibrationConstantStdevInUnit(LinearUnit);
#endif
                        }
#endif
                    }
                }
#endif
            }

            // A reference point takes priority as the projection center. Otherwise the position of
            // the interior orientation is used, and its principal point offsets are set to zero.
#if OTHER_DOMAIN_VERSION
            var referencePoint = (IPoint3)image.ReferencePoint(false);
#endif
            var exteriorOrientation = new TPSImageExteriorOrientation();
#if OTHER_DOMAIN_VERSION
            if (null != referencePoint)
            {
                exteriorOrientation.ProjectionCenterX = referencePoint.GetY().ToDistanceInUnit(LinearUnit);
                exteriorOrientation.ProjectionCenterY = referencePoint.GetX().ToDistanceInUnit(LinearUnit);
                // A missing height becomes 0 through GetValueOrDefault, so the Z value is always
                // written.
#if OTHER_DOMAIN_VERSION
                exteriorOrientation.ProjectionCenterZ = referencePoint.Height().GetValueOrDefault().ToDistanceInUnit(LinearUnit);
#endif
            }
            else
            {
                exteriorOrientation.PrincipalPointX = 0d;
                exteriorOrientation.PrincipalPointY = 0d;
#if OTHER_DOMAIN_VERSION
                exteriorOrientation.ProjectionCenterX = interiorOrientation.Position.X.ToDistanceInUnit(LinearUnit);
                exteriorOrientation.ProjectionCenterY = interiorOrientation.Position.Y.ToDistanceInUnit(LinearUnit);
                exteriorOrientation.ProjectionCenterZ = interiorOrientation.Height().GetValueOrDefault().ToDistanceInUnit(LinearUnit);
#endif
            }
#endif

            // Kappa is left unset when it is not finite, while omega and phi fall back to 0 when
            // they are NaN, so those two are always written.
#if OTHER_DOMAIN_VERSION
            if (image.Kappa.IsFinite())
            {
                exteriorOrientation.Kappa = image.Kappa.ToRawAngleInUnit(AngularUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            exteriorOrientation.Omega = !double.IsNaN(image.Omega) ? image.Omega.ToRawAngleInUnit(AngularUnit) : 0d;
            exteriorOrientation.Phi = !double.IsNaN(image.Phi) ? image.Phi.ToRawAngleInUnit(AngularUnit) : 0d;
#endif
            tpsImage.ExteriorOrientation = exteriorOrientation;
            #endregion Create Image
            return tpsImage;
        }

        /// <summary>
        /// Returns null when the query cache holds no images, so callers must handle null as well
        /// as an empty map.
        /// </summary>
        private System.Collections.Generic.Dictionary<Alrinor.Sprout.Model.IMetadataProvider, System.Collections.Generic.IList<Alrinor.Sprout.Dom.Imaging.Image>>
            CreateImages(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit workUnit)
        {
            if (this.QueryCache.Images.Count > 0)
            {
                //Dictionary to find links between WorkUnit and Image
                var imagesByOwner = new System.Collections.Generic.Dictionary<Alrinor.Sprout.Model.IMetadataProvider, System.Collections.Generic.IList<Alrinor.Sprout.Dom.Imaging.Image>>(
                    Alrinor.Sprout.Model.EntityIdComparer<Alrinor.Sprout.Model.IMetadataProvider>.Instance);
                // Image files are written into a fixed subfolder beside the export path, and the
                // document references them from there.
                var imageFolder = System.IO.Path.Combine(Path, "!NodeJob_");
                foreach (var image in DataContext.GetFiltered(QueryCache.Images))
                {
                    // The folder check sits inside the loop, so the folder is only created when at
                    // least one filtered image is actually visited.
                    var directory = new System.IO.DirectoryInfo(imageFolder);
                    if (!directory.Exists)
                    {
                        directory.Create();
                    }

                    foreach (Alrinor.Sprout.Model.IMetadataProvider owner in image.Owners())
                    {
                        // The owner comparer matches owners by entity id, so separate instances of
                        // the same owner share one list instead of each getting its own entry.
                        if (!imagesByOwner.TryGetValue(owner, out var images))
                        {
                            images = new List<Image>();
                        }

                        images.Add(image);
                        imagesByOwner.AddOrUpdate(owner, images);
                    }

                    string fileName = image.Name;
                    if (!System.IO.Path.HasExtension(image.Name))
                    {
                        fileName = string.Format(CultureInfo.InvariantCulture, "NodeItInv", image.Name, "ErM");
                    }

                    string filePath = System.IO.Path.Combine(imageFolder, fileName);
                    // An existing file with the same name is kept and not overwritten, so two
                    // images with the same name end up sharing one file on disk.
                    if (!System.IO.File.Exists(filePath))
                    {
                        image.SaveImage(workUnit, DataContext.TransformationSetProvider, filePath);
                    }
                }

                return imagesByOwner;
            }

            return null;
        }

        /// <summary>
        /// The affine X goes to affinity scale and the affine Y goes to affinity rotation. The
        /// principal point is copied without unit conversion, while the focal length is converted
        /// to the linear unit.
        /// </summary>
        private Hsp.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation CreateInteriorOrientation(Alrinor.Sprout.Dom.Imaging.IInteriorOrientation interiorOrientation)
        {
            var interiorOrientationOfLandXml = new Hsp.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation
            { uniqueID = GetUniqueId() };

#if OTHER_DOMAIN_VERSION
            var affineParameter = interiorOrientation.AffineParameter;
#endif
            // When any part is NaN, both affine attributes are left out, even if the other part
            // holds a valid number.
#if OTHER_DOMAIN_VERSION
            if (!affineParameter.IsPartialNaN)
            {
                if (!double.IsNaN(affineParameter.X))
                {
                    interiorOrientationOfLandXml.affinityScale = affineParameter.X;
                }

                if (!double.IsNaN(affineParameter.Y))
                {
                    interiorOrientationOfLandXml.affinityRotation = affineParameter.Y;
                }
            }
#endif

            if (!double.IsNaN(interiorOrientation.FocalLength))
            {
                interiorOrientationOfLandXml.focalLength = interiorOrientation.FocalLength.ToDistanceInUnit(LinearUnit);
            }

            var principalPoint = interiorOrientation.PrincipalPoint;
            if (!principalPoint.IsPartialNaN)
            {
                if (!double.IsNaN(principalPoint.X))
                {
                    interiorOrientationOfLandXml.principalPointX = principalPoint.X;
                }

                if (!double.IsNaN(principalPoint.Y))
                {
                    interiorOrientationOfLandXml.principalPointY = principalPoint.Y;
                }
            }

            return interiorOrientationOfLandXml;
        }
    }
}
