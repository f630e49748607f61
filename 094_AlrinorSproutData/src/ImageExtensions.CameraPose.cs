using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Exif;

namespace Alrinor.Sprout.Data
{
	/// <summary>
	/// Extensions for processing images.
	/// </summary>
	public static partial class ImageExtensions
	{
		/// <summary>
		/// Convert decimal degrees to degrees-minutes-seconds.
		/// </summary>
		/// <param name="decimalDegrees">Value in decimal degrees.</param>
		/// <param name="dms">Degrees-Minutes-Seconds. All array elements are non-negative.</param>
		static void ToAbsDms(double decimalDegrees, out double[] dms)
		{
			// Only magnitudes are kept, so the sign of the input is lost and the caller must
			// record the hemisphere separately.
			dms = new double[3];

			int d, m;
			double s;
			Conversion.DegToDms(decimalDegrees, out d, out m, out s);

			dms[0] = System.Math.Abs(d);
			dms[1] = System.Math.Abs(m);
			dms[2] = System.Math.Abs(s);
		}

		/// <summary>
		/// Attempt to create a WGS84 position by reading information from an image dom object.
		/// </summary>
		/// <param name="image">Image DOM object that contains the geotags which will be read to create the position.</param>
		/// <param name="transformationSetProvider">The transformation set provider to be used.</param>
		/// <param name="heightKind">Determines which height models should be used for the conversion of the antenna phase center height.</param>
		/// <param name="wgs84Position">WGS84 position if the conversion is successful, otherwise null.</param>
		/// <param name="altitude">Antenna phase center height above WGS84 ellipsoid ARP height. Double.NaN if not available.</param>
		/// <returns>True if a valid, non-null <c>IPosition</c> object is returned containing WGS84 latitude and longitude coordinates.</returns>
		static bool TryGetWGS84CameraPosePosition(this IImage image, ITransformationSetProvider transformationSetProvider, HeightKind heightKind, out IPosition wgs84Position, out double altitude)
		{
			wgs84Position = null;
			altitude = Double.NaN;

			IPosition rawNmeaPosition = image?.RawNmeaPosition; // The original image GPS coordinates as provided by the vendor, eg on DJI in WGS84.

			if(rawNmeaPosition == null)
				return false;

			wgs84Position = rawNmeaPosition;

			if(transformationSetProvider != null)
			{
				ITechnicalPoint setupPoint = image.SetupTechnicalPoint();
				ICoordinateTransformationResult conversion = transformationSetProvider.Convert(setupPoint?.DataSource, rawNmeaPosition);

				// Positions already in WGS84 are kept as they are, but the conversion still runs
				// because its heights are needed below.
				if(!rawNmeaPosition.IsWGS84Position())
					wgs84Position = (IPosition)conversion.GetTargetPosition(CoordinateTransformationClassicOptions.Default);

				// The height comes from the conversion whether or not the position itself needed
				// converting.
				altitude = heightKind == HeightKind.ARPHeightAboveWGS84 ? conversion.EllipsoidalHeight : conversion.TerrestrialHeight;
			}

			if(wgs84Position == null)
				return false;

			if(wgs84Position.IsWGS84Position() && wgs84Position.IsValid())
			{
				if(!wgs84Position.IsFrozen)
				{
					// Copying before freezing leaves the caller's image position unfrozen and
					// makes the returned position immutable.
					wgs84Position = new Position(wgs84Position);
					wgs84Position.Freeze();
				}

				// Only reached when no conversion result supplied a height, either because no
				// provider was given or because the conversion gave NaN.
				if(double.IsNaN(altitude))
				{
					// Use the position to obtain the WGS84 undulation model value.
					var undulationProvider = (GeoidUndulationProvider)GeomaticsManager.Instance().GeoidUndulationProvider;
					double u = 0.0;
					if(!undulationProvider.TryGetUndulation(wgs84Position.Y, wgs84Position.X, new System.Threading.CancellationToken(), out u))
						u = 0.0;

					// The ellipsoidal height is the WGS84 Z value as it is; for example Z = 120.0
					// gives 120.0.
					altitude = heightKind == HeightKind.ARPHeightAboveWGS84 ? wgs84Position.Z : wgs84Position.ToTerrestrial().Z;
				}
			}

			// A converted or raw position that is not WGS84 is returned without a derived
			// altitude, and the result still depends on its validity.
			return wgs84Position.IsValid();
		}

