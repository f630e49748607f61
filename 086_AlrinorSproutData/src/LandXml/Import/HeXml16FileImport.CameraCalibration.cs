using static Alrinor.Sprout.Math.Units.UnitExtensions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Media;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// The special case to read the HeXML files made of 12 version
    /// </summary>
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Convert the ui string into camera kind
        /// </summary>
        private static CameraKind ToCameraKind(object cameraKind)
        {
            // The value is cast, not converted, so an argument that is not a string throws
            // InvalidCastException, while null matches no case and falls through to Unknown.
            if ((string)cameraKind == "Hc_LenSys")
                return CameraKind.Fisheye;
            // Several file codes share one kind; the comparison is exact and case-sensitive.
            if ((string)cameraKind == "Hc_CamSys")
                return CameraKind.Fisheye;
            if ((string)cameraKind == "Hc_Ethos")
                return CameraKind.Telecam;
            if ((string)cameraKind == "Hc_Telecam")
                return CameraKind.Telecam;
            if ((string)cameraKind == "Hc_Pinhole")
                return CameraKind.WideAngle;
            // Any code not listed above, including an empty string, maps to Unknown.
            return CameraKind.Unknown;
        }

        /// <summary>
        /// Imports camera calibration information.
        /// </summary>
        /// <param name="hexagonCameraCalibration">The hexagon camera calibration.</param>
        private CameraCalibration CreateCameraCalibration(HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraCalibration)
        {
            var cameraCalibration = new CameraCalibration();

#if OTHER_DOMAIN_VERSION
            cameraCalibration.CameraKind = ToCameraKind(hexagonCameraCalibration.Description);
#endif
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(hexagonCameraCalibration.PixelSize))
                cameraCalibration.PixelSize = hexagonCameraCalibration.PixelSize.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(hexagonCameraCalibration.PixelScale))
                cameraCalibration.PixelScale = hexagonCameraCalibration.PixelScale;
#endif

            // Text that is not an integer leaves Height at its default instead of failing the
            // import.
            if (int.TryParse(hexagonCameraCalibration.ChipDimensionHeight, out int height))
                cameraCalibration.Height = height;

            if (int.TryParse(hexagonCameraCalibration.ChipDimensionWidth, out int width))
                cameraCalibration.Width = width;

            // The two distortion terms are set only as a pair; if either is NaN, both keep their
            // defaults.
            if (!double.IsNaN(hexagonCameraCalibration.DistortionK1) && !double.IsNaN(hexagonCameraCalibration.DistortionK2))
            {
#if OTHER_DOMAIN_VERSION
                cameraCalibration.DistortionK1 = hexagonCameraCalibration.DistortionK1;
#endif
#if OTHER_DOMAIN_VERSION
                cameraCalibration.DistortionK2 = hexagonCameraCalibration.DistortionK2;
#endif
            }

#if OTHER_DOMAIN_VERSION
            if (!string.IsNullOrEmpty(hexagonCameraCalibration.ChipWindow))
                cameraCalibration.OpticalFieldOfView = GetChipWindow(hexagonCameraCalibration.ChipWindow);
