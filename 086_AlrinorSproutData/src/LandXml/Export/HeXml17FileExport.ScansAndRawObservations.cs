using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Utility.Comparer;
using HexagonLandXMLSurveyInstrumentSetupScanScanDefinition = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupScanScanDefinition;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <inheritdoc />
    /// <summary>
    /// LandXML 1.2 export
    /// </summary>
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Returns a new instance of HexagonLandXMLSurveyInstrumentSetupScanScanDefinition.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupScanScanDefinition CreateScanDefinition(IScanParameters scanParameters)
        {
            var scanDef = new HexagonLandXMLSurveyInstrumentSetupScanScanDefinition ();
            var scanArea = new ScanArea ();
            // NaN resolutions are skipped so the attributes stay absent. The window, distance,
            // rate and point-distance values are always written.
            if (!scanParameters.HorizontalResolution.IsNaN())
                scanArea.HorizontalResolution = scanParameters.HorizontalResolution.ToAngleInUnit(this.AngularUnit);
            if (!scanParameters.VerticalResolution.IsNaN())
                scanArea.VerticalResolution = scanParameters.VerticalResolution.ToAngleInUnit(this.AngularUnit);
#if OTHER_DOMAIN_VERSION // IScanParameters.HorizontalWindow stands in no part
            scanArea.HorizontalWindow = scanParameters.HorizontalWindow.ToAngleInUnit(this.AngularUnit);
#endif
#if OTHER_DOMAIN_VERSION // IScanParameters.VerticalWindow stands in no part
            scanArea.VerticalWindow = scanParameters.VerticalWindow.ToAngleInUnit(this.AngularUnit);
#endif
            // Only the X component of Distance is exported.
#if OTHER_DOMAIN_VERSION // IScanParameters.Distance stands in no part
            scanArea.Distance = scanParameters.Distance.X.ToDistanceInUnit(this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // ScanRate.ToFrequencyInUnit stands in no part
            scanArea.ScanRate = scanParameters.ScanRate.ToFrequencyInUnit(FrequencyUnit.Hertz);
#endif
#if OTHER_DOMAIN_VERSION // IScanParameters.PointDistance stands in no part
            scanArea.PointDistance = scanParameters.PointDistance.ToDistanceInUnit(this.LinearUnit);
#endif
            // The min and max filter distances are written only when both range ends are numbers.
            if (!scanParameters.FilterDistanceRange.IsPartialNaN)
            {
                scanArea.MinDistance = scanParameters.FilterDistanceRange.X.ToDistanceInUnit(this.LinearUnit);
                scanArea.MaxDistance = scanParameters.FilterDistanceRange.Y.ToDistanceInUnit(this.LinearUnit);
            }
#if OTHER_DOMAIN_VERSION // IScanParameters.AtrMode stands in no part
            scanArea.ScanMode = ToAtrMode(scanParameters.AtrMode);
#endif
#if OTHER_DOMAIN_VERSION // IScanParameters.NumberOfPoints stands in no part
            scanArea.NumberOfPoints = this.ToIntUoM(scanParameters.NumberOfPoints);
#endif
            // Full3D, Full2D, Automatic and any unknown kind are written as a rectangular area,
            // because the schema choice has no element for them.
            switch (scanParameters.ScanKind)
            {
                case ScanKind.Rectangular:
                    scanDef.ItemElementName = Alrinor.Sprout.Data.LandXml.HeXml.V17.ItemChoiceType.ScanAreaRectangular;
                    break;
                case ScanKind.Polygonal:
                    scanDef.ItemElementName = Alrinor.Sprout.Data.LandXml.HeXml.V17.ItemChoiceType.ScanAreaPolygon;
                    break;
                case ScanKind.FullDome:
                    scanDef.ItemElementName = Alrinor.Sprout.Data.LandXml.HeXml.V17.ItemChoiceType.ScanAreaFullDome;
                    break;
                case ScanKind.Full3D:
                case ScanKind.Full2D:
                case ScanKind.Automatic:
                default:
                    scanDef.ItemElementName = Alrinor.Sprout.Data.LandXml.HeXml.V17.ItemChoiceType.ScanAreaRectangular;
                    break;
                case ScanKind.Line:
                    scanDef.ItemElementName = Alrinor.Sprout.Data.LandXml.HeXml.V17.ItemChoiceType.ScanAreaLine;
                    break;
            }

            // A null point list leaves ScanDefPoints unset. An empty list gives an empty array.
            if (scanParameters.ScanDefinitionPoints != null)
            {
                scanArea.ScanDefPoints = new ScanAreaScanDefPoints [scanParameters.ScanDefinitionPoints.Count];
                for (int index = 0; index < scanParameters.ScanDefinitionPoints.Count; index++)
                {
                    scanArea.ScanDefPoints [index] = this.ToScanDefPoint(scanParameters.ScanDefinitionPoints[index]);
                }
            }

            scanDef.ScanArea = scanArea;
            return scanDef;
        }

        private void CreateScans(ICatalogOperationUnit workUnit)
        {
#if OTHER_DOMAIN_VERSION // FileTarget (no part)
            string directoryPath = ((FileTarget)this.Path).RootDirectory;
#endif
#if OTHER_DOMAIN_VERSION // needs directoryPath (guarded above)
            var directory = new DirectoryInfo(directoryPath);
#endif
#if OTHER_DOMAIN_VERSION // ServiceLocator (no part)
            IScanUtils scanUtils = ServiceLocator.GetExport<IScanUtils>().Value;
#endif
            foreach (KeyValuePair <string, IScan> item in this.scans)
            {
                // The target directory is created lazily inside the loop, so it appears only when
                // at least one scan exists. The check runs once per scan.
#if OTHER_DOMAIN_VERSION // needs directory (guarded above)
                if (!directory.Exists)
                    directory.Create();
#endif
                // Only point-cloud scans are exported. Other scan kinds are skipped without
                // logging.
                if (!(item.Value is PointCloud))
                    continue;
#if OTHER_DOMAIN_VERSION // IScanUtils.Export stands in no part
                ExportResult expres = scanUtils.Export(item.Key, directoryPath, Constants.ScanExportPropertiesSections.HeXML17entityName + Constants.FeatureName.FeatureCatalogMD009 + ".lssewf", workUnit, item.Value);
#endif
                // A failed scan export is logged and the loop continues, so one bad scan does not
                // stop the others.
#if OTHER_DOMAIN_VERSION // needs expres (guarded above)
                if (expres.Exception != null)
                {
#if OTHER_DOMAIN_VERSION // IScan.Name stands in no part
                    LandXmlFileExport.Logger.Error(expres.Exception, $"Exporting scan {item.Value} ({item.Value.Name}) failed.");
#endif
                }
#endif
            }
        }

        /// <summary>
        /// NaN angles and distances are left unset so the corresponding attributes are omitted.
        /// </summary>
        private ScanAreaScanDefPoints ToScanDefPoint(IScanDefinitionPoint scanDefinitionPoint)
        {
            var point = new ScanAreaScanDefPoints();
            if (!scanDefinitionPoint.HorizontalAngle.IsNaN()) point.horizAngle = scanDefinitionPoint.HorizontalAngle.ToAngleInUnit(this.AngularUnit);
            if (!scanDefinitionPoint.VerticalAngle.IsNaN()) point.zenithAngle = scanDefinitionPoint.VerticalAngle.ToAngleInUnit(this.AngularUnit);
#if OTHER_DOMAIN_VERSION // IScanDefinitionPoint.SlopeDistance stands in no part
            if (!double.IsNaN(scanDefinitionPoint.SlopeDistance))
                point.distance = scanDefinitionPoint.SlopeDistance.ToDistanceInUnit(this.LinearUnit);
#endif
            return point;
        }


        /// <inheritdoc />
        protected override Corrections CreateCorrections(
            string key,
            IEnumerable<TPSMeasurement> tpsMeasurements,
            object parent)
        {
            var export = parent as HexagonLandXMLSurvey;
            if (export == null)
            {
                LandXmlFileExport.Logger.Warn(CultureInfo.InvariantCulture, @"Cast to LandXML 1.2 document failed '{0}'.", parent);
                return null;
            }

            var tempCorrections = new List<HexagonLandXMLSurveyTPSCorrection>();
            // Offsets are deduplicated by identity, so one correction object shared by several
            // measurements is written once.
#if OTHER_DOMAIN_VERSION // IOffset.IsEmpty stands in no part
            var tpsCorrections = tpsMeasurements
                .Where(x => x.Offset != null && !x.Offset.IsEmpty)
                .Select(x => x.Offset)
                .Distinct(new IdentityComparer<ITPSCorrection>());
#endif
            int id = 0;

            // Correction ids continue from the highest id already issued under any key, so ids
            // stay unique across the document. Example: stored ids {1, 2} under key A and {3}
            // under key B give a starting id of 3, and the next correction gets 4.
            if (TPSCorrections.Count > 0)
                id = TPSCorrections.Values.SelectMany(x => x.Values).OrderBy(x => x).LastOrDefault();

            Dictionary<string, int> storedTpsCorrections;
            if(!TPSCorrections.TryGetValue(key, out storedTpsCorrections))
            {
                storedTpsCorrections = new Dictionary<string, int>();
                TPSCorrections.Add(key, storedTpsCorrections);
            }
            // Each distinct correction gets the next id, and its Id() is mapped to that id under
            // this key. Dictionary.Add throws if the same Id() was already stored for this key by
            // an earlier call.
#if OTHER_DOMAIN_VERSION // needs tpsCorrections (guarded above)
            foreach (ITPSCorrection tpsCorrection in tpsCorrections.Where(tpsCorrection => !tpsCorrection.IsEmpty))
            {
                ++id;
                tempCorrections.Add(this.CreateHexagonLandXMLSurveyTPSCorrection(key, id, tpsCorrection));
                storedTpsCorrections.Add(tpsCorrection.Id(), id);
            }
#endif
            // The element is only assigned when at least one correction exists, so an empty list
            // leaves any existing TPSCorrection array as it was.
            if(tempCorrections.Count > 0)
                export.TPSCorrection = tempCorrections.ToArray();

            // The corrections themselves go into the survey element through the parent. The
            // returned object is empty and only tells the caller that the parent was accepted,
            // whereas null means the cast failed.
            return new Corrections();
        }

        /// <inheritdoc />
        protected override RawObservation CreateRawObservation(
            string key,
            string setupId,
            ITPSMeasurement tpsMeasurement,
            Dictionary<Tuple<string, double, double>, TargetSetup> targetSetups,
            purposeType purpose,
            ITechnicalPoint targetSource)
        {
            // Returns null for a missing measurement, so callers collecting results may receive
            // null items.
            if (tpsMeasurement == null)
                return null;
            var hexRawObservation = new RawObservation
                                 {
                                     setupID = setupId,
                                     purposeSpecified = true,
                                     purpose = purpose
                                 };

            var tpsTarget = tpsMeasurement.Target as TPSTarget;
            // A reflector with an empty name is matched under Constants.ReflectorNameIfNone. This
            // must agree with the key used when targetSetups was built, or no targetSetupID is
            // written.
#if OTHER_DOMAIN_VERSION // LandXmlFileExport.Constants (not accessible here)
            string hexReflectorName = tpsTarget?.Reflector != null ? string.IsNullOrEmpty(tpsTarget.Reflector.Name) ? Constants.ReflectorNameIfNone : tpsTarget.Reflector.Name : null;
#endif
            // The lookup key is (reflector name, reflector height, reflector constant). The height
            // and constant are compared as exact doubles.
#if OTHER_DOMAIN_VERSION // needs hexReflectorName (guarded above)
            if ((tpsTarget?.Reflector != null) && targetSetups.TryGetValue(new Tuple<string, double, double> (hexReflectorName, tpsTarget.ReflectorHeight, tpsTarget.ReflectorConstant()), out var targetSetup))
            {
                hexRawObservation.targetSetupID = targetSetup.id;
            }
#endif
            if(!double.IsNaN(tpsMeasurement.ReflectorHeight()))
            {
                hexRawObservation.targetHeightSpecified = true;
                hexRawObservation.targetHeight = tpsMeasurement.ReflectorHeight().ToDistanceInUnit(this.LinearUnit);
            }
            if(!double.IsNaN(tpsMeasurement.HorizontalAngle))
            {
                hexRawObservation.horizAngleSpecified = true;
                hexRawObservation.horizAngle = tpsMeasurement.HorizontalAngle.ToAngleInUnit(this.AngularUnit);
            }
            if(!double.IsNaN(tpsMeasurement.VerticalAngle))
            {
                hexRawObservation.zenithAngleSpecified = true;
                hexRawObservation.zenithAngle = tpsMeasurement.VerticalAngle.ToAngleInUnit(this.AngularUnit);
            }
            if(!double.IsNaN(tpsMeasurement.SlopeDistance))
            {
                hexRawObservation.slopeDistanceSpecified = true;
                hexRawObservation.slopeDistance = tpsMeasurement.SlopeDistance.ToDistanceInUnit(this.LinearUnit);
            }
            if(!double.IsNaN(tpsMeasurement.HorizontalDistance))
            {
                hexRawObservation.horizDistanceSpecified = true;
                hexRawObservation.horizDistance = tpsMeasurement.HorizontalDistance.ToDistanceInUnit(this.LinearUnit);
            }
            if(!double.IsNaN(tpsMeasurement.Azimuth()))
            {
                hexRawObservation.azimuthSpecified = true;
                hexRawObservation.azimuth = tpsMeasurement.Azimuth().ToAngleInUnit(this.AngularUnit);
            }
            hexRawObservation.directFaceSpecified = true;
            // directFace is always written. Any measurement not on face 2 counts as direct face.
            hexRawObservation.directFace = !tpsMeasurement.IsFace2();
            // DateTime.MinValue means no time was recorded, so the timestamp is left unspecified.
            if(tpsMeasurement.DateTime != DateTime.MinValue)
            {
                hexRawObservation.timeStampSpecified = true;
                hexRawObservation.timeStamp = tpsMeasurement.DateTime;
            }
            hexRawObservation.OffsetVals = this.CreateOffsetVals(tpsMeasurement.Offset);
            hexRawObservation.TargetPoint = this.CreatePointType(targetSource);
            return hexRawObservation;
        }

        /// <summary>
        /// Uses the measurement's own target technical point as the target source.
        /// </summary>
        protected override RawObservation CreateRawObservation(string key, string setupId, ITPSMeasurement tpsMeasurement, Dictionary<Tuple<string, double, double>, TargetSetup> targetSetups, purposeType purpose)
        {
            return CreateRawObservation(key, setupId, tpsMeasurement, targetSetups, purpose, tpsMeasurement.TargetTechnicalPoint());
        }

        /// <inheritdoc />
        protected override IEnumerable<object> CreateSetupApplicationItems(
            string key,
            string setupId,
            ITPSSetupApplication setupApplication,
            Dictionary<Tuple<string, double, double>, TargetSetup> targetSetups)
        {
            // A setup without an id or without observations returns null instead of an empty list,
            // and the caller must handle that.
            if (string.IsNullOrEmpty(setupId) || !setupApplication.SetupObservations.Any())
            {
                LandXmlFileExport.Logger.Warn(CultureInfo.InvariantCulture, "Setup '{0}' is not referenced.", setupId);
                return null;
            }

            var setupItems = new List<object>();
            var setupObservations = new List<ITPSSetupObservation>();
            // Measurements with an unset DateTime (MinValue) are left out of the per-method raw
            // observations. The backsight below still uses the first observation whatever its
            // time.
            setupObservations.AddRange(setupApplication.SetupObservations.Where(x => x.Measurement.DateTime != DateTime.MinValue));
            // The first setup observation is taken as the backsight for every setup method.
            var firstObservation = setupApplication.SetupObservations.FirstOrDefault();
            var backsightMeasurement = firstObservation?.Measurement;
            if(backsightMeasurement != null)
            {
                var backsightOut = new Backsight {setupID = setupId};
                if(!double.IsNaN(backsightMeasurement.Azimuth()))
                {
                    backsightOut.azimuthSpecified = true;
                    backsightOut.azimuth = backsightMeasurement.Azimuth().ToAngleInUnit(this.AngularUnit);
                }
                if(!double.IsNaN(backsightMeasurement.HorizontalAngle))
                    backsightOut.circle = backsightMeasurement.HorizontalAngle.ToAngleInUnit(this.AngularUnit);
                if(!double.IsNaN(backsightMeasurement.ReflectorHeight()))
                {
                    backsightOut.targetHeightSpecified = true;
                    // Like the raw observation's targetHeight, this value is converted to the
                    // export linear unit.
                    backsightOut.targetHeight = backsightMeasurement.ReflectorHeight().ToDistanceInUnit(this.LinearUnit);
                }
                if(firstObservation.TargetSource != null)
                {
                    backsightOut.BacksightPoint = this.CreatePointType(firstObservation.TargetSource);
                }
                setupItems.Add(backsightOut);
            }

            // handle input based on setupmethod
            switch(setupApplication.SetupMethod)
            {
                    case TPSSetupMethod.ResectionOrientation:
                    case TPSSetupMethod.Orientation:
                        if(firstObservation != null)
                            setupItems.Add(this.CreateRawObservation (key, setupId, firstObservation.Measurement, targetSetups, purposeType.backsight, firstObservation.TargetTechnicalPoint()));
                        break;
                    case TPSSetupMethod.Resection:
                    case TPSSetupMethod.HorizontalOrientation:
                    case TPSSetupMethod.ResectionHorizontalOrientation:
                    case TPSSetupMethod.ResectionHeightOnly:
#if OTHER_DOMAIN_VERSION // purposeType.point stands in no part
                        setupItems.AddRange(setupObservations.Select(observation => this.CreateRawObservation (key, setupId, observation.Measurement, targetSetups, purposeType.point, observation.TargetTechnicalPoint())));
#endif
                        break;
                    case TPSSetupMethod.ResectionDistances:
                    case TPSSetupMethod.NoCoordinates:
#if OTHER_DOMAIN_VERSION // purposeType.object  stands in no part
                        setupItems.AddRange(setupObservations.Select(observation => this.CreateRawObservation (key, setupId, observation.Measurement, targetSetups, purposeType.object_)));
#endif
                        break;
            }

            return setupItems;
        }

        /// <summary>
        /// Maps the domain ATR mode to the schema enum. Values with no mapping become unknown.
        /// </summary>
        private static Alrinor.Sprout.Data.LandXml.HeXml.V17.ATRMode ToAtrMode(Alrinor.Sprout.Dom.Tps.ATRMode atrMode)
        {
            switch (atrMode)
            {
                case Alrinor.Sprout.Dom.Tps.ATRMode.Off:
                    return Alrinor.Sprout.Data.LandXml.HeXml.V17.ATRMode.ATRoff;
                case Alrinor.Sprout.Dom.Tps.ATRMode.On:
                    return Alrinor.Sprout.Data.LandXml.HeXml.V17.ATRMode.ATRon;
                case Alrinor.Sprout.Dom.Tps.ATRMode.Lock:
                    return Alrinor.Sprout.Data.LandXml.HeXml.V17.ATRMode.ATRlock;
                case Alrinor.Sprout.Dom.Tps.ATRMode.Unknown:
                    return Alrinor.Sprout.Data.LandXml.HeXml.V17.ATRMode.unknown;
            }
            return Alrinor.Sprout.Data.LandXml.HeXml.V17.ATRMode.unknown;
        }
    }
}
