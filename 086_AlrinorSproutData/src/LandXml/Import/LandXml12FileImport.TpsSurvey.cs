using Alrinor.Sprout.Data.LandXml.Properties;
using System;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXml12FileImport : LandXmlFileImport
    {
        #region protected and internal methods

        /// <summary>
        /// Imports every survey element named exactly "TPSSurvey" (ordinal, case-sensitive). Each
        /// one resolves its instrument details, registers its setups, attaches observation groups
        /// and then builds traverse records.
        /// </summary>
        protected void CreateTPSSurvey()
        {
#if OTHER_DOMAIN_VERSION
            foreach (var surveyElement in RawLandXml.Items.OfType<V12.Survey>().Where(surveyElement => surveyElement.Name.Equals("TPSSurvey", StringComparison.Ordinal)))
            {
                var instrumentDetails = GetOrCreateTPSInstrumentDetails(surveyElement);

                // Setups must be registered before the observation-group loop below, because that
                // loop looks them up by ID in TPSInstrumentSetups.
                this.ProcessTPSInstrumentSetups(surveyElement, instrumentDetails);

                // ReSharper disable once LoopCanBeConvertedToQuery
                foreach (var setup in surveyElement.Items.OfType<V12.ObservationGroup>().Where(item => item != null))
                {
                    TPSInstrumentSetup tpsInstrumentSetup;
                    TPSInstrumentDetail tpsInstrumentDetail;

                    // A group with no resolvable setup ID, no registered setup, or no instrument
                    // detail under the same ID is skipped without error.
                    var instrumentPointID = DetermineSetupID(setup);
                    if (!string.IsNullOrEmpty(instrumentPointID))
                    {
                        if (this.TPSInstrumentSetups.TryGetValue(instrumentPointID, out tpsInstrumentSetup))
                        {
                            // The instrument detail is looked up with the setup ID as key, so a
                            // group is processed only if an instrument detail was stored under
                            // that same ID.
                            if (this.TPSInstrumentDetails.TryGetValue(instrumentPointID, out tpsInstrumentDetail))
                            {
                                this.ProcessObservationGroup(setup, tpsInstrumentSetup, tpsInstrumentDetail);
                            }
                        }
                    }
                }

                // Features named exactly "Traverse Observation" each yield one record.
                // CreateTPSTraverseApplication returns null when stations cannot be processed, so
                // the passed sequence may contain nulls.
                this.TPSTraverseApplications.AddRangeChecked(surveyElement.Items.OfType<V12.Feature>().Where(
                        feature => feature.Name.Equals("Traverse Observation", StringComparison.Ordinal)).ToList()
                    .Select(this.CreateTPSTraverseApplication));
            }
#endif
        }

        #endregion

        #region private methods and operators

        /// <summary>
        /// Resolves the setup ID in priority order: the group's own instrumentSetupID, then the
        /// first Backsight, then the first ReducedObservation, then the first RawObservation with a
        /// non-empty setupID. Returns an empty string if none is found.
        /// </summary>
        private static string DetermineSetupID(object observationGroup)
        {
            var instrumentPointID = ((V12.ObservationGroup) observationGroup).instrumentSetupID;

            if (!string.IsNullOrEmpty(instrumentPointID))
            {
                return instrumentPointID;
            }

            // Only the first Backsight is considered. A later backsight with an ID is not
            // consulted.
            var backSight = ((V12.ObservationGroup) observationGroup).Items.OfType<V12.Backsight>().FirstOrDefault();
            if (backSight != null)
            {
                instrumentPointID = backSight.setupID;
                if (!string.IsNullOrEmpty(instrumentPointID))
                {
                    return instrumentPointID;
                }
            }

            var reducedObservation = ((V12.ObservationGroup) observationGroup).Items.OfType<V12.ReducedObservation>().FirstOrDefault();
            if (reducedObservation != null)
            {
                instrumentPointID = reducedObservation.setupID;
                if (!string.IsNullOrEmpty(instrumentPointID))
                {
                    return instrumentPointID;
                }
            }

            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (var equipment in ((V12.ObservationGroup) observationGroup).Items.OfType<V12.RawObservation>())
            {
                instrumentPointID = equipment.setupID;
                if (!string.IsNullOrEmpty(instrumentPointID))
                {
                    return instrumentPointID;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Codes are applied from the traverse feature first and then from its first non-null child
        /// feature, so a child value can overwrite a parent value.
        /// </summary>
        private TPSTraverseApplication CreateTPSTraverseApplication(V12.Feature featureTraverse)
        {
            if (featureTraverse == null)
            {
                return null;
            }
            var tpsTraverseApplication = new TPSTraverseApplication();

            this.ProcessTPSTraverseCodes(tpsTraverseApplication, featureTraverse.ToDictionary());

            this.ProcessTPSTraverseCodes(tpsTraverseApplication, featureTraverse.Items.OfType<V12.Feature>().Where(item => item != null).FirstOrDefault().ToDictionary());

            // Control points come from the first child named "Control Points". The stations child
            // must be processed successfully, or no record is returned.
#if OTHER_DOMAIN_VERSION
            var tpsTraverseControlPoints = this.GetTPSTraverseControlPoints(featureTraverse.Items.OfType<V12.Feature>().Where(item => item != null).FirstOrDefault(item => item.Name.Equals("Control Points", StringComparison.Ordinal)));
#endif

#if OTHER_DOMAIN_VERSION
            if (this.ProcessTPSTraverseStations(tpsTraverseApplication, featureTraverse.Items.OfType<V12.Feature>().Where(item => item != null).FirstOrDefault(item => item.Name.Equals("Stations", StringComparison.Ordinal)), tpsTraverseControlPoints))
            {
                return tpsTraverseApplication;
            }
#endif
            return null;
        }

        /// <summary>
        /// With no InstrumentDetails in the equipment, the most recently added detail is reused. If
        /// the dictionary is empty, this returns null.
        /// </summary>
        private TPSInstrumentDetail GetOrCreateTPSInstrumentDetails(V12.Survey survey)
        {
            if (!(((V12.Equipment) survey.Equipment)?.Item is V12.InstrumentDetails))
            {
                // LastOrDefault on an empty dictionary yields a default pair, whose Value is null.
                var pair = this.TPSInstrumentDetails.LastOrDefault();
                return pair.Value;
            }

            var instrumentDetails = (V12.InstrumentDetails) ((V12.Equipment) survey.Equipment).Item;

            var tpsInstrumentDetail = new TPSInstrumentDetail();

            tpsInstrumentDetail.TPSInstrumentInfo = new TPSInstrumentInfo();

#if OTHER_DOMAIN_VERSION
            tpsInstrumentDetail.TPSInstrumentInfo.SetModelId(instrumentDetails.model);
#endif
#if OTHER_DOMAIN_VERSION
            tpsInstrumentDetail.TPSInstrumentInfo.SetManufacturerId(instrumentDetails.manufacturer);
#endif
#if OTHER_DOMAIN_VERSION
            tpsInstrumentDetail.TPSInstrumentInfo.SetInstrumentId(instrumentDetails.serialNumber);
#endif
#if OTHER_DOMAIN_VERSION
            tpsInstrumentDetail.TPSInstrumentInfo.SetModelId(instrumentDetails.model);
#endif

            // Each optional precision or error value is copied only when its *Specified flag is
            // set. Otherwise the default on the new object is left in place.
            if (instrumentDetails.zenithAnglePrecisionSpecified)
            {
                tpsInstrumentDetail.TPSInstrumentInfo.VerticalAngleAccuracy = instrumentDetails.zenithAnglePrecision.ToAngle(AngularUnit);
            }

            if (instrumentDetails.horizAnglePrecisionSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsInstrumentDetail.TPSInstrumentInfo.AngularAccuracy = instrumentDetails.horizAnglePrecision.ToAngle(AngularUnit);
#endif
            }

            tpsInstrumentDetail.TPSCalibration = new TPSCalibration();

            if (instrumentDetails.horizCollimationSpecified)
            {
                tpsInstrumentDetail.TPSCalibration.HzCollimationError = instrumentDetails.horizCollimation.ToAngle(AngularUnit);
            }

            if (instrumentDetails.vertCollimationSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsInstrumentDetail.TPSCalibration.VtCollimationError = instrumentDetails.vertCollimation.ToAngle(AngularUnit);
#endif
            }

            if (instrumentDetails.collimatorPointErrSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsInstrumentDetail.TPSCalibration.ReflectorHeightDeviation = instrumentDetails.collimatorPointErr.ToAngle(AngularUnit);
#endif
            }

            tpsInstrumentDetail.TPSCorrection = new TPSCorrection();

            if (instrumentDetails.Corrections != null && ((V12.Corrections) instrumentDetails.Corrections).refractionCoefficientSpecified)
            {
                tpsInstrumentDetail.TPSCorrection.RefractionCoefficient = ((V12.Corrections) instrumentDetails.Corrections).refractionCoefficient;
            }

#if OTHER_DOMAIN_VERSION
            var surveyHeader = (V12.SurveyHeader) survey.Header;
#endif

#if OTHER_DOMAIN_VERSION
            if (surveyHeader != null)
            {
                if (surveyHeader.time != null)
                {
                    // The header time is marked as local time, without any conversion of its
                    // value.
#if OTHER_DOMAIN_VERSION
                    tpsInstrumentDetail.TPSCorrection.DateTime = DateTime.SpecifyKind(surveyHeader.time.Value, DateTimeKind.Local);
#endif
                }

                if (surveyHeader.temperatureSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    tpsInstrumentDetail.TPSCorrection.Temperature = surveyHeader.temperature.ToTemperature(TemperatureUnit);
#endif
                }

                if (surveyHeader.pressureSpecified)
                {
                    tpsInstrumentDetail.TPSCorrection.Pressure = surveyHeader.pressure.ToPressure(PressureUnit);
                }

                if (surveyHeader.humiditySpecified)
                {
#if OTHER_DOMAIN_VERSION
                    tpsInstrumentDetail.TPSCorrection.Humidity = surveyHeader.humidity;
#endif
                }
            }
#endif

            // The atmospheric-condition features are applied after the header values, so codes
            // they carry can overwrite the temperature, pressure or humidity taken from the
            // header.
            if (((V12.Corrections) instrumentDetails.Corrections)?.Items != null)
            {
                var atmosphericConditions = ((V12.Corrections) instrumentDetails.Corrections).Items.OfType<V12.Feature>()
                    .Where(tag => tag.name.Equals("Atmospheric Condition", StringComparison.Ordinal)).ToList();

                foreach (var feature in atmosphericConditions)
                {
                    this.ProcessTPSCorrectionCodes(tpsInstrumentDetail.TPSCorrection, feature.ToDictionary());
                }
            }

            // Validation runs only after every source has been applied. Calibration and
            // instrument-info failures share one message; correction failures report the header
            // message.
            if (tpsInstrumentDetail.TPSCalibration.IsValid == false)
            {
                throw new InvalidDataException(Resources.TXT_IMPORT_LANDXML_SURVEYCONFIG_INVALID);
            }

            if (tpsInstrumentDetail.TPSCorrection.IsValid == false)
            {
                throw new InvalidDataException(Resources.TXT_IMPORT_LANDXML_HEADER_INVALID);
            }

            if (tpsInstrumentDetail.TPSInstrumentInfo.IsValid == false)
            {
                throw new InvalidDataException(Resources.TXT_IMPORT_LANDXML_SURVEYCONFIG_INVALID);
            }

            // The detail is stored only when the equipment has a non-empty id. TryAdd keeps the
            // first entry for a duplicate id, but the newly built detail is still returned to the
            // caller.
            if (!string.IsNullOrEmpty(instrumentDetails.id))
            {
                this.TPSInstrumentDetails.TryAdd(instrumentDetails.id, tpsInstrumentDetail);
            }

            return tpsInstrumentDetail;
        }
        #endregion
    }
}
