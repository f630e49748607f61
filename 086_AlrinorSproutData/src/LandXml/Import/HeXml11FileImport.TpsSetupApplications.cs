using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml11FileImport : LandXml12FileImport
    {
        private void ProcessTPSSetupApplication(ITPSSetupApplication tpsSetupApplication, HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults hexagonResectionResults)
        {
            tpsSetupApplication.FreeStationSolutionKind = ToFreeStationSolutionKind(hexagonResectionResults.resectionType);
            // SetupMethod is changed only for a Helmert solution. For other resection types it
            // keeps whatever value it already had.
            if (hexagonResectionResults.resectionType == ResectionType.Helmert)
            {
                tpsSetupApplication.SetupMethod = TPSSetupMethod.FreeStationHelmert;
            }
            // The height method is copied only when the file marks it as specified, so a default
            // enum value is not taken as real data.
            if (hexagonResectionResults.helmertHgtMethodSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupApplication.HeightMethod2Used = CommonImportExport.ConvertToTPSHeightMethod(hexagonResectionResults.helmertHgtMethod);
#endif
            }
            if (hexagonResectionResults.calcScaleSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupApplication.CalcScale = hexagonResectionResults.calcScale;
#endif
                // scaleUsed is read only when calcScale is present. The user-scale flag is only
                // ever added with |=, never cleared, so any flag already set on the setup
                // survives.
                if (hexagonResectionResults.scaleUsed)
                {
                    tpsSetupApplication.SetupCalculationOptions |= SetupCalculationOptions.FreeStationSolutionDistanceScaleSetByUser;
                }
            }
            if (hexagonResectionResults.StationResults != null)
            {
                if (hexagonResectionResults.StationResults.stdDevNorth != null)
                {
                    // The standard deviations arrive as text and are parsed with the invariant
                    // culture, so "0.0012" reads the same under any locale. Null means the value
                    // is absent. Malformed text makes double.Parse throw, which aborts this setup.
#if OTHER_DOMAIN_VERSION
                    tpsSetupApplication.StationNorthingStdDev = double.Parse(hexagonResectionResults.StationResults.stdDevNorth, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
#endif
                }
                if (hexagonResectionResults.StationResults.stdDevEast != null)
                {
#if OTHER_DOMAIN_VERSION
                    tpsSetupApplication.StationEastingStdDev = double.Parse(hexagonResectionResults.StationResults.stdDevEast, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
#endif
                }
                if (hexagonResectionResults.StationResults.stdDevHgt != null)
                {
#if OTHER_DOMAIN_VERSION
                    tpsSetupApplication.StationHeightStdDev = double.Parse(hexagonResectionResults.StationResults.stdDevHgt, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
#endif
                }
            }
            if (hexagonResectionResults.OrientationResults != null)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupApplication.StdDevCircleReading = hexagonResectionResults.OrientationResults.stdDevHzOrientation.ToAngle(AngularUnit);
#endif
            }
            // Without backsight results, only the station-level values above are imported.
            if (hexagonResectionResults.BacksightResults == null)
            {
                return;
            }
            BacksightResultsType[] backsightResults = hexagonResectionResults.BacksightResults;
            for (int i = 0; i < backsightResults.Length; i++)
            {
                BacksightResultsType backsightResult = backsightResults[i];
                // A backsight whose id resolves to no point is skipped silently rather than
                // failing the import.
                TechnicalPoint sourceTechnicalPoint = GetTechnicalPoint(backsightResult.id);
                if (sourceTechnicalPoint == null)
                {
                    continue;
                }
                // The target point is matched by reference against the point resolved from the id,
                // so both must come from the same point lookup. Only the first matching
                // observation is updated, and any later observation with the same target keeps its
                // values.
#if OTHER_DOMAIN_VERSION
                ITPSSetupObservation tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(observation => observation.TargetPoint == sourceTechnicalPoint);
#endif
#if OTHER_DOMAIN_VERSION
                if (tpsSetupObservation != null)
                {
                    this.ProcessTPSSetupObservation(tpsSetupObservation, backsightResult);
                }
#endif
            }
        }

        private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults hexagonHeightTransferResults, ITPSSetupApplication tpsSetupApplication)
        {
            if (hexagonHeightTransferResults.HeightResults != null && hexagonHeightTransferResults.HeightResults.stdDevHgt != null)
            {
                // This overwrites any station height deviation already on the setup, including one
                // set by a resection result.
#if OTHER_DOMAIN_VERSION
                tpsSetupApplication.StationHeightStdDev = double.Parse(hexagonHeightTransferResults.HeightResults.stdDevHgt, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
#endif
            }
            if (hexagonHeightTransferResults.BacksightResults == null)
            {
                return;
            }
            BacksightResultsType[] backsightResults = hexagonHeightTransferResults.BacksightResults;
            for (int i = 0; i < backsightResults.Length; i++)
            {
                BacksightResultsType backsightResult = backsightResults[i];
                TechnicalPoint sourceTechnicalPoint = GetTechnicalPoint(backsightResult.id);
                if (sourceTechnicalPoint == null)
                {
                    continue;
                }
#if OTHER_DOMAIN_VERSION
                ITPSSetupObservation tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(observation => observation.TargetPoint == sourceTechnicalPoint);
#endif
#if OTHER_DOMAIN_VERSION
                if (tpsSetupObservation != null)
                {
                    this.ProcessTPSSetupObservation(tpsSetupObservation, backsightResult);
                }
#endif
            }
        }

        private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults hexagonMultipleBacksightsResults, ITPSSetupApplication tpsSetupApplication)
        {
            if (hexagonMultipleBacksightsResults.calcScaleSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupApplication.CalcScale = hexagonMultipleBacksightsResults.calcScale;
#endif
                if (hexagonMultipleBacksightsResults.scaleUsed)
                {
                    tpsSetupApplication.SetupCalculationOptions |= SetupCalculationOptions.FreeStationSolutionDistanceScaleSetByUser;
                }
            }
            // When heightUsed is set and HeightResults is present, only the height deviation is
            // copied and the orientation deviation is ignored. If heightUsed is set but
            // HeightResults is null, this falls through to the orientation branch instead.
            if (hexagonMultipleBacksightsResults.heightUsed && hexagonMultipleBacksightsResults.HeightResults != null)
            {
                if (hexagonMultipleBacksightsResults.HeightResults.stdDevHgt != null)
                {
                    tpsSetupApplication.SdHeight = double.Parse(hexagonMultipleBacksightsResults.HeightResults.stdDevHgt, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                }
            }
            else if (hexagonMultipleBacksightsResults.OrientationResults != null)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupApplication.StdDevCircleReading = hexagonMultipleBacksightsResults.OrientationResults.stdDevHzOrientation.ToAngle(AngularUnit);
#endif
            }
            if (hexagonMultipleBacksightsResults.BacksightResults == null)
            {
                return;
            }
            BacksightResultsType[] backsightResults = hexagonMultipleBacksightsResults.BacksightResults;
            for (int i = 0; i < backsightResults.Length; i++)
            {
                BacksightResultsType backsightResult = backsightResults[i];
                TechnicalPoint sourceTechnicalPoint = GetTechnicalPoint(backsightResult.id);
                if (sourceTechnicalPoint == null)
                {
                    continue;
                }
#if OTHER_DOMAIN_VERSION
                ITPSSetupObservation tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(observation => observation.TargetPoint == sourceTechnicalPoint);
#endif
#if OTHER_DOMAIN_VERSION
                if (tpsSetupObservation != null)
                {
                    this.ProcessTPSSetupObservation(tpsSetupObservation, backsightResult);
                }
#endif
            }
        }

        private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonKnownBacksightResults, ITPSSetupApplication tpsSetupApplication)
        {
            // A known backsight carries a single result, so it is applied to the first setup
            // observation only. With no observations, nothing is copied.
            ITPSSetupObservation tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault();
            if (tpsSetupObservation != null)
            {
                this.ProcessTPSSetupObservation(tpsSetupObservation, hexagonKnownBacksightResults);
            }
        }

        private void ProcessTPSSetupObservation(ITPSSetupObservation tpsSetupObservation, HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonKnownBacksightResult)
        {
            // Both values are copied unconditionally, because the known-backsight result has no
            // "specified" flags for them.
#if OTHER_DOMAIN_VERSION
            tpsSetupObservation.DeltaDistance = hexagonKnownBacksightResult.distCorrection.ToDistance(LinearUnit);
#endif
            tpsSetupObservation.DeltaHeight = hexagonKnownBacksightResult.deltaHgt.ToDistance(HeightUnit);
        }

        private void ProcessTPSSetupObservation(ITPSSetupObservation tpsSetupObservation, BacksightResultsType hexagonBacksightResult)
        {
            if (hexagonBacksightResult.deltaHzDist != null)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupObservation.DeltaDistance = double.Parse(hexagonBacksightResult.deltaHzDist, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
#endif
            }
            if (hexagonBacksightResult.deltaHgt != null)
            {
                // The height residual is converted with HeightUnit, while the distance residual
                // uses LinearUnit, so the two may be in different units.
                tpsSetupObservation.DeltaHeight = double.Parse(hexagonBacksightResult.deltaHgt, CultureInfo.InvariantCulture).ToDistance(HeightUnit);
            }
            // deltaHz is a value type, so deltaHzSpecified is the only way to tell an omitted
            // residual from a real zero.
            if (hexagonBacksightResult.deltaHzSpecified)
            {
                tpsSetupObservation.DeltaAzimuth = hexagonBacksightResult.deltaHz.ToAngle(AngularUnit);
            }
            // The use type is overwritten for every matched backsight, even when none of the
            // residuals above were present.
#if OTHER_DOMAIN_VERSION
            tpsSetupObservation.UseType = CommonImportExport.ConvertToTPSSetupObservationUseType(hexagonBacksightResult.use);
#endif
            TechnicalPoint tpsSetupObservationSolutionGeometricPoint = GetTechnicalPoint(hexagonBacksightResult.id);
            // When called from the backsight loops, the id has already resolved, so this always
            // sets the solution point. It is guarded for other callers, where an unresolved id
            // leaves the previous value in place.
            if (tpsSetupObservationSolutionGeometricPoint != null)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupObservation.SetupPointSolution = tpsSetupObservationSolutionGeometricPoint;
#endif
            }
        }
    }
}
