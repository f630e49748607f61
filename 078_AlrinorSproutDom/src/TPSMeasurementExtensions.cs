/*
 * Extension methods on ITPSMeasurement convert total-station raw observations (horizontal angle,
 * vertical angle, slope distance) into reduced horizontal and vertical distances, and convert them
 * back. Every reduction ends in the most detailed CalculateSignedHorizontalAndVerticalDistance
 * overload. The shorter overloads feed it the measurement's correction, reflector, applied
 * distance scale and stored angle and distance, and a missing correction or reflector falls back
 * to its default. Azimuth and IsFace2 set the direction of the sight line, and face two is read
 * from a vertical angle above pi. The offset methods rebuild raw observations around an offset
 * target, while CalculateTargetPosition, the Check methods and VerifyTargetPoint turn a
 * measurement into grid coordinates and overwrite a stored target point that disagrees by more
 * than one percent.
 */
using System;
using FaceKind = Alrinor.Sprout.Dom.Tps.FaceKind;
using System.Linq;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
namespace Alrinor.Sprout.Dom
{
	public static class TPSMeasurementExtensions
	{
		/// <summary>
		/// VerifyTargetPoint overwrites only target points in one of these roles; a point in any
		/// other role is left untouched.
		/// </summary>
		private static readonly PointRole[] WritablePointRoles = new PointRole[2]
		{
			PointRole.Known,
			PointRole.Measured
		};

		/// <summary>
		/// Moves the stored observation onto the offset target. It reduces the current angle and
		/// slope distance to horizontal and vertical parts, shifts their end point by the offset
		/// rotated into east and north, then inverts the reduction. It writes HorizontalAngle,
		/// SlopeDistance and VerticalAngle, then the distances derived from them. It returns
		/// unchanged when the offset is undefined or zero, the azimuth is NaN, or the reduction
		/// fails.
		/// </summary>
		public static void AddOffsetToRawObservation(this ITPSMeasurement measurement)
		{
			if (measurement == null)
			{
				throw new ArgumentNullException("measurement");
			}
			IOffset offset = measurement.Offset;
			if (offset.IsUndefinedOrZero())
			{
				return;
			}
			double azimuth = measurement.Azimuth();
			if (double.IsNaN(azimuth))
			{
				return;
			}
			ITPSCorrection correction = Correction(measurement) ?? TPSCorrection.Default;
			ITPSReflector tPSReflector = measurement.Reflector() ?? TPSReflector.Default;
			// The signed horizontal distance is negative in face two, and the face-two azimuth
			// carries an extra half turn, so sin(azimuth) * distance still points along the sight
			// line.
			if (!CalculateSignedHorizontalAndVerticalDistance(measurement, correction, tPSReflector, out double horizontalDistance, out double verticalDistance))
			{
				return;
			}
			double sin = System.Math.Sin(azimuth);
			double cos = System.Math.Cos(azimuth);
			double length = offset.Length;
			double right = offset.Right;
			double up = offset.Up;
			// Length runs along the sight line and Right runs across it. For azimuth 0, Length 1
			// and Right 2, offsetE = 2 and offsetN = 1.
			double offsetE = sin * length + cos * right;
			double offsetN = cos * length - sin * right;
			bool isFace2 = measurement.IsFace2();
			// The face-two azimuth includes an added pi, so the rotated offset points backwards;
			// negating it restores the direction of the real sight line.
			if (isFace2)
			{
				offsetE *= -1.0;
				offsetN *= -1.0;
			}
			double deltaE = System.Math.Sin(azimuth) * horizontalDistance + offsetE;
			double deltaN = System.Math.Cos(azimuth) * horizontalDistance + offsetN;
			measurement.HorizontalAngle = System.Math.Atan2(deltaE, deltaN) - measurement.InstrumentSetupOrientationAzimuth();
			// Up changes only the vertical part; the east and north deltas ignore it.
			verticalDistance += up;
			double deltaESquared = deltaE * deltaE;
			double deltaNSquared = deltaN * deltaN;
			double slopeDistance = System.Math.Sqrt(deltaESquared + deltaNSquared + verticalDistance * verticalDistance);
			// This and the following steps apply the reduction of the detailed overload backwards,
			// in reverse order. The curvature factor is divided out, then the scaling is inverted
			// with the reflector constant held out.
			slopeDistance /= 1.0 - verticalDistance / (2.0 * correction.ReferenceRadius + System.Math.Abs(verticalDistance));
			slopeDistance -= tPSReflector.Constant;
			// Dividing by the combined geometric and atmospheric scale and then multiplying by the
			// atmospheric scale alone is the inverse of the num3 expression in the reduction.
			slopeDistance /= PPM.PPMToScale(new[]
			{
				correction.GeometricPPM,
				correction.AtmosphericPPM
			});
			slopeDistance *= PPM.PPMToScale(correction.AtmosphericPPM);
			slopeDistance += tPSReflector.Constant;
			measurement.SlopeDistance = slopeDistance;
			// The factor is (1 - k) / 2R, the same value the reduction uses; with k = 1 it is zero
			// and the angle needs no refraction term.
			double refraction = (1.0 - correction.RefractionCoefficient) / (2.0 * correction.ReferenceRadius);
			// atan2(horizontal, vertical) yields a zenith angle: 0 straight up, pi/2 for a level
			// sight. The next two lines add the refraction term, evaluated first at this angle and
			// then at that first estimate.
			double verticalAngle = System.Math.Atan2(System.Math.Sqrt(deltaESquared + deltaNSquared), verticalDistance);
			double approximation = verticalAngle + slopeDistance * System.Math.Sin(verticalAngle) * refraction;
			verticalAngle += slopeDistance * System.Math.Sin(approximation) * refraction;
			// isFace2 was taken before VerticalAngle is overwritten, because IsFace2 reads that
			// property. Face two mirrors the zenith angle, so pi/2 becomes 3pi/2.
			if (isFace2)
			{
				verticalAngle = System.Math.PI * 2.0 - verticalAngle;
			}
			measurement.VerticalAngle = verticalAngle;
			// This overload reads the newly written VerticalAngle and SlopeDistance from the
			// measurement, so it must run after both are set. Its success flag is ignored, and the
			// stored horizontal distance is made unsigned.
			CalculateSignedHorizontalAndVerticalDistance(measurement, correction, tPSReflector, out horizontalDistance, out verticalDistance);
			measurement.HorizontalDistance = System.Math.Abs(horizontalDistance);
			measurement.VerticalDistance = verticalDistance;
		}

