using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Comparer;

using Corrections = Alrinor.Sprout.Data.LandXml.V12.Corrections;
using InstrumentDetails = Alrinor.Sprout.Data.LandXml.V12.InstrumentDetails;
using InstrumentSetup = Alrinor.Sprout.Data.LandXml.V12.InstrumentSetup;
using ObservationGroup = Alrinor.Sprout.Data.LandXml.V12.ObservationGroup;
using TargetSetup = Alrinor.Sprout.Data.LandXml.V12.TargetSetup;

#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal partial class LandXml12FileExport : LandXmlFileExport
    {
        /// <summary>
        /// Empty in this class; derived exporters override it to write level line data.
        /// </summary>
        protected virtual void ProcessLevelLineApplications(
            string surveyId,
            string instrumentDetailsId,
            IDataSource dataSource,
            ILevelInstrumentInfo levelInstrumentInfo,
            IEnumerable<LevelLineApplication> levelLineApplications)
        {
        }

        /// <summary>
        /// Adds the point to the single CgPoints collection, creating it on first use, and records
        /// a reference keyed by pntRef plus technical code; returns null when no point can be
        /// built.
        /// </summary>
        protected CgPoint TryCreateVirtualCgPoint(ITechnicalPoint targetTechnicalPoint)
        {
            var point = CreateCgPoint(targetTechnicalPoint);
            if (point == null)
            {
                return null;
            }

            // Only the first CgPoints item is extended, so all virtual points end up in one
            // collection.
            var cgPoints = LandXmlItems.OfType<CgPoints>().FirstOrDefault();
#if OTHER_DOMAIN_VERSION
            TryAddCgPointReference($"{point.pntRef}.{targetTechnicalPoint.TechnicalCode}", point.name);
#endif
            if (cgPoints == null)
            {
                cgPoints = new CgPoints { CgPoint = new[] { point } };
                LandXmlItems.Add(cgPoints);
            }
            else
            {
                // The array may be null on an existing collection, so it is rebuilt from an empty
                // list; every addition copies the whole array.
                var cgPointsList = cgPoints.CgPoint?.ToList() ?? new List<CgPoint>();
                cgPointsList.Add(point);
                cgPoints.CgPoint = cgPointsList.ToArray();
            }

            return point;
        }

        /// <summary>
        /// Both parameters are cast at run time, so they must be a string and an
        /// ILevelInstrumentInfo or null, else an InvalidCastException is thrown.
        /// </summary>
        private static Equipment CreateLevelEquipment(object instrumentDetailsId, object levelInstrumentInfo)
        {
            var instrumentDetails = new InstrumentDetails
            {
                id = (string) instrumentDetailsId
            };

            // Without instrument info, only the id is written and model and serial number are left
            // empty.
            if (levelInstrumentInfo != null)
            {
                instrumentDetails.model = ((ILevelInstrumentInfo) levelInstrumentInfo).Name;
                instrumentDetails.serialNo = ((ILevelInstrumentInfo) levelInstrumentInfo).SerialNumber;
            }

            var equipment = new Equipment();
            equipment.Item = instrumentDetails;
            return equipment;
        }

        protected virtual Corrections CreateCorrections(
            string key,
            IEnumerable<TPSMeasurement> tpsMeasurements,
            object parent)
        {
            // Corrections are de-duplicated by reference, so a correction shared by many
            // measurements is written once, while two equal but separate instances each get their
            // own id.
            var tpsCorrections = tpsMeasurements
                .Where(m => m.Correction != null)
                .Select(m => m.Correction).Distinct(new IdentityComparer<ITPSCorrection>()).ToList();

            var correctionId = 0;
            if (TPSCorrections.Count > 0)
            {
                // Corrections get ids from one running sequence across every key: it resumes after
                // the highest id already stored, so with ids 1..4 already used, the next
                // correction here becomes 5.
                correctionId = TPSCorrections.Values.SelectMany(x => x.Values).OrderBy(v => v).LastOrDefault();
            }

            Dictionary<string, int> idMapping;
            // A repeated key reuses its existing mapping and appends to it, which is why duplicate
            // correction Ids under one key make line 131 throw.
            if (!TPSCorrections.TryGetValue(key, out idMapping))
            {
                idMapping = new Dictionary<string, int>();
                TPSCorrections.Add(key, idMapping);
            }

            var items = new List<object>();
            foreach (var tpsCorrection in tpsCorrections.Where(c => c != null))
            {
                correctionId++;
                items.Add(CreateFeature(correctionId, tpsCorrection));
                // Dictionary.Add throws if two distinct corrections in this batch return the same
                // Id(), or if this key was already processed with a correction of that Id.
                idMapping.Add(tpsCorrection.Id(), correctionId);
            }

            return new Corrections {Items = items.ToArray()};
        }

        protected InstrumentSetup CreateInstrumentSetup(
            string setupId,
            string instrumentDetailsKey,
            ISetup setup,
            List<TPSMeasurement> tpsMeasurements,
            Dictionary<Tuple<string, double, double>, TargetSetup> targetSetups)
        {
            if (string.IsNullOrEmpty(setupId) ||
                string.IsNullOrEmpty(instrumentDetailsKey) ||
                !(setup is TPSInstrumentSetup tpsInstrumentSetup) ||
                tpsMeasurements == null)
            {
                // Four placeholders but only three arguments, so setupId is not logged and each
                // value appears one slot early.
                Logger.Warn(
                    "CreateInstrumentSetup: Invalid parameters: id: {0}; source.InstId: {1}; setup: {2}; measurements: {3}",
                    instrumentDetailsKey,
                    setup,
                    tpsMeasurements);

                return null;
            }

            var setupAttributes = new InstrumentSetup
            {
                id = setupId,
                instrumentDetailsID = instrumentDetailsKey,
                stationName = tpsInstrumentSetup.PointId(),
                instrumentHeight = tpsInstrumentSetup.InstrumentHeight.ToDistanceInUnit(LinearUnit),
            };

            // NaN marks an unknown orientation; the attribute is then left out instead of written
            // as NaN.
            if (!double.IsNaN(tpsInstrumentSetup.OrientationAzimuth))
            {
                setupAttributes.orientationAzimuthSpecified = true;
                setupAttributes.orientationAzimuth = tpsInstrumentSetup.OrientationAzimuth.ToRawAngleInUnit(AngularUnit);
            }

            // Built before the station name check because an empty PointId falls back to the name
            // of this point.
            var targetPointType = CreatePointType(tpsInstrumentSetup.TechnicalPoint);

            if (string.IsNullOrEmpty(setupAttributes.stationName))
            {
                // Dereferences targetPointType, so CreatePointType must return a point whenever
                // the setup has no PointId.
                setupAttributes.stationName = targetPointType.name;
            }

            var items = new List<object> { targetPointType };
            if (targetSetups != null)
            {
                items.AddRange(targetSetups.Values);
            }

            var setupMeasurements = new List<ITPSMeasurement>();
            if (tpsInstrumentSetup.SetupApplication != null && tpsInstrumentSetup.SetupApplication.SetupObservations.Any())
            {
#if OTHER_DOMAIN_VERSION
                setupMeasurements.AddRange(tpsInstrumentSetup.SetupApplication.SetupObservations
                    .Where(x => x.Measurements.Any()).Select(x => x.Measurements.First()));
#endif
                items.AddRange(CreateSetupApplicationItems(instrumentDetailsKey, setupId, tpsInstrumentSetup.SetupApplication, targetSetups));
            }

            // Measurements taken as the first observation of a setup application are written by
            // CreateSetupApplicationItems, so they are skipped here to avoid exporting them twice;
            // Contains compares with the measurement's own equality.
            var tpsMeasurementsList = tpsMeasurements
                .Where(tpsMeasurement => !setupMeasurements.Contains(tpsMeasurement))
                .ToList();

            items.AddRange(tpsMeasurementsList.Select(tpsMeasurement =>
                CreateRawObservation(instrumentDetailsKey, setupId, tpsMeasurement, targetSetups, purposeType.normal)));

            setupAttributes.Items = items.ToArray();
            // TryAdd keeps the first setup id registered for an instrument setup, so a setup
            // exported again keeps its earlier id in the lookup.
            TpsSetupIds.TryAdd(tpsInstrumentSetup.Id(), setupAttributes.id);

            return setupAttributes;
        }

        protected virtual IEnumerable<InstrumentSetup> CreateInstrumentSetups(
            string instrumentDetailsKey,
            IEnumerable<TPSMeasurement> tpsMeasurements, object parent)
        {
            // Grouping and dictionary both compare setups by reference, giving one instrument
            // setup per distinct setup object.
#if OTHER_DOMAIN_VERSION
            var groups = tpsMeasurements.GroupBy(
                    m => m.Setup,
                    new IdentityComparer<ISetup>())
                .ToDictionary(
                    m => m.Key,
                    m => m.ToList(),
                    new IdentityComparer<ISetup>());
#endif

            var instrumentSetups = new List<InstrumentSetup>();
#if OTHER_DOMAIN_VERSION
            foreach (var group in groups)
            {
                var prefix = "setup";
                // SetupId is a shared counter, so setup ids stay unique across calls, for example
                // setup0, setup1.
                var setupId = prefix + SetupId++;
#if OTHER_DOMAIN_VERSION
                var targetSetups = CreateTargetSetups(setupId, group.Value);
#endif
                // A null is added when the group's setup is not a TPSInstrumentSetup or the inputs
                // are invalid, so callers may receive null entries.
#if OTHER_DOMAIN_VERSION
                instrumentSetups.Add(CreateInstrumentSetup(setupId, instrumentDetailsKey, group.Key, group.Value, targetSetups));
#endif
            }
#endif

            return instrumentSetups;
        }

        protected ObservationGroup CreateObservationGroup(
            string setupId,
            string instrumentDetailsKey,
            ISetup setup,
            List<TPSMeasurement> tpsMeasurements,
            Dictionary<Tuple<string, double, double>, TargetSetup> targetSetups)
        {
            if (string.IsNullOrEmpty(setupId) ||
                string.IsNullOrEmpty(instrumentDetailsKey) ||
                !(setup is TPSInstrumentSetup tpsInstrumentSetup) ||
                tpsMeasurements == null)
            {
                // Same placeholder mismatch as the warning in CreateInstrumentSetup.
                Logger.Warn(
                    "CreateObservationGroup: Invalid parameters: id: {0}; source.InstId: {1}; setup: {2}; measurements: {3}",
                    instrumentDetailsKey,
                    setup,
                    tpsMeasurements);

                return null;
            }

            // The group id embeds the setup id, so it is unique as long as setup ids are.
            var tpsObservationGroup = new ObservationGroup { setupID = setupId, id = $"setupGroup{setupId}" };
            var items = new List<object>();
            var setupMeasurements = new List<ITPSMeasurement>();
            if (tpsInstrumentSetup.SetupApplication != null &&
                tpsInstrumentSetup.SetupApplication.SetupObservations.Any())
            {
#if OTHER_DOMAIN_VERSION
                setupMeasurements.AddRange(
                    tpsInstrumentSetup.SetupApplication.SetupObservations
                        .Where(x =>
                            x.Measurements.Any())
                        .Select(x =>
                            x.Measurements.First()));
#endif

                items.AddRange(CreateSetupApplicationItems(instrumentDetailsKey, setupId,
                    tpsInstrumentSetup.SetupApplication, targetSetups));
            }

            // Same exclusion as in CreateInstrumentSetup: first measurements of setup observations
            // are written once by the setup application items.
            var tpsMeasurementsList = tpsMeasurements
                .Where(tpsMeasurement => !setupMeasurements.Contains(tpsMeasurement))
                .ToList();

            items.AddRange(tpsMeasurementsList.Select(tpsMeasurement =>
                CreateRawObservation(instrumentDetailsKey, setupId, tpsMeasurement, targetSetups, purposeType.normal)));

            tpsObservationGroup.Items = items.ToArray();

            return tpsObservationGroup;
        }

        protected virtual RawObservation CreateRawObservation(
            string key,
            string setupId,
            ITPSMeasurement tpsMeasurement,
            Dictionary<Tuple<string, double, double>, TargetSetup>
            targetSetups,
            purposeType purpose,
            ITechnicalPoint targetSource)
        {
            if (tpsMeasurement == null)
            {
                return null;
            }

            var rawObservation = new RawObservation
            {
                setupID = setupId,
                purposeSpecified = true,
                purpose = purpose,
            };

            var tpsTarget = tpsMeasurement.Target as TPSTarget;
            if (tpsTarget?.Reflector != null)
            {
                // This key must match the one CreateTargetSetups uses, including the "Reflector"
                // fallback for an unnamed reflector, or no targetSetupID is set.
                var tuple = new Tuple<string, double, double>(
                    string.IsNullOrEmpty(tpsTarget.Reflector.Name) ? "Reflector" : tpsTarget.Reflector.Name,
                    tpsTarget.ReflectorHeight,
                    tpsTarget.ReflectorConstant());
                // targetSetups must not be null here when the target has a reflector, since
                // TryGetValue is called on it directly.
                if (targetSetups.TryGetValue(tuple, out var targetSetup))
                {
                    rawObservation.targetSetupID = targetSetup.id;
                }
            }

            // Each NaN check below omits the attribute, so the Specified flag is only set for
            // values actually measured.
            if (!double.IsNaN(tpsMeasurement.ReflectorHeight()))
            {
                rawObservation.targetHeightSpecified = true;
                rawObservation.targetHeight = tpsMeasurement.ReflectorHeight().ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(tpsMeasurement.HorizontalAngle))
            {
                rawObservation.horizAngleSpecified = true;
                rawObservation.horizAngle = tpsMeasurement.HorizontalAngle.ToAngleInUnit(AngularUnit);
            }

            if (!double.IsNaN(tpsMeasurement.VerticalAngle))
            {
                rawObservation.zenithAngleSpecified = true;
                rawObservation.zenithAngle = tpsMeasurement.VerticalAngle.ToAngleInUnit(AngularUnit);
            }

            if (!double.IsNaN(tpsMeasurement.SlopeDistance))
            {
                rawObservation.slopeDistanceSpecified = true;
                rawObservation.slopeDistance = tpsMeasurement.SlopeDistance.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(tpsMeasurement.HorizontalDistance))
            {
                rawObservation.horizDistanceSpecified = true;
                rawObservation.horizDistance = tpsMeasurement.HorizontalDistance.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(tpsMeasurement.Azimuth()))
            {
                rawObservation.azimuthSpecified = true;
                rawObservation.azimuth = tpsMeasurement.Azimuth().ToAngleInUnit(AngularUnit);
            }

            // directFace is always written: true unless the measurement is face 2.
            rawObservation.directFaceSpecified = true;
            rawObservation.directFace = !tpsMeasurement.IsFace2();

            // DateTime.MinValue stands for no time stamp, and the attribute is then omitted.
            if (tpsMeasurement.DateTime != DateTime.MinValue)
            {
                rawObservation.timeStampSpecified = true;
                rawObservation.timeStamp = tpsMeasurement.DateTime;
            }

            rawObservation.OffsetVals = CreateOffsetVals(tpsMeasurement.Offset);
            rawObservation.TargetPoint = CreatePointType(targetSource);

            rawObservation.Items = new List<object>
            {
                CreateFeature(key, tpsMeasurement)
            }.ToArray();

            return rawObservation;
        }

        protected virtual RawObservation CreateRawObservation(
            string key,
            string setupId,
            ITPSMeasurement tpsMeasurement,
            Dictionary<Tuple<string, double, double>, TargetSetup>
            targetSetups,
            purposeType purpose)
        {
            // Uses the measurement's own target technical point as the observed point.
            return CreateRawObservation(key, setupId, tpsMeasurement, targetSetups, purpose, tpsMeasurement.TargetTechnicalPoint());
        }
    }
}
#pragma warning restore 1591
