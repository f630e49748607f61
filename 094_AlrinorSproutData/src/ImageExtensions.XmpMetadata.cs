/*
 * Builds an XMP metadata tree that describes one image: size, WGS84 geodetic position with
 * optional standard deviations, interior orientation and camera calibration, attitude angles and
 * platform kind. The private extension method fills a single RDF description in stages, and each
 * stage runs only when its source data exists. Optional values are copied together with a matching
 * Specified flag, and NaN marks a value as absent. Attitude conversion to the local grid goes
 * either through a static numeric routine or through the supplied transformation set provider,
 * depending on the pose. The finished description is wrapped in RDF and XmpMeta objects and
 * returned, or null when no usable position is available.
 */
using System;

using Alrinor.Common;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Utilities;

using Dom = Alrinor.Sprout.Dom;

using RDFDescription = Alrinor.Sprout.Dom.Imaging.XmpMeta.RDFDescription;
using XmpMeta = Alrinor.Sprout.Dom.Imaging.XmpMeta.XmpMeta;
using RDF = Alrinor.Sprout.Dom.Imaging.XmpMeta.RDF;
using DistortionModel = Alrinor.Sprout.Dom.Imaging.XmpMeta.DistortionModel;
using PlatformKind = Alrinor.Sprout.Dom.Imaging.XmpMeta.PlatformKind;