		/// <summary>
		/// Adds the setup's delta angle right to the horizontal angle and passes the sum through
		/// ToAngle. When that delta is NaN, the raw horizontal angle is returned as is.
		/// </summary>
		public static double AngleRight(this ITPSMeasurement measurement)
		{
			if (measurement == null)
			{
				return double.NaN;
			}
			double num = measurement.InstrumentSetupDeltaAngleRight();
			if (double.IsNaN(num))
			{
				return measurement.HorizontalAngle;
			}
			return (num + measurement.HorizontalAngle).ToAngle(AngularUnit.Radians);
		}

		/// <summary>
		/// Only a measurement whose Source is an instrument setup supplies a distance scale. A null
		/// measurement or any other source gives 1.0, which leaves horizontal distances unchanged.
		/// </summary>
		public static double AppliedHorizontalDistanceScale(this ITPSMeasurement measurement)
		{
			double num;
			if (measurement != null)
			{
				if (measurement.Source is ITPSInstrumentSetup iTPSInstrumentSetup)
				{
					return iTPSInstrumentSetup.AppliedHorizontalDistanceScale;
				}
				num = 1.0;
			}
			else
			{
				num = 1.0;
			}
			return num;
		}

		/// <summary>
		/// Grid bearing of the sight line: setup orientation plus horizontal angle, with pi added
		/// when IsFace2 holds. For orientation 1.0 and angle 0.5 in face two, 1.0 + 0.5 + pi goes
		/// through ToAngle.
		/// </summary>
		public static double Azimuth(this ITPSMeasurement measurement)
		{
			if (measurement == null)
			{
				return double.NaN;
			}
			if (measurement.IsFace2())
			{
				return (measurement.InstrumentSetupOrientationAzimuth() + measurement.HorizontalAngle + System.Math.PI).ToAngle(AngularUnit.Radians);
			}
			return (measurement.InstrumentSetupOrientationAzimuth() + measurement.HorizontalAngle).ToAngle(AngularUnit.Radians);
		}

		public static double CalculateApproximateHorizontalDistance(this ITPSMeasurement measurement)
		{
			return System.Math.Abs(measurement.CalculateSignedApproximateHorizontalDistance());
		}

		/// <summary>
		/// Same reduction as the signed version, but the sign of the horizontal distance is
		/// dropped; the vertical distance keeps its sign.
		/// </summary>
		public static bool CalculateHorizontalAndVerticalDistance(this ITPSMeasurement measurement, out double horizontalDistance, out double verticalDistance)
		{
			if (!measurement.CalculateSignedHorizontalAndVerticalDistance(out horizontalDistance, out verticalDistance))
			{
				return false;
			}
			horizontalDistance = System.Math.Abs(horizontalDistance);
			return true;
		}

		public static double CalculateHorizontalDistance(this ITPSMeasurement measurement)
		{
			return System.Math.Abs(measurement.CalculateSignedHorizontalDistance());
		}

		/// <summary>
		/// Quick estimate S * sin(V) with no correction, refraction, reflector constant or scale
		/// applied. A face-two angle is mirrored first, so 3pi/2 becomes pi/2 and the result is S.
		/// The result is NaN unless both the slope distance and the vertical angle are present.
		/// </summary>
		public static double CalculateSignedApproximateHorizontalDistance(this ITPSMeasurement measurement)
		{
			if (measurement == null)
			{
				return double.NaN;
			}
			if (measurement.HasSlopeDistance() && measurement.HasVerticalAngle())
			{
				double num = ((!measurement.IsFace2()) ? measurement.VerticalAngle : (System.Math.PI * 2.0 - measurement.VerticalAngle));
				return measurement.SlopeDistance * System.Math.Sin(num);
			}
			return double.NaN;
		}

		/// <summary>
		/// Goes through Correction(measurement), which throws ArgumentNullException for a null
		/// measurement. The reflector overload and the detailed overloads below instead return
		/// false with NaN outputs.
		/// </summary>
		public static bool CalculateSignedHorizontalAndVerticalDistance(this ITPSMeasurement measurement, out double signedHorizontalDistance, out double verticalDistance)
		{
			return measurement.CalculateSignedHorizontalAndVerticalDistance(Correction(measurement), measurement.Reflector(), out signedHorizontalDistance, out verticalDistance);
		}

