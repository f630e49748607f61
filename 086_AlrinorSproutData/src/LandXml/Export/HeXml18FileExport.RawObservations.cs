using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Hxldom = Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Landxmldom = Alrinor.Sprout.Data.LandXml.V12;
using ATRMode = Alrinor.Sprout.Data.LandXml.HeXml.V18.ATRMode;
using EDMMode = Alrinor.Sprout.Data.LandXml.HeXml.V18.EDMMode;
using EDMType = Alrinor.Sprout.Data.LandXml.HeXml.V18.EDMType;
using HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod;
using ResectionType = Alrinor.Sprout.Data.LandXml.HeXml.V18.ResectionType;
using TPSSetupMethodType = Alrinor.Sprout.Data.LandXml.HeXml.V18.TPSSetupMethodType;
using UseKind = Alrinor.Sprout.Data.LandXml.HeXml.V18.UseKind;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds one raw observation from a TPS measurement, or returns null when there is no
        /// measurement. Each optional value is written only when it is not NaN, so absent readings
        /// leave their "Specified" flag false and are omitted from the XML.
        /// </summary>
        protected override Landxmldom.RawObservation CreateRawObservation(string key, string setupId, ITPSMeasurement tpsMeasurement, Dictionary<Tuple<string, double, double>, Landxmldom.TargetSetup> targetSetups, Landxmldom.purposeType purpose, ITechnicalPoint targetSource)
        {
            if (tpsMeasurement == null)
            {
                return null;
            }

            Landxmldom.RawObservation rawObservation = new Landxmldom.RawObservation
            {
                setupID = setupId,
                purposeSpecified = true,
                purpose = purpose
            };
            // The target setup is found by the key (reflector name, reflector height, reflector
            // constant). A reflector with no name uses "sprout/default", so this must match the
            // key used when the target setups were built or no targetSetupID is written.
            TPSTarget tpsTarget;
            if ((tpsTarget = tpsMeasurement.Target as TPSTarget) != null && tpsTarget.Reflector != null)
            {
                Tuple<string, double, double> key2 = new Tuple<string, double, double>(string.IsNullOrEmpty(tpsTarget.Reflector.Name) ? "sprout/default" : tpsTarget.Reflector.Name, tpsTarget.ReflectorHeight, tpsTarget.ReflectorConstant());
                if (targetSetups.TryGetValue(key2, out Landxmldom.TargetSetup targetSetup))
                {
                    rawObservation.targetSetupID = targetSetup.id;
                }
            }
            // The height is read from the measurement here, not from the target used for the
            // lookup above, so the two heights can differ.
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
            // Face is always written. Any measurement that is not face 2 counts as direct face.
            rawObservation.directFaceSpecified = true;
            rawObservation.directFace = !tpsMeasurement.IsFace2();
            // DateTime.MinValue marks a measurement with no time, so no timestamp is written for
            // it.
            if (tpsMeasurement.DateTime != DateTime.MinValue)
            {
                rawObservation.timeStampSpecified = true;
                rawObservation.timeStamp = tpsMeasurement.DateTime;
            }
            rawObservation.OffsetVals = CreateOffsetVals(tpsMeasurement.Offset);
            rawObservation.TargetPoint = CreatePointType(targetSource);
            return rawObservation;
        }

        /// <summary>
        /// When no target point is given, it is taken from the measurement's own technical point.
        /// </summary>
        protected override Landxmldom.RawObservation CreateRawObservation(string key, string setupId, ITPSMeasurement tpsMeasurement, Dictionary<Tuple<string, double, double>, Landxmldom.TargetSetup> targetSetups, Landxmldom.purposeType purpose) => CreateRawObservation(key, setupId, tpsMeasurement, targetSetups, purpose, tpsMeasurement.TargetTechnicalPoint());

        /// <summary>
        /// Builds the backsight record and the setup raw observations for one setup. Returns null,
        /// not an empty list, when the setup id is empty or there are no setup observations, so
        /// callers must handle null.
        /// </summary>
        protected override IEnumerable<object> CreateSetupApplicationItems(string key, string setupId, ITPSSetupApplication setupApplication, Dictionary<Tuple<string, double, double>, Landxmldom.TargetSetup> targetSetups)
        {
            if (string.IsNullOrEmpty(setupId) || !setupApplication.SetupObservations.Any())
            {
                Logger.Warn(CultureInfo.InvariantCulture, "Setup application for setup {0} does not define backsight observation. Export will be skipped!", setupId);
                return null;
            }

            List<object> list = new List<object>();
            var listSetupObservations = new List<ITPSSetupObservation>();
            // Only observations used for transformation are collected here. The free station,
            // line, object, multiple backsight and height transfer methods export just these.
#if OTHER_DOMAIN_VERSION
            listSetupObservations.AddRange(setupApplication.SetupObservations.Where(x => x.Usage == TPSSetupUsage.Transformation));
#endif
            ITPSMeasurement tpsMeasurement;
            // The backsight record always comes from the first setup observation, whatever its
            // usage.
            ITPSSetupObservation iTPSSetupObservation = setupApplication.SetupObservations.FirstOrDefault();
            if ((tpsMeasurement = (iTPSSetupObservation?.Measurement)) != null)
            {
                Landxmldom.Backsight backsight = new Landxmldom.Backsight
                {
                    setupID = setupId
                };
                if (!double.IsNaN(tpsMeasurement.Azimuth()))
                {
                    backsight.azimuthSpecified = true;
                    backsight.azimuth = tpsMeasurement.Azimuth().ToAngleInUnit(AngularUnit);
                }
                if (!double.IsNaN(tpsMeasurement.HorizontalAngle))
                {
                    // Circle has no "Specified" flag. When the horizontal angle is NaN, circle
                    // keeps its default value.
                    backsight.circle = tpsMeasurement.HorizontalAngle.ToAngleInUnit(AngularUnit);
                }
                if (!double.IsNaN(tpsMeasurement.ReflectorHeight()))
                {
                    backsight.targetHeightSpecified = true;
                    // As in the raw observation, this height is converted to LinearUnit.
                    backsight.targetHeight = tpsMeasurement.ReflectorHeight().ToDistanceInUnit(LinearUnit);
                }
                if (iTPSSetupObservation.TargetSource != null)
                {
                    backsight.BacksightPoint = CreatePointType(iTPSSetupObservation.TargetSource);
                }
                // The backsight record is added before the raw observations, so it comes first in
                // the returned list.
                list.Add(backsight);
            }
            
            switch (setupApplication.SetupMethod)
            {
                // Single-backsight methods export only the first setup observation, with purpose
                // backsight. Its Usage is not checked here.
                case TPSSetupMethod.SetOrientation:
                case TPSSetupMethod.KnownBacksight:
                    if (iTPSSetupObservation != null)
                    {
                        list.Add(CreateRawObservation(key, setupId, iTPSSetupObservation.Measurement, targetSetups, Landxmldom.purposeType.backsight, iTPSSetupObservation.TargetTechnicalPoint()));
                    }
                    break;
                // FreeStationWithKnownDirections is exported like FreeStation here, but
                // ToTpsSetupMethod maps it to unknown.
                case TPSSetupMethod.FreeStation:
                case TPSSetupMethod.FreeStationWithKnownDirections:
                case TPSSetupMethod.LineObservations:
                case TPSSetupMethod.ObjectObservations:
                    list.AddRange(listSetupObservations.Select((o) => CreateRawObservation(key, setupId, o.Measurement, targetSetups, Landxmldom.purposeType.transformationPoint, o.TargetTechnicalPoint())));
                    break;
                // These methods export the transformation observations with purpose specialPoint
                // instead of transformationPoint.
                case TPSSetupMethod.MultipleBacksights:
                case TPSSetupMethod.HeightTransfer:
                    list.AddRange(listSetupObservations.Select((o) => CreateRawObservation(key, setupId, o.Measurement, targetSetups, Landxmldom.purposeType.specialPoint, o.TargetTechnicalPoint())));
                    // Setup methods not listed, such as Unknown, get only the backsight record, if
                    // any.
                    break;
            }

            return list;
        }

        /// <summary>
        /// Maps the domain ATR mode to the format code. Values not listed become unknown.
        /// </summary>
        private static ATRMode ToAtrMode(Dom.Tps.ATRMode atrMode)
        {
            switch (atrMode)
            {
                case Dom.Tps.ATRMode.Off:
                    return ATRMode.ATRoff;
                case Dom.Tps.ATRMode.On:
                    return ATRMode.ATRon;
                case Dom.Tps.ATRMode.Lock:
                    return ATRMode.ATRlock;
            }

            return ATRMode.unknown;
        }

        /// <summary>
        /// Maps the domain EDM mode to the format code. Values not listed become unknown.
        /// </summary>
        private static EDMMode ToEdmMode(Dom.Tps.EDMMode edmMode)
        {
            switch (edmMode)
            {
                case Dom.Tps.EDMMode.Standard:
                    return EDMMode.standard;
                case Dom.Tps.EDMMode.Fast:
                    return EDMMode.fast;
                case Dom.Tps.EDMMode.Tracking:
                    return EDMMode.tracking;
                case Dom.Tps.EDMMode.RapidTracking:
                    return EDMMode.rapidtracking;
                case Dom.Tps.EDMMode.Averaging:
                    return EDMMode.averaging;
                case Dom.Tps.EDMMode.SynchroTrack:
                    return EDMMode.syncrotrack;
                case Dom.Tps.EDMMode.Precise:
                    return EDMMode.precise;
            }

            return EDMMode.unknown;
        }

        /// <summary>
        /// NoDistance and Coax have no code of their own and become unknown. Invar is written as
        /// reflectorless.
        /// </summary>
        private static EDMType ToEdmType(Dom.Tps.EDMKind edmKind)
        {
            switch (edmKind)
            {
                case Dom.Tps.EDMKind.NoDistance:
                    return EDMType.unknown;
                case Dom.Tps.EDMKind.Coax:
                    return EDMType.unknown;
                case Dom.Tps.EDMKind.Invar:
                    return EDMType.reflectorless;
                case Dom.Tps.EDMKind.Reflector:
                    return EDMType.reflector;
                case Dom.Tps.EDMKind.LongRange:
                    return EDMType.longRange;
            }
            return EDMType.unknown;
        }

        /// <summary>
        /// Minimize maps to Item1Distance2. Every other value, including Synchronize, maps to
        /// Item1Distance.
        /// </summary>
        private static HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod ToFreeStationHeightWeightingKind(FreeStationHeightWeightingKind freeStationHeightWeightingKind)
        {
            if (freeStationHeightWeightingKind == FreeStationHeightWeightingKind.Minimize)
            {
                return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance2;
            }
            if (freeStationHeightWeightingKind != FreeStationHeightWeightingKind.Synchronize)
            {
                return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance;
            }
            return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance;
        }

        /// <summary>
        /// Only Robust is written as a robust resection. Every other solution kind is written as
        /// least squares.
        /// </summary>
        private static ResectionType ToResectionType(FreeStationSolutionKind freeStationSolutionKind)
        {
            if (freeStationSolutionKind == FreeStationSolutionKind.Robust)
            {
                return ResectionType.Robust;
            }
            return ResectionType.LeastSqare;
        }

        /// <summary>
        /// Setup methods without a matching format code, including FreeStationWithKnownDirections,
        /// are written as unknown.
        /// </summary>
        private static TPSSetupMethodType ToTpsSetupMethod(TPSSetupMethod tpsSetupMethod)
        {
            switch (tpsSetupMethod)
            {
                case TPSSetupMethod.SetOrientation:
                    return Hxldom.TPSSetupMethodType.setOrientation;
                case TPSSetupMethod.KnownBacksight:
                    return Hxldom.TPSSetupMethodType.knownBacksight;
                case TPSSetupMethod.MultipleBacksights:
                    return Hxldom.TPSSetupMethodType.multipleBacksights;
                case TPSSetupMethod.HeightTransfer:
                    return Hxldom.TPSSetupMethodType.heightTransfer;
                case TPSSetupMethod.FreeStation:
                    return Hxldom.TPSSetupMethodType.resection;
                case TPSSetupMethod.LineObservations:
                    return Hxldom.TPSSetupMethodType.orientateLine;
                case TPSSetupMethod.ObjectObservations:
                    return Hxldom.TPSSetupMethodType.orientateObject;
                case TPSSetupMethod.Unknown:
                case TPSSetupMethod.FreeStationWithKnownDirections:
                    return Hxldom.TPSSetupMethodType.unknown;
            }
            return Hxldom.TPSSetupMethodType.unknown;
        }

        /// <summary>
        /// Maps free station target usage to the format's use kind. Unknown and values not listed
        /// become none.
        /// </summary>
        private static UseKind ToUseKind(FreeStationTargetUsage freeStationTargetUsage)
        {
            switch (freeStationTargetUsage)
            {
                case FreeStationTargetUsage.For1dOnly:
                    return UseKind.Item1d;
                case FreeStationTargetUsage.For2dOnly:
                    return Hxldom.UseKind.Item2d;
                case FreeStationTargetUsage.For3d:
                    return Hxldom.UseKind.Item3d;
                case FreeStationTargetUsage.Unknown:
                    return Hxldom.UseKind.none;
            }

            return Hxldom.UseKind.none;
        }
    }
}
