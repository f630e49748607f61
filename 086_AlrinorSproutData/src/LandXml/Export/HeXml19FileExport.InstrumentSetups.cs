using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Data.LandXml.Import;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	/// <summary>The implementation of a HeXML version 1.9 LandXML file export.</summary>
	internal sealed partial class HeXml19FileExport : LandXml12FileExport
	{
		/// <summary>
		/// Creates the instrument setups for a collection of sprout TPS setups.
		/// </summary>
		/// <param name="instrumentDetailsKey">The instrument details key.</param>
		/// <param name="tpsInstrumentSetups">The TPS instrument setups.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><see cref="IEnumerable{T}"/></returns>
		private IEnumerable<object> CreateInstrumentSetups(string instrumentDetailsKey, IEnumerable<TPSInstrumentSetup> tpsInstrumentSetups, object parent)
		{
			Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurvey hexagonLandXmlSurvey = parent as Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurvey;
			if (hexagonLandXmlSurvey == null)
			{
				Logger.Warn(CultureInfo.InvariantCulture, "XML_EXPORT_TPS_NOT_IN_HEXAGON_XML_SURVEY_PARENT", parent);
			}

			List<object> instrumentSetups = new List<object>();
			var hexagonInstrumentSetups = new List<HexagonLandXMLSurveyInstrumentSetup>();
			foreach (TPSInstrumentSetup tpsInstrumentSetup in tpsInstrumentSetups)
			{
				// Only measurements with a timestamp are kept, in time order. Undated ones appear
				// neither in target setups nor in raw observations.
				var tpsObservations = QueryCache.SetupToMeasurement[tpsInstrumentSetup].OfType<TPSMeasurement>().Where(x => x.DateTime != null).OrderBy(x => x.DateTime).ToList();

				// SetupId is a shared counter that advances once per setup, even when no setup is
				// created. With the counter at 3 this setup gets "IS3" and the next gets "IS4".
				string instrumentSetupId = $"IS{SetupId++}";
				var targetSetups = CreateTargetSetups(instrumentSetupId, tpsObservations);
				var instrumentSetup = CreateInstrumentSetup(instrumentSetupId, instrumentDetailsKey, tpsInstrumentSetup, tpsObservations, targetSetups);

				if (instrumentSetup != null)
				{
					instrumentSetups.Add(instrumentSetup);

					// The observation group is added straight after its setup, so the returned
					// list keeps each setup next to its own group.
					var observationGroup = CreateObservationGroup(instrumentSetup.id, instrumentDetailsKey, tpsInstrumentSetup, tpsObservations, targetSetups);
					if (observationGroup != null)
					{
						instrumentSetups.Add(observationGroup);
					}

					if (tpsInstrumentSetup != null)
					{
						HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup = new HexagonLandXMLSurveyInstrumentSetup { uniqueID = instrumentSetup.id };
						if (tpsInstrumentSetup.SetupApplication != null)
						{
							hexagonInstrumentSetup.tpsSetupMethodSpecified = true;
							hexagonInstrumentSetup.tpsSetupMethod = ToTpsSetupMethod(tpsInstrumentSetup.SetupApplication.SetupMethod);
							hexagonInstrumentSetup.TPSSetupResult = CreateHexagonTPSSetupResult(instrumentSetup.id, tpsInstrumentSetup.SetupApplication);
						}
						else
						{
							hexagonInstrumentSetup.TPSSetupResult = null;
						}

						//Get Raw observations
						var setupMeasurements = new List<ITPSMeasurement>();

						if (tpsInstrumentSetup.SetupApplication != null && tpsInstrumentSetup.SetupApplication.SetupObservations.Any())
						{
							setupMeasurements.AddRange(tpsInstrumentSetup.SetupApplication.SetupObservations
								.Where(tpsSetupObservation => tpsSetupObservation != null && tpsSetupObservation.Measurement != null)
								.Select(tpsSetupObservation => tpsSetupObservation.Measurement));
						}

						// Measurements already written as setup observations are left out here, so
						// none is written twice. Setup observations come first in RawObservation,
						// then the rest in time order.
						List<TPSMeasurement> measurements = tpsObservations.Where(m => !setupMeasurements.Contains(m)).ToList();
						var rawObsAndMeasurements = new List<HexagonLandXMLSurveyInstrumentSetupRawObservation>();

						if (setupMeasurements.Any())
						{
#if OTHER_DOMAIN_VERSION // CreateSetupRawObsAndMeasurements missing
							rawObsAndMeasurements.AddRange(tpsInstrumentSetup.SetupApplication.SetupObservations
								.Select(
									setupObs =>
									CreateSetupRawObsAndMeasurements(setupObs)));
#endif
						}

#if OTHER_DOMAIN_VERSION // CreateSetupRawObsAndMeasurements missing
						rawObsAndMeasurements.AddRange(measurements
							.Select(
								traverseMeasurement => CreateSetupRawObsAndMeasurements(traverseMeasurement)));
#endif

						hexagonInstrumentSetup.RawObservation = rawObsAndMeasurements.ToArray();

						//Get TPSImages - TPSImage, TPSPanoramaImage, TPSTiltImage
						var tpsImages = new List<HexagonLandXMLSurveyInstrumentSetupTPSImage>();
						{
							tpsImages.AddRange(
								QueryCache.SetupToImage[tpsInstrumentSetup]
									.Where(image => image != null)
									.Select(GetOrCreateImage)
									.WhereNotNull());

						}

						//get panoramas
						var panoramaImages = new List<HexagonLandXMLSurveyInstrumentSetupPanoramaImage>();
						foreach (Panorama panorama in QueryCache.SetupToPanorama[tpsInstrumentSetup])
						{
							if (panorama.Tiles != null)
							{
								// Panorama tiles go into the same TPSImage list as the images
								// attached directly to the setup.
								tpsImages.AddRange(panorama.Tiles.Select(GetOrCreateImage).WhereNotNull());
							}

							panoramaImages.AddIfNotNull(GetOrCreatePanorama(panorama));
						}

						// The array stays null when empty, so the element is left out of the
						// output.
						if (tpsImages.Count > 0)
						{
							hexagonInstrumentSetup.TPSImage = tpsImages.ToArray();
						}

						if (panoramaImages.Count > 0)
						{
							hexagonInstrumentSetup.PanoramaImage = panoramaImages.ToArray();
						}

						var scans = QueryCache.SetupToScan[tpsInstrumentSetup];
						if (scans.Any())
						{
							hexagonInstrumentSetup.Scan = scans.Select(CreateScan).WhereNotNull().ToArray();
						}

						hexagonInstrumentSetups.Add(hexagonInstrumentSetup);
					}
				}
			}

			// When the parent is not a HexagonLandXMLSurvey, the extension setups built above are
			// dropped and only the warning records it. The plain instrument setups are still
			// returned.
			if (hexagonLandXmlSurvey != null && hexagonInstrumentSetups.Any())
			{
				hexagonLandXmlSurvey.InstrumentSetup = hexagonInstrumentSetups.ToArray();
			}

			return instrumentSetups;
		}

		private HexagonLandXMLApplicationResultsApplicationTraverse CreateMeasurementTraverseResult(TPSTraverseApplication tpsTraverseApplication, string applicationId, double startAzimuth, double endAzimuth, string endStationId, ITPSTraverseSetup traverseSetup, string endAzimuthPointId, string startAzimuthPointId, string startStationId, DataContext context)
		{
			// A default ApplicationInformation stands in when the context has none, so creator and
			// version keep their defaults and the lookup does not fail.
#if OTHER_DOMAIN_VERSION // CS7036 There is no argument given that corresponds to the required parameter 
			var appInfo = context.ApplicationInformation ?? new ApplicationInformation();
#endif
			var applicationTraverse = new HexagonLandXMLApplicationResultsApplicationTraverse
			{
#if OTHER_DOMAIN_VERSION // appInfo guarded above
				creator = appInfo.Creator,
#endif
				applicationID = applicationId,
#if OTHER_DOMAIN_VERSION // appInfo guarded above
				softwareVersion = appInfo.SoftwareVersion,
#endif
				ApplicationStartDateTime = ((ApplicationEntity)tpsTraverseApplication).DateTime,
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.GetLatestDateTime
				ApplicationEndDateTime = tpsTraverseApplication.GetLatestDateTime(),
#endif
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.ApplicationInformation
				Comment = tpsTraverseApplication.ApplicationInformation,
#endif
				Description = tpsTraverseApplication.Description,
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.Analogy
				ApplicationUserID = tpsTraverseApplication.Analogy,
#endif
			};

			string startStationIdReference;
			// The setup reference is written only if this instrument setup was given an id earlier
			// in TpsSetupIds.
#if OTHER_DOMAIN_VERSION // ITPSInstrumentSetup.Id
			if (TpsSetupIds.TryGetValue(traverseSetup.InstrumentSetup.Id, out startStationIdReference))
			{
				applicationTraverse.TravSetupRef = startStationIdReference;
			}
#endif

			if (!string.IsNullOrWhiteSpace(startStationId))
			{
				applicationTraverse.TravStartPointRef = startStationId;
			}

			if (!string.IsNullOrWhiteSpace(startAzimuthPointId))
			{
				applicationTraverse.TravStartAzimuthPointID = startAzimuthPointId;
			}

			if (!string.IsNullOrEmpty(endStationId))
			{
				applicationTraverse.TravEndPointRef = endStationId;
			}

			if (!string.IsNullOrWhiteSpace(endAzimuthPointId))
			{
				applicationTraverse.TravEndAzimuthPointID = endAzimuthPointId;
			}

			// NaN means no value. The matching Specified flag then stays false and the element is
			// not serialised.
			if (!double.IsNaN(tpsTraverseApplication.TotalDistance))
			{
				applicationTraverse.TravDistanceSpecified = true;
				applicationTraverse.TravDistance = tpsTraverseApplication.TotalDistance.ToDistanceInUnit(LinearUnit);
			}

			if (!double.IsNaN(startAzimuth))
			{
				applicationTraverse.TravStartAzimuthSpecified = true;
				applicationTraverse.TravStartAzimuth = startAzimuth.ToAngleInUnit(AngularUnit);
			}

			if (!double.IsNaN(endAzimuth))
			{
				applicationTraverse.TravEndAzimuthSpecified = true;
				applicationTraverse.TravEndAzimuth = endAzimuth.ToAngleInUnit(AngularUnit);
			}

			ITPSTraverseParameter tpsTraverseParameter = tpsTraverseApplication.Parameter;
			if (tpsTraverseParameter != null)
			{
#if OTHER_DOMAIN_VERSION // ITPSTraverseParameter.HorizontalAdjustment
				applicationTraverse.TravHzAdjustMethod = tpsTraverseParameter.HorizontalAdjustment.ToString();
#endif
#if OTHER_DOMAIN_VERSION // ITPSTraverseParameter.AngularAdjustment
				applicationTraverse.TravAngAdjustMethod = tpsTraverseParameter.AngularAdjustment.ToString();
#endif
#if OTHER_DOMAIN_VERSION // ITPSTraverseParameter.VerticalAdjustment
				applicationTraverse.TravVertAdjustMethod = tpsTraverseParameter.VerticalAdjustment.ToString();
#endif
				applicationTraverse.TravPropagateErrorsSpecified = true;
				// Errors count as propagated only when the horizontal adjustment is a real method,
				// neither None nor Undefined.
#if OTHER_DOMAIN_VERSION // ITPSTraverseParameter.HorizontalAdjustment
				applicationTraverse.TravPropagateErrors = tpsTraverseParameter.HorizontalAdjustment != TPSTraverseAdjustmentMethod.None && tpsTraverseParameter.HorizontalAdjustment != TPSTraverseAdjustmentMethod.Undefined;
#endif
			}

			ITPSTraverseResult tpsTraverseResult = tpsTraverseApplication.TraverseResult;
#if OTHER_DOMAIN_VERSION // tpsTraverseResult guarded above
			if (tpsTraverseResult != null)
			{
				// Any traverse result marks the traverse as having height data and adjusted
				// residuals.
				applicationTraverse.TravWithHeightDataSpecified = true;
				applicationTraverse.TravWithHeightData = true;
				applicationTraverse.TravResidualsAdjustedSpecified = true;
				applicationTraverse.TravResidualsAdjusted = true;
				AddTraverseResult(tpsTraverseResult, tpsTraverseParameter, applicationTraverse);
			}
#endif

			return applicationTraverse;
		}

		private HexagonLandXMLApplicationResultsApplicationTraverse CreateMeasurementTraverseResult(ITPSMeasurement measurement, string traversePointRole, HexagonLandXMLApplicationResultsApplicationTraverse hexagonApplicationTraverseResult)
		{
			// The shared template is cloned so that per-measurement fields such as the point role
			// do not leak into other records.
			var resultTraverse =Utility.CloneFactoryExtensions.Clone(hexagonApplicationTraverseResult);
			resultTraverse.TravPointRole = traversePointRole;

#if OTHER_DOMAIN_VERSION // TryGetTechnicalPoint missing
			ITechnicalPoint technicalPoint = TryGetTechnicalPoint(measurement);
#endif
#if OTHER_DOMAIN_VERSION // technicalPoint guarded above
			if (technicalPoint != null)
			{
				// The point reference is set only when the technical point resolves to a CG point.
				if (TryGetCgPointReference(ref technicalPoint, out string cgPointReference))
				{
					resultTraverse.obsPointRef = cgPointReference;
				}
			}
#endif

			if (!double.IsNaN(measurement.HorizontalAngle))
			{
				resultTraverse.ObsHorizAngleSpecified = true;
				resultTraverse.ObsHorizAngle = Alrinor.Sprout.Math.Units.UnitExtensions.ToAngleInUnit(measurement.HorizontalAngle, AngularUnit);
			}

			// The zenith angle is taken from the helper and not read straight from the
			// measurement. It is written on its own, apart from the vertical angle.
			double z = GetZenithAngle(measurement);
			if (!double.IsNaN(z))
			{
				resultTraverse.ObsZenithAngleSpecified = true;
				resultTraverse.ObsZenithAngle = Alrinor.Sprout.Math.Units.UnitExtensions.ToAngleInUnit(z, AngularUnit);
			}

			if (!double.IsNaN(measurement.VerticalAngle))
			{
				resultTraverse.ObsVertAngleSpecified = true;
				resultTraverse.ObsVertAngle = Alrinor.Sprout.Math.Units.UnitExtensions.ToAngleInUnit(measurement.VerticalAngle, AngularUnit);
			}

			if (!double.IsNaN(measurement.SlopeDistance))
			{
				// The slope distance is written as the mean over all sets.
				resultTraverse.TravAllSetsMeanDist = measurement.SlopeDistance.ToDistanceInUnit(LinearUnit);
				resultTraverse.TravAllSetsMeanDistSpecified = true;
			}

			TPSReducedMeasurement tpsReducedMeasurement = measurement as TPSReducedMeasurement;
			// Only reduced measurements carry set statistics: standard deviations, mean angle and
			// set count.
			if ((object)tpsReducedMeasurement != null)
			{
				if (!double.IsNaN(tpsReducedMeasurement.SdHorizontalAngle))
				{
					resultTraverse.TravHzAngleStdDevSpecified = true;
					resultTraverse.TravHzAngleStdDev = tpsReducedMeasurement.SdHorizontalAngle.ToAngleInUnit(AngularUnit);
				}

				if (!double.IsNaN(tpsReducedMeasurement.HorizontalAngle))
				{
					resultTraverse.TravAllSetsMeanHzSpecified = true;
					resultTraverse.TravAllSetsMeanHz = tpsReducedMeasurement.HorizontalAngle.ToAngleInUnit(AngularUnit);
				}

				if (!double.IsNaN(tpsReducedMeasurement.SdSlopeDistance))
				{
					resultTraverse.TravDistStdDevSpecified = true;
					resultTraverse.TravDistStdDev = tpsReducedMeasurement.SdSlopeDistance.ToDistanceInUnit(LinearUnit);
				}

				// The set count is the number of underlying measurements, written in invariant
				// culture; four sets give "4".
				resultTraverse.TravNumberSets = tpsReducedMeasurement.Measurements.Count().ToString(CultureInfo.InvariantCulture);
			}
			else
			{
				// A measurement that is not reduced gets the end descriptor in place of set
				// statistics.
				resultTraverse.TravEndDescriptor = "XML_EXPORT_TRAVERSE_END_DESCRIPTOR";
			}

			return resultTraverse;
		}
	}
}