		public static bool CalculateSignedHorizontalAndVerticalDistance(this ITPSMeasurement measurement, ITPSCorrection correction, out double signedHorizontalDistance, out double verticalDistance)
		{
			return measurement.CalculateSignedHorizontalAndVerticalDistance(correction, measurement.Reflector(), out signedHorizontalDistance, out verticalDistance);
		}

		/// <summary>
		/// Passes the raw Correction property, which may be null; the detailed overload replaces a
		/// null correction with the default.
		/// </summary>
		public static bool CalculateSignedHorizontalAndVerticalDistance(this ITPSMeasurement measurement, ITPSReflector reflector, out double signedHorizontalDistance, out double verticalDistance)
		{
			if (measurement != null)
			{
				return measurement.CalculateSignedHorizontalAndVerticalDistance(measurement.Correction, reflector, out signedHorizontalDistance, out verticalDistance);
			}
			signedHorizontalDistance = double.NaN;
			verticalDistance = double.NaN;
			return false;
		}

		/// <summary>
		/// Reads the stored VerticalAngle and SlopeDistance, plus the applied horizontal distance
		/// scale of the setup.
		/// </summary>
		public static bool CalculateSignedHorizontalAndVerticalDistance(this ITPSMeasurement measurement, ITPSCorrection correction, ITPSReflector reflector, out double signedHorizontalDistance, out double verticalDistance)
		{
			if (measurement != null)
			{
				return measurement.CalculateSignedHorizontalAndVerticalDistance(correction, measurement.AppliedHorizontalDistanceScale(), reflector, measurement.VerticalAngle, measurement.SlopeDistance, out signedHorizontalDistance, out verticalDistance);
			}
			signedHorizontalDistance = double.NaN;
			verticalDistance = double.NaN;
			return false;
		}

		public static bool CalculateSignedHorizontalAndVerticalDistance(this ITPSMeasurement measurement, double verticalAngle, double slopeDistance, out double signedHorizontalDistance, out double verticalDistance)
		{
			if (measurement == null)
			{
				signedHorizontalDistance = double.NaN;
				verticalDistance = double.NaN;
				return false;
			}
			return measurement.CalculateSignedHorizontalAndVerticalDistance(measurement.Correction, measurement.AppliedHorizontalDistanceScale(), measurement.Reflector(), verticalAngle, slopeDistance, out signedHorizontalDistance, out verticalDistance);
		}

		/// <summary>
		/// Reduces a zenith angle and a slope distance. It returns false with NaN outputs for a
		/// null measurement or a NaN input, and substitutes defaults for a missing correction or
		/// for a reflector without a constant. A face-two angle above pi makes the horizontal
		/// result negative.
		/// </summary>
		public static bool CalculateSignedHorizontalAndVerticalDistance(this ITPSMeasurement measurement, ITPSCorrection correction, double horizontalDistanceScale, ITPSReflector reflector, double verticalAngle, double slopeDistance, out double signedHorizontalDistance, out double verticalDistance)
		{
			if (measurement == null)
			{
				signedHorizontalDistance = double.NaN;
				verticalDistance = double.NaN;
				return false;
			}
			if (double.IsNaN(slopeDistance) || double.IsNaN(verticalAngle))
			{
				signedHorizontalDistance = double.NaN;
				verticalDistance = double.NaN;
				return false;
			}
			if (correction == null)
			{
				correction = TPSCorrection.Default;
			}
			if (reflector == null || double.IsNaN(reflector.Constant))
			{
				reflector = TPSReflector.Default;
			}
			double num = (1.0 - correction.RefractionCoefficient) / (2.0 * correction.ReferenceRadius);
			// Elevation is pi/2 - V plus the refraction term S * sin(V) * factor. With V = pi/2
			// and S = 100, the elevation is about 100 * factor, near zero, so vertical is near 0.
			// With V = 3pi/2, the elevation is near -pi and its cosine near -1, so the horizontal
			// distance is negative.
			double num2 = 1.5707963267948966 - verticalAngle + slopeDistance * System.Math.Sin(verticalAngle) * num;
			// The vertical part uses the unscaled slope distance; only the horizontal part
			// receives the PPM and reflector handling.
			verticalDistance = slopeDistance * System.Math.Sin(num2);
			// The reflector constant is taken off before rescaling and added back afterwards, so
			// it is never scaled. The atmospheric scale is divided out and the combined geometric
			// and atmospheric scale is applied.
			double num3 = (slopeDistance - reflector.Constant) / PPM.PPMToScale(correction.AtmosphericPPM) * PPM.PPMToScale(new[]
			{
				correction.GeometricPPM,
				correction.AtmosphericPPM
			}) + reflector.Constant;
			// The factor 1 - vd / (2R + |vd|) shortens the horizontal distance when vd is positive
			// and lengthens it when vd is negative; at vd = 0 it is 1.
			signedHorizontalDistance = num3 * System.Math.Cos(num2) * (1.0 - verticalDistance / (2.0 * correction.ReferenceRadius + System.Math.Abs(verticalDistance)));
			// The setup scale is applied last, after the sign is fixed, so both faces are scaled
			// alike.
			signedHorizontalDistance *= horizontalDistanceScale;
			return true;
		}

