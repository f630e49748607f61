using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal partial class LandXml12FileImport : LandXmlFileImport
	{
		/// <summary>
		/// The point named by pntRef is preferred; only when it is absent or unknown is a point
		/// resolved or created from the target point.
		/// </summary>
		private ITechnicalPoint GetOrCreateTechnicalPoint(GPSPosition gpsPosition)
		{
			var technicalPoint = string.IsNullOrEmpty(gpsPosition.pntRef)
				? null
				: GetTechnicalPoint(gpsPosition.pntRef);

			technicalPoint = technicalPoint ?? GetOrCreateTechnicalPoint(gpsPosition.TargetPoint);

			// Without a position there is nowhere to store quality, coordinates or height, so the
			// point is returned unchanged.
			var position = technicalPoint.Position;
			if (position == null)
			{
				return technicalPoint;
			}

			if (gpsPosition.GPSQCInfoLevel2 != null)
			{
				position.Quality = CreateQuality((GPSQCInfoLevel2) gpsPosition.GPSQCInfoLevel2);
			}

			// Coordinates already on the point take precedence; WGS values from the GPS position
			// only fill in missing latitude and longitude, tagged with the EPSG:4326 reference
			// system.
#if OTHER_DOMAIN_VERSION
			if (!position.HasLatLong)
			{
				position.Latitude = gpsPosition.wgsLatitude.ToLatitude(LatLongAngularUnit);
				position.Longitude = gpsPosition.wgsLongitude.ToLongitude(LatLongAngularUnit);
				position.CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem4326);
			}
#endif

			// An existing height is kept; the GPS height is applied only when none is present, and
			// then marked as ellipsoidal.
#if OTHER_DOMAIN_VERSION
			if (position.HasHeight)
			{
				return technicalPoint;
			}
#endif

			position.Z = gpsPosition.wgsHeight.ToDistance(HeightUnit);

			// The reference system may still be null here when latitude and longitude came from
			// elsewhere without one, and HeightKind needs an instance to be set on.
			if (position.CRS == null)
			{
#if OTHER_DOMAIN_VERSION
				position.CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem4326);
#endif
			}

			position.CRS.HeightKind = HeightKind.HeightFromEllipsoid;
			return technicalPoint;
		}

		private void ProcessGPSQualityInfo(IGNSSBaseline gnssBaseLine, GPSSetup landXmlGPSSetup)
		{
			var gpsPosition = landXmlGPSSetup.Items.OfType<GPSPosition>().FirstOrDefault();

			// A setup without a GPS position, or a position without items, leaves the baseline's
			// quality untouched.
			if (gpsPosition?.Items == null)
			{
				return;
			}

			ProcessGPSQualityInfoLevel1(gnssBaseLine, gpsPosition.GPSQCInfoLevel1);
			ProcessGPSQualityInfoLevel2(gnssBaseLine, (GPSQCInfoLevel2) gpsPosition.GPSQCInfoLevel2);
		}

		/// <summary>
		/// Both arguments may be null; either makes this a no-op. Frequency and solution status are
		/// only assigned when flagged as specified in the file.
		/// </summary>
		private void ProcessGPSQualityInfoLevel2(IGNSSMeasurement gnssBaseLine, GPSQCInfoLevel2 gpsqcInfoLevel2)
		{
			if (gnssBaseLine == null)
				return;

			if (gpsqcInfoLevel2 == null)
				return;

			gnssBaseLine.Quality = CreateQuality(gpsqcInfoLevel2);

#if OTHER_DOMAIN_VERSION
			if (gpsqcInfoLevel2.GPSSolnFreqSpecified)
				gnssBaseLine.SolutionFrequency = ToFrequency(gpsqcInfoLevel2.GPSSolnFreq);
#endif

			if (!gpsqcInfoLevel2.GPSSolnTypeSpecified)
				return;

#if OTHER_DOMAIN_VERSION
			gnssBaseLine.SolutionStatus = gpsqcInfoLevel2.GPSSolnType.ToGNSSSolutionStatus();
#endif
		}

		private void ProcessGPSVector(GPSVector landXmlGPSVector)
		{
			if (landXmlGPSVector == null)
				return;
			// Setup A is the reference and setup B the rover; a vector missing either is logged
			// and skipped rather than imported half-built.
			var gpsSetup = GetLandXmlGPSSetup(landXmlGPSVector.setupID_A);

			if (gpsSetup == null)
			{
				Logger.Info(CultureInfo.InvariantCulture, "IMPORT - ScannerVector is missing a oneSetPerPoint tag (slope only?): {0} / {1}", landXmlGPSVector.setupID_A, landXmlGPSVector);
				return;
			}

			var rover = GetLandXmlGPSSetup(landXmlGPSVector.setupID_B);

			if (rover == null)
			{
				Logger.Info(CultureInfo.InvariantCulture, "IMPORT - ScannerVector is missing a oneSetPerPoint tag (slope only?): {0} / {1}", landXmlGPSVector.setupID_B, landXmlGPSVector);
				return;
			}

			var setupEntity =
				GetOrCreateGNSSInstrumentSetupEntity(gpsSetup);
			var setup = GetOrCreateGNSSInstrumentSetup(rover);

			if (setupEntity == null || setup == null)
				return;

			var technicalPoint =
				GetTechnicalPoint(landXmlGPSVector.TargetPoint.name);
			technicalPoint = technicalPoint ?? GetOrCreateTechnicalPoint(landXmlGPSVector.TargetPoint);

			if (technicalPoint != null)
			{
				setup.TechnicalPoint = technicalPoint;

				// An RTK-measured role is left as is; any other role is replaced so the target
				// point is marked as an RTK position.
				if (!setup.TechnicalPoint.PointRole.IsGnssMeasuredRTK())
				{
					setup.TechnicalPoint.PointRole = PointRole.RtkPosition;
				}
			}

			var gnssBaseline = new GNSSBaseline
			{
				DX = landXmlGPSVector.dX.ToDistance(LinearUnit),
				DY = landXmlGPSVector.dY.ToDistance(LinearUnit),
				DZ = landXmlGPSVector.dZ.ToDistance(LinearUnit),
#if OTHER_DOMAIN_VERSION
				Setup = setupEntity,
#endif
#if OTHER_DOMAIN_VERSION
				RoverGNSSInstrumentSetup = setup,
#endif
#if OTHER_DOMAIN_VERSION
				DOP = rover.ToGNSSDop()
#endif
			};
			// Duration is only known when both start and end times are given; without a start time
			// the rover setup's time is used.
			if (landXmlGPSVector.startTimeSpecified)
			{
				gnssBaseline.DateTime = landXmlGPSVector.startTime;

#if OTHER_DOMAIN_VERSION
				if (landXmlGPSVector.endTimeSpecified)
					gnssBaseline.Duration = landXmlGPSVector.endTime - landXmlGPSVector.startTime;
#endif
			}
			else
			{
				gnssBaseline.DateTime = setup.DateTime;
			}

			if (gnssBaseline.DateTime == DateTime.MinValue)
			{
#if OTHER_DOMAIN_VERSION
				gnssBaseline.GpsTime = gnssBaseline.DateTime.ToGpsTime(double.NaN);
#endif
			}

#if OTHER_DOMAIN_VERSION
			gnssBaseline.ApplyGPSSetup(rover);
#endif

			// Quality information on the vector itself takes priority; the rover setup's GPS
			// position is only consulted when the vector has none.
			if (landXmlGPSVector.GPSQCInfoLevel1 != null || landXmlGPSVector.GPSQCInfoLevel2 != null)
			{
				ProcessGPSQualityInfoLevel1(gnssBaseline, landXmlGPSVector.GPSQCInfoLevel1);
				ProcessGPSQualityInfoLevel2(gnssBaseline, (GPSQCInfoLevel2) landXmlGPSVector.GPSQCInfoLevel2);
			}
			else
			{
				ProcessGPSQualityInfo(gnssBaseline, rover);
			}

			GNSSBaselines.AddChecked(DataSource, gnssBaseline);
		}

		protected void AddRoadElements(List<IAlignment> centerlines, List<IAlignment> stringLines,
									   List<IRoadElement> roadElements)
		{
			if (roadElements.Count <= 0)
				return;

			// Without a centerline, a divider or swale element's locating alignment is used, then
			// the first component of a left or right road edge.
			var alignment = centerlines.FirstOrDefault();
			if (alignment == null)
			{
#if OTHER_DOMAIN_VERSION
				var roadElement = roadElements.FirstOrDefault(re => re.Role is RoadElementRole.Divider or RoadElementRole.Swale);
#endif

#if OTHER_DOMAIN_VERSION
				if (roadElement != null)
					alignment = roadElement.LocatedBy;
				else
					alignment = roadElements.FirstOrDefault(re => re.Role is RoadElementRole.RoadEdgeLeft or RoadElementRole.RoadEdgeRight)?.Components.FirstOrDefault().Feature as IAlignment;
#endif
			}
			if (alignment == null)
				return;

			IFacilityPart facilityPart = null;
			// String lines and alignments are looked up in separate maps; elements are attached
			// only when the alignment already belongs to a facility part.
			if (alignment.IsStringLine()
					? StringLineToFacilityPart.TryGetValue(alignment, out facilityPart)
					: AlignmentToFacilityPart.TryGetValue(alignment, out facilityPart))
			{
				AddInfrastructureComponents(
					facilityPart, null, null,
					centerlines, null, null,
					stringLines, null, roadElements, null);
			}
		}

		protected void CreateInfrastructures(DataContext context)
		{
#if OTHER_DOMAIN_VERSION
			var landXmlAlignments = RawLandXml.Items.OfType<Alignments>()
				.Where(a => HorizontalAlignmentDescription.HorizontalAlignment.Equals(a.desc))
				.ToList();
#endif
#if OTHER_DOMAIN_VERSION
			if (landXmlAlignments.Count != 0)
			{
				var currentNumberOfAlignment = 0;
				// The total spans all groups so progress runs continuously across them instead of
				// restarting per group.
#if OTHER_DOMAIN_VERSION
				var totalNumberOfAlignments = landXmlAlignments.SelectMany(alignments => alignments.Alignment).Count();
#endif

				landXmlAlignments.ForEach(alignments =>
				{
#if OTHER_DOMAIN_VERSION
					alignments.Alignment.ForEach(landXmlAlignment =>
					{
						ReportProgress(currentNumberOfAlignment++, totalNumberOfAlignments);
						RuntimeCommand.ReportStatusFormattedRaw(
							context.GetString("LandXmlImport.Progress.AlignmentName"),
							landXmlAlignment.name);
						Import(landXmlAlignment, alignments, context.UseSingleIndexation);
					}
					);
#endif
				});
			}
#endif

			// Breakline-based creation runs after, and independently of, any alignment-group
			// import.
			if (!CanCreateInfrastructureFromBreaklines)
				return;

			CreateInfrastructureFromBreaklines(context);
		}

		protected virtual StringIdSet GetCenterlineDefinition()
		{
			return new StringIdSet();
		}

		protected void ProcessDegeneratedHexagonAlignments()
		{
			foreach (var facilityPart in this.FacilityParts.OfType<Road>())
			{
				// Roads that already have an identifier are skipped; others are reprocessed with
				// the names of all their alignments and string lines.
#if OTHER_DOMAIN_VERSION
				if (facilityPart.DegeneratedHexagonIdentifier != null)
					continue;
#endif

#if OTHER_DOMAIN_VERSION
				var resetCenterlineDefinition =
					facilityPart.Alignments.Select(a => a.Name)
						.Concat(facilityPart.StringLines.Select(a => a.Name)).ToHashSet();
#endif
#if OTHER_DOMAIN_VERSION
				ProcessHexagonStringLineLayers(resetCenterlineDefinition);
#endif
			}
		}
	}
}
