/*
 * Turns total-station measurements and setup applications into LandXML 1.2 raw observation,
 * backsight and correction elements, with a Hexagon-specific list of survey TPS corrections.
 * CreateCorrections numbers the distinct corrections found under each key. Its counter continues
 * from the highest number held in TPSCorrections, so numbers do not collide across keys or across
 * repeated calls. CreateRawObservation copies each measured value only when it is not NaN,
 * converting it to the export's linear or angular unit, and links a target setup through a
 * (reflector name, height, constant) tuple. CreateSetupApplicationItems decides, per setup method,
 * which observations are exported and whether their purpose is backsight or observation. The
 * private static mappers translate domain enums into schema enums and fall back to an unknown or
 * default member for unlisted values.
 */
using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Comparer;

using ATRMode = Alrinor.Sprout.Data.LandXml.HeXml.V15.ATRMode;
using Corrections = Alrinor.Sprout.Data.LandXml.V12.Corrections;
using EDMMode = Alrinor.Sprout.Data.LandXml.HeXml.V15.EDMMode;
using RawObservation = Alrinor.Sprout.Data.LandXml.V12.RawObservation;
using TargetSetup = Alrinor.Sprout.Data.LandXml.V12.TargetSetup;
using Tps = Alrinor.Sprout.Dom.Tps;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        /// <inheritdoc />
        protected override Corrections CreateCorrections(string key, IEnumerable<TPSMeasurement> tpsMeasurements, object parent)
        {
            // The corrections are attached to the Hexagon survey element, so any other parent
            // yields null with a warning, and nothing is recorded in TPSCorrections for this key.
            if (!(parent is HexagonLandXMLSurvey survey))
            {
                Logger.Warn(CultureInfo.InvariantCulture, @"No survey found.", parent);
                return null;
            }

            var tpsCorrections = new List<HexagonLandXMLSurveyTPSCorrection>();
            // Distinct with IdentityComparer collapses measurements that share a correction, as
            // that comparer judges them, so each correction object is considered once per call.
            var corrections =
                tpsMeasurements
                    .Where(it => it.Correction != null)
                    .Select(it => it.Correction)
                    .Distinct(new IdentityComparer<ITPSCorrection>());
            var correctionCounter = 0;
            if (this.TPSCorrections.Count > 0)
            {
                // OrderBy followed by LastOrDefault yields the largest number assigned under any
                // key. For example, key A holding {1, 2} and key B holding {3} give 3, so the next
                // new correction gets 4.
                correctionCounter = this.TPSCorrections.Values.SelectMany(it => it.Values).OrderBy(it => it).LastOrDefault();
            }

            // The per-key map from correction Id to its number is created on first use. Later
            // calls with the same key then skip corrections that are already numbered.
            if (!this.TPSCorrections.TryGetValue(key, out var keyCorrections))
            {
                keyCorrections = new Dictionary<string, int>();
                this.TPSCorrections.Add(key, keyCorrections);
            }

            // The Where is evaluated lazily, one item at a time, so it sees Ids added earlier in
            // this loop. A second correction object with an already numbered Id is therefore
            // skipped within the same call.
            foreach (var correction in corrections.Where(it => !keyCorrections.ContainsKey(it.Id())))
            {
                // The counter is incremented before use, so numbering starts at 1 when no key
                // holds any corrections yet.
                correctionCounter++;
                tpsCorrections.Add(this.CreateHexagonLandXMLSurveyTPSCorrection(key, correctionCounter, correction));
                keyCorrections.Add(correction.Id(), correctionCounter);
            }

            // The survey's TPSCorrection array is replaced only when this call produced new
            // entries, and it then holds just those new entries.
            if (tpsCorrections.Count > 0)
            {
                survey.TPSCorrection = tpsCorrections.ToArray();
            }

            // An empty Corrections element is returned; the actual correction data travels on the
            // survey element set above.
            return new Corrections();
        }

        /// <inheritdoc />
        protected override RawObservation CreateRawObservation(string key, string setupId, ITPSMeasurement tpsMeasurement, Dictionary<Tuple<string, double, double>, V12.TargetSetup> targetSetups, purposeType purpose, ITechnicalPoint targetSource)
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

            // A target setup can only be linked when the target is a TPSTarget with a reflector. A
            // null or empty reflector name becomes "Default", so the dictionary must be filled
            // with keys built the same way. If no entry matches, targetSetupID stays unset.
            if (tpsMeasurement.Target is TPSTarget tpsTarget && tpsTarget.Reflector != null)
            {
                var targetSetupKey = new Tuple<string, double, double>(
                    string.IsNullOrEmpty(tpsTarget.Reflector.Name) ? @"Default" : tpsTarget.Reflector.Name,
                    tpsTarget.ReflectorHeight,
                    tpsTarget.ReflectorConstant());

                if (targetSetups.TryGetValue(targetSetupKey, out var targetSetup))
                {
                    rawObservation.targetSetupID = targetSetup.id;
                }
            }

            // NaN marks a missing value. Each field below is written, and its Specified flag set
            // so the serializer emits it, only when the value is present.
            if (!double.IsNaN(tpsMeasurement.ReflectorHeight()))
            {
                rawObservation.targetHeightSpecified = true;
                rawObservation.targetHeight = tpsMeasurement.ReflectorHeight().ToDistanceInUnit(this.LinearUnit);
            }

            if (!double.IsNaN(tpsMeasurement.HorizontalAngle))
            {
                rawObservation.horizAngleSpecified = true;
                rawObservation.horizAngle = tpsMeasurement.HorizontalAngle.ToAngleInUnit(this.AngularUnit);
            }

            if (!double.IsNaN(tpsMeasurement.VerticalAngle))
            {
                rawObservation.zenithAngleSpecified = true;
                rawObservation.zenithAngle = tpsMeasurement.VerticalAngle.ToAngleInUnit(this.AngularUnit);
            }

            if (!double.IsNaN(tpsMeasurement.SlopeDistance))
            {
                rawObservation.slopeDistanceSpecified = true;
                rawObservation.slopeDistance = tpsMeasurement.SlopeDistance.ToDistanceInUnit(this.LinearUnit);
            }

            if (!double.IsNaN(tpsMeasurement.HorizontalDistance))
            {
                rawObservation.horizDistanceSpecified = true;
                rawObservation.horizDistance = tpsMeasurement.HorizontalDistance.ToDistanceInUnit(this.LinearUnit);
            }

            if (!double.IsNaN(tpsMeasurement.Azimuth()))
            {
                rawObservation.azimuthSpecified = true;
                rawObservation.azimuth = tpsMeasurement.Azimuth().ToAngleInUnit(this.AngularUnit);
            }

            // directFace is always emitted: it is true unless the measurement is on face 2.
            rawObservation.directFaceSpecified = true;
            rawObservation.directFace = !tpsMeasurement.IsFace2();

            // DateTime.MinValue is treated as "no time recorded", so no timestamp is written.
            if (tpsMeasurement.DateTime != DateTime.MinValue)
            {
                rawObservation.timeStampSpecified = true;
                rawObservation.timeStamp = tpsMeasurement.DateTime;
            }

            // Offsets and the target point are assigned for every measurement, whatever the other
            // values are.
            rawObservation.OffsetVals = this.CreateOffsetVals(tpsMeasurement.Offset);
            rawObservation.TargetPoint = this.CreatePointType(targetSource);

            return rawObservation;
        }

        /// <inheritdoc />
        protected override RawObservation CreateRawObservation(string key, string setupId, ITPSMeasurement tpsMeasurement, Dictionary<Tuple<string, double, double>, TargetSetup> targetSetups, purposeType purpose)
        {
            // This overload uses the measurement's own target technical point as the target
            // source.
            return this.CreateRawObservation(key, setupId, tpsMeasurement, targetSetups, purpose, tpsMeasurement.TargetTechnicalPoint());
        }

        /// <inheritdoc />
        protected override IEnumerable<object> CreateSetupApplicationItems(string key, string setupId, ITPSSetupApplication setupApplication, Dictionary<Tuple<string, double, double>, V12.TargetSetup> targetSetups)
        {
            // A missing setup id or an empty observation list gives null with a warning, rather
            // than an empty item list.
            if (string.IsNullOrEmpty(setupId) || !setupApplication.SetupObservations.Any())
            {
                Logger.Warn(CultureInfo.InvariantCulture, @"No setup observations for static setup with id '{0}' found", setupId);
                return null;
            }

            var appItems = new List<object>();
            var rawObservations = new List<ITPSSetupObservation>();
            // Only observations with a measurement go into this list, which the resection and
            // multiple-backsight branches use.
            rawObservations.AddRange(setupApplication.SetupObservations.Where(it => it.Measurement != null));

            // A setup method with no case here produces an empty item list.
            switch (setupApplication.SetupMethod)
            {
                case TPSSetupMethod.SetOrientation:
                case TPSSetupMethod.KnownBacksight:
                    {
                        // The orientation branch looks only at the first observation of the
                        // unfiltered list. If that observation has no measurement, no item is
                        // produced, even when later observations have one.
                        var firstObservation = setupApplication.SetupObservations.FirstOrDefault();
                        var measurement = firstObservation?.Measurement;
                        if (measurement != null)
                        {
                            // The backsight element is added before its matching raw observation,
                            // which is exported with purpose backsight.
                            var backsight = new V12.Backsight
                            {
                                setupID = setupId,
                            };
                            if (!double.IsNaN(measurement.Azimuth()))
                            {
                                backsight.azimuthSpecified = true;
                                backsight.azimuth = measurement.Azimuth().ToAngleInUnit(this.AngularUnit);
                            }

                            if (!double.IsNaN(measurement.HorizontalAngle))
                            {
                                // circle has no Specified flag; when the horizontal angle is NaN,
                                // the field keeps its default value.
                                backsight.circle = measurement.HorizontalAngle.ToAngleInUnit(this.AngularUnit);
                            }

                            if (!double.IsNaN(measurement.ReflectorHeight()))
                            {
                                backsight.targetHeightSpecified = true;
                                // This target height is converted to the export's linear unit
                                // as in the raw observations.
                                backsight.targetHeight = measurement.ReflectorHeight().ToDistanceInUnit(this.LinearUnit);
                            }

                            // The BacksightPoint denotes the orientation point. Meaning: to which point we set the azimuth to the given value
                            if (setupApplication.SetupMethod == TPSSetupMethod.KnownBacksight)
                            {
                                // Only KnownBacksight names the orientation point. SetOrientation
                                // exports the azimuth without one, and a null target source also
                                // leaves it out.
                                if (firstObservation.TargetSource != null)
                                {
                                    backsight.BacksightPoint = this.CreatePointType(firstObservation.TargetSource);
                                }
                            }

                            appItems.Add(backsight);
                            appItems.Add(
                                this.CreateRawObservation(
                                    key,
                                    setupId,
                                    measurement,
                                    targetSetups,
                                    purposeType.backsight,
                                    firstObservation.TargetTechnicalPoint()));
                        }
                    }

                    break;

                // For these resection-style methods, every observation that has a measurement
                // becomes a raw observation with purpose backsight.
                case TPSSetupMethod.Resection:
                case TPSSetupMethod.ResectionHelmert:
                case TPSSetupMethod.OrientateLine:
                    appItems.AddRange(rawObservations.Select(it => this.CreateRawObservation(key, setupId, it.Measurement, targetSetups, purposeType.backsight, it.TargetTechnicalPoint())));
                    break;

                // Here every observation that has a measurement is exported with purpose
                // observation instead of backsight.
                case TPSSetupMethod.MultipleBacksights:
                case TPSSetupMethod.HeightTransfer:
                    appItems.AddRange(rawObservations.Select(it => this.CreateRawObservation(key, setupId, it.Measurement, targetSetups, purposeType.observation, it.TargetTechnicalPoint())));
                    break;
            }

            return appItems;
        }

        /// <summary>
        /// Search maps to ATRon and Track maps to ATRlock. Unlisted modes give unknown.
        /// </summary>
        private static ATRMode ToAtrMode(Tps.ATRMode atrMode)
        {
            switch (atrMode)
            {
                case Tps.ATRMode.Off:
                    return ATRMode.ATRoff;

                case Tps.ATRMode.Search:
                    return ATRMode.ATRon;

                case Tps.ATRMode.Track:
                    return ATRMode.ATRlock;

                default:
                    return ATRMode.unknown;
            }
        }

        private static EDMMode ToEdmMode(Tps.EDMMode edmMode)
        {
            switch (edmMode)
            {
                case Tps.EDMMode.Standard:
                    return EDMMode.standard;

                case Tps.EDMMode.Fast:
                    return EDMMode.fast;

                case Tps.EDMMode.Tracking:
                    return EDMMode.tracking;

                case Tps.EDMMode.RapidTracking:
                    return EDMMode.rapidtracking;

                case Tps.EDMMode.Averaging:
                    return EDMMode.averaging;

                case Tps.EDMMode.SynchroTrack:
                    return EDMMode.syncrotrack;

                case Tps.EDMMode.Precise:
                    return EDMMode.precise;

                default:
                    return EDMMode.unknown;
            }
        }

        /// <summary>
        /// Distance maps to unknown, the same as Unknown and any unlisted kind. FastAtr maps to
        /// reflector, Integrated to reflectorless, and RBL360 to longRange.
        /// </summary>
        private static EDMType ToEdmType(Tps.EDMKind edmKind)
        {
            switch (edmKind)
            {
                case Tps.EDMKind.Unknown:
                    return EDMType.unknown;

                case Tps.EDMKind.Distance:
                    return EDMType.unknown;

                case Tps.EDMKind.FastAtr:
                    return EDMType.reflector;

                case Tps.EDMKind.Integrated:
                    return EDMType.reflectorless;

                case Tps.EDMKind.RBL360:
                    return EDMType.longRange;

                default:
                    return EDMType.unknown;
            }
        }

        /// <summary>
        /// None, Automatic and unlisted values all map to Item1Distance; only Manual maps to
        /// Item1Distance2.
        /// </summary>
        private static HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod ToFreeStationHeightWeightingKind(FreeStationHeightWeightingKind freeStationHeightWeightingKind)
        {
            switch (freeStationHeightWeightingKind)
            {
                case FreeStationHeightWeightingKind.None:
                    return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance;
                case FreeStationHeightWeightingKind.Automatic:
                    return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance;
                case FreeStationHeightWeightingKind.Manual:
                    return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance2;
                default:
                    return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance;
            }
        }

        /// <summary>
        /// Any kind other than Robust, including unlisted values, falls back to least squares.
        /// </summary>
        private static ResectionType ToResectionType(FreeStationSolutionKind freeStationSolutionKind)
        {
            switch (freeStationSolutionKind)
            {
                case FreeStationSolutionKind.LeastSquare:
                    return ResectionType.LeastSqare;
                case FreeStationSolutionKind.Robust:
                    return ResectionType.Robust;
                default:
                    return ResectionType.LeastSqare;
            }
        }

        /// <summary>
        /// ResectionHelmert has no case here and maps to unknown, although
        /// CreateSetupApplicationItems treats it like Resection.
        /// </summary>
        private static TPSSetupMethodType ToTpsSetupMethod(Tps.Applications.TPSSetupMethod tpsSetupMethod)
        {
            switch (tpsSetupMethod)
            {
                case TPSSetupMethod.SetOrientation:
                    return TPSSetupMethodType.setOrientation;

                case TPSSetupMethod.KnownBacksight:
                    return TPSSetupMethodType.knownBacksight;

                case TPSSetupMethod.MultipleBacksights:
                    return TPSSetupMethodType.multipleBacksights;

                case TPSSetupMethod.HeightTransfer:
                    return TPSSetupMethodType.heightTransfer;

                case TPSSetupMethod.Resection:
                    return TPSSetupMethodType.resection;

                case TPSSetupMethod.OrientateLine:
                    return TPSSetupMethodType.orientateLine;

                default:
                    return TPSSetupMethodType.unknown;
            }
        }

        /// <summary>
        /// None and any unlisted usage both map to none.
        /// </summary>
        private static UseKind ToUseKind(FreeStationTargetUsage freeStationTargetUsage)
        {
            switch (freeStationTargetUsage)
            {
                case FreeStationTargetUsage.Use1d:
                    return UseKind.Item1d;
                case FreeStationTargetUsage.Use2d:
                    return UseKind.Item2d;
                case FreeStationTargetUsage.Use3d:
                    return UseKind.Item3d;
                case FreeStationTargetUsage.None:
                    return UseKind.none;
                default:
                    return UseKind.none;
            }
        }
    }
}
