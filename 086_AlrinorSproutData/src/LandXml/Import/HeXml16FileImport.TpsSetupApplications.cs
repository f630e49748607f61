using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// LandXML import with the HeXML extension
    /// </summary>
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Copies one setup result onto the setup; the branch is chosen by the runtime type of
        /// Item, and an Item of any other type leaves the setup unchanged.
        /// </summary>
        private void ProcessTPSInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup, HexagonLandXMLSurveyInstrumentSetupTPSSetupResult hexagonSetupResult)
        {
            var tpsSetupApplication = tpsInstrumentSetup as ITPSSetupApplication;
            // Covers both a setup that is not an ITPSSetupApplication and one without
            // observations; every handler below searches SetupObservations, so neither case can be
            // imported.
            if (tpsSetupApplication?.SetupObservations == null)
            {
                // nothing to do
                return;
            }

            // At the moment we know those application methods: ResectionResults, MultipleBacksightResults, KnownBacksightResults, HeightTransferResults
            var heightTransferResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults;
            var resectionResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults;
            var multipleBacksightResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults;
            var knownBacksightResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults;

            // Item holds a single result, so at most one of these casts is non-null and the order
            // of the checks only matters for readability.
            if (heightTransferResults != null)
            {
                ProcessTPSSetupApplication(heightTransferResults, tpsSetupApplication);
            }
            else if (resectionResults != null)
            {
                ProcessTPSSetupApplication(tpsSetupApplication, resectionResults);
            }
            else if (multipleBacksightResults != null)
            {
                ProcessTPSSetupApplication(multipleBacksightResults, tpsSetupApplication);
            }
            else if (knownBacksightResults != null)
            {
                ProcessTPSSetupApplication(knownBacksightResults, tpsSetupApplication);
            }
        }

        private void ProcessTPSSetupApplication(ITPSSetupApplication tpsSetupApplication, 
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults hexagonResectionResults)
        {
#if OTHER_DOMAIN_VERSION
            tpsSetupApplication.FreeStationTransformationMode = ToFreeStationTransformationMode(hexagonResectionResults.resectionType);
#endif

            // Only a Helmert resection changes the setup method; other resection types keep the
            // method already on the setup and only get the transformation mode.
            if (hexagonResectionResults.resectionType == ResectionType.Helmert)
            {
                tpsSetupApplication.SetupMethod = TPSSetupMethod.ResectionTargets;
            }

            if (hexagonResectionResults.heightWeightingSpecified)
            {
                tpsSetupApplication.FreeStationHeightWeightingKind = ToFreeStationHeightWeightingKind(hexagonResectionResults.heightWeighting);
            }

            // The computed scale is always stored when present, but it enters the calculation only
            // when useScale also sets the StationScale flag; the flag is OR-ed in, so options
            // already set are kept.
            if (hexagonResectionResults.calcScaleSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupApplication.StationScale = hexagonResectionResults.calcScale;
#endif
                if (hexagonResectionResults.useScale)
                {
                    tpsSetupApplication.SetupCalculationOptions |= SetupCalculationOptions.StationScale;
                }
            }

            if (hexagonResectionResults.StationResults != null)
            {
                // Distances come in as strings and are parsed with the invariant culture, so
                // "0.0125" reads as 0.0125 regardless of the machine's locale; an absent value
                // leaves the current setting, while a malformed one throws.
                if (hexagonResectionResults.StationResults.delta2DHorzDist != null)
                {
#if OTHER_DOMAIN_VERSION
                    tpsSetupApplication.FreeStationHorizontalDeltaDistance =
                        double.Parse(hexagonResectionResults.StationResults.delta2DHorzDist, CultureInfo.InvariantCulture)
                            .ToDistance(LinearUnit);
#endif
                }
                if (hexagonResectionResults.StationResults.deltaHzDist != null)
                {
#if OTHER_DOMAIN_VERSION
                    tpsSetupApplication.FreeStationDeltaHorizontalDistance =
                        double.Parse(hexagonResectionResults.StationResults.deltaHzDist, CultureInfo.InvariantCulture)
                            .ToDistance(LinearUnit);
#endif
                }

                // The station height delta is converted with LinearUnit here, while backsight
                // height deltas below use HeightUnit.
                if (hexagonResectionResults.StationResults.DEltaHeight != null)
                {
#if OTHER_DOMAIN_VERSION
                    tpsSetupApplication.AdjustedLevellingHeight =
                        double.Parse(hexagonResectionResults.StationResults.DEltaHeight, CultureInfo.InvariantCulture)
                            .ToDistance(LinearUnit);
#endif
                }
            }

            if (hexagonResectionResults.OrientationResults != null)
            {
                tpsSetupApplication.SdHorizontalAngle = hexagonResectionResults.OrientationResults.directionResult.ToAngle(AngularUnit);
            }

            var backsightResults = hexagonResectionResults.BacksightResults;
            if (backsightResults == null)
                return;

            // second pass: setup observations, targetSetup ...
            for (var i = 0; i < backsightResults.Length; i++)
            {
                var backsightResult = backsightResults[i];
                var techPTwo = GetTechnicalPoint(backsightResult.id);
                if (techPTwo == null)
                    continue;

#if OTHER_DOMAIN_VERSION
                var tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(n => n.TechnicalPoint == techPTwo);
#endif
#if OTHER_DOMAIN_VERSION
                if (tpsSetupObservation != null)
                {
                    ProcessTPSSetupObservation(tpsSetupObservation, backsightResult);
                }
#endif
            }
        }

        private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults hexagonHeightTransferResults,
            ITPSSetupApplication tpsSetupApplication)
        {
            // In this result the adjusted levelling height is taken from stdDevHgt, as in the
            // multiple-backsight branch.
            if (hexagonHeightTransferResults.HeightResults != null && hexagonHeightTransferResults.HeightResults.stdDevHgt != null)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupApplication.AdjustedLevellingHeight = double.Parse(hexagonHeightTransferResults.HeightResults.stdDevHgt,
                    CultureInfo.InvariantCulture).ToDistance(LinearUnit);
#endif
            }
            var backsightResults = hexagonHeightTransferResults.BacksightResults;
            if (backsightResults == null)
                return;

            for (int i = 0; i < backsightResults.Length; i++)
            {
                var backsightResult = backsightResults[i];
                var techPTwo = GetTechnicalPoint(backsightResult.id);
                if (techPTwo == null)
                    continue;

#if OTHER_DOMAIN_VERSION
                var tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(n => n.TechnicalPoint == techPTwo);
#endif
#if OTHER_DOMAIN_VERSION
                if (tpsSetupObservation != null)
                {
                    ProcessTPSSetupObservation(tpsSetupObservation, backsightResult);
                }
#endif
            }
        }

        private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults hexagonMultipleBacksightsResults,
            ITPSSetupApplication tpsSetupApplication)
        {
            // Same scale rule as for resection: store PlaneScale when present, add the
            // StationScale option only when UsePlaneScale is set.
            if (hexagonMultipleBacksightsResults.PlaneScaleSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupApplication.StationScale = hexagonMultipleBacksightsResults.PlaneScale;
#endif
                if (hexagonMultipleBacksightsResults.UsePlaneScale)
                {
                    tpsSetupApplication.SetupCalculationOptions |= SetupCalculationOptions.StationScale;
                }
            }

            // Height results and orientation are exclusive here: when UseHeightResults is set with
            // HeightResults present, the orientation is not read, even if one is in the file.
            if (hexagonMultipleBacksightsResults.UseHeightResults && hexagonMultipleBacksightsResults.HeightResults != null)
            {
                if (hexagonMultipleBacksightsResults.HeightResults.stdDevHgt != null)
                {
#if OTHER_DOMAIN_VERSION
                    tpsSetupApplication.AdjustedLevellingHeight = double.Parse(hexagonMultipleBacksightsResults.HeightResults.stdDevHgt,
                        CultureInfo.InvariantCulture).ToDistance(LinearUnit);
#endif
                }
            }
            else if (hexagonMultipleBacksightsResults.orientationResult != null)
            {
                tpsSetupApplication.SdHorizontalAngle = hexagonMultipleBacksightsResults.orientationResult.directionResult.ToAngle(AngularUnit);
            }

            var backsightResults = hexagonMultipleBacksightsResults.BacksightResults;
            if (backsightResults == null)
            {
                return;
            }

            for (int i = 0; i < backsightResults.Length; i++)
            {
                var backsightResult = backsightResults[i];
                var techPTwo = GetTechnicalPoint(backsightResult.id);
                if (techPTwo == null)
                    continue;

#if OTHER_DOMAIN_VERSION
                var tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(n => n.TechnicalPoint == techPTwo);
#endif
#if OTHER_DOMAIN_VERSION
                if (tpsSetupObservation != null)
                    ProcessTPSSetupObservation(tpsSetupObservation, backsightResult);
#endif
            }
        }

        private void ProcessTPSSetupApplication(
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonKnownBacksightResults,
            ITPSSetupApplication tpsSetupApplication)
        {
            // A known-backsight result carries a single backsight without an id, so it is applied
            // to the first setup observation rather than matched by point.
            var tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault();
            if (tpsSetupObservation != null)
                ProcessTPSSetupObservation(tpsSetupObservation, hexagonKnownBacksightResults);
        }

        private void ProcessTPSSetupObservation(ITPSSetupObservation tpsSetupObservation,
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonKnownBacksightResult)
        {
            // These values are numeric rather than strings, so no parsing or null check is needed;
            // the height delta uses HeightUnit, the horizontal one LinearUnit.
            tpsSetupObservation.DeltaHorizontalDistance = hexagonKnownBacksightResult.deltaHzDist.ToDistance(LinearUnit);
            tpsSetupObservation.DeltaHeight = hexagonKnownBacksightResult.DEltaHeight.ToDistance(HeightUnit);
        }

        private void ProcessTPSSetupObservation(ITPSSetupObservation tpsSetupObservation, BacksightResultsType hexagonBacksightResult)
        {
            // Only values present in the file overwrite the observation; missing deltas keep what
            // it already had.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            if (hexagonBacksightResult.deltaHzDist != null)
                tpsSetupObservation.DeltaHorizontalDistance = double.Parse(hexagonBacksightResult.deltaHzDist, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
#endif

            if (hexagonBacksightResult.DEltaHeight != null)
                tpsSetupObservation.DeltaHeight = double.Parse(hexagonBacksightResult.DEltaHeight, CultureInfo.InvariantCulture).ToDistance(HeightUnit);

#if OTHER_DOMAIN_VERSION
            if (hexagonBacksightResult.deltaHzSpecified)
                tpsSetupObservation.SdHorizontalAngle = hexagonBacksightResult.deltaHz.ToAngle(AngularUnit);
#endif

            // The usage is always written, whether or not any other value was present.
            tpsSetupObservation.FreeStationTargetUsage = ToFreeStationTargetUsage(hexagonBacksightResult.usage);

            // only import point, if it was found in the targetsList of the selected setup
            TechnicalPoint techP = GetTechnicalPoint(hexagonBacksightResult.id);

            // The point lookup is repeated with the same id the callers already resolved; when it
            // fails the observation keeps its existing technical point.
#if OTHER_DOMAIN_VERSION
            if (techP != null)
                tpsSetupObservation.TechnicalPoint = techP;
#endif
        }
    }
}