		public static double CalculateSignedHorizontalDistance(this ITPSMeasurement measurement)
		{
			if (measurement == null)
			{
				return double.NaN;
			}
			if (!measurement.CalculateSignedHorizontalAndVerticalDistance(measurement.Correction, measurement.AppliedHorizontalDistanceScale(), measurement.Reflector(), measurement.VerticalAngle, measurement.SlopeDistance, out double horizontalDistance, out double _))
			{
				return double.NaN;
			}
			return horizontalDistance;
		}

		public static bool CalculateTargetPosition(this ITPSMeasurement tpsMeasurement, out IPosition position)
		{
			position = null;
			if (tpsMeasurement == null)
			{
				return false;
			}
			// The cast expects the source point to be an ITechnicalPoint; without a measurement or
			// source point, the method returns false.
			ITechnicalPoint technicalPoint = (ITechnicalPoint)tpsMeasurement.SourceTechnicalPoint();
			if (technicalPoint == null)
			{
				return false;
			}
			return tpsMeasurement.CalculateTargetPosition(technicalPoint.Position, out position);
		}

		/// <summary>
		/// Accepts only local-grid source positions. X holds northing and Y easting, so deltaN goes
		/// to X and deltaE to Y. Z is set only when the source height is orthometric, and the new
		/// position takes the source CRS.
		/// </summary>
		public static bool CalculateTargetPosition(this ITPSMeasurement tpsMeasurement, IPosition sourcePosition, out IPosition position)
		{
			position = null;
			if (tpsMeasurement == null || sourcePosition == null)
			{
				return false;
			}
			if (!sourcePosition.IsLocalGrid())
			{
				return false;
			}
			// DeltaEN uses the unsigned horizontal distance (stored, else calculated) along the
			// azimuth. It returns true even when these are NaN, and NaN then reaches the
			// coordinates.
			if (!tpsMeasurement.DeltaEN(out double deltaE, out double deltaN))
			{
				return false;
			}
			position = new Position
			{
				CRS = sourcePosition.CRS
			};
			double offsetN = 0.0;
			double offsetE = 0.0;
			double offsetUp = 0.0;
			IOffset offset = tpsMeasurement.Offset;
			if (!offset.IsUndefinedOrZero())
			{
				double azimuth = tpsMeasurement.Azimuth();
				if (double.IsNaN(azimuth))
				{
					return false;
				}
				double sin = System.Math.Sin(azimuth);
				double cos = System.Math.Cos(azimuth);
				// The offset parts are negated here and subtracted below, so the net effect is to
				// add them. With azimuth 0, Length 1 and Right 2, the target moves 1 north and 2
				// east, and Up raises Z.
				double length = -offset.Length;
				double right = -offset.Right;
				offsetUp = -offset.Up;
				offsetE = sin * length + cos * right;
				offsetN = cos * length - sin * right;
			}
			if (sourcePosition.HasXY())
			{
				position.X = sourcePosition.X + deltaN - offsetN;
				position.Y = sourcePosition.Y + deltaE - offsetE;
			}
			if (sourcePosition.HasZ() && sourcePosition.IsHeightOrthometric())
			{
				// HeightDifference puts the vertical distance between the instrument height, which
				// it adds, and the reflector height, which it subtracts.
				position.Z = sourcePosition.Z + tpsMeasurement.HeightDifference() - offsetUp;
			}
			return true;
		}

		public static double CalculateVerticalDistance(this ITPSMeasurement measurement)
		{
			if (measurement != null && measurement.CalculateSignedHorizontalAndVerticalDistance(measurement.Correction, measurement.AppliedHorizontalDistanceScale(), measurement.Reflector(), measurement.VerticalAngle, measurement.SlopeDistance, out double _, out double verticalDistance))
			{
				return verticalDistance;
			}
			return double.NaN;
		}

		/// <summary>
		/// Checks a candidate against the stored target by measuring each one's horizontal distance
		/// from the source point. isValid holds when the two distances differ by at most 1% of the
		/// measurement's horizontal distance, for example 2.0 for a distance of 200. A false return
		/// means no check could run, and isValid stays true.
		/// </summary>
		public static bool CheckHorizontalDistance(this ITPSMeasurement tpsMeasurement, IPosition position, out bool isValid)
		{
			isValid = true;
			if (tpsMeasurement == null)
			{
				return false;
			}
			ITechnicalPoint sourcePoint = (ITechnicalPoint)tpsMeasurement.SourceTechnicalPoint();
			if (sourcePoint?.Position == null)
			{
				return false;
			}
			ITechnicalPoint technicalPoint = tpsMeasurement.TargetTechnicalPoint();
			if (technicalPoint?.Position == null)
			{
				return false;
			}
			IPosition sourcePosition = sourcePoint.Position;
			IPosition position2 = technicalPoint.Position;
			if (!sourcePosition.HasXY())
			{
				return false;
			}
			if (!position.HasXY())
			{
				return false;
			}
			if (!position2.HasXY())
			{
				return false;
			}
			double horizontalDistance = tpsMeasurement.HorizontalDistance;
			if (double.IsNaN(horizontalDistance))
			{
				horizontalDistance = tpsMeasurement.CalculateHorizontalDistance();
			}
			double num = System.Math.Sqrt((sourcePosition.X - position.X) * (sourcePosition.X - position.X) + (sourcePosition.Y - position.Y) * (sourcePosition.Y - position.Y));
			double num2 = System.Math.Sqrt((sourcePosition.X - position2.X) * (sourcePosition.X - position2.X) + (sourcePosition.Y - position2.Y) * (sourcePosition.Y - position2.Y));
			isValid = System.Math.Abs(num2 - num) <= horizontalDistance * 0.01;
			return true;
		}

