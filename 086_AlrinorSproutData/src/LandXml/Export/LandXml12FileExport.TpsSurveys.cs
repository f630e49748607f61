using Alrinor.Sprout.Data.LandXml.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal partial class LandXml12FileExport : LandXmlFileExport
    {
        protected virtual IEnumerable<object> CreateSetupApplicationItems(string key,
                                                                          string setupId,
                                                                          ITPSSetupApplication setupApplication,
                                                                          Dictionary<Tuple<string, double, double>,
                                                                                     TargetSetup> targetSetups)
        {
            // Returns null rather than an empty sequence when there is no setup id or no
            // observation, so callers must handle null. The warning logs the setup id, which may
            // itself be empty.
            if (string.IsNullOrEmpty(setupId) || !setupApplication.SetupObservations.Any())
            {
                Logger.Warn(CultureInfo.InvariantCulture, Resources.ExportSetupApplicationFail, setupId);
                return null;
            }

            var result = new List<object>();
            var setupObservations = new List<ITPSSetupObservation>();
            // Only observations with status Used are exported for the quick, MSA, MSR, resection
            // and orthogonal methods. The orientation and absolute branch below reads from the
            // full observation list instead.
#if OTHER_DOMAIN_VERSION
            setupObservations.AddRange(setupApplication.SetupObservations.Where(so => so.Status == SetupObservationStatus.Used));
#endif

            switch (setupApplication.SetupMethod)
            {
                case TPSSetupMethod.Orientation:
                case TPSSetupMethod.Absolute:
                    var backsight = new Backsight {setupID = setupId};
                    // Orientation and absolute setups write a single backsight from the first
                    // observation. The earlier Any() check guarantees an element, but that element
                    // can still be null.
                    ITPSSetupObservation setupObservation = setupApplication.SetupObservations.FirstOrDefault();
                    if (setupObservation != null)
                    {
                        ITPSMeasurement itpsMeasurement = setupObservation.Measurement;
                        if (itpsMeasurement != null)
                        {
                            // NaN marks a missing value. The matching Specified flag is set only
                            // when a value exists, so absent values are left out of the XML
                            // instead of being written as zero.
                            if (!double.IsNaN(itpsMeasurement.Azimuth()))
                            {
                                backsight.azimuthSpecified = true;
                                backsight.azimuth = itpsMeasurement.Azimuth().ToAngleInUnit(AngularUnit);
                            }
                            if (!double.IsNaN(itpsMeasurement.HorizontalAngle))
                            {
                                // The circle reading has no Specified flag, so it is assigned only
                                // when it is a real number and otherwise keeps its default.
                                backsight.circle = itpsMeasurement.HorizontalAngle.ToAngleInUnit(AngularUnit);
                            }
                            if (!double.IsNaN(itpsMeasurement.ReflectorHeight()))
                            {
                                backsight.targetHeightSpecified = true;
                                backsight.targetHeight = itpsMeasurement.ReflectorHeight().ToDistanceInUnit(LinearUnit);
                            }
                        }
                        // A backsight point is written only for absolute setups that have a target
                        // source. Orientation setups export the angle alone.
                        if (setupApplication.SetupMethod == TPSSetupMethod.Absolute && setupObservation.TargetSource != null)
                        {
                            backsight.BacksightPoint = CreatePointType(setupObservation.TargetSource);
                        }
                        result.Add(backsight);
                        // The raw observation is added even when the measurement is null. Its
                        // purpose is marked as backsight so it can be told apart from ordinary
                        // observations.
                        result.Add(CreateRawObservation(key, setupId, itpsMeasurement, targetSetups, purposeType.backsight,
                                                        setupObservation.TargetTechnicalPoint()));
                    }
                    break;
                case TPSSetupMethod.QuickOrientation:
                case TPSSetupMethod.QuickResection:
                case TPSSetupMethod.MSA:
                case TPSSetupMethod.MSR:
#if OTHER_DOMAIN_VERSION
                    result.AddRange(setupObservations.Select(o => CreateRawObservation(key, setupId, o, targetSetups)));
#endif
                    break;
                case TPSSetupMethod.Resection:
                case TPSSetupMethod.Orthogonal:
#if OTHER_DOMAIN_VERSION
                    result.AddRange(setupObservations.Select(o => CreateRawObservation(key, setupId, o, targetSetups)));
#endif
                    break;
            }

            // The setup method feature is appended for every method, including any not listed in
            // the switch. In that case it is the only item returned.
            result.Add(CreateFeature(setupApplication.SetupMethod));

            return result;
        }

        protected Dictionary<Tuple<string, double, double>, TargetSetup> CreateTargetSetups(string setupId,
                                                                                            IEnumerable<TPSMeasurement> tpsMeasurements)
        {
            // Measurements are filtered for validity and targets are de-duplicated by reference
            // before any target setups are built.
#if OTHER_DOMAIN_VERSION
            IList<ITPSTarget> reflectors =
                tpsMeasurements.Where(IsValidTPSMeasurement)
                               .Select(tpsMeasurement => tpsMeasurement.Target)
                               .Distinct(new IdentityComparer<ITPSTarget>())
                               .ToList();
#endif

            var key = new Dictionary<Tuple<string, double, double>, TargetSetup>();
            int i = 1;
#if OTHER_DOMAIN_VERSION
            foreach (ITPSTarget reflector in reflectors)
            {
                // Targets without a reflector are skipped and do not use up a target setup number.
                if (reflector.Reflector == null)
                {
                    continue;
                }
                // The key is (reflector name, height, constant). Empty names become null, so an
                // empty name and a null name map to the same target setup.
                var item = new Tuple<string, double, double>(
                    string.IsNullOrEmpty(reflector.Reflector.Name) ? null : reflector.Reflector.Name,
                    reflector.ReflectorHeight,
                    reflector.ReflectorConstant());
                // The counter advances only when a new key is added, which keeps ids consecutive.
                // For example, with three targets where the second has the same name, height and
                // constant as the first, two target setups are created, numbered 1 and 2.
                if (key.TryAdd(item, CreateTargetSetup(setupId, i, item.Item2, item.Item3)))
                {
                    ++i;
                }
            }
#endif
            return key;
        }

        protected Equipment CreateTpsEquipment(string key,
                                               List<TPSMeasurement> tpsMeasurements,
                                               ITPSInstrumentInfo defaultTPSInstrumentInfo,
                                               object parent)
        {
            // The first instrument info found on an instrument setup, in measurement order, wins.
            // The default is used only when none is found.
#if OTHER_DOMAIN_VERSION
            ITPSInstrumentInfo instrumentInfo = tpsMeasurements.Select(tpsm => tpsm.Setup)
                                                               .OfType<TPSInstrumentSetup>().Select(tpsis => tpsis.TPSInstrumentInfo)
                                                               .FirstOrDefault(tpsii => tpsii != null) ?? defaultTPSInstrumentInfo;
#endif
            ITPSCalibration tpsCalibration =
                tpsMeasurements.OfType<TPSInstrumentMeasurement>().Select(tpsim => tpsim.Calibration).FirstOrDefault(tpsii => tpsii != null);
            var instrumentDetails = new InstrumentDetails {id = key};
#if OTHER_DOMAIN_VERSION
            if (instrumentInfo != null)
            {
                instrumentDetails.model = instrumentInfo.Type;
                instrumentDetails.manufacturer = instrumentInfo.Manufacturer;
                instrumentDetails.serialNumber = instrumentInfo.SerialNumber;
                if (!double.IsNaN(instrumentInfo.VerticalAngleAccuracy))
                {
                    instrumentDetails.zenithAnglePrecisionSpecified = true;
                    instrumentDetails.zenithAnglePrecision = instrumentInfo.VerticalAngleAccuracy.ToAngleInUnit(AngularUnit);
                }
                if (!double.IsNaN(instrumentInfo.HorizontalAngleAccuracy))
                {
                    instrumentDetails.horizAnglePrecisionSpecified = true;
                    instrumentDetails.horizAnglePrecision = instrumentInfo.HorizontalAngleAccuracy.ToAngleInUnit(AngularUnit);
                }
            }
#endif
            if (tpsCalibration != null)
            {
                if (!double.IsNaN(tpsCalibration.HzCollimationError))
                {
                    instrumentDetails.horizCollimationSpecified = true;
                    instrumentDetails.horizCollimation = tpsCalibration.HzCollimationError.ToAngleInUnit(AngularUnit);
                }
                if (!double.IsNaN(tpsCalibration.VerticalIndexError))
                {
                    instrumentDetails.vertCollimationSpecified = true;
                    instrumentDetails.vertCollimation = tpsCalibration.VerticalIndexError.ToAngleInUnit(AngularUnit);
                }
            }

            instrumentDetails.Corrections = CreateCorrections(key, tpsMeasurements, parent);

            return new Equipment {Item = instrumentDetails};
        }

#if OTHER_DOMAIN_VERSION
        protected IEnumerable<Survey> CreateTpsSurveys(ICatalogOperationUnit workUnit)
        {
#if OTHER_DOMAIN_VERSION
            ICollection<Entity> entities = workUnit.Get<Entity>(typeof(TPSMeasurement), 
                                                                typeof(TPSSetupMeasurement),
                                                                typeof(TPSInstrumentInfo),
                                                                typeof(TPSCalibration));
#endif
            // Measurements are ordered by creation time. GroupBy keeps first-occurrence order for
            // groups and source order within each group, so batches and surveys follow time order.
#if OTHER_DOMAIN_VERSION
            IOrderedEnumerable<TPSMeasurement> tpsMeasurements =
                entities.OfType<TPSMeasurement>().Where(tpsm => tpsm.MeasurementOperationType == MeasurementOperationType.MeasureType).Where(
                    IsValidTPSMeasurement).OrderBy(tpsm => tpsm.CreatedOn);
#endif
            List<List<TPSMeasurement>> batches;
            
            // Grouping splits by calibration only when there is more than one instrument info and
            // more than one calibration. Measurements lacking a setup, instrument info or, in this
            // branch, a calibration are dropped from the export.
            if (entities.OfType<TPSInstrumentInfo>().Count() > 1 && entities.OfType<TPSCalibration>().Count() > 1)
            {
                // grouping by instrumentInfo and calibration but keeping the order of time
#if OTHER_DOMAIN_VERSION
                batches = tpsMeasurements.Where(tpsm => tpsm.Setup != null && tpsm.Setup.TPSInstrumentInfo != null && tpsm.Setup.TPSCalibration != null).
                                           GroupBy(tpsm => new { tpsm.Setup.TPSInstrumentInfo, tpsm.Setup.TPSCalibration}).Select(g => g.ToList()).
                                           ToList();
#endif
            }
            else 
            {
                // grouping only by instrumentInfo
#if OTHER_DOMAIN_VERSION
                batches = tpsMeasurements
                         .Where(tpsm => tpsm.Setup != null && tpsm.Setup.TPSInstrumentInfo != null)
                         .GroupBy(tpsm => tpsm.Setup.TPSInstrumentInfo, new IdentityComparer<ITPSInstrumentInfo>())
                         .Select(g => g.ToList()).ToList();
#endif
            }
            
            var toReturn = new List<Survey>();
            foreach (List<TPSMeasurement> batch in batches)
            {
                // Each batch is split further by data source, giving one survey per instrument
                // (and calibration) and source.
                foreach (IGrouping<IDataSource, TPSMeasurement> dsGrouping in batch.GroupBy(tpsm => tpsm.DataSource, EntityIdComparer<IDataSource>.Instance))
                {
                    // IndexSurvey is a shared counter, so survey ids keep increasing across calls
                    // and stay unique within the export.
                    toReturn.Add(CreatmiviLor((IndexSurvey++).ToString(CultureInfo.InvariantCulture), dsGrouping.Key, dsGrouping.ToList()));
                }
            }

            return toReturn;
        }
#endif

        private static Feature CreateFeature(TPSSetupMethod tpsSetupMethod)
        {
            Dictionary<string, string> atts = new Dictionary<string, string>();
            atts.TryAdd("TpsSetupMethod", Alrinor.Sprout.Data.LandXml.Conversion.ToString(tpsSetupMethod));
            // One attribute is always added here, so this overload never returns null in practice.
            return atts.Count != 0 ? atts.ToFeature("Alrinor") : null;
        }

        private Feature CreateFeature(string key,
                                      ITPSMeasurement tpsMeasurement)
        {
            Dictionary<string, string> atts = new Dictionary<string, string>();
            Dictionary<string, int> tpsCorrection;
            int correctionIndex;
            // A correction index is looked up only when corrections exist for this key.
            if (TPSCorrections.TryGetValue(key, out tpsCorrection))
            {
                // The area correction index is attached only to slope-distance measurements.
#if OTHER_DOMAIN_VERSION
                if ((tpsMeasurement as TPSMeasurement)?.DistanceType == DistanceType.Slope && tpsCorrection.TryGetValue(MeasurementExtensions.AreaCorrectionName, out correctionIndex))
                {
                    atts.TryAdd("AlrinorCorrection", correctionIndex.ToString(TextExportCultureInfo));
                }
#endif
            }

            var tpsInstrumentMeasurement = tpsMeasurement as TPSInstrumentMeasurement;
            if (tpsInstrumentMeasurement != null)
            {
                ITPSReflector reflector = tpsInstrumentMeasurement.Reflector();
                if (reflector != null)
                {
                    if (!reflector.Name.IsNullOrWhiteSpace())
                    {
                        atts.TryAdd("ReflectorName", reflector.Name);
                    }
                    // The check uses ReflectorConstant(), but the value written is Constant scaled
                    // by LinearUnit and formatted with the export culture.
#if OTHER_DOMAIN_VERSION
                    if (!double.IsNaN(reflector.ReflectorConstant()))
                    {
                        atts.TryAdd("ReflectorConstant", (reflector.Constant * LinearUnit).ToString(TextExportCultureInfo));
                    }
#endif
                }
            }
            // Returns null when no attribute applies, so callers must allow for a missing feature.
            return atts.Count != 0 ? atts.ToFeature("Alrinor") : null;
        }
    }
}
