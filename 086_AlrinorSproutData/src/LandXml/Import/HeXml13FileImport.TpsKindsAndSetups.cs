using System;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.LandXml.HeXml.V13;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended.Tps;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using DomEdmMode = Alrinor.Sprout.Dom.Tps.EDMMode;
using HexagonEdmMode = Alrinor.Sprout.Data.LandXml.HeXml.V13.EDMMode;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    ///     The hexagon la[d|n]d[xml| xml] 1.3+ rpojection files import.
    /// </summary>
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
        #region ToN Methods

        /// <summary>
        /// Any value not listed falls back to Unknown.
        /// </summary>
        private static EDMKind ToEdmKind(EDMType hexagonEdmKind)
        {
            switch (hexagonEdmKind)
            {
                case EDMType.reflector:
                    return EDMKind.Reflector;
                case EDMType.reflectorless:
                    return EDMKind.Reflectorless;
                case EDMType.longRange:
                    return EDMKind.LongRange;
                case EDMType.unknown:
                    return EDMKind.Unknown;
                case EDMType.none:
                    return EDMKind.None;
            }

            return EDMKind.Unknown;
        }

        private static DomEdmMode ToEdmMode(HexagonEdmMode hexagonEdmMode)
        {
            switch (hexagonEdmMode)
            {
                case HexagonEdmMode.standard:
                    return DomEdmMode.Standard;
                case HexagonEdmMode.fast:
                    return DomEdmMode.Fast;
                case HexagonEdmMode.tracking:
                    return DomEdmMode.Tracking;
                case HexagonEdmMode.rapidtracking:
                    return DomEdmMode.RapidTracking;
                case HexagonEdmMode.averaging:
                    return DomEdmMode.Averaging;
                case HexagonEdmMode.syncrotrack:
                    return DomEdmMode.SynchroTrack;
                case HexagonEdmMode.precise:
                    return DomEdmMode.Precise;
                // Unlisted modes map to None, not to an unknown value.
                default:
                    return DomEdmMode.None;
            }
        }

        private static FreeStationHeightWeightingKind
        ToFreeStationHeightWeightingKind(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod
            hexagonHelmertHgtMethod)
        {
            if (hexagonHelmertHgtMethod ==
                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance)
            {
                return FreeStationHeightWeightingKind.Distance;
            }
            if (hexagonHelmertHgtMethod ==
                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance2)
            {
                return FreeStationHeightWeightingKind.DistanceSq;
            }
            // Distance weighting is the default for any other method value.
            return FreeStationHeightWeightingKind.Distance;
        }

        private static FreeStationSolutionKind ToFreeStationSolutionKind(ResectionType resectionType)
        {
            // Every type other than Robust maps to Normal.
            if (resectionType == ResectionType.Robust)
            {
                return FreeStationSolutionKind.Robust;
            }
            return FreeStationSolutionKind.Normal;
        }

        private static FreeStationTargetUsage ToFreeStationTargetUsage(UseKind useKind)
        {
            switch (useKind)
            {
                // Here Item1d maps to height only and Item2d to planimetric use. Anything unlisted
                // means the target is not used.
                case UseKind.Item1d:
                    return FreeStationTargetUsage.High;
                case UseKind.Item2d:
                    return FreeStationTargetUsage.Planimetric;
                case UseKind.Item3d:
                    return FreeStationTargetUsage.Normal;
                case UseKind.none:
                    return FreeStationTargetUsage.NotUsed;
            }
            return FreeStationTargetUsage.NotUsed;
        }

        private static TPSSetupMethod ToTpsSetupMethod(TPSSetupMethodType hexagonTpsSetupMethod)
        {
            switch (hexagonTpsSetupMethod)
            {
                case TPSSetupMethodType.setOrientation:
                    return TPSSetupMethod.SetOrientation;
                case TPSSetupMethodType.knownBacksight:
                    return TPSSetupMethod.KnownBacksight;
                case TPSSetupMethodType.multipleBacksights:
                    return TPSSetupMethod.MultipleBacksights;
                case TPSSetupMethodType.heightTransfer:
                    return TPSSetupMethod.HeightTransfer;
                case TPSSetupMethodType.resection:
                    return TPSSetupMethod.Resection;
                case TPSSetupMethodType.orientateLine:
                    return TPSSetupMethod.OrientateLine;
                case TPSSetupMethodType.unknown:
                    return TPSSetupMethod.Unknown;
            }
            // Unlisted setup methods map to Unknown.
            return TPSSetupMethod.Unknown;
        }

        #endregion

        #region Process and Get LandXml section methods

        private TPSTraverseApplication
        CreateTPSTraverseApplication(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            // Returns null for null input so callers can pass an optional element straight
            // through.
            if (hexagonTraverseResults == null)
            {
                return null;
            }
            var retValue = new TPSTraverseApplication();
#if OTHER_DOMAIN_VERSION
            retValue.ID = hexagonTraverseResults.TravID;
#endif
#if OTHER_DOMAIN_VERSION
            retValue.Name = hexagonTraverseResults.TravName;
#endif
#if OTHER_DOMAIN_VERSION
            retValue.Type = hexagonTraverseResults.type.ToString();
#endif
            if (hexagonTraverseResults.processedDateTimeSpecified)
            {
                // The processed timestamp is read as local time.
#if OTHER_DOMAIN_VERSION
                retValue.Processed = hexagonTraverseResults.processedDateTime.ToDateTime(DateTimeKind.Local);
#endif
            }
            if (hexagonTraverseResults.LinearErrorSpecified)
            {
#if OTHER_DOMAIN_VERSION
                retValue.LengthOfError = hexagonTraverseResults.LinearError.ToDistance(LinearUnit);
#endif
            }
#if OTHER_DOMAIN_VERSION
            retValue.Parameter = CreateTPSTraverseParameter(hexagonTraverseResults);
#endif
            retValue.Result = CreateTPSTraverseResult(hexagonTraverseResults);
            return retValue;
        }

