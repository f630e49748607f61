using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using NLog;
using System;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Values outside the listed modes map to None instead of throwing, so unexpected file
        /// content still imports.
        /// </summary>
        private static Alrinor.Sprout.Dom.Tps.EDMMode ToEdmMode(HeXml.V15.EDMMode hexagonEdmMode)
        {
            switch (hexagonEdmMode)
            {
                case HeXml.V15.EDMMode.standard:
                    return Alrinor.Sprout.Dom.Tps.EDMMode.Standard;

                case HeXml.V15.EDMMode.fast:
                    return Alrinor.Sprout.Dom.Tps.EDMMode.Fast;

                case HeXml.V15.EDMMode.tracking:
                    return Alrinor.Sprout.Dom.Tps.EDMMode.Tracking;

                case HeXml.V15.EDMMode.rapidtracking:
                    return Alrinor.Sprout.Dom.Tps.EDMMode.RapidTracking;

                case HeXml.V15.EDMMode.averaging:
                    return Alrinor.Sprout.Dom.Tps.EDMMode.Averaging;

                case HeXml.V15.EDMMode.syncrotrack:
                    return Alrinor.Sprout.Dom.Tps.EDMMode.SynchroTrack;
                    
                case HeXml.V15.EDMMode.precise:
                    return Alrinor.Sprout.Dom.Tps.EDMMode.Precise;
            }

            return Alrinor.Sprout.Dom.Tps.EDMMode.None;
        }

        private static FreeStationHeightWeightingKind ToFreeStationHeightWeightingKind(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod hexagonHelmertHgtMethod)
        {
            // Only the Item1Distance2 height method maps to manual weighting; every other value,
            // including ones added later, maps to None.
            if (hexagonHelmertHgtMethod != HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance2)
            {
                return FreeStationHeightWeightingKind.None;
            }

            return FreeStationHeightWeightingKind.Manual;
        }

        /// <summary>
        /// Any resection type other than Robust, including unknown values, falls back to a normal
        /// solution.
        /// </summary>
        private static FreeStationSolutionKind ToFreeStationSolutionKind(ResectionType resectionType)
        {
            if (resectionType == ResectionType.Robust)
            {
                return FreeStationSolutionKind.Robust;
            }

            return FreeStationSolutionKind.Normal;
        }

        /// <summary>
        /// Unlisted use kinds fall back to None, the same as an explicit none.
        /// </summary>
        private static FreeStationTargetUsage ToFreeStationTargetUsage(UseKind useKind)
        {
            switch (useKind)
            {
                case UseKind.none:
                    return FreeStationTargetUsage.None;

                case UseKind.Item1d:
                    return FreeStationTargetUsage.Elevation;

                case UseKind.Item2d:
                    return FreeStationTargetUsage.Direction;

                case UseKind.Item3d:
                    return FreeStationTargetUsage.Distance;
            }

            return FreeStationTargetUsage.None;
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
                    return TPSSetupMethod.OrientLine;

                case TPSSetupMethodType.unknown:
                default:
                    return TPSSetupMethod.Unknown;
            }
        }

        /// <summary>
        /// Returns null for a missing traverse node, so callers must tolerate a null application.
        /// </summary>
        private TPSTraverseApplication CreateTPSTraverseApplication(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            if (hexagonTraverseResults == null)
            {
                return null;
            }

            var tpsTraverseApplication = new TPSTraverseApplication
            {
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.EndStationMethod
                EndStationMethod = ToTpsSetupMethod(hexagonTraverseResults.TravEndType),
#endif
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.StartStationMethod
                StartStationMethod = ToTpsSetupMethod(hexagonTraverseResults.TravSetupType),
#endif
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.Observer
                Observer = hexagonTraverseResults.TravObserver
#endif
            };

            if (hexagonTraverseResults.CreateTimeSpecified)
            {
                // The file time carries no zone information here and is read as local time.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationTraverse.CreateTime, TPSTraverseApplication.TimeStamp
                tpsTraverseApplication.TimeStamp = hexagonTraverseResults.CreateTime.ToDateTime(DateTimeKind.Local);
#endif
            }

            if (hexagonTraverseResults.HorizontalPerimeterSpecified)
            {
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.PerimeterDistance
                tpsTraverseApplication.PerimeterDistance = hexagonTraverseResults.HorizontalPerimeter.ToDistance(LinearUnit);
#endif
            }

#if OTHER_DOMAIN_VERSION // CreateTPSTraverseParameter (guarded above)
            tpsTraverseApplication.Parameter = CreateTPSTraverseParameter(hexagonTraverseResults);
#endif
            tpsTraverseApplication.Result = CreateTPSTraverseResult(hexagonTraverseResults);

            return tpsTraverseApplication;
        }