		static bool TryReadCameraPoseAttitude(ExifReader exifReader, double pitchOffsetDeg, string xmpQueryYaw, string xmpQueryPitch, string xmpQueryRoll, out Matrix4D attitude)
		{
			double yaw, pitch, roll;
			// All three angles must be present, otherwise the identity matrix is returned along
			// with false.
			if(exifReader.TryRead(xmpQueryYaw, out yaw) && exifReader.TryRead(xmpQueryPitch, out pitch) && exifReader.TryRead(xmpQueryRoll, out roll))
			{
				// Angles are read in degrees and converted to radians, and yaw is negated, so the
				// matrix is built with the opposite yaw sense to the stored tag.
				attitude = Matrix4D.FromRotationAngle(roll * (System.Math.PI / 180.0), (pitch + pitchOffsetDeg) * (System.Math.PI / 180.0), -yaw * (System.Math.PI / 180.0));
				return true;
			}

			attitude = Matrix4D.Identity;
			return false;
		}

		// DJI DRONE CODE
		static bool TryReadDJICameraPoseAttitude(ExifFile exif, out Matrix4D attitude)
		{
			double yaw, pitch, roll;
			if(exif.TryGetTagValue(ExifTags.DroneCameraYawDegree, out yaw) && exif.TryGetTagValue(ExifTags.DroneCameraPitchDegree, out pitch) && exif.TryGetTagValue(ExifTags.DroneCameraRollDegree, out roll))
			{
				// Note: the DJI drone seems to have a 'preset' pitch of 90 or -90 depending on drone or camera specification.  
				// The code here adjusts for drone to look more or less straight down.
				attitude = Matrix4D.FromRotationAngle(roll * (System.Math.PI / 180.0), (pitch + -90) * (System.Math.PI / 180.0), -yaw * (System.Math.PI / 180.0));
				return true;
			}

			attitude = Matrix4D.Identity;
			return false;
		}

		/// <summary>
		/// Create quality info based on the information available in an ExifReader.
		/// </summary>
		static bool TryReadQuality(ExifReader exifReader, string xmpQueryPositionQuality, string xmpQueryHeightQuality, out IQuality quality)
		{
			double positionSdev, heightSdev;
			if(exifReader.TryRead(xmpQueryPositionQuality, out positionSdev) && exifReader.TryRead(xmpQueryHeightQuality, out heightSdev))
			{
				// The horizontal standard deviation is split evenly over two axes, so each gets
				// half its variance; a 2.0 m value gives 4.0 / 2 = 2.0 per axis, while a 2.0 m
				// height value gives 4.0.
				double posVar = positionSdev * positionSdev / 2.0, heightVar = heightSdev * heightSdev;
				quality = new Quality { W = 1.0, Q11 = posVar, Q22 = posVar, Q33 = heightVar };
				return true;
			}

			quality = null;
			return false;
		}

		static bool TryReadQuality(ExifReader exifReader, string xmpQueryXQuality, string xmpQueryYQuality, string xmpQueryZQuality, out IQuality quality)
		{
			double xSdev, ySdev, zSdev;
			if(exifReader.TryRead(xmpQueryXQuality, out xSdev) && exifReader.TryRead(xmpQueryYQuality, out ySdev) && exifReader.TryRead(xmpQueryZQuality, out zSdev))
			{
				// Each standard deviation is squared into its own variance with unit weight, so
				// 0.03 m gives 0.0009.
				quality = new Quality { W = 1.0, Q11 = xSdev * xSdev, Q22 = ySdev * ySdev, Q33 = zSdev * zSdev };
				return true;
			}

			quality = null;
			return false;
		}
	}
}
