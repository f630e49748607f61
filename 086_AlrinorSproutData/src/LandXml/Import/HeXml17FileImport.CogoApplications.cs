namespace Alrinor.Sprout.Data.LandXml.Import
{
	using System;
	using System.Collections.Generic;
	using System.Xml.Linq;
	using AutoMapper;
	using Alrinor.Sprout.Data.LandXml.HeXml.V17;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Cogo.Applications;
	using Alrinor.Sprout.Dom.Extended;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Geometry.Contracts;
	using Alrinor.Sprout.Math.Units;
	using static System.Math;

	internal sealed partial class HeXml17FileImport : LandXml12FileImport
	{
		/// <summary>
		/// Builds the result of a hidden point application, or null when the record or its
		/// referenced point is missing.
		/// </summary>
#if OTHER_DOMAIN_VERSION // whole CreateCogoResults(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint): its result needs statements guarded for missing domain members
		private ICogoResult CreateCogoResults(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
		{
			if (applicationGPSHiddenPoint == null)
			{
				return null;
			}

			var point = this.GetTechnicalPoint(applicationGPSHiddenPoint.pntRef);

			if (point == null)
			{
				return null;
			}

			// The referenced point is the measured target, so it is marked as a control point and
			// written back under the same reference.
			point.PointRole = PointRole.Control;
			this.TechnicalPoints[applicationGPSHiddenPoint.pntRef] = point;

#if OTHER_DOMAIN_VERSION // CogoPointResult.Point stands in no part
			return new CogoPointResult { Point = point };
#endif
		}
#endif

		private ICogoResult CreateCogoResults(ApplicationType applicationType)
		{
			if (applicationType is HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
			{
				return this.CreateCogoResults(applicationGPSHiddenPoint);
			}

			return null;
		}

		/// <summary>
		/// Builds an intersection from two bearings. Both base points are required; center
		/// references are optional.
		/// </summary>
		private ICogoParameter CreateDoubleBearingCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
		{
			if (applicationGPSHiddenPoint == null)
			{
				return null;
			}

			var point1 = this.GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointBearingRef1);

			if (point1 == null)
			{
				return null;
			}

			var point2 = this.GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointBearingRef2);

			if (point2 == null)
			{
				return null;
			}

			var point3 = this.GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointBearingCenterRef);
			var point4 = this.GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointBearingCenterCorrectionRef);

			var parameter = new CogoIntersectionParameter();
			parameter.DistanceKind = CogoDistanceKind.Horizontal;
			parameter.UseArbitraryCoordinateSystem = true;

			if (applicationGPSHiddenPoint.GPSHiddenPointBearing1Specified)
			{
				parameter.Bearing1 = applicationGPSHiddenPoint.GPSHiddenPointBearing1.ToAngle(this.AngularUnit);
			}
			else if (point3 != null)
			{
#if OTHER_DOMAIN_VERSION // IPosition.BearingTo stands in no part
				parameter.Bearing1 = point1.Position.BearingTo(point3.Position);
#endif
			}

			if (applicationGPSHiddenPoint.GPSHiddenPointBearing2Specified)
			{
				parameter.Bearing2 = applicationGPSHiddenPoint.GPSHiddenPointBearing2.ToAngle(this.AngularUnit);
			}
			else if (point4 != null)
			{
#if OTHER_DOMAIN_VERSION // IPosition.BearingTo stands in no part
				parameter.Bearing2 = point2.Position.BearingTo(point4.Position);
#endif
			}

			// Four points exist only when both center references resolve; otherwise the two
			// bearings from point1 and point2 define the intersection alone.
			if (point3 != null && point4 != null)
			{
				parameter.Method = CogoIntersectionMethod.FourPoints;
				parameter.Point1 = point1;
				// The order is deliberate: Point1 and Point2 form the first line (point1 toward
				// point3), Point3 and Point4 the second (point2 toward point4).
				parameter.Point2 = point3;
				parameter.Point3 = point2;
				parameter.Point4 = point4;
			}
			else
			{
				parameter.Method = CogoIntersectionMethod.BearingAndBearing;
				parameter.Point1 = point1;
				parameter.Point2 = point2;
			}

			this.ProcessHeightCalculationParameters(applicationGPSHiddenPoint, parameter);

			return parameter;
		}

		/// <summary>
		/// Builds an intersection from two horizontal distances. It returns null when a distance
		/// can be neither read nor derived.
		/// </summary>
		private ICogoParameter CreateDoubleDistanceCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
		{
			if (applicationGPSHiddenPoint == null)
			{
				return null;
			}

			var point1 = this.GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointBearingRef1);

			if (point1 == null)
			{
				return null;
			}

			var point2 = this.GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointBearingRef2);

			if (point2 == null)
			{
				return null;
			}

			var parameter = new CogoIntersectionParameter();
			parameter.DistanceKind = CogoDistanceKind.Horizontal;
			parameter.Method = CogoIntersectionMethod.DistancesElevationAngles;
			parameter.Point1 = point1;
			parameter.Point2 = point2;
			parameter.UseArbitraryCoordinateSystem = true;

			if (applicationGPSHiddenPoint.GPSHiddenPointHzDistance1Specified)
			{
				parameter.Distance1 = applicationGPSHiddenPoint.GPSHiddenPointHzDistance1.ToDistance(this.LinearUnit);
			}
			else
			{
				// Without a horizontal distance, it is derived from slope distance and elevation
				// angle; if either is missing the intersection cannot be built.
				if (!applicationGPSHiddenPoint.GPSHiddenPointSlopeDistance1Specified || !applicationGPSHiddenPoint.GPSHiddenPointElevationAngle1Specified)
				{
					return null;
				}

				var distance1 = applicationGPSHiddenPoint.GPSHiddenPointSlopeDistance1.ToDistance(this.LinearUnit);
				// The elevation angle is turned into its complement, so the cosine below equals
				// sin(elevation). Example: slope 10 m at 30° elevation gives angle 60° and 10 ×
				// cos 60° = 5 m horizontal.
				var angle1 = (PI / 2) - Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(applicationGPSHiddenPoint.GPSHiddenPointElevationAngle1, this.AngularUnit);
				parameter.Distance1 = distance1 * Cos(angle1);
			}

			if (applicationGPSHiddenPoint.GPSHiddenPointHzDistance2Specified)
			{
				parameter.Distance2 = applicationGPSHiddenPoint.GPSHiddenPointHzDistance2.ToDistance(this.LinearUnit);
			}
			else
			{
				if (!applicationGPSHiddenPoint.GPSHiddenPointSlopeDistance2Specified || !applicationGPSHiddenPoint.GPSHiddenPointElevationAngle2Specified)
				{
					return null;
				}

				var distance2 = applicationGPSHiddenPoint.GPSHiddenPointSlopeDistance2.ToDistance(this.LinearUnit);
				var angle2 = (PI / 2) - Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(applicationGPSHiddenPoint.GPSHiddenPointElevationAngle2, this.AngularUnit);
				parameter.Distance2 = distance2 * Cos(angle2);
			}

			// When pos is empty, the parameter keeps its default for choosing between the two
			// circle intersections.
			if (!string.IsNullOrEmpty(applicationGPSHiddenPoint.pos))
			{
				parameter.ResultSelectionMethod = GetResultSelectionMethod(applicationGPSHiddenPoint.pos);
			}

			this.ProcessHeightCalculationParameters(applicationGPSHiddenPoint, parameter);

			return parameter;
		}

		private void GetAndProcessCogoApplication(ApplicationType applicationType, Func<ApplicationType, ICogoParameter> createCogoParameter, Func<ApplicationType, ICogoResult> createCogoResult)
		{
			if (string.IsNullOrEmpty(applicationType?.ApplicationNumber))
			{
				return;
			}

			// One application number may appear in several records. The parameter is created only
			// on first sight, and later records only add results.
			if (!this.CogoApplications.TryGetValue(applicationType.ApplicationNumber, out var cogoApplication))
			{
				cogoApplication = new CogoApplication();

				if (applicationType.ApplicationStartDateTimeSpecified)
				{
					// The start time is preferred over the end time. Both are marked local, not
					// UTC, with no conversion.
					cogoApplication.DateTime = DateTime.SpecifyKind(applicationType.ApplicationStartDateTime, DateTimeKind.Local);
				}
				else if (applicationType.ApplicationEndDateTimeSpecified)
				{
					cogoApplication.DateTime = DateTime.SpecifyKind(applicationType.ApplicationEndDateTime, DateTimeKind.Local);
				}

				cogoApplication.Parameter = createCogoParameter?.Invoke(applicationType);

				// A parameter that cannot be built leaves the application unregistered, so a later
				// record with the same number tries again.
				if (cogoApplication.Parameter == null)
				{
					return;
				}

				this.CogoApplications.TryAdd(applicationType.ApplicationNumber, cogoApplication);
			}

			// Results are added even when the application already existed; a null result is
			// skipped.
			cogoApplication.Results.AddIfNotNull(createCogoResult?.Invoke(applicationType));
		}

		private GPSHiddenPointMethodType GetGPSHiddenPointMethod(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
		{
			if (applicationGPSHiddenPoint == null)
			{
				return GPSHiddenPointMethodType.Unknown;
			}

			// Order matters: double distance is tested before double bearing, so a record carrying
			// both is classified as double distance. A value of zero counts as absent.
			if (applicationGPSHiddenPoint.GPSHiddenPointHzDistance1Specified
				&& applicationGPSHiddenPoint.GPSHiddenPointHzDistance2Specified
				&& applicationGPSHiddenPoint.GPSHiddenPointHzDistance1 != 0d
				&& applicationGPSHiddenPoint.GPSHiddenPointHzDistance2 != 0d)
			{
				return GPSHiddenPointMethodType.DoubleDistance;
			}

			if (applicationGPSHiddenPoint.GPSHiddenPointBearing1Specified
				&& applicationGPSHiddenPoint.GPSHiddenPointBearing2Specified
				&& applicationGPSHiddenPoint.GPSHiddenPointBearing1 != 0d
				&& applicationGPSHiddenPoint.GPSHiddenPointBearing2 != 0d)
			{
				return GPSHiddenPointMethodType.DoubleBearing;
			}

			// Chainage alone selects chainage and offset, even if a single bearing is present.
			if (applicationGPSHiddenPoint.GPSHiddenPointChainageSpecified)
			{
				return GPSHiddenPointMethodType.ChainageAndOffset;
			}

			if (applicationGPSHiddenPoint.GPSHiddenPointBearingSpecified)
			{
				if (applicationGPSHiddenPoint.GPSHiddenPointHzDistanceSpecified)
				{
					return GPSHiddenPointMethodType.BearingAndDistance;
				}

				// A single bearing needs either a horizontal distance or both slope distance and
				// elevation angle; anything less stays Unknown.
				if (applicationGPSHiddenPoint.GPSHiddenPointSlopeDistanceSpecified && applicationGPSHiddenPoint.GPSHiddenPointElevationAngleSpecified)
				{
					return GPSHiddenPointMethodType.BearingAndDistance;
				}
			}

			return GPSHiddenPointMethodType.Unknown;
		}
	}
}
