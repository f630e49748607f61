using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

using IPositionDom = Alrinor.Sprout.Dom.IPosition;
using ITechnicalPointDom = Alrinor.Sprout.Dom.ITechnicalPoint;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	/// <summary>
	/// LandXml 1.7 file export with vendor extensions.
	/// </summary>
	internal sealed partial class HeXml17FileExport : LandXml12FileExport
	{
		/// <summary>
		/// Builds the correction element for an instrument key, with distances, temperature and
		/// pressure in the chosen output units.
		/// </summary>
		private HeXml.V17.HexagonLandXMLSurveyTPSCorrection CreateHexagonLandXMLSurveyTPSCorrection(string key, int uniqueIdCorrection, ITPSCorrection tpsCorrection)
		{
			// Invalid input is logged and yields null, which callers must handle.
			if (string.IsNullOrEmpty(key) || uniqueIdCorrection < 0 || tpsCorrection == null)
			{
				Logger.Warn("Dom object for correction with original key '{0}', id '{1}' not found: '{2}'.", key, uniqueIdCorrection, tpsCorrection);
				return null;
			}

			var correction = new HeXml.V17.HexagonLandXMLSurveyTPSCorrection
			{
				id = uniqueIdCorrection.ToString(CultureInfo.InvariantCulture),
				instrumentDetailsID = key
			};

			// NaN means the value is absent. Each value is written together with its Specified
			// flag, so the serializer emits only the known ones.
			if (!double.IsNaN(tpsCorrection.ScaleFactorCentralMeridian))
			{
				correction.scaleFactorCentralMeridian = tpsCorrection.ScaleFactorCentralMeridian;
				correction.scaleFactorCentralMeridianSpecified = true;
			}

			if (!double.IsNaN(tpsCorrection.GeometricPPM))
			{
				correction.geometricPPM = tpsCorrection.GeometricPPM;
				correction.geometricPPMSpecified = true;
			}
			else
			{
				// Geometric and height reduction values are reset explicitly to zero and marked
				// unspecified. The other fields keep their defaults when absent.
				correction.geometricPPM = 0.0;
				correction.geometricPPMSpecified = false;
			}

#if OTHER_DOMAIN_VERSION // ITPSCorrection.HeightReduction stands in no part
			if (!double.IsNaN(tpsCorrection.HeightReduction))
			{
				// Height reduction, individual ppm, radius and offset go through the linear unit
				// conversion. Geometric and atmospheric ppm are copied unchanged.
				correction.heightReductionPPM = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(tpsCorrection.HeightReduction, LinearUnit);
				correction.heightReductionPPMSpecified = true;
			}
			else
			{
				correction.heightReductionPPM = 0.0;
				correction.heightReductionPPMSpecified = false;
			}
#endif

			if (!double.IsNaN(tpsCorrection.AtmosphericPPM))
			{
				correction.atmosphericPPM = tpsCorrection.AtmosphericPPM;
				correction.atmosphericPPMSpecified = true;
			}

#if OTHER_DOMAIN_VERSION // ITPSCorrection.IndividualPPM stands in no part
			if (!double.IsNaN(tpsCorrection.IndividualPPM))
			{
				correction.individualPPM = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(tpsCorrection.IndividualPPM, LinearUnit);
				correction.individualPPMSpecified = true;
			}
#endif

			if (!double.IsNaN(tpsCorrection.ReferenceRadius))
			{
				correction.referenceRadius = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(tpsCorrection.ReferenceRadius, LinearUnit);
				correction.referenceRadiusSpecified = true;
			}

			if (!double.IsNaN(tpsCorrection.OffsetCentralMeridian))
			{
				correction.centralMeridianOffset = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(tpsCorrection.OffsetCentralMeridian, LinearUnit);
				correction.centralMeridianOffsetSpecified = true;
			}

			if (!double.IsNaN(tpsCorrection.WetTemperature))
			{
				correction.wetTemperature = Alrinor.Sprout.Math.Units.UnitExtensions.ToTemperatureInUnit(tpsCorrection.WetTemperature, TemperatureUnit);
				correction.wetTemperatureSpecified = true;
			}

			if (!double.IsNaN(tpsCorrection.DryTemperature))
			{
				correction.temperature = Alrinor.Sprout.Math.Units.UnitExtensions.ToTemperatureInUnit(tpsCorrection.DryTemperature, TemperatureUnit);
				correction.temperatureSpecified = true;
			}

			if (!double.IsNaN(tpsCorrection.Pressure))
			{
				correction.atmPressure = Alrinor.Sprout.Math.Units.UnitExtensions.ToPressureInUnit(tpsCorrection.Pressure, PressureUnit);
				correction.atmPressureSpecified = true;
			}

#if OTHER_DOMAIN_VERSION // ITPSCorrection.RefractionIndexNoAtm stands in no part
			if (!double.IsNaN(tpsCorrection.RefractionIndexNoAtm))
			{
				correction.refractionIndex = tpsCorrection.RefractionIndexNoAtm;
				correction.refractionIndexSpecified = true;
			}
#endif

			return correction;
		}

		/// <summary>
		/// Builds the raw observation details: instrument modes, tilt, face and reflector.
		/// </summary>
		private HeXml.V17.HexagonLandXMLSurveyInstrumentSetupRawObservation CreateHexagonRawObservation(
			string key, ITPSMeasurement tpsMeasurement, ITechnicalPoint technicalPoint
		)
		{
			if (string.IsNullOrEmpty(key))
				Logger.Warn(CultureInfo.InvariantCulture, "Tps correction information for object with original key '{0}' not found.", key);

			var observation = new HeXml.V17.HexagonLandXMLSurveyInstrumentSetupRawObservation();

			// The technical point takes priority over the measurement when looking up the device
			// id. Without an id, no observation is produced at all.
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS0019)
			if (!TryGetUniqueId(technicalPoint ?? tpsMeasurement, out var deviceId))
			{
				Logger.Warn("deviceId does not exist for object '{0}'.", tpsMeasurement);
				return null;
			}
#endif

#if OTHER_DOMAIN_VERSION // needs deviceId (guarded above)
			observation.deviceId = deviceId;
#endif

			// The correction reference is set only when the correction is registered under this
			// key with its own id. Otherwise it is left out.
			if (tpsMeasurement.Correction != null && key != null
				&& TPSCorrections.TryGetValue(key, out var correctionIds)
				&& correctionIds.TryGetValue(tpsMeasurement.Correction.Id(), out var correctionId))
			{
				observation.tpsCorrectionRef = correctionId.ToString(CultureInfo.InvariantCulture);
			}

			var instrumentMeasurement = tpsMeasurement as TPSInstrumentMeasurement;
			if (instrumentMeasurement != null)
			{
				observation.edmTypeSpecified = true;
#if OTHER_DOMAIN_VERSION // TPSInstrumentMeasurement.EdmType stands in no part
				observation.edmType = ToHexagonEdmType(instrumentMeasurement.EdmType);
#endif

				observation.edmModeSpecified = true;
				observation.edmMode = ToEdmMode(instrumentMeasurement.EDMMode);

				observation.measurementTypeSpecified = true;
#if OTHER_DOMAIN_VERSION // TPSInstrumentMeasurement.MeasurementType stands in no part
				observation.measurementType = ToHexagonMeasurementType(instrumentMeasurement.MeasurementType);
#endif

				if (instrumentMeasurement.Inclination != null)
				{
					observation.inclinationCrossSpecified = true;
					observation.inclinationCross = instrumentMeasurement.Inclination.Cross;
					observation.inclinationLengthSpecified = true;
					observation.inclinationLength = instrumentMeasurement.Inclination.Length;
				}

				// meanFace is emitted only for mean face measurements. Other faces leave it
				// unspecified.
#if OTHER_DOMAIN_VERSION // TPSInstrumentMeasurement.Face stands in no part
				if (instrumentMeasurement.Face == FaceKind.Mean)
				{
					observation.meanFaceSpecified = true;
					observation.meanFace = true;
				}
#endif
			}

			// Reflector data comes only from a TPSTarget. Any other target returns the observation
			// without reflector fields.
			ITPSReflector reflector = (tpsMeasurement.Target as TPSTarget)?.Reflector;
			if (reflector == null)
				return observation;

			if (!string.IsNullOrEmpty(reflector.Name))
				observation.reflectorName = reflector.Name;

			if (!double.IsNaN(reflector.Constant))
			{
				observation.reflectorConstantSpecified = true;
				observation.reflectorConstant = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(reflector.Constant, LinearUnit);
			}

			return observation;
		}

		private object CreateHexagonTPSSetupHeightTransferResults(ITPSSetupApplication tpsSetupApplication)
		{
			var setups = tpsSetupApplication.SetupObservations;
			// Returns null when no observation carries a height difference, so no empty height
			// transfer block is written.
			if (!setups.Any(s => !double.IsNaN(s.DeltaHeight)))
				return null;

			var retVal = new HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults();
			// The heightResults block is written only when the height standard deviation is known.
			// Otherwise only the results list is filled.
			if (!double.IsNaN(tpsSetupApplication.SdHeight))
			{
				retVal.heightResults = new HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults
				{
					stdDevHgt = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(tpsSetupApplication.SdHeight, LinearUnit)
						.ToString(CultureInfo.InvariantCulture)
				};

#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.StationInfoInOriginalSystem stands in no part
				var stationHeightPoint = (IPositionDom)tpsSetupApplication.StationInfoInOriginalSystem;
#endif
				// calcHgt is a string, so a station without a height is written as the text "not
				// available" rather than omitted.
#if OTHER_DOMAIN_VERSION // IPosition.HasHeight, IPosition.Height stand in no part
				retVal.heightResults.calcHgt = stationHeightPoint?.HasHeight() == true
					? Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(stationHeightPoint.Height(), LinearUnit)
						.ToString(CultureInfo.InvariantCulture)
					: "not available";
#endif
			}

			// Only observations with a known height difference become backsight results, in their
			// original order.
			retVal.results = setups.Where(s => !double.IsNaN(s.DeltaHeight))
				.Select(CreateBacksightResultsType).ToArray();
			return retVal;
		}

		/// <summary>
		/// Builds the known backsight result, or null when there are no setup observations.
		/// </summary>
		private HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults CreateHexagonTPSSetupKnownBacksightResults(
			ITPSSetupApplication tpsSetupApplication)
		{
			var setups = tpsSetupApplication.SetupObservations;
			if (!setups.Any())
				return null;

			// Takes the first observation that has no height difference. The reference height of
			// that observation is written as the last reference height.
			var setup = setups.FirstOrDefault(s => double.IsNaN(s.DeltaHeight));

			var retVal = new HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults();
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.ReferenceHeight stands in no part
			if (!double.IsNaN(setup.ReferenceHeight))
				retVal.lastReferenceHgt = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(setup.ReferenceHeight, LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.StationHeight stands in no part
			if (!double.IsNaN(setup.DeltaHeight))
				retVal.lastStationHgt = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(setup.StationHeight, LinearUnit);
#endif

			return retVal;
		}
	}
}