		/// <summary>
		/// Compares the heights of the stored target and the candidate, allowing 1% of the absolute
		/// vertical distance (0.1 for a vertical distance of 10). A stored target without Z counts
		/// as invalid, so VerifyTargetPoint writes one. Different height kinds, or a candidate
		/// without Z, give false.
		/// </summary>
		public static bool CheckVerticalDistance(this ITPSMeasurement tpsMeasurement, IPosition position, out bool isValid)
		{
			isValid = true;
			if (tpsMeasurement == null)
			{
				return false;
			}
			if (!position.HasZ())
			{
				return false;
			}
			ITechnicalPoint technicalPoint = tpsMeasurement.TargetTechnicalPoint();
			if (technicalPoint?.Position == null)
			{
				return false;
			}
			IPosition position2 = technicalPoint.Position;
			if (!position2.HasZ())
			{
				isValid = false;
				return true;
			}
			if (!position.CRS.HeightKindEquals(position2.CRS))
			{
				return false;
			}
			double num = tpsMeasurement.VerticalDistance;
			if (double.IsNaN(num))
			{
				num = tpsMeasurement.CalculateVerticalDistance();
			}
			isValid = System.Math.Abs(((IPoint3)position2).GetZ() - ((IPoint3)position).GetZ()) <= System.Math.Abs(num * 0.01);
			return true;
		}

		/// <summary>
		/// Computes, without writing to the measurement, the raw angles and slope distance that
		/// would be observed at the offset target. It needs a nonzero offset, a target reflector
		/// with a defined constant, a valid azimuth and distances; if any is missing, it returns
		/// false with NaN outputs.
		/// </summary>
		public static bool ComputeRawObservationWithOffset(this ITPSMeasurement measurement, out double horizontalAngle, out double verticalAngle, out double slopeDistance)
		{
			horizontalAngle = double.NaN;
			verticalAngle = double.NaN;
			slopeDistance = double.NaN;
			if (measurement == null)
			{
				return false;
			}
			IOffset offset = measurement.Offset;
			if (offset.IsUndefinedOrZero())
			{
				return false;
			}
			ITPSCorrection correction = Correction(measurement) ?? TPSCorrection.Default;
			ITPSTarget target = measurement.Target as ITPSTarget;
			ITPSReflector reflector = target?.Reflector;
			if (reflector == null || double.IsNaN(reflector.Constant))
			{
				return false;
			}
			double azimuth = measurement.Azimuth();
			if (double.IsNaN(azimuth))
			{
				return false;
			}
			// Stored distances are preferred. The calculated fallback is unsigned, like the stored
			// horizontal distance.
			double horizontalDistance = measurement.HorizontalDistance;
			double verticalDistance = measurement.VerticalDistance;
			if (double.IsNaN(horizontalDistance) || double.IsNaN(verticalDistance))
			{
				if (!measurement.CalculateHorizontalAndVerticalDistance(out horizontalDistance, out verticalDistance))
				{
					return false;
				}
			}
			double sin = System.Math.Sin(azimuth);
			double cos = System.Math.Cos(azimuth);
			double length = -offset.Length;
			double right = -offset.Right;
			double up = -offset.Up;
			double offsetE = sin * length + cos * right;
			double offsetN = cos * length - sin * right;
			bool isFace2 = measurement.IsFace2();
			// The horizontal distance is unsigned here, so face two negates it to match the half
			// turn in the azimuth; the offset is flipped for the same reason.
			if (isFace2)
			{
				offsetE *= -1.0;
				offsetN *= -1.0;
				horizontalDistance = -horizontalDistance;
			}
			// Subtracting the negated offsets means the net shift equals adding Length, Right and
			// Up as given.
			double deltaE = System.Math.Sin(azimuth) * horizontalDistance - offsetE;
			double deltaN = System.Math.Cos(azimuth) * horizontalDistance - offsetN;
			horizontalAngle = (System.Math.Atan2(deltaE, deltaN) - measurement.InstrumentSetupOrientationAzimuth()).ToAngle(AngularUnit.Radians);
			verticalDistance -= up;
			double deltaESquared = deltaE * deltaE;
			double deltaNSquared = deltaN * deltaN;
			slopeDistance = System.Math.Sqrt(deltaESquared + deltaNSquared + verticalDistance * verticalDistance);
			slopeDistance = slopeDistance / (1.0 - verticalDistance / (2.0 * correction.ReferenceRadius + System.Math.Abs(verticalDistance)));
			slopeDistance -= reflector.Constant;
			slopeDistance /= PPM.PPMToScale(new[]
			{
				correction.GeometricPPM,
				correction.AtmosphericPPM
			});
			slopeDistance *= PPM.PPMToScale(correction.AtmosphericPPM);
			slopeDistance += reflector.Constant;
			double refraction = (1.0 - correction.RefractionCoefficient) / (2.0 * correction.ReferenceRadius);
			// Acos of vertical over the corrected slope distance gives the zenith angle before
			// refraction; it is NaN if that ratio falls outside [-1, 1].
			verticalAngle = System.Math.Acos(verticalDistance / slopeDistance);
			double approximation = verticalAngle + slopeDistance * System.Math.Sin(verticalAngle) * refraction;
			verticalAngle = verticalAngle + slopeDistance * System.Math.Sin(approximation) * refraction;
			if (isFace2)
			{
				verticalAngle = System.Math.PI * 2.0 - verticalAngle;
			}
			return true;
		}

