/*
 * Builds an XMP metadata tree from the tags that an ExifReader exposes. GPS latitude, longitude
 * and altitude are required. Once all three are read, a list of optional camera, orientation,
 * accuracy and distortion tags is copied onto one RDFDescription. Each optional tag is read on its
 * own, so a missing or unreadable one leaves only its own property at its default. Many properties
 * have a matching Specified flag that is set only when the tag was read, which separates a real 0
 * from an absent value. The method returns true with the finished XmpMeta only when the three GPS
 * reads succeed.
 */
using System;

using Alrinor.Sprout.Dom.Imaging.XmpMeta;
using Alrinor.Sprout.Media.Exif;

namespace Alrinor.Sprout.Data
{
	public static partial class ImageExtensions
	{
		private static bool TryReadXmpHexagon(ExifReader exifReader, out XmpMeta xmpMeta)
		{
			// The out parameter must be assigned on every path, so callers see null whenever the
			// method returns false.
			xmpMeta = null;

			// These three locals start at 0, and the values only reach the description when all
			// three reads succeed.
			double geoCoordinateLatitude = 0;
			double geoCoordinateLongitude = 0;
			double geoCoordinateAltitude = 0;
			// The && chain short-circuits, so a missing latitude means longitude and altitude are
			// never read. For example, if latitude and longitude are present but altitude is
			// absent, the method returns false and builds nothing, even though the optional tags
			// below may exist.
			if (exifReader.TryRead("Exif.GPSInfo.GPSLatitude", ref geoCoordinateLatitude)
				&& exifReader.TryRead("Exif.GPSInfo.GPSLongitude", ref geoCoordinateLongitude)
				&& exifReader.TryRead("Exif.GPSInfo.GPSAltitude", ref geoCoordinateAltitude))
			{
				// GPS altitude is stored as EllipsoidalHeight. These three properties have no
				// Specified flag here, because they are always filled on this path.
				var rdfDescription = new RDFDescription()
				{
					Latitude = geoCoordinateLatitude,
					Longitude = geoCoordinateLongitude,
					EllipsoidalHeight = geoCoordinateAltitude
				};

				string sensorName = null;
				// SensorName has no Specified flag, so an absent tag simply leaves it unset on the
				// new description.
				if (exifReader.TryRead("Xmp.xmpDM.item.SensorName", ref sensorName))
					rdfDescription.SensorName = sensorName;

				string platformKindValue = null;
				// The tag is read as a string and then parsed into PlatformKind, not read as an
				// enum directly.
				if (exifReader.TryRead("Xmp.xmpDM.item.ExifTag0x000B", ref platformKindValue))
				{
					PlatformKind platformKind;
					// Enum.TryParse with ignoreCase true matches member names regardless of letter
					// case. It also accepts numeric strings, even numbers with no named member. If
					// parsing fails, both PlatformKind and its flag stay untouched.
					if (Enum.TryParse(platformKindValue, true, out platformKind))
					{
						rdfDescription.PlatformKind = platformKind;
						rdfDescription.PlatformKindSpecified = true;
					}
				}

				// From here through PixelSize, values are assigned without a Specified flag, so an
				// unread tag and a tag read as 0 look the same on the description.
				double principalPointX = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.PrincipalPointX", ref principalPointX))
					rdfDescription.PrincipalPointX = principalPointX;

				double principalPointY = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.PrincipalPointY", ref principalPointY))
					rdfDescription.PrincipalPointY = principalPointY;

				double cameraConstantX = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.CameraConstantX", ref cameraConstantX))
					rdfDescription.CameraConstantX = cameraConstantX;

				double cameraConstantY = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.CameraConstantY", ref cameraConstantY))
					rdfDescription.CameraConstantY = cameraConstantY;

				// Image width and height are read as uint rather than double, so TryRead is called
				// with a different ref type here.
				uint imageWidth = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.ImageWidth", ref imageWidth))
					rdfDescription.ImageWidth = imageWidth;

				uint imageHeight = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.ImageHeight", ref imageHeight))
					rdfDescription.ImageHeight = imageHeight;

				double focalLength = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.FocalLength", ref focalLength))
					rdfDescription.FocalLength = focalLength;

				double pixelSize = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.PixelSize", ref pixelSize))
					rdfDescription.PixelSize = pixelSize;

				// From PixelScale onward, every numeric value is paired with its Specified flag.
				// Any new property added in this section needs both assignments, or the value is
				// indistinguishable from its default.
				double pixelScale = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.PixelScale", ref pixelScale))
				{
					rdfDescription.PixelScale = pixelScale;
					rdfDescription.PixelScaleSpecified = true;
				}

				double scaleFactorX = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.ScaleFactorX", ref scaleFactorX))
				{
					rdfDescription.ScaleFactorX = scaleFactorX;
					rdfDescription.ScaleFactorXSpecified = true;
				}

				double scaleFactorY = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.ScaleFactorY", ref scaleFactorY))
				{
					rdfDescription.ScaleFactorY = scaleFactorY;
					rdfDescription.ScaleFactorYSpecified = true;
				}

				double skew = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.Skew", ref skew))
				{
					rdfDescription.Skew = skew;
					rdfDescription.SkewSpecified = true;
				}

				double skewT0 = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.SkewT0", ref skewT0))
				{
					rdfDescription.SkewT0 = skewT0;
					rdfDescription.SkewT0Specified = true;
				}

				double skewT1 = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.SkewT1", ref skewT1))
				{
					rdfDescription.SkewT1 = skewT1;
					rdfDescription.SkewT1Specified = true;
				}

				// The accuracy values below (sigma, undulation, standard deviations) follow the
				// same read-then-flag pattern as the angles and distortion terms.
				double ellipsoidalHeightSigma = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.EllipsoidalHeightSigma", ref ellipsoidalHeightSigma))
				{
					rdfDescription.EllipsoidalHeightSigma = ellipsoidalHeightSigma;
					rdfDescription.EllipsoidalHeightSigmaSpecified = true;
				}

				double geoidUndulation = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.GeoidUndulation", ref geoidUndulation))
				{
					rdfDescription.GeoidUndulation = geoidUndulation;
					rdfDescription.GeoidUndulationSpecified = true;
				}

				double pitchAngleRadOmega = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.PitchAngleRadOmega", ref pitchAngleRadOmega))
				{
					rdfDescription.PitchAngleRadOmega = pitchAngleRadOmega;
					rdfDescription.PitchAngleRadOmegaSpecified = true;
				}

				double rollAngleRadPhi = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.RollAngleRadPhi", ref rollAngleRadPhi))
				{
					rdfDescription.RollAngleRadPhi = rollAngleRadPhi;
					rdfDescription.RollAngleRadPhiSpecified = true;
				}

				double stdDevLatitude = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.StdDevLatitude", ref stdDevLatitude))
				{
					rdfDescription.StdDevLatitude = stdDevLatitude;
					rdfDescription.StdDevLatitudeSpecified = true;
				}

				double stdDevLongitude = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.StdDevLongitude", ref stdDevLongitude))
				{
					rdfDescription.StdDevLongitude = stdDevLongitude;
					rdfDescription.StdDevLongitudeSpecified = true;
				}

				double stdDevEllipsoidalHeight = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.StdDevEllipsoidalHeight", ref stdDevEllipsoidalHeight))
				{
					rdfDescription.StdDevEllipsoidalHeight = stdDevEllipsoidalHeight;
					rdfDescription.StdDevEllipsoidalHeightSpecified = true;
				}

				double stdDevPitchAngleRadOmega = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.StdDevPitchAngleRadOmega", ref stdDevPitchAngleRadOmega))
				{
					rdfDescription.StdDevPitchAngleRadOmega = stdDevPitchAngleRadOmega;
					rdfDescription.StdDevPitchAngleRadOmegaSpecified = true;
				}

				double stdDevRollAngleRadPhi = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.StdDevRollAngleRadPhi", ref stdDevRollAngleRadPhi))
				{
					rdfDescription.StdDevRollAngleRadPhi = stdDevRollAngleRadPhi;
					rdfDescription.StdDevRollAngleRadPhiSpecified = true;
				}

				double stdDevYawAngleRadKappa = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.StdDevYawAngleRadKappa", ref stdDevYawAngleRadKappa))
				{
					rdfDescription.StdDevYawAngleRadKappa = stdDevYawAngleRadKappa;
					rdfDescription.StdDevYawAngleRadKappaSpecified = true;
				}

				// The tag YawAngleRadKappa maps onto the property YawAngleRadKapppa and its flag,
				// spelled as the description type declares them.
				double yawAngleRadKappa = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.YawAngleRadKappa", ref yawAngleRadKappa))
				{
					rdfDescription.YawAngleRadKapppa = yawAngleRadKappa;
					rdfDescription.YawAngleRadKapppaSpecified = true;
				}

				// The radial terms D0 to D3 and the tangential terms 1 to 4 are read
				// independently. A partial set, such as only D0 and D1, leaves the rest unflagged.
				double radDistortionD0 = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.RadDistortionD0", ref radDistortionD0))
				{
					rdfDescription.RadDistortionD0 = radDistortionD0;
					rdfDescription.RadDistortionD0Specified = true;
				}

				double radDistortionD1 = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.RadDistortionD1", ref radDistortionD1))
				{
					rdfDescription.RadDistortionD1 = radDistortionD1;
					rdfDescription.RadDistortionD1Specified = true;
				}

				double radDistortionD2 = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.RadDistortionD2", ref radDistortionD2))
				{
					rdfDescription.RadDistortionD2 = radDistortionD2;
					rdfDescription.RadDistortionD2Specified = true;
				}

				double radDistortionD3 = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.RadDistortionD3", ref radDistortionD3))
				{
					rdfDescription.RadDistortionD3 = radDistortionD3;
					rdfDescription.RadDistortionD3Specified = true;
				}

				double tanDistortion1 = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.TanDistortion1", ref tanDistortion1))
				{
					rdfDescription.TanDistortion1 = tanDistortion1;
					rdfDescription.TanDistortion1Specified = true;
				}

				double tanDistortion2 = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.TanDistortion2", ref tanDistortion2))
				{
					rdfDescription.TanDistortion2 = tanDistortion2;
					rdfDescription.TanDistortion2Specified = true;
				}

				double tanDistortion3 = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.TanDistortion3", ref tanDistortion3))
				{
					rdfDescription.TanDistortion3 = tanDistortion3;
					rdfDescription.TanDistortion3Specified = true;
				}

				double tanDistortion4 = 0;
				if (exifReader.TryRead("Xmp.xmpDM.item.TanDistortion4", ref tanDistortion4))
				{
					rdfDescription.TanDistortion4 = tanDistortion4;
					rdfDescription.TanDistortion4Specified = true;
				}

				// As with PlatformKind, the model name is parsed case-insensitively. An
				// unparseable value leaves both DistortionModel and DistortionModelSpecified
				// unset.
				string distortionModelValue = null;
				if (exifReader.TryRead("Xmp.xmpDM.item.DistortionModel", ref distortionModelValue))
				{
					DistortionModel distortionModel;
					if (Enum.TryParse(distortionModelValue, true, out distortionModel))
					{
						rdfDescription.DistortionModel = distortionModel;
						rdfDescription.DistortionModelSpecified = true;
					}
				}

				// The single description is wrapped in an RDF inside a new XmpMeta. The tree is
				// created only after every read has run, so the out value is either null or fully
				// populated.
				xmpMeta = new XmpMeta() { RDF = new RDF() { Description = rdfDescription } };
				return true;
			}

			return false;
		}
	}
}