#endif

            // Position and angles come from the calibration record itself, through the overload
            // that reads the camera info.
            cameraCalibration.ExteriorOrientation = CreateExteriorOrientation(hexagonCameraCalibration);

            return cameraCalibration;
        }

        /// <summary>
        /// Imports exterior orientation information.
        /// </summary>
        /// <param name="hexagonExteriorOrientation">The exterior orientation info.</param>
        private IExteriorOrientation CreateExteriorOrientation(TPSImageExteriorOrientation hexagonExteriorOrientation)
        {
            // create the exterior orientation object
            ExteriorOrientation exteriorOrientation = new ExteriorOrientation();

            // origin.
            if (!double.IsNaN(hexagonExteriorOrientation.PosX) &&
                !double.IsNaN(hexagonExteriorOrientation.PosY) &&
                !double.IsNaN(hexagonExteriorOrientation.PosZ))
            {
                // Position is set only when all three coordinates are present, so a partial origin
                // never mixes file values with defaults.
#if OTHER_DOMAIN_VERSION
                exteriorOrientation.Position = new Alrinor.Sprout.Math.Vector3D(
                    hexagonExteriorOrientation.PosX.ToInvariantLinear(LinearUnit),
                    hexagonExteriorOrientation.PosY.ToInvariantLinear(LinearUnit),
                    hexagonExteriorOrientation.PosZ.ToInvariantLinear(LinearUnit));
#endif
            }

            // phi angle
            if (!double.IsNaN(hexagonExteriorOrientation.Phi))
                exteriorOrientation.Phi = hexagonExteriorOrientation.Phi.ToAngle(AngularUnit);

            // theta angle
            if (!double.IsNaN(hexagonExteriorOrientation.Theta))
                exteriorOrientation.Theta = hexagonExteriorOrientation.Theta.ToAngle(AngularUnit);

            // kappa angle
            if (!double.IsNaN(hexagonExteriorOrientation.Kappa))
                exteriorOrientation.Kappa = hexagonExteriorOrientation.Kappa.ToRawAngle(AngularUnit);

            // Kappa is converted with ToRawAngle while phi and theta go through ToAngle, so the
            // three angles do not share one conversion path.
            return exteriorOrientation;
        }

        /// <summary>
        /// Imports exterior orientation information.
        /// </summary>
        /// <param name="hexagonCameraCalibration">The hexagon camera calibration.</param>
        private IExteriorOrientation CreateExteriorOrientation(HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCameraCalibration)
        {
            // create the exterior orientation object

            ExteriorOrientation exteriorOrientation = new ExteriorOrientation();

            // origin.
            if (!double.IsNaN(hexagonCameraCalibration.PosX) &&
                !double.IsNaN(hexagonCameraCalibration.PosY) &&
                !double.IsNaN(hexagonCameraCalibration.PosZ))
            {
                // As in the other overload, position is taken only when X, Y and Z are all
                // present.
#if OTHER_DOMAIN_VERSION
                exteriorOrientation.Position = new Alrinor.Sprout.Math.Vector3D(
                    hexagonCameraCalibration.PosX.ToInvariantLinear(LinearUnit),
                    hexagonCameraCalibration.PosY.ToInvariantLinear(LinearUnit),
                    hexagonCameraCalibration.PosZ.ToInvariantLinear(LinearUnit));
#endif
            }

            // phi angle
            if (!double.IsNaN(hexagonCameraCalibration.Phi))
                exteriorOrientation.Phi = hexagonCameraCalibration.Phi.ToAngle(AngularUnit);

            // theta angle
            if (!double.IsNaN(hexagonCameraCalibration.Theta))
                exteriorOrientation.Theta = hexagonCameraCalibration.Theta.ToAngle(AngularUnit);

            // kappa angle
            if (!double.IsNaN(hexagonCameraCalibration.Kappa))
                exteriorOrientation.Kappa = hexagonCameraCalibration.Kappa.ToRawAngle(AngularUnit);

            // Fields that are NaN keep the defaults of a new ExteriorOrientation.
            return exteriorOrientation;
        }

        /// <summary>
        /// Imports info from a Hexagon type image.
        /// </summary>
        /// <param name="hexagonTpsImage">The hexagon TPS image.</param>
        private Image CreateImage(TPSImage hexagonTpsImage)
        {
            var image = new Image();
            // ProcessImage fills the image through the reference, so the object returned is
            // whatever ProcessImage leaves in the variable.
            ProcessImage(hexagonTpsImage, ref image);
            return image;
        }

        /// <summary>
        /// Imports image information.
        /// </summary>
        /// <param name="hexagonImageReference">The hexagon image reference.</param>
        private Image CreateImage(Alrinor.Sprout.Data.LandXml.V12.DocFileRef hexagonImageReference)
        {
            var image = new Image();

            // A missing reference yields an empty image, and nothing is registered in
            // ImageFileNames.
            if (hexagonImageReference == null)
                return image;

            // These defaults stand in when the file omits location or qualName.
            string qualifiedName = "Image";
            string additionalInfo = "Unknown";

            if (!string.IsNullOrEmpty(hexagonImageReference.name))
            {
                image.Name = hexagonImageReference.name;
            }

            if (!string.IsNullOrEmpty(hexagonImageReference.qualName))
            {
                additionalInfo = hexagonImageReference.qualName;
            }

            // location provided?
            if (!string.IsNullOrEmpty(hexagonImageReference.location))
            {
                qualifiedName = hexagonImageReference.location;
            }

            // Image files are resolved relative to the file being imported.
            string basepath = this.FilePath;
            string program = qualifiedName;
            // With no name, path stays that empty name; otherwise it joins name and qualifier,
            // e.g. name "IMG1" without qualName gives "IMG1/Unknown".
            string path = string.IsNullOrEmpty(image.Name) ? image.Name : string.Format(CultureInfo.InvariantCulture, "{0}/{1}", image.Name, additionalInfo);

            // resolve standard file path
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            ImageFileNames.TryAdd(image.Name, StandardFileNamingConvention(basepath, program, path));
#endif

            return image;
        }

        /// <summary>
        /// Imports interior orientation information.
        /// </summary>
        /// <param name="hexagonInteriorOrientation">The hexagon interior orientation.</param>
        private InteriorOrientation CreateInteriorOrientation(HexagonLandXMLSurveyTPSCalibrationInteriorOrientation hexagonInteriorOrientation)
        {
            var interiorOrientation = new InteriorOrientation();

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(hexagonInteriorOrientation.CameraConstant))
                interiorOrientation.CameraConstant = hexagonInteriorOrientation.CameraConstant.ToDistance(LinearUnit);
#endif

            // Principal point and cross hair are each set only when both coordinates are present.
            if (!double.IsNaN(hexagonInteriorOrientation.PrincipalPntX) && !double.IsNaN(hexagonInteriorOrientation.PrincipalPntY))
                interiorOrientation.PrincipalPoint = new Sprout.Math.Vector2D(hexagonInteriorOrientation.PrincipalPntX, hexagonInteriorOrientation.PrincipalPntY);

            if (!double.IsNaN(hexagonInteriorOrientation.CrossHairPosX) && !double.IsNaN(hexagonInteriorOrientation.CrossHairPosY))
                interiorOrientation.CrossHair = new Sprout.Math.Vector2D(hexagonInteriorOrientation.CrossHairPosX, hexagonInteriorOrientation.CrossHairPosY);

            // Any field missing from the file keeps the default of a new InteriorOrientation.
            return interiorOrientation;
        }
    }
}