		/// <summary>
		/// Gets the instrument correction from the given measurement, or the default correction if none is set.
		/// </summary>
		public static ITPSCorrection Correction(this ITPSMeasurement measurement)
		{
			if (measurement == null)
			{
				throw new ArgumentNullException("measurement");
			}
			ITPSCorrection correction = measurement.Correction;
			return correction ?? TPSCorrection.Default;
		}

		/// <summary>
		/// East part of the signed horizontal distance. In face two, both the distance sign and the
		/// half turn in the azimuth flip, so the product keeps the face-one direction.
		/// </summary>
		public static double DeltaE(this ITPSMeasurement measurement)
		{
			if (measurement == null)
			{
				return double.NaN;
			}
			double azimuth = measurement.Azimuth();
			return measurement.SignedHorizontalDistance() * System.Math.Sin(azimuth);
		}

		/// <summary>
		/// Returns true for any non-null measurement, even when the azimuth or the distance is NaN.
		/// It uses the stored horizontal distance when present, else the corrected calculation.
		/// </summary>
		public static bool DeltaEN(this ITPSMeasurement measurement, out double deltaE, out double deltaN)
		{
			if (measurement == null)
			{
				deltaE = double.NaN;
				deltaN = double.NaN;
				return false;
			}
			double num2 = measurement.Azimuth();
			double num = measurement.HorizontalDistance;
			if (double.IsNaN(num))
			{
				num = measurement.CalculateHorizontalDistance();
			}
			deltaE = num * System.Math.Sin(num2);
			deltaN = num * System.Math.Cos(num2);
			return true;
		}

		public static double DeltaN(this ITPSMeasurement measurement)
		{
			if (measurement == null)
			{
				return double.NaN;
			}
			double azimuth = measurement.Azimuth();
			return measurement.SignedHorizontalDistance() * System.Math.Cos(azimuth);
		}

		/// <summary>
		/// The stored value is used when present; the corrected calculation runs only when it is
		/// NaN.
		/// </summary>
		public static double GetOrCalculateHorizontalDistance(this ITPSMeasurement measurement)
		{
			if (measurement == null)
			{
				return double.NaN;
			}
			if (measurement.HasHorizontalDistance())
			{
				return measurement.HorizontalDistance;
			}
			return measurement.CalculateHorizontalDistance();
		}

		public static double GetOrCalculateVerticalDistance(this ITPSMeasurement measurement)
		{
			if (measurement == null)
			{
				return double.NaN;
			}
			if (!measurement.HasVerticalDistance())
			{
				return measurement.CalculateVerticalDistance();
			}
			return measurement.VerticalDistance;
		}

		/// <summary>
		/// True when a horizontal distance is stored, or when a vertical angle exists together with
		/// a slope or vertical distance, which is enough to derive one.
		/// </summary>
		public static bool HasDistance(this ITPSMeasurement tpsMeasurement)
		{
			if (tpsMeasurement != null && (tpsMeasurement.HasHorizontalDistance() || ((tpsMeasurement.HasSlopeDistance() || tpsMeasurement.HasVerticalDistance()) && tpsMeasurement.HasVerticalAngle())))
			{
				return true;
			}
			return false;
		}

		public static bool HasHorizontalAngle(this ITPSMeasurement tpsMeasurement)
		{
			if (tpsMeasurement != null)
			{
				return !double.IsNaN(tpsMeasurement.HorizontalAngle);
			}
			return false;
		}

		public static bool HasHorizontalDistance(this ITPSMeasurement tpsMeasurement)
		{
			if (tpsMeasurement != null)
			{
				return !double.IsNaN(tpsMeasurement.HorizontalDistance);
			}
			return false;
		}

		public static bool HasSlopeDistance(this ITPSMeasurement tpsMeasurement)
		{
			if (tpsMeasurement != null)
			{
				return !double.IsNaN(tpsMeasurement.SlopeDistance);
			}
			return false;
		}

		public static bool HasVerticalAngle(this ITPSMeasurement tpsMeasurement)
		{
			if (tpsMeasurement != null)
			{
				return !double.IsNaN(tpsMeasurement.VerticalAngle);
			}
			return false;
		}

		public static bool HasVerticalDistance(this ITPSMeasurement tpsMeasurement)
		{
			if (tpsMeasurement != null)
			{
				return !double.IsNaN(tpsMeasurement.VerticalDistance);
			}
			return false;
		}

		/// <summary>
		/// Calculates the height difference between source and target position.
		/// </summary>
		public static double HeightDifference(this ITPSMeasurement measurement)
		{
			double verticalDistance;
			if (measurement != null)
			{
				verticalDistance = measurement.VerticalDistance;
				if (double.IsNaN(verticalDistance))
				{
					verticalDistance = measurement.CalculateVerticalDistance();
				}
			}
			else
			{
				verticalDistance = double.NaN;
			}
			return measurement.InstrumentHeight() + verticalDistance - measurement.ReflectorHeight();
		}

