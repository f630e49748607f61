using Alrinor.Sprout.Data.LandXml.HeXml.V13;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Copies resection results onto the setup. Each group is applied only when the file
        /// carries it, so a value the file omits keeps whatever the setup already held.
        /// </summary>
        private void ProcessTPSSetupApplication(ITPSSetupApplication tpsSetupApplication,
                                                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults hexagonResectionResults)
        {
#if OTHER_DOMAIN_VERSION
            tpsSetupApplication.ResectionMethod = GetResectionMethod(AllHexagonLandXmlFileV13Export.GetSetupResultType(hexagonResectionResults));
#endif

            // A Helmert resection also overrides the setup method to resection with height, on top
            // of the resection method set from the same result type.
            if (ResectionType.Helmert == hexagonResectionResults.resectionType)
            {
                tpsSetupApplication.SetupMethod = TPSSetupMethod.ResectionWithHeight;
            }

            // Orientation adjustment is only turned on inside the scale branch, so a file with no
            // scale never sets this flag even when useOrientationAdjustment is true. The flag is
            // only ever added, never cleared.
            if (hexagonResectionResults.helmertHgtMethodSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupApplication.HorizontalHeightCalculationMethod = GetHeightCalculationMethod(hexagonResectionResults.helmertHgtMethod);
#endif
            }

            // Orientation adjustment is only turned on inside the scale branch, so a file with no
            // scale never sets this flag even when useOrientationAdjustment is true. The flag is
            // only ever added, never cleared.
            if (hexagonResectionResults.scaleSpecified)
            {
                tpsSetupApplication.Scale = hexagonResectionResults.scale;

                if (hexagonResectionResults.useOrientationAdjustment)
                {
                    tpsSetupApplication.SetupCalculationOptions |= SetupCalculationOptions.orientationAdjustment;
                }
            }

            if (hexagonResectionResults.StationResults != null)
            {
                // Standard deviations arrive as text and are parsed with US culture, so "0.0015"
                // reads as a decimal point whatever the machine locale.
                if (hexagonResectionResults.StationResults.stdDevNorth != null)
                {
                    tpsSetupApplication.SdNorthing = hexagonResectionResults.StationResults.stdDevNorth.ToDouble(CultureInfoUS).ToDistance(LinearUnit);
                }

                if (hexagonResectionResults.StationResults.stdDevEast != null)
                {
                    tpsSetupApplication.SdEasting = hexagonResectionResults.StationResults.stdDevEast.ToDouble(CultureInfoUS).ToDistance(LinearUnit);
                }

                if (hexagonResectionResults.StationResults.stdDevHgt != null)
                {
                    tpsSetupApplication.SdHeight = hexagonResectionResults.StationResults.stdDevHgt.ToDouble(CultureInfoUS).ToDistance(LinearUnit);
                }
            }

            if (hexagonResectionResults.OrientationResults != null)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupApplication.SdOrientation = ((OrientationResultsType)hexagonResectionResults.OrientationResults).stdDevHzOrientation.ToAngle(AngularUnit);
#endif
            }

            if (hexagonResectionResults.BacksightResults == null)
            {
                return;
            }

            // Each backsight result is matched to an existing setup observation through its
            // technical point. Results whose point is unknown, or has no observation, are dropped,
            // and no observation is created.
            var backSightResults = (BacksightResultsType[])hexagonResectionResults.BacksightResults;

            foreach (var xmlBackSightResult in backSightResults)
            {
                var sourceTechnicalPoint = GetTechnicalPoint(xmlBackSightResult.id);

                if (sourceTechnicalPoint == null)
                {
                    continue;
                }

                // Reference equality on the technical point: only the first observation pointing
                // at that same instance receives the deltas.
#if OTHER_DOMAIN_VERSION
                var tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(observation => observation.TechnicalPoint == sourceTechnicalPoint);
#endif

#if OTHER_DOMAIN_VERSION
                if (tpsSetupObservation != null)
                {
                    ProcessTPSSetupObservation(tpsSetupObservation,
                                               xmlBackSightResult);
                }
#endif
            }
        }

        /// <summary>
        /// Height transfer brings only a height standard deviation; horizontal deviations and
        /// orientation stay untouched.
        /// </summary>
        private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults hexagonHeightTransferResults,
                                                ITPSSetupApplication tpsSetupApplication)
        {
            // The null-conditional covers both a missing HeightResults block and a missing value
            // inside it.
            if (hexagonHeightTransferResults.HeightResults?.stdDevHgt != null)
            {
                tpsSetupApplication.SdHeight = hexagonHeightTransferResults.HeightResults.stdDevHgt.ToDouble(CultureInfoUS).ToDistance(LinearUnit);
            }

            if (hexagonHeightTransferResults.BacksightResults == null)
            {
                return;
            }

            var backSightResults = (BacksightResultsType[])hexagonHeightTransferResults.BacksightResults;

            foreach (var backSightResult in backSightResults)
            {
                var sourceTechnicalPoint = GetTechnicalPoint(backSightResult.id);

                if (sourceTechnicalPoint == null)
                {
                    continue;
                }

#if OTHER_DOMAIN_VERSION
                var tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(observation => observation.TechnicalPoint == sourceTechnicalPoint);
#endif

#if OTHER_DOMAIN_VERSION
                if (tpsSetupObservation != null)
                {
                    ProcessTPSSetupObservation(tpsSetupObservation,
                                               backSightResult);
                }
#endif
            }
        }

        private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults hexagonMultipleBacksightsResults,
                                                ITPSSetupApplication tpsSetupApplication)
        {
            if (hexagonMultipleBacksightsResults.scaleSpecified)
            {
                tpsSetupApplication.Scale = hexagonMultipleBacksightsResults.scale;

                if (hexagonMultipleBacksightsResults.useOrientationAdjustment)
                {
                    tpsSetupApplication.SetupCalculationOptions |= SetupCalculationOptions.orientationAdjustment;
                }
            }

            // Height and orientation deviations are exclusive here. When height transfer is used
            // and height results exist, the orientation deviation is not read even if it is
            // present.
            if (hexagonMultipleBacksightsResults.useHgtTransfer && hexagonMultipleBacksightsResults.HeightResults != null)
            {
                if (hexagonMultipleBacksightsResults.HeightResults.stdDevHgt != null)
                {
                    tpsSetupApplication.SdHeight = hexagonMultipleBacksightsResults.HeightResults.stdDevHgt.ToDouble(CultureInfoUS).ToDistance(LinearUnit);
                }
            }
            else if (hexagonMultipleBacksightsResults.OrientationResults != null)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupApplication.SdOrientation = ((OrientationResultsType)hexagonMultipleBacksightsResults.OrientationResults).stdDevHzOrientation.ToAngle(AngularUnit);
#endif
            }

            if (hexagonMultipleBacksightsResults.BacksightResults == null)
            {
                return;
            }

            // Unlike the other result types, this collection is iterated as declared, without a
            // cast to BacksightResultsType[].
            var backSightResults = hexagonMultipleBacksightsResults.BacksightResults;

            foreach (var xmlBackSightResult in backSightResults)
            {
                var sourceTechnicalPoint = GetTechnicalPoint(xmlBackSightResult.id);

                if (sourceTechnicalPoint == null)
                {
                    continue;
                }

#if OTHER_DOMAIN_VERSION
                var tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(observation => observation.TechnicalPoint == sourceTechnicalPoint);
#endif

#if OTHER_DOMAIN_VERSION
                if (tpsSetupObservation != null)
                {
                    ProcessTPSSetupObservation(tpsSetupObservation,
                                               xmlBackSightResult);
                }
#endif
            }
        }

        /// <summary>
        /// A known-backsight setup holds a single result, applied to the first setup observation. A
        /// setup with no observations is left unchanged.
        /// </summary>
        private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonKnownBacksightResults,
                                                ITPSSetupApplication tpsSetupApplication)
        {
            var tpsObservation = tpsSetupApplication.SetupObservations.FirstOrDefault();

            if (tpsObservation != null)
            {
                ProcessTPSSetupObservation(tpsObservation,
                                           hexagonKnownBacksightResults);
            }
        }

        private void ProcessTPSSetupObservation(ITPSSetupObservation tpsSetupObservation,
                                                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonKnownBacksightResult)
        {
            // These deltas are not checked for presence; both are always written, whatever value
            // the file gave.
            tpsSetupObservation.DeltaHorizontalDistance = hexagonKnownBacksightResult.deltaHzDist.ToDistance(LinearUnit);

            // Height deltas use the height unit rather than the linear unit, which may differ from
            // the horizontal distance unit.
            tpsSetupObservation.DeltaHeight = hexagonKnownBacksightResult.deltaHgt.ToDistance(HeightUnit);
        }

        private void ProcessTPSSetupObservation(ITPSSetupObservation tpsSetupObservation,
                                                BacksightResultsType hexagonBacksightResult)
        {
            // Each delta is overwritten only when the file gives it, so absent values keep the
            // observation's previous deltas.
            if (hexagonBacksightResult.deltaDist != null)
            {
                tpsSetupObservation.DeltaHorizontalDistance = hexagonBacksightResult.deltaDist.ToDouble(CultureInfoUS).ToDistance(LinearUnit);
            }

            if (hexagonBacksightResult.deltaHgt != null)
            {
                tpsSetupObservation.DeltaHeight = hexagonBacksightResult.deltaHgt.ToDouble(CultureInfoUS).ToDistance(HeightUnit);
            }

            if (hexagonBacksightResult.deltaHzAngleSpecified)
            {
                tpsSetupObservation.DeltaAzimuth = hexagonBacksightResult.deltaHzAngle.ToAngle(AngularUnit);
            }

            // Target usage has no presence check and is always overwritten from observationType.
            tpsSetupObservation.FreeStationTargetUsage = ToFreeStationTargetUsage(hexagonBacksightResult.useKind);

            // The technical point is looked up again by id. The caller already matched the
            // observation on this point, so the reassignment only ever replaces it with a point
            // from the same lookup, and a failed lookup keeps the existing point.
            TechnicalPoint technicalPoint = GetTechnicalPoint(hexagonBacksightResult.id);

            if (technicalPoint != null)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupObservation.TechnicalPoint = technicalPoint;
#endif
            }
        }
    }
}