using Alrinor.Sprout.Core;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Math.Units;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Data
{
    /// <summary>
    /// Extended functionality for model images (e.g. XMP metadata support).
    /// </summary>
    public static partial class ImageExtensions
    {
        /// <summary>
        /// Returns the XMP metadata DOM corresponding to the given image.
        /// </summary>
        /// <param name="image">
        /// Digital, film or scanned image.
        /// </param>
        /// <param name="wgs84Position">
        /// Image position in WGS84. If null, or not a WGS84 ellipsoidal position with X, Y and Z,
        /// then no metadata is returned.
        /// </param>
        /// <param name="transformationSetProvider">the provider of the transformations to the local grid</param>
        /// <remarks>
        /// Empirical XYZ standard deviations are sampled from the position's quality block:
        /// StdDevLatitude, StdDevLongitude, StdDevEllipsoidalHeight. If these samples are
        /// unavailable, then the XMP output will have the *'XYZ' standard deviations omitted.
        /// </remarks>
        private static XmpMeta GetXmpMeta(this object image, object transformationSetProvider, object wgs84Position)
        {
            // Stays null until the position check passes, so every later stage can assume a
            // description exists.
            RDFDescription desc = null;

            // A null argument gives a null position and a null result. A non-null object that is
            // not an IPosition makes this cast throw instead.
            IPosition pos = (IPosition)wgs84Position;

            IQuality posQuality = pos?.Quality;

            // All five conditions must hold before anything is built. X and Y are in radians and
            // are converted to degrees for latitude and longitude, while Z is copied unchanged as
            // the ellipsoidal height.
            if (image != null && pos != null && pos.HasXYZ() && pos.CRS != null && pos.IsWGS84Ellipsoidal())
            {
                // pos1..2 are geodetic angular quantities
                desc = new RDFDescription
                {
                    Width = (uint)((IImage)image).Width,
                    Height = (uint)(((IImage)image).Length),
                    Latitude = pos.X.FromRadians(AngularUnit.Degree),
                    Longitude = pos.Y.FromRadians(AngularUnit.Degree),
                    EllipsoidalHeight = pos.Z,
                };
            }
            else
            {
                // Returning here means the later stages never see a null description.
                return null;
            }

            // The three deviations are written together, and only when the quality block can
            // produce all of them. Otherwise every StdDev field keeps its Specified flag false.
            if (posQuality != null && posQuality.ComputeStandardDeviations(out double xStdDev, out double yStdDev, out double zStdDev))
            {
                desc.StdDevLatitude = xStdDev; // m.
                desc.StdDevLatitudeSpecified = true;
                desc.StdDevLongitude = yStdDev; // m.
                desc.StdDevLongitudeSpecified = true;
                desc.StdDevEllipsoidalHeight = zStdDev; // m.
                desc.StdDevEllipsoidalHeightSpecified = true;
            }

            // The image is cast to IImage here and in every later stage, so any non-null image
            // that is not an IImage fails at the earlier Width cast.
            IInteriorOrientation features = ((IImage)image).InteriorOrientation;
            // Calibration is read only when interior orientation exists, which lets the block
            // below check both values for null in one condition.
            ICameraCalibration ci = features != null ? (ICameraCalibration)features.Calibration : null;
            if (features != null)
            {
                desc.PrincipalPointX = features.PrincipalPoint.X;
                desc.PrincipalPointY = features.PrincipalPoint.Y;

                // Focal length is scaled by 1000, so 0.035 becomes 35. Both camera constants start
                // equal to this scaled value.
                desc.FocalLength = features.FocalLength * 1000;
                desc.CameraConstantX = desc.FocalLength;
                desc.CameraConstantY = desc.FocalLength;
            }

            if (features != null && ci != null)
            {
                // A NaN X pixel size on the calibration falls back to the size the image itself
                // reports.
                desc.PixelSize = !double.IsNaN(ci.XPixelSize) ? ci.XPixelSize : image.GetPixelSize();

                if (!double.IsNaN(ci.YPixelScale))
                {
                    desc.XPixelScale = ci.XPixelScale;
                    desc.XPixelScaleSpecified = true;
                    // With a Y pixel scale of 1.01 and a camera constant X of 35, camera constant
                    // Y becomes 35.35. This replaces the equal value set above.
                    desc.CameraConstantY = ci.YPixelScale * desc.CameraConstantX;
                }

                // Each distortion coefficient is read once here. In the checks below, NaN means
                // the coefficient is absent, so only real values are copied and flagged as
                // specified.
                double RadDistortion1 = ci.RadialDistortionK1();
                double RadDistortion2 = ci.RadialDistortionK2();
                double RadDistortion3 = ci.RadialDistortionK3();
                double RadDistortion4 = ci.RadialDistortionK4();
                double RadDistortion5 = ci.RadialDistortionK5();
                double RadDistortion6 = ci.RadialDistortionK6();

                double TanDistortion1 = ci.TangentialDistortionP1();
                double TanDistortion2 = ci.TangentialDistortionP2();
                double TanDistortion3 = ci.TangentialDistortionP3();
                double TanDistortion4 = ci.TangentialDistortionP4();
                double TanDistortion5 = ci.TangentialDistortionP5();
                double TanDistortion6 = ci.TangentialDistortionP6();

                // The three denominator terms follow the same NaN-means-absent rule as the radial
                // and tangential terms.
                double radialDistortionD1 = ci.RadialDistortionDenominatorKD1();
                double radialDistortionD2 = ci.RadialDistortionDenominatorKD2();
                double radialDistortionD3 = ci.RadialDistortionDenominatorKD3();

                if (!double.IsNaN(RadDistortion1))
                {
                    desc.RadDistortion1 = RadDistortion1;
                    desc.RadDistortion1Specified = true;
                }
                if (!double.IsNaN(RadDistortion2))
                {
                    desc.RadDistortion2 = RadDistortion2;
                    desc.RadDistortion2Specified = true;
                }
                if (!double.IsNaN(RadDistortion3))
                {
                    desc.RadDistortion3 = RadDistortion3;
                    desc.RadDistortion3Specified = true;
                }
                if (!double.IsNaN(RadDistortion4))
                {
                    desc.RadDistortion4 = RadDistortion4;
                    desc.RadDistortion4Specified = true;
                }
                if (!double.IsNaN(RadDistortion5))
                {
                    desc.RadDistortion5 = RadDistortion5;
                    desc.RadDistortion5Specified = true;
                }
                if (!double.IsNaN(RadDistortion6))
                {
                    desc.RadDistortion6 = RadDistortion6;
                    desc.RadDistortion6Specified = true;
                }

                if (!double.IsNaN(radialDistortionD1))
                {
                    desc.RadDistortionD1 = radialDistortionD1;
                    desc.RadDistortionD1Specified = true;
                }
                if (!double.IsNaN(radialDistortionD2))
                {
                    desc.RadDistortionD2 = radialDistortionD2;
                    desc.RadDistortionD2Specified = true;
                }
                if (!double.IsNaN(radialDistortionD3))
                {
                    desc.RadDistortionD3 = radialDistortionD3;
                    desc.RadDistortionD3Specified = true;
                }

                if (!double.IsNaN(TanDistortion1))
                {
                    desc.TanDistortion1 = TanDistortion1;
                    desc.TanDistortion1Specified = true;
                }
                if (!double.IsNaN(TanDistortion2))
                {
                    desc.TanDistortion2 = TanDistortion2;
                    desc.TanDistortion2Specified = true;
                }
                if (!double.IsNaN(TanDistortion3))
                {
                    desc.TanDistortion3 = TanDistortion3;
                    desc.TanDistortion3Specified = true;
                }
                if (!double.IsNaN(TanDistortion4))
                {
                    desc.TanDistortion4 = TanDistortion4;
                    desc.TanDistortion4Specified = true;
                }
                if (!double.IsNaN(TanDistortion5))
                {
                    desc.TanDistortion5 = TanDistortion5;
                    desc.TanDistortion5Specified = true;
                }
                if (!double.IsNaN(TanDistortion6))
                {
                    desc.TanDistortion6 = TanDistortion6;
                    desc.TanDistortion6Specified = true;
                }

                // Skew is written only for the Fraser model. Another model with a valid skew
                // leaves Skew unset.
                if (ci.GetCameraDistortionModel() == CameraDistortionModel.Fraser && !double.IsNaN(ci.Skew))
                {
                    desc.Skew = ci.Skew;
                    desc.SkewSpecified = true;
                }

                // For the AdditionalParameters model, skew and shear go into SkewT1 and SkewT2,
                // and only when both are valid.
                if (ci.GetCameraDistortionModel() == CameraDistortionModel.AdditionalParameters && !double.IsNaN(ci.Skew) && !double.IsNaN(ci.Shear))
                {
                    desc.SkewT1 = ci.Skew;
                    desc.SkewT1Specified = true;
                    desc.SkewT2 = ci.Shear;
                    desc.SkewT2Specified = true;
                }

                // The model flag is set before the switch, so it is true even for the Correction
                // case, which assigns no model and leaves DistortionModel at its default value.
                desc.DistortionModelSpecified = true;

                switch (ci.GetCameraDistortionModel())
                {
                    case CameraDistortionModel.None:
                        desc.DistortionModel = DistortionModel.None;
                        break;

                    case CameraDistortionModel.Brown:
                        desc.DistortionModel = DistortionModel.Brown;
                        break;

                    case CameraDistortionModel.Fraser:
                        desc.DistortionModel = DistortionModel.Fraser;
                        break;

                    case CameraDistortionModel.Correction:
                        break;

                    case CameraDistortionModel.Jacobsen:
                        desc.DistortionModel = DistortionModel.Jacobsen;
                        break;

                    case CameraDistortionModel.Conrady:
                        desc.DistortionModel = DistortionModel.Conrady;
                        break;

                    case CameraDistortionModel.Fisheye:
                        desc.DistortionModel = DistortionModel.Fisheye;
                        break;

                    case CameraDistortionModel.AdditionalParameters:
                        desc.DistortionModel = DistortionModel.AdditionalParameters;
                        break;
                }
            }

            // Attitude stages are skipped when there is no exterior orientation or when it is not
            // a camera pose.
            if (((IImage)image).HasExteriorOrientation())
            {
                ICameraPose pose = ((IImage)image).ExteriorOrientation as ICameraPose;
                if (pose != null)
                {
                    Matrix4D r = pose.Attitude;
                    // An identity or all-zero attitude matrix is treated as having no attitude and
                    // is not converted.
                    if (r != Matrix4D.Identity && r != Matrix4D.Zero)
                    {
                        if (pose.IsGeocentric())
                        {
                            // Geocentric poses are converted with the static routine, using the
                            // image's WGS84 position as the reference. The covariance outputs are
                            // not read afterwards.
                            r = Numerics.ConvertWGS84CartesianAttitudeToLocalGrid(null, r, ((IGroupable)pose).DataSource, pos, null, out IQuality cov_rc, out Vector3D cov_fr, out Vector3D cov_r);
                        }
                        else
                        {
                            // Non-geocentric poses are converted through the provider. A non-null
                            // provider that is not an ITransformationSetProvider makes this cast
                            // throw.
                            r = ((ITransformationSetProvider)transformationSetProvider).ConvertWGS84CartesianAttitudeToLocalGrid(r, ((IGroupable)pose).DataSource, pos);
                        }

                        // The outputs come back in roll, pitch, yaw order. Pitch is then offset by
                        // a quarter turn, so a derived pitch of -90° is written as 0°. Yaw is
                        // negated, so 30° is written as -30°.
                        Matrix4D.ToYawPitchRoll(ref r, out double roll, out double pitch, out double yaw);
                        pitch += System.Math.PI * .5;
                        yaw = -yaw;

                        // All three angles are written together, and only when none of them is
                        // NaN. A single invalid angle leaves every attitude field unset.
                        if (!double.IsNaN(yaw) && !double.IsNaN(pitch) && !double.IsNaN(roll))
                        {
                            desc.Roll = roll.FromRadians(AngularUnit.Degree);
                            desc.RollSpecified = true;
                            desc.Pitch = pitch.FromRadians(AngularUnit.Degree);
                            desc.PitchSpecified = true;
                            desc.Yaw = yaw.FromRadians(AngularUnit.Degree);
                            desc.YawSpecified = true;
                        }
                    }
                }
            }

            // Panoramic cameras are marked as terrestrial platforms.
            if (((IImage)image).GetCameraKind() == CameraKind.Panoramic)
            {
                desc.PlatformKindSpecified = true;
                desc.PlatformKind = PlatformKind.Terrestrial;
            }

            // This check runs after the panoramic one, so an image from the named data source is
            // marked airborne even when its camera is panoramic.
            if (string.Equals(((IGroupable)image).DataSource.Name, "DATA_SOURCE_NAME"))
            {
                desc.PlatformKindSpecified = true;
                desc.PlatformKind = PlatformKind.Airborne;
            }

            // The description becomes the only RDF description inside a new XmpMeta root.
            XmpMeta meta = new XmpMeta();
            meta.RDF = new RDF();
            meta.RDF.Description = desc;
            return meta;
        }
    }
}