		/// <summary>
		/// A known vertical angle decides: above pi means face two, so exactly pi counts as face
		/// one. Without an angle, an instrument measurement uses its FaceKind, and any other
		/// measurement is treated as face one.
		/// </summary>
		public static bool IsFace2(this ITPSMeasurement measurement)
		{
			if (measurement == null)
			{
				throw new ArgumentNullException("measurement");
			}
			double num = measurement.VerticalAngle;
			if (!double.IsNaN(num))
			{
				return num > System.Math.PI;
			}
			if (measurement is ITPSInstrumentMeasurement iTPSInstrumentMeasurement)
			{
				return iTPSInstrumentMeasurement.FaceKind == FaceKind.Two;
			}
			return false;
		}

		/// <summary>
		/// Each of these disabled checks tests one bit of TPSMeasurementFlags and returns false for
		/// a null measurement.
		/// </summary>
		public static bool IsHorizontalAngleDisabled(this ITPSMeasurement measurement)
		{
			if (measurement != null)
			{
				return measurement.TPSMeasurementFlags.HasFlag(TPSMeasurementFlags.DisabledHorizontalAngle);
			}
			return false;
		}

		public static bool IsHorizontalDistanceDisabled(this ITPSMeasurement measurement)
		{
			if (measurement != null)
			{
				return measurement.TPSMeasurementFlags.HasFlag(TPSMeasurementFlags.DisabledHorizontalDistance);
			}
			return false;
		}

		public static bool IsSlopeDistanceDisabled(this ITPSMeasurement measurement)
		{
			if (measurement != null)
			{
				return measurement.TPSMeasurementFlags.HasFlag(TPSMeasurementFlags.DisabledSlopeDistance);
			}
			return false;
		}

		public static bool IsVerticalAngleDisabled(this ITPSMeasurement measurement)
		{
			if (measurement != null)
			{
				return measurement.TPSMeasurementFlags.HasFlag(TPSMeasurementFlags.DisabledVerticalAngle);
			}
			return false;
		}

		public static bool IsVerticalDistanceDisabled(this ITPSMeasurement measurement)
		{
			if (measurement != null)
			{
				return measurement.TPSMeasurementFlags.HasFlag(TPSMeasurementFlags.DisabledVerticalDistance);
			}
			return false;
		}

		/// <summary>
		/// Counterpart of AddOffsetToRawObservation, with the same order of writes and early
		/// returns. It negates the offset parts, and it rotates them by the azimuth turned by the
		/// angle that Right subtends at the horizontal distance.
		/// </summary>
		public static void ReduceOffsetFromRawObservation(this ITPSMeasurement measurement)
		{
			if (measurement == null)
			{
				throw new ArgumentNullException("measurement");
			}
			IOffset offset = measurement.Offset;
			if (offset.IsUndefinedOrZero())
			{
				return;
			}
			double azimuth = measurement.Azimuth();
			if (double.IsNaN(azimuth))
			{
				return;
			}
			ITPSCorrection correction = Correction(measurement) ?? TPSCorrection.Default;
			ITPSReflector tPSReflector = measurement.Reflector() ?? TPSReflector.Default;
			if (!CalculateSignedHorizontalAndVerticalDistance(measurement, correction, tPSReflector, out double horizontalDistance, out double verticalDistance))
			{
				return;
			}
			double offsetRight = offset.Right;
			// atan2(Right, sqrt(hd^2 - Right^2)) is the angle whose sine is Right / hd; for hd = 5
			// and Right = 3 it is atan2(3, 4), about 0.6435 rad. It requires |Right| <= |hd|,
			// otherwise Sqrt returns NaN and the written values become NaN.
			double offsetAzimuth = azimuth - System.Math.Atan2(offsetRight, System.Math.Sqrt(horizontalDistance * horizontalDistance - offsetRight * offsetRight));
			double sin = System.Math.Sin(offsetAzimuth);
			double cos = System.Math.Cos(offsetAzimuth);
			// The negated parts are added below, so the shift runs opposite to the one in
			// AddOffsetToRawObservation.
			double length = -offset.Length;
			double right = -offsetRight;
			double up = -offset.Up;
			double offsetE = sin * length + cos * right;
			double offsetN = cos * length - sin * right;
			bool isFace2 = measurement.IsFace2();
			if (isFace2)
			{
				offsetE *= -1.0;
				offsetN *= -1.0;
			}
			double deltaE = System.Math.Sin(azimuth) * horizontalDistance + offsetE;
			double deltaN = System.Math.Cos(azimuth) * horizontalDistance + offsetN;
			measurement.HorizontalAngle = System.Math.Atan2(deltaE, deltaN) - measurement.InstrumentSetupOrientationAzimuth();
			verticalDistance += up;
			double deltaESquared = deltaE * deltaE;
			double deltaNSquared = deltaN * deltaN;
			double slopeDistance = System.Math.Sqrt(deltaESquared + deltaNSquared + verticalDistance * verticalDistance);
			slopeDistance /= 1.0 - verticalDistance / (2.0 * correction.ReferenceRadius + System.Math.Abs(verticalDistance));
			slopeDistance -= tPSReflector.Constant;
			slopeDistance /= PPM.PPMToScale(new[]
			{
				correction.GeometricPPM,
				correction.AtmosphericPPM
			});
			slopeDistance *= PPM.PPMToScale(correction.AtmosphericPPM);
			slopeDistance += tPSReflector.Constant;
			measurement.SlopeDistance = slopeDistance;
			double refraction = (1.0 - correction.RefractionCoefficient) / (2.0 * correction.ReferenceRadius);
			double verticalAngle = System.Math.Atan2(System.Math.Sqrt(deltaESquared + deltaNSquared), verticalDistance);
			double approximation = verticalAngle + slopeDistance * System.Math.Sin(verticalAngle) * refraction;
			verticalAngle += slopeDistance * System.Math.Sin(approximation) * refraction;
			if (isFace2)
			{
				verticalAngle = System.Math.PI * 2.0 - verticalAngle;
			}
			measurement.VerticalAngle = verticalAngle;
			// As in the add path, this reads the newly written angle and slope distance, so it
			// must follow both assignments.
			CalculateSignedHorizontalAndVerticalDistance(measurement, correction, tPSReflector, out horizontalDistance, out verticalDistance);
			measurement.HorizontalDistance = System.Math.Abs(horizontalDistance);
			measurement.VerticalDistance = verticalDistance;
		}

