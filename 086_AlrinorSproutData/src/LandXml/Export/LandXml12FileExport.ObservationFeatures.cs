using System.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Feature = Alrinor.Sprout.Data.LandXml.V12.Feature;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    // ReSharper disable once InconsistentNaming
    internal partial class LandXml12FileExport : LandXmlFileExport
    {
        /// <summary>
        /// Builds a "Correction" feature for one correction record, keyed by idCorrection. Returns
        /// null for a null correction so callers can skip it.
        /// </summary>
        private Feature CreateFeature(int idCorrection, ITPSCorrection tpsCorrection)
        {
            if (tpsCorrection == null)
                return null;

            var dictionary = new Dictionary<string, string>();

            // TryAdd keeps the first value for a key, so each attribute is written at most once
            // even if a later branch reuses the same name.
            dictionary.TryAdd(Strings.ID, idCorrection.ToString(CultureInfo.InvariantCulture));

            // Without a PPM set, only the raw pressure is written and it stays in its stored unit;
            // the temperature, humidity and PPM attributes are left out entirely.
#if OTHER_DOMAIN_VERSION
            if (!tpsCorrection.PPMSet)
            {
                dictionary.TryAdd(Strings.PRESSURE, tpsCorrection.Pressure.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                if (!tpsCorrection.IsPressureNaN)
                {
                    dictionary.TryAdd(Strings.PRESSURE, tpsCorrection.Pressure.ToPressureInUnit(PressureUnit).ToString(CultureInfo.InvariantCulture));
                }

                // Dry temperature takes precedence, and the wet temperature is written only when
                // the dry one is NaN, so a feature never carries both.
                if (!tpsCorrection.IsDryTemperatureNaN)
                {
                    dictionary.TryAdd(Strings.DRY_TEMP, tpsCorrection.DryTemperature.ToTemperatureInUnit(TemperatureUnit).ToString(CultureInfo.InvariantCulture));
                }
                else if (!tpsCorrection.IsWetTemperatureNaN)
                {
                    dictionary.TryAdd(Strings.WET_TEMP, tpsCorrection.WetTemperature.ToTemperatureInUnit(TemperatureUnit).ToString(CultureInfo.InvariantCulture));
                }

                // The partial pressure attribute is filled from the partial pressure value converted
                // to the pressure unit; humidity is
                // written only when the partial pressure is NaN.
                if (!tpsCorrection.IsPartialPressureNaN)
                {
                    dictionary.TryAdd(Strings.PARTIAL_PRESSURE, tpsCorrection.PartialPressure.ToPressureInUnit(PressureUnit).ToString(CultureInfo.InvariantCulture));
                }
                else if (!tpsCorrection.IsHumidityNaN)
                {
                    dictionary.TryAdd(Strings.HUMIDITY, tpsCorrection.Humidity.ToHumidityInUnit(HumidityUnit).ToString(CultureInfo.InvariantCulture));
                }

                // An atmospheric PPM is always written under a PPM set; when the atmospheric value
                // is NaN, the horizontal scale PPM is used in its place.
                if (!tpsCorrection.IsAtmosphericPPMNaN)
                {
                    dictionary.TryAdd(Strings.ATMOS_PPM, (tpsCorrection.AtmosphericPPM).ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    // Zero maps to zero, so this yields the horizontal scale PPM unchanged; a NaN
                    // scale still goes through and is written as the culture's NaN text.
                    double num = tpsCorrection.HorizontalScalePPM == 0.0 ? 0.0 : tpsCorrection.HorizontalScalePPM;
                    dictionary.TryAdd(Strings.ATMOS_PPM, num.ToString(CultureInfo.InvariantCulture));
                }
                // Same fallback as above: when the geometric PPM is NaN, the vertical scale PPM is
                // written in its place.
                if (!tpsCorrection.IsGeometricPPMNaN)
                {
                    dictionary.TryAdd(Strings.GEOM_PPM, tpsCorrection.GeometricPPM.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    double num = tpsCorrection.VerticalScalePPM == 0.0 ? 0.0 : tpsCorrection.VerticalScalePPM;
                    dictionary.TryAdd(Strings.GEOM_PPM, num.ToString(CultureInfo.InvariantCulture));
                }
            }
#endif

            return dictionary.ToFeature("Correction");
        }

        /// <summary>
        /// A group is produced only when the target point yields a unique id, and that id becomes
        /// the group id; otherwise the result is null and the measurement is dropped from the
        /// export.
        /// </summary>
        private V12.ObservationGroup CreateObservationGroup(string instrumentDetailsKey, string setupId, ITPSReducedMeasurement tpsReducedMeasurement,
            Dictionary<Tuple<string, double, double>, TargetSetup> targetSetups)
        {
            var targetTechnicalPoint = tpsReducedMeasurement.TargetTechnicalPoint();
            if (TryGetUniqueId(ref targetTechnicalPoint, out var key))
            {
                var observationGroups = new V12.ObservationGroup
                {
                    id = key,
                    setupID = setupId,
                    TargetPoint = CreatePointType(tpsReducedMeasurement.TargetTechnicalPoint()),
                };
                // The Items array holds the reduced observation first, followed by one raw
                // observation per underlying measurement in their source order.
                var reducedObservations = new List<object> { CreateReducedObservation(setupId, tpsReducedMeasurement, targetSetups, purposeType.normal) };

                // The cast assumes every element of Measurements is an ITPSMeasurement; any other
                // element type throws InvalidCastException when ToArray enumerates the query.
#if OTHER_DOMAIN_VERSION
                var rawObservations = tpsReducedMeasurement.Measurements.Select(m => CreateRawObservation(setupId, null, (ITPSMeasurement)m));
#endif
#if OTHER_DOMAIN_VERSION
                reducedObservations.AddRange(rawObservations);
#endif
                observationGroups.Items = reducedObservations.ToArray();

                return observationGroups;
            }
            return null;
        }

        private object CreateReducedObservation(string setupId, ITPSReducedMeasurement tpsReducedMeasurement, IDictionary<Tuple<string, double, double>, TargetSetup> targetSetups, purposeType purpose)
        {
            if (tpsReducedMeasurement == null)
                return null;

            var reducedObservation = new ReducedObservation
            {
                setupID = setupId,

                purposeSpecified = true,
                purpose = purpose,
            };

            // The lookup key must match the one used to build targetSetups: the reflector name, or
            // "CustomReflector" when the name is empty, plus the reflector height and the
            // reflector constant. On a miss, targetSetupID is left unset.
            if (tpsReducedMeasurement.Target is TPSTarget tpsTarget && tpsTarget.Reflector != null)
            {
                var targetKey = new Tuple<string, double, double>(string.IsNullOrEmpty(tpsTarget.Reflector.Name) ? "CustomReflector" : tpsTarget.Reflector.Name,
                    tpsTarget.ReflectorHeight,
                    tpsTarget.ReflectorConstant());
                if (targetSetups.TryGetValue(targetKey, out var targetSetup))
                {
                    reducedObservation.targetSetupID = targetSetup.id;
                }
            }

            // Every optional value follows the same pattern: NaN means "not measured", so both the
            // value and its Specified flag stay unset and the attribute is omitted from the XML.
            if (!double.IsNaN(tpsReducedMeasurement.ReflectorHeight()))
            {
                reducedObservation.targetHeightSpecified = true;
                reducedObservation.targetHeight = tpsReducedMeasurement.ReflectorHeight().ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(tpsReducedMeasurement.HorizontalAngle))
            {
                reducedObservation.horizAngleSpecified = true;
                reducedObservation.horizAngle = tpsReducedMeasurement.HorizontalAngle.ToAngleInUnit(AngularUnit);
            }

            if (!double.IsNaN(tpsReducedMeasurement.VerticalAngle))
            {
                reducedObservation.zenithAngleSpecified = true;
                reducedObservation.zenithAngle = tpsReducedMeasurement.VerticalAngle.ToAngleInUnit(AngularUnit);
            }

            if (!double.IsNaN(tpsReducedMeasurement.SlopeDistance))
            {
                reducedObservation.slopeDistanceSpecified = true;
                reducedObservation.slopeDistance = tpsReducedMeasurement.SlopeDistance.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(tpsReducedMeasurement.HorizontalDistance))
            {
                reducedObservation.horizDistanceSpecified = true;
                reducedObservation.horizDistance = tpsReducedMeasurement.HorizontalDistance.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(tpsReducedMeasurement.Azimuth()))
            {
                reducedObservation.azimuthSpecified = true;
                reducedObservation.azimuth = tpsReducedMeasurement.Azimuth().ToAngleInUnit(AngularUnit);
            }

            // The accuracies are copied as stored, without converting them to the output linear or
            // angular unit.
            if (!double.IsNaN(tpsReducedMeasurement.SdSlopeDistance))
            {
                reducedObservation.distanceAccuracySpecified = true;
                reducedObservation.distanceAccuracy = tpsReducedMeasurement.SdSlopeDistance;
            }

            if (!double.IsNaN(tpsReducedMeasurement.SdHorizontalAngle))
            {
                reducedObservation.angleAccuracySpecified = true;
                reducedObservation.angleAccuracy = tpsReducedMeasurement.SdHorizontalAngle;
            }

            // DateTime.MinValue stands for "no timestamp", and the date attribute is then omitted.
            if (tpsReducedMeasurement.DateTime != DateTime.MinValue)
            {
                reducedObservation.dateSpecified = true;
                reducedObservation.date = tpsReducedMeasurement.DateTime;
            }

            reducedObservation.OffsetVals = CreateOffsetVals(tpsReducedMeasurement.Offset);
            reducedObservation.TargetPoint = CreatePointType(tpsReducedMeasurement.TargetTechnicalPoint());

            return reducedObservation;
        }

        /// <summary>
        /// The header name is the data source name plus "_" plus key; with no source name it is
        /// INSTRUMENT_DETAILS plus key, the same text as instrumentDetailsKey.
        /// </summary>
        private V12.Survey CreatmiviLor(string key, IDataSource dataSource, List<TPSMeasurement> tpsMeasurements)
        {
            var instrumentDetailsKey = $"{Strings.INSTRUMENT_DETAILS}{key}";
            var surveyHeaderName = GetSurveyHeaderName($"{(!string.IsNullOrEmpty(dataSource?.Name) ? $"{dataSource.Name}_" : Strings.INSTRUMENT_DETAILS)}{key}");

            var survey = new V12.Survey
            {
                SurveyHeader = new SurveyHeader
                {
                    name = surveyHeaderName,
                },
                Equipment = CreateTpsEquipment(instrumentDetailsKey, tpsMeasurements, null, null),
            };

            var surveyItems = new List<object>();
            surveyItems.AddRange(CreateInstrumentSetups(instrumentDetailsKey, tpsMeasurements, null));
            survey.Items = surveyItems.ToArray();

            return survey;
        }

        private TargetSetup CreateTargetSetup(string setupId, int targetId, double targetHeight, double prismConstant)
        {
            TargetSetup target = new TargetSetup();

            // The id is built from ElementIdFormat with TARGET_SETUP, setupId and targetId, so
            // distinct targets under the same setup need distinct targetIds to get unique ids.
#if OTHER_DOMAIN_VERSION
            target.id = string.Format(CultureInfo.InvariantCulture, ElementIdFormat, Strings.TARGET_SETUP, setupId, targetId);
#endif

            if (!double.IsNaN(prismConstant))
            {
                target.prismConstant = prismConstant.ToDistanceInUnit(LinearUnit);
                target.prismConstantSpecified = true;
            }

            if (!(double.IsNaN(targetHeight)))
            {
                target.targetHeight = targetHeight.ToDistanceInUnit(LinearUnit);
                target.targetHeightSpecified = true;
            }
            return target;
        }
        /// <summary>
        /// Returns null when there is no application or no setups. Otherwise the points are added
        /// in a fixed order: the first setup's forward map point as "CP101", its instrument point
        /// as the starting point, the last setup's instrument point as "CP99", and its backward map
        /// point as the terminating point.
        /// </summary>
        private Feature CreateTraverseControlPointsFeature(ITPSTraverseApplication tpsTraverseApplication)
        {
            if (tpsTraverseApplication != null)
            {
                IEnumerable<ITPSTraverseSetup> traverseSetups = tpsTraverseApplication.TraverseSetups;
                if (traverseSetups != null)
                {
                    Feature feature = new Feature();
                    feature.id = "TraverseControlPoints";
                    List<Feature> list = new List<Feature>();
                    ITPSTraverseSetup itpsTraverseSetup = tpsTraverseApplication.TraverseSetups.FirstOrDefault();
                    if (itpsTraverseSetup != null)
                    {
#if OTHER_DOMAIN_VERSION
                        ITPSMeasurement itpsMeasurement = itpsTraverseSetup.MapForwardToMeasurement;
#endif
#if OTHER_DOMAIN_VERSION
                        if (itpsMeasurement != null)
                        {
#if OTHER_DOMAIN_VERSION
                            list.Add(CreateTraverseControlPointFeatureDictionary(itpsMeasurement.InstrumentTechnicalPoint, "CP101")
                                .ToFeature("Output Point"));
#endif
                        }
#endif
                        ITPSInstrumentSetup tpsInstrumentSetup = itpsTraverseSetup.InstrumentSetup;
                        if (tpsInstrumentSetup != null)
                        {
                            list.Add(CreateTraverseControlPointFeatureDictionary(tpsInstrumentSetup.TechnicalPoint, Strings.STARTING_POINT)
                                .ToFeature("Output Point"));
                        }
                    }
                    // With a single setup, the first and last setups are the same one, so its
                    // instrument point appears twice, under two different names.
                    ITPSTraverseSetup itpsTraverseSetup2 = tpsTraverseApplication.TraverseSetups.LastOrDefault();
                    if (itpsTraverseSetup2 != null)
                    {
                        ITPSInstrumentSetup tpsInstrumentSetup2 = itpsTraverseSetup2.InstrumentSetup;
                        if (tpsInstrumentSetup2 != null)
                        {
                            list.Add(CreateTraverseControlPointFeatureDictionary(tpsInstrumentSetup2.TechnicalPoint, "CP99")
                                .ToFeature("Output Point"));
                        }
#if OTHER_DOMAIN_VERSION
                        ITPSMeasurement itpsMeasurement2 = itpsTraverseSetup2.MapBackwardToMeasurement;
#endif
#if OTHER_DOMAIN_VERSION
                        if (itpsMeasurement2 != null)
                        {
#if OTHER_DOMAIN_VERSION
                            list.Add(CreateTraverseControlPointFeatureDictionary(itpsMeasurement2.InstrumentTechnicalPoint, Strings.TERMINATING_POINT)
                                .ToFeature("Output Point"));
#endif
                        }
#endif
                    }
                    feature.Items = list.ToArray();
                    return feature;
                }
            }
            return null;
        }
    }
}