#if OTHER_DOMAIN_VERSION // CS0161
        private ITPSTraverseParameter CreateTPSTraverseParameter(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            // The parameter object comes from the traverse settings, so defaults not overwritten
            // below come from the current settings. The cast below requires that factory to return
            // a TPSTraverseParameter.
            var parameter = this.tpsSettings.Traverse.CreateParameter();
            parameter.EDMMode = ToEdmMode(hexagonTraverseResults.TravParameter.TravParmMeasRec.edmMode);
            parameter.Spheroid = hexagonTraverseResults.TravSpheroid;
            ((TPSTraverseParameter)parameter).HeightBalanceMethod = hexagonTraverseResults.TravParameter.TravParmProcess.htBalanceMethod;

            return parameter;
        }
#endif

        private ITPSTraverseResult CreateTPSTraverseResult(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            var result = new TPSTraverseResult();

            // Adjusted-traverse processing runs only when both north and east adjustments are
            // present. A north value without an east value matches neither branch, so the result
            // stays as constructed.
            if (hexagonTraverseResults.TravAdjNorthSpecified)
            {
                if (hexagonTraverseResults.TravAdjEastSpecified)
                {
                    this.ProcessClosedTraverse(hexagonTraverseResults, result);
                }
            }
            else
            {
                this.ProcessUnadjustedTraverse(hexagonTraverseResults, result);
            }

            // Misclosure is polar (length plus azimuth) and is split into X = d·cos(az), Y =
            // d·sin(az); e.g. 0.05 at azimuth 0 gives X = 0.05, Y = 0. When either value is almost
            // zero, X and Y keep whatever the closed or unadjusted processing set.
#if OTHER_DOMAIN_VERSION // TPSTraverseResult.Misclosure, TPSTraverseResult.MisclosureAzimuth, TPSTraverseResult.X, TPSTraverseResult.Y
            if (!result.Misclosure.IsAlmostZero() && !result.MisclosureAzimuth.IsAlmostZero())
            {
                result.X = result.Misclosure * System.Math.Cos(result.MisclosureAzimuth);
                result.Y = result.Misclosure * System.Math.Sin(result.MisclosureAzimuth);
            }
#endif

            // The Helmert block is built only when the adjustment method string matches this
            // literal exactly, with ordinal and case-sensitive comparison. Any other method leaves
            // Transformation unset.
            if (hexagonTraverseResults.TravAdjMethod == "TRAVERSE_ADJUSTMENT_METHOD")
            {
                var helmert2D = new Helmert2D();

                if (hexagonTraverseResults.Trav2DHlmrtRotAngleSpecified)
                {
#if OTHER_DOMAIN_VERSION // Helmert2D.RotationAngle
                    helmert2D.RotationAngle = hexagonTraverseResults.Trav2DHlmrtRotAngle.ToAngle(AngularUnit);
#endif
                }

                if (hexagonTraverseResults.Trav2DHlmrtEastShftSpecified && hexagonTraverseResults.Trav2DHlmrtNorthShftSpecified)
                {
                    // The translation is built from north first, then east, and only when both
                    // shifts are present, so a half-specified shift never yields a vector.
#if OTHER_DOMAIN_VERSION // Helmert2D.TranslationVector
                    helmert2D.TranslationVector = new Vector2D(hexagonTraverseResults.Trav2DHlmrtNorthShft.ToDistance(LinearUnit), hexagonTraverseResults.Trav2DHlmrtEastShft.ToDistance(LinearUnit));
#endif
                }

                // The scale goes to both the transformation and the traverse result, so both
                // report the same factor.
                if (hexagonTraverseResults.Trav2DHlmrtScaleSpecified)
                {
#if OTHER_DOMAIN_VERSION // Helmert2D.ScaleFactor
                    helmert2D.ScaleFactor = hexagonTraverseResults.Trav2DHlmrtScale;
#endif
                    result.ScaleFactor = hexagonTraverseResults.Trav2DHlmrtScale;
                }

                result.Transformation = helmert2D;
            }

            return result;
        }

        /// <summary>
        /// Corrections are shared by id. A repeated id reprocesses the stored instance instead of
        /// creating a second one, so later file entries overwrite earlier values on the same
        /// object. A null or empty id yields null.
        /// </summary>
        private TPSCorrection GetAndProcessTPSCorrection(HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection)
        {
            if (string.IsNullOrEmpty(hexagonTpsCorrection.id))
            {
                return null;
            }

            TPSCorrection tpsCorrection;

            if (this.TPSCorrections.TryGetValue(hexagonTpsCorrection.id, out tpsCorrection))
            {
                this.ProcessTPSCorrection(tpsCorrection, hexagonTpsCorrection);
                return tpsCorrection;
            }

            tpsCorrection = new TPSCorrection();
            // This is reached only after the lookup failed, so the checked add does not hit a
            // duplicate id.
            this.TPSCorrections.AddChecked(hexagonTpsCorrection.id, tpsCorrection);
            this.ProcessTPSCorrection(tpsCorrection, hexagonTpsCorrection);

            return tpsCorrection;
        }

        /// <summary>
        /// A measurement is skipped, with only a log entry, when either reference is missing, when
        /// the target cannot be resolved, or when no measurement was registered for the source
        /// reference.
        /// </summary>
        private void GetAndProcessTPSInstrumentMeasurement(HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
        {
            if (hexagonRawObservation.sourcePntRef == null)
            {
                return;
            }

            if (hexagonRawObservation.targetPntRef == null)
            {
                return;
            }

            if (this.GetTechnicalPoint(hexagonRawObservation.targetPntRef) == null)
            {
                LandXmlFileImport.Logger.Info(CultureInfo.InvariantCulture, "Target point (ID = “{0}”) cannot be resolved. Skipping to next measurement...", hexagonRawObservation.targetPntRef);
                return;
            }

            ITPSInstrumentMeasurement tpsInstrumentMeasurement;

            if (this.ReferencedMeasurements.TryGetValue(hexagonRawObservation.sourcePntRef, out tpsInstrumentMeasurement))
            {
                this.ProcessTPSInstrumentMeasurement(tpsInstrumentMeasurement, hexagonRawObservation);
                // After processing, the target point is rebound to the measurement's adjusted
                // position, so later lookups of this target see the adjusted coordinates.
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.AdjustedPosition
                this.TechnicalPoints[hexagonRawObservation.targetPntRef] = tpsInstrumentMeasurement.AdjustedPosition;
#endif

                return;
            }

            LandXmlFileImport.Logger.Info(CultureInfo.InvariantCulture, "Measurement {0} references source point (ID = “{1}”) that cannot be resolved. Skipping to next measurement...", hexagonRawObservation, hexagonRawObservation.sourcePntRef);
        }

        /// <summary>
        /// Returns null for a null or empty id. Otherwise the setup found under the id is processed
        /// and returned; when the lookup fails, nothing is processed and null is returned.
        /// </summary>
        private TPSInstrumentSetup GetAndProcessTPSInstrumentSetup(HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup)
        {
            TPSInstrumentSetup tpsInstrumentSetup = null;

            if (string.IsNullOrEmpty(hexagonInstrumentSetup.id))
            {
                return tpsInstrumentSetup;
            }

            if (!this.TPSInstrumentSetups.TryGetValue(hexagonInstrumentSetup.id, out tpsInstrumentSetup))
            {
                LandXmlFileImport.Logger.Info(CultureInfo.InvariantCulture, "Instrument setup {0} already exists. Doing nothing...", hexagonInstrumentSetup, hexagonInstrumentSetup.id);
                return null;
            }

            this.ProcessTPSInstrumentSetup(tpsInstrumentSetup, hexagonInstrumentSetup);

            return tpsInstrumentSetup;
        }

        /// <summary>
        /// A traverse is matched to an existing application by the end station's unique id. Only
        /// when none matches is a new one created and registered. Station processing runs in both
        /// cases, so a repeated traverse id adds its stations to the same application.
        /// </summary>
        private void GetAndProcessTPSTraverseApplication(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            // The null-conditional means a missing traverse node is treated like an empty id and
            // ignored.
            if (string.IsNullOrEmpty(hexagonTraverseResults?.TravID))
            {
                return;
            }

#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.EndStation
            var tpsTraverseApplication = (from e in this.TPSTraverseApplications where e.EndStation.UniqueID == hexagonTraverseResults.TravID select e).FirstOrDefault();
#endif

#if OTHER_DOMAIN_VERSION // tpsTraverseApplication (guarded above)
            if (tpsTraverseApplication == null)
            {
                tpsTraverseApplication = this.CreateTPSTraverseApplication(hexagonTraverseResults);
                this.TPSTraverseApplications.AddChecked(tpsTraverseApplication);
            }
#endif

#if OTHER_DOMAIN_VERSION // tpsTraverseApplication (guarded above)
            this.ProcessTPSTraverseStations(tpsTraverseApplication, hexagonTraverseResults);
#endif
        }
    }

}