#if OTHER_DOMAIN_VERSION
        private ITPSTraverseParameter
        CreateTPSTraverseParameter(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            // The parameter object is seeded from the shared settings before the file values
            // overwrite its fields.
#if OTHER_DOMAIN_VERSION
            var retValue = new TPSTraverseParameter(tpsSettings);
#endif
#if OTHER_DOMAIN_VERSION
            retValue.HzAdjustmentMethod =
             Conversion.ParseTraverseHorizontalAngleAdjustmentMethod(
              hexagonTraverseResults.TravHzAdjustMethod.ToString());
#endif
#if OTHER_DOMAIN_VERSION
            retValue.AngleBalanceMethod = Conversion.ParseTraverseBalanceMethod(hexagonTraverseResults.TravAngleBalance);
#endif
#if OTHER_DOMAIN_VERSION
            retValue.AdjustedTraverse = hexagonTraverseResults.TravAdjust.ToBoolean();
#endif
#if OTHER_DOMAIN_VERSION
            return retValue;
#endif
        }
#endif

        private ITPSTraverseResult
        CreateTPSTraverseResult(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            ITPSTraverseResult retValue = new TPSTraverseResult();
            // When the closure flag is present but false, neither branch runs and the result keeps
            // its default values. Only a file with no closure flag is treated as unadjusted.
            if (hexagonTraverseResults.ClosureSpecified)
            {
                if (hexagonTraverseResults.Closure)
                {
#if OTHER_DOMAIN_VERSION
                    ProcessClosedTraverse(hexagonTraverseResults, retValue);
#endif
                }
            }
            else
            {
                ProcessUnadjustedTraverse(hexagonTraverseResults, retValue);
            }

            // Both values must be real numbers before scaling; a NaN in either leaves the per-unit
            // errors unscaled. Only a closed traverse, or one with no closure flag at all, sets
            // these values.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(retValue.AngularError) && !double.IsNaN(retValue.LengthOfClosure))
            {
                // Angular and linear errors come in per unit of closure length, so both are
                // multiplied by the closure length. For example, an error of 0.002 per unit over a
                // closure length of 500 becomes 1.0.
                retValue.AngularError = retValue.AngularError * retValue.LengthOfClosure;
                retValue.LengthOfError = retValue.LengthOfError * retValue.LengthOfClosure;
            }
#endif

            // The comparison is ordinal and case-sensitive, so any spelling other than the exact
            // enum name skips the Helmert block.
            if (string.Equals(hexagonTraverseResults.Results, TraverseOutputResults.ValueAdjusted.ToString()))
            {
                // Due to excessive entities in LandXml, by default Traverse persisted only by 
                // adjusted values.
                var transition = new Helmert2D();
                if (hexagonTraverseResults.RotationSpecified)
                {
                    transition.Rotation = hexagonTraverseResults.Rotation.ToAngle(AngularUnit);
                }
                // The shift is set only when both deltas are present. With just one of them, the
                // transformation keeps its default shift.
                if (hexagonTraverseResults.DeltaXSpecified && hexagonTraverseResults.DeltaYSpecified)
                {
                    transition.Shift =
                     new Vector2D(hexagonTraverseResults.DeltaX.ToDistance(LinearUnit),
                      hexagonTraverseResults.DeltaY.ToDistance(LinearUnit));
                }
                if (hexagonTraverseResults.CofactorSpecified)
                {
                    // The cofactor goes into both the Helmert scale and the variance-covariance
                    // value, so one input drives two outputs.
                    transition.Scale = hexagonTraverseResults.Cofactor;
#if OTHER_DOMAIN_VERSION
                    retValue.VarianceCovariance = hexagonTraverseResults.Cofactor;
#endif
                }
#if OTHER_DOMAIN_VERSION
                retValue.Helmert = transition;
#endif
            }
            return retValue;
        }

        /// <summary>
        ///     Gets the and process process tps instrument measurement.
        /// </summary>
        /// <param name="hexagonRawObservation">
        ///     The hexagon raw observation.
        /// </param>
        private void GetAndProcessProcessTPSInstrumentMeasurement(HexagonLandXMLSurveyInstrumentSetupRawObservation
                                                                   hexagonRawObservation)
        {
            ITPSInstrumentMeasurement tpsInstrumentMeasurement;
            // A missing or empty target reference is skipped silently, with no log entry.
            if (string.IsNullOrEmpty(hexagonRawObservation.targetPntRef))
            {
                return;
            }
            // An observation whose target point is unknown is logged and skipped instead of
            // stopping the import.
            if (GetTechnicalPoint(hexagonRawObservation.targetPntRef) == null)
            {
                Logger.Warn(CultureInfo.InvariantCulture, "Target point {0} is not provided",
                    hexagonRawObservation.targetPntRef);
                return;
            }
            // Observations are matched to measurements by target point reference. Without a match,
            // the observation is logged at info level and ignored.
            if (
             !ReferencedMeasurements.TryGetValue(hexagonRawObservation.targetPntRef, out tpsInstrumentMeasurement))
            {
                Logger.Info(CultureInfo.InvariantCulture, "Raw observation {0} has no measurement for target {1}",
                    hexagonRawObservation, hexagonRawObservation.targetPntRef);
                return;
            }
            ProcessTPSInstrumentMeasurement(tpsInstrumentMeasurement, hexagonRawObservation);
            // Writes the measured point over the registry entry for the target, so later lookups
            // of this reference return the measured point.
#if OTHER_DOMAIN_VERSION
            TechnicalPoints[hexagonRawObservation.targetPntRef] = tpsInstrumentMeasurement.MeasuredTechnicalPoint;
#endif
        }

        /// <summary>
        ///     Gets the and process tps correction.
        /// </summary>
        /// <param name="hexagonTpsCorrection">
        ///     The hexagon tps correction.
        /// </param>
        /// <returns>
        ///     The <see cref="TPSCorrection" />.
        /// </returns>
        private TPSCorrection
        GetAndProcessTPSCorrection(HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection)
        {
            TPSCorrection retValue;
            // A correction with no unique ID is not registered and returns null, so callers must
            // handle null.
            if (!string.IsNullOrEmpty(hexagonTpsCorrection.uniqueID))
            {
                // Corrections are reused by unique ID, so a repeated ID updates the same instance
                // instead of creating a duplicate.
                if (!TPSCorrections.TryGetValue(hexagonTpsCorrection.uniqueID, out retValue))
                {
                    retValue = new TPSCorrection();
                    TPSCorrections.AddChecked(hexagonTpsCorrection.uniqueID, retValue);
                }
                ProcessTPSCorrection(retValue, hexagonTpsCorrection);
                return retValue;
            }
            return null;
        }

        /// <summary>
        ///     The get and process tps instrument setup.
        /// </summary>
        /// <param name="hexagonInstrumentSetup">
        ///     The hexagon instrument setup.
        /// </param>
        private void GetAndProcessTPSInstrumentSetup(HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup)
        {
            TPSInstrumentSetup retValue;
            // ReSharper disable once InvertIf
            if (!string.IsNullOrEmpty(hexagonInstrumentSetup.uniqueID))
            {
                if (!TPSInstrumentSetups.TryGetValue(hexagonInstrumentSetup.uniqueID, out retValue))
                {
                    Logger.Info(CultureInfo.InvariantCulture, "InstrumentSetup {0} is not provided",
                        hexagonInstrumentSetup, hexagonInstrumentSetup.uniqueID);
                }
                // This runs even when the lookup failed, so the setup passed in can be null after
                // the log message. Only the unique ID gates this call.
                ProcessTPSInstrumentSetup(retValue, hexagonInstrumentSetup);
            }
        }

        /// <summary>
        ///     Gets the and process tps traverse application.
        /// </summary>
        /// <param name="hexagonTraverseResults">
        ///     The hexagon traverse results.
        /// </param>
        private void
        GetAndProcessTPSTraverseApplication(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            // A null traverse or an empty traverse ID is ignored, which keeps null IDs out of the
            // lookup below.
            if (string.IsNullOrEmpty(hexagonTraverseResults?.TravID))
            {
                return;
            }
            // Traverses are matched by ID. A repeated ID reuses the existing application and only
            // processes its stations again.
#if OTHER_DOMAIN_VERSION
            var retValue =
             TPSTraverseApplications.FirstOrDefault(application => application.ID == hexagonTraverseResults.TravID);
#endif
#if OTHER_DOMAIN_VERSION
            if (retValue == null)
            {
                // The header, parameters and result are built only the first time an ID is seen.
                // Later elements with the same ID do not update them.
                retValue = CreateTPSTraverseApplication(hexagonTraverseResults);
                TPSTraverseApplications.AddChecked(retValue);
            }
#endif
#if OTHER_DOMAIN_VERSION
            ProcessTPSTraverseStations(retValue, hexagonTraverseResults);
#endif
        }

        #endregion
    }
}
