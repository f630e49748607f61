using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using AutoMapper;

using Alrinor.Sprout.Data.LandXml.V11;

using NLog;


namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class LandXml11FileImport : LandXmlFileImport
    {
        /// <summary>
        /// Builds the instrument settings from the survey's equipment entry, checks them and caches
        /// them by instrument name; with no InstrumentDetails it falls back to the most recently
        /// cached entry, or null if none.
        /// </summary>
        private TPSInstrumentDetail GetOrCreateTPSInstrumentDetails(Survey survey)
        {
            InstrumentDetails instrumentDetail = survey.Equipment?.Item as InstrumentDetails;
            TPSInstrumentDetail tpsInstrumentDetail = default;

            if (instrumentDetail is null)
            {
                // LastOrDefault on an empty dictionary yields a default pair, so Value is null
                // here when nothing has been cached yet.
                return TPSInstrumentDetails.LastOrDefault().Value;
            }

            tpsInstrumentDetail = new TPSInstrumentDetail();

            tpsInstrumentDetail.TPSInstrumentInfo = new();

            // The instrument Id is taken from the serial number, so two entries with the same
            // serial number share an Id.
#if OTHER_DOMAIN_VERSION
            tpsInstrumentDetail.TPSInstrumentInfo.Id = instrumentDetail.serialNumber;
#endif

            tpsInstrumentDetail.TPSInstrumentInfo.Manufacturer = instrumentDetail.manufacturer;

#if OTHER_DOMAIN_VERSION
            tpsInstrumentDetail.TPSInstrumentInfo.Model = instrumentDetail.model;
#endif

            tpsInstrumentDetail.TPSInstrumentInfo.SerialNumber = instrumentDetail.serialNumber;

            if (instrumentDetail.zenithAnglePrecisionSpecified)
            {
                tpsInstrumentDetail.TPSInstrumentInfo.VerticalAngleAccuracy = instrumentDetail.zenithAnglePrecision.ToRawAngle(AngularUnit);
            }

            if (instrumentDetail.angleMeasuringPrecisionSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsInstrumentDetail.TPSInstrumentInfo.HorizontalAngleAccuracy = instrumentDetail.angleMeasuringPrecision.ToStandardAngularValue(AngularUnit);
#endif
            }

            tpsInstrumentDetail.TPSCalibration = new();

            if (instrumentDetail.horizCollimationSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsInstrumentDetail.TPSCalibration.AdditionConstantCollimation = instrumentDetail.horizCollimation.ToRawAngle(AngularUnit);
#endif
            }

            if (instrumentDetail.vertCollimationSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsInstrumentDetail.TPSCalibration.VerticalCollimation = instrumentDetail.vertCollimation.ToRawAngle(AngularUnit);
#endif
            }

            tpsInstrumentDetail.TPSCorrection = new();

            // A refraction coefficient is read only when a Corrections element exists and flags it
            // as specified; otherwise the property keeps its default.
            if (instrumentDetail.Corrections is not null && instrumentDetail.Corrections.refractionCoefficientSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsInstrumentDetail.TPSCorrection.AtmosphericRefractionCoefficient = instrumentDetail.Corrections.refractionCoefficient;
#endif
            }

            // The direct cast throws InvalidCastException if the item is some other type, while a
            // null item only skips the header-based corrections below.
#if OTHER_DOMAIN_VERSION
            SurveyHeader surveyHeader = (SurveyHeader)survey.GetItem();
#endif

#if OTHER_DOMAIN_VERSION
            if (surveyHeader is not null && surveyHeader.startTimeSpecified)
            {
                // The start time is marked Local without conversion, so its clock value is kept as
                // written in the file.
#if OTHER_DOMAIN_VERSION
                tpsInstrumentDetail.TPSCorrection.CreationTime = DateTime.SpecifyKind(surveyHeader.startTime, DateTimeKind.Local);
#endif
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (surveyHeader is not null && surveyHeader.scaleFactorSpecified)
            {
                tpsInstrumentDetail.TPSCorrection.ScaleFactorCentralMeridian = surveyHeader.scaleFactor;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (surveyHeader is not null && surveyHeader.temperatureSpecified)
            {
                tpsInstrumentDetail.TPSCorrection.DryTemperature = surveyHeader.temperature.ToTemperature(TemperatureUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (surveyHeader is not null && surveyHeader.pressureSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsInstrumentDetail.TPSCorrection.AtmosphericPressure = surveyHeader.pressure.ToPressure(PressureUnit);
#endif
            }
#endif

            IList<LandXml.V11.Feature> features = (instrumentDetail.Corrections?.Items)?.OfType<Feature>().ToList();

            // Correction features are processed only when the Corrections element holds at least
            // one Feature; null and empty lists are both skipped.
            if (!(features is null or { Count: 0 }))
            {
#if OTHER_DOMAIN_VERSION
                foreach (Feature feature in features.Where(f => f.code == XmlFileConstants.TPSCorrectionCode).ToList())
                {
                    ProcessTPSCorrectionCodes(tpsInstrumentDetail.TPSCorrection, feature.ToDictionary());
                }
#endif
            }

            // All three checks run after the correction codes are applied, so values set by those
            // codes are validated too.
            if (tpsInstrumentDetail.TPSCalibration.IsValid is false)
            {
                throw new InvalidDataException("Calibration information invalid");
            }

            if (tpsInstrumentDetail.TPSCorrection.IsValid is false)
            {
                throw new InvalidDataException("Correction information invalid");
            }

            if (tpsInstrumentDetail.TPSInstrumentInfo.IsValid is false)
            {
                throw new InvalidDataException("Instrument information invalid");
            }

            // Unnamed instruments are returned but never cached, and TryAdd keeps the first entry
            // when a name repeats.
            if (!string.IsNullOrEmpty(instrumentDetail.name))
            {
#if OTHER_DOMAIN_VERSION
                TPSInstrumentDetails.TryAdd(instrumentDetail.name, tpsInstrumentDetail);
#endif
            }

            return tpsInstrumentDetail;
        }

        /// <summary>
        /// Returns an empty map for a null feature; only traverse codes whose conversion yields a
        /// point are kept, and a repeated code keeps its first point.
        /// </summary>
        private Dictionary<string, Dom.TechnicalPoint> GetTPSTraverseControlPoints(Feature feature)
        {
            Dictionary<string, Dom.TechnicalPoint> tpsTraverseControlPoints = new();

            if (feature is null)
            {
                return tpsTraverseControlPoints;
            }

#if OTHER_DOMAIN_VERSION
            foreach (var keyValuePair in feature.Feature1.Where(f => IsTSPTraverseFeature(f.code)).Select(f => new KeyValuePair<string, Dom.TechnicalPoint>(f.code, new Dom.TechnicalPoint() { TSControlTraversePoint = f.ToTSControlTraversePoint() })).Where(kv => kv.Value is not null))
            {
                tpsTraverseControlPoints.TryAdd(keyValuePair.Key, keyValuePair.Value);
            }
#endif

            return tpsTraverseControlPoints;
        }
    }
}