		/// <summary>
		/// Gets the horizontal distance, negated for face two measurements.
		/// </summary>
		public static double SignedHorizontalDistance(this ITPSMeasurement measurement)
		{
			if (measurement == null)
			{
				throw new ArgumentNullException("measurement");
			}
			if (measurement.IsFace2())
			{
				return -measurement.HorizontalDistance;
			}
			return measurement.HorizontalDistance;
		}

		/// <summary>
		/// Computes where the measurement places the target and overwrites the stored target point
		/// where the checks fail. XY is replaced when the distance check and the delta check both
		/// run and either one reports a mismatch; Z is replaced when the vertical check runs and
		/// fails. It returns true when anything was written.
		/// </summary>
		public static bool VerifyTargetPoint(this ITPSMeasurement tpsMeasurement)
		{
			bool result = false;
			if (tpsMeasurement == null)
			{
				return false;
			}
			if (!tpsMeasurement.CalculateTargetPosition(out IPosition position2))
			{
				return false;
			}
			ITechnicalPoint technicalPoint = tpsMeasurement.TargetTechnicalPoint();
			if (technicalPoint?.Position == null)
			{
				return false;
			}
			if (!WritablePointRoles.Contains(technicalPoint.PointRole))
			{
				return false;
			}
			IPosition position = technicalPoint.Position;
			// Short-circuiting means that when a check cannot run, the stored XY stays as it is.
			if (position2.HasXY() && tpsMeasurement.CheckHorizontalDistance(position2, out bool isHorizontalDistanceValid) && CheckDeltaEN(tpsMeasurement, out bool isDeltaENValid) && (!isHorizontalDistanceValid || !isDeltaENValid))
			{
				position.X = position2.X;
				position.Y = position2.Y;
				result = true;
			}
			if (position2.HasZ() && tpsMeasurement.CheckVerticalDistance(position2, out bool isVerticalDistanceValid) && !isVerticalDistanceValid)
			{
				position.Z = position2.Z;
				// The height kind is copied only when both positions have a CRS, so the new Z and
				// its height kind stay consistent.
				if (position.CRS != null && position2.CRS != null)
				{
					position.CRS.HeightKind = position2.CRS.HeightKind;
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Compares the measurement's east and north deltas with the coordinate differences between
		/// the source and target points. Each must fall within 1% of the measured part: a measured
		/// deltaE of 100 allows 1.0, and a measured 0 requires an exact match.
		/// </summary>
		private static bool CheckDeltaEN(this object tpsMeasurement, out bool isValid)
		{
			isValid = true;
			if (tpsMeasurement == null)
			{
				return false;
			}
			ITechnicalPoint technicalPoint = (ITechnicalPoint)MeasurementExtensions.SourceTechnicalPoint((IMeasurement)tpsMeasurement);
			if (technicalPoint?.Position == null)
			{
				return false;
			}
			ITechnicalPoint technicalPoint2 = MeasurementExtensions.TargetTechnicalPoint((IMeasurement)tpsMeasurement);
			if (technicalPoint2?.Position == null)
			{
				return false;
			}
			IPosition sourcePosition = technicalPoint.Position;
			IPosition targetPosition = technicalPoint2.Position;
			if (!sourcePosition.HasXY() || !targetPosition.HasXY())
			{
				return false;
			}
			if (!((ITPSMeasurement)tpsMeasurement).DeltaEN(out double deltaE2, out double deltaN2))
			{
				return false;
			}
			if (!DeltaEN(sourcePosition, targetPosition, out double deltaE, out double deltaN))
			{
				return false;
			}
			isValid = System.Math.Abs(deltaE2 - deltaE) <= System.Math.Abs(deltaE2 * 0.01) && System.Math.Abs(deltaN2 - deltaN) <= System.Math.Abs(deltaN2 * 0.01);
			return true;
		}

		/// <summary>
		/// Coordinate deltas between two local-grid positions that have XY, with X as northing and
		/// Y as easting, as in CalculateTargetPosition.
		/// </summary>
		private static bool DeltaEN(object sourcePosition, object targetPosition, out double deltaE, out double deltaN)
		{
			deltaN = double.NaN;
			deltaE = double.NaN;
			if (sourcePosition == null)
			{
				return false;
			}
			IPosition source = (IPosition)sourcePosition;
			if (!source.IsLocalGrid() || !source.HasXY())
			{
				return false;
			}
			if (targetPosition == null)
			{
				return false;
			}
			IPosition target = (IPosition)targetPosition;
			if (!target.IsLocalGrid() || !target.HasXY())
			{
				return false;
			}
			deltaN = target.X - source.X;
			deltaE = target.Y - source.Y;
			return true;
		}
	}
}
