/*
 * Converts a total-station setup observation, plus any other measurements taken from that setup,
 * into instrument observation entries for the Hexagon LandXML 1.9 export. The setup's own
 * measurement becomes a resection and a backsight raw observation, which register target setups in
 * a shared dictionary. The setup's backsight observations are attached to the same entry.
 * Remaining valid measurements that do not repeat a backsight go into a separate second entry.
 */
namespace Alrinor.Sprout.Data.LandXml.Export {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Core;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Pcl;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Data.LandXml.HeXml.V19;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Geomatics.Infrastructure;
    using Alrinor.Sprout.Geomatics.Contracts;
    using Alrinor.Sprout.Geomatics.Math;
    using Alrinor.Sprout.Geomatics.Tps;

    internal sealed partial class HeXml19FileExport : LandXml12FileExport {
        protected override List<InstrumentObservation> CreateIntermediateSetupInstrumentObservations(ITPSSetupObservation setupObservation, List<ITPSMeasurement> setupMeasurements) {
            // An invalid face rig on the setup discards the whole setup, including its
            // intermediate measurements, by returning an empty list.
            if (!TPSMeasurementValidator.Validate(setupObservation.FaceRig()))
                return new List<InstrumentObservation>();

            var key = setupObservation.TargetTechnicalPointKey();
            var setupId = setupObservation.SetupIdentifier();
            // Both CreateRawObservation calls share this dictionary, so the target setups they
            // produce end up in one place and are exported as the entry's TargetSetup array.
            var targetSetups = new Dictionary<Tuple<string, double, double>, TargetSetup>();
            // The same measurement is emitted twice, once with purpose resection and once with
            // purpose backsight.
            var rawObs = new List<RawObservation>() { CreateRawObservation(key, setupId, setupObservation.Measurement, targetSetups, purposeType.resection, setupObservation.TargetTechnicalPoint()), CreateRawObservation(key, setupId, setupObservation.Measurement, targetSetups, purposeType.backsight, setupObservation.TargetTechnicalPoint()) };
            var instrumentDetailsKey = setupObservation.SetupId;

            var instrumentObservations = new List<InstrumentObservation>();
            if (TPSMeasurementValidator.Validate(setupObservation.FaceRig())) {
                var result = new InstrumentObservation(CreateHexagonRawObservation(instrumentDetailsKey, setupObservation));

                ///localization raw observation
                result.SurveyInstrumentSetupRawObservation = rawObs.ToArray();

                ///set target setup
                result.TargetSetup = targetSetups.Values.ToArray();

                ///add target backsight
                result.SurveyInstrumentSetupRawObservationTargetBacksightRawObservation = setupObservation.Observations(false, 0.5).Select(m => CreateHexagonRawObservation(instrumentDetailsKey, m.Measurement, m.TargetTechnicalPoint())).ToArray();

                instrumentObservations.Add(result);
            }

            if (setupMeasurements != null) {
                var list = new List<HexagonLandXMLSurveyInstrumentSetupRawObservation>();
                var intermediateInstrumentObservations = setupMeasurements.Where(m => TPSMeasurementValidator.Validate(m.FaceRig()));
                foreach (var tpsMeasurement in intermediateInstrumentObservations) {
                    // A measurement identical to one already written as a target backsight is
                    // skipped so it is not exported twice.
                    if (setupObservation.Observations(false, 0.5).Any(setupMeasurement => setupMeasurement.Measurement.IsIdentical(tpsMeasurement)))
                        continue;

                    list.Add(CreateHexagonRawObservation(instrumentDetailsKey, tpsMeasurement, null));
                }
                // Example: three valid measurements, one of them identical to a backsight, yield a
                // second entry with two raw observations; if every measurement is invalid or a
                // duplicate, no second entry is added.
                if (list.Any()) {
                    var setupInstrumentObservation = new InstrumentObservation {
                        SurveyInstrumentSetupRawObservation = list.ToArray()
                    };
                    instrumentObservations.Add(setupInstrumentObservation);
                }
            }

            // Holds the setup entry first and, when one was built, the intermediate entry second.
            return instrumentObservations;
        }

    }
}
