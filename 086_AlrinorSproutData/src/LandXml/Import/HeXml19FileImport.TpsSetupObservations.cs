namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Globalization;
    using System.Linq;
    using Alrinor.Sprout.Data.LandXml.HeXml.V19;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Math.Units;
    using NLog;

    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults hexagonMultipleBacksightsResults, ITPSSetupApplication tpsSetupApplication)
        {
            if (hexagonMultipleBacksightsResults.scaleSpecified)
            {
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.ScaleValue
                tpsSetupApplication.ScaleValue = hexagonMultipleBacksightsResults.scale;
#endif
                if (hexagonMultipleBacksightsResults.scaleFixed)
                {
                    tpsSetupApplication.SetupCalculationOptions |= SetupCalculationOptions.FixedScale;
                }
            }
            // A direct setup only supplies a station height; otherwise the orientation correction
            // is taken. The two results are never both applied.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults.DirectSetupResult
            if (hexagonMultipleBacksightsResults.directSetup && hexagonMultipleBacksightsResults.DirectSetupResult != null)
            {
                if (hexagonMultipleBacksightsResults.DirectSetupResult.heightBS != null)
                {
                    tpsSetupApplication.SdHeight = double.Parse(hexagonMultipleBacksightsResults.DirectSetupResult.heightBS, CultureInfo.InvariantCulture).ToDecimal(LinearUnit);
                }
            }
            else if (hexagonMultipleBacksightsResults.OrientationResults != null)
            {
                tpsSetupApplication.SdHorizontalAngle = hexagonMultipleBacksightsResults.OrientationResults.hzCorr.ToRawAngle(AngularUnit);
            }
#endif
            // Scale and orientation above are still applied when no backsight results exist.
            if (hexagonMultipleBacksightsResults.BacksightResults == null)
            {
                return;
            }
            foreach (var backsightResult in hexagonMultipleBacksightsResults.BacksightResults)
            {
                // Backsights whose point is unknown, or that have no matching setup observation,
                // are skipped rather than created.
                var sourceTechnicalPoint = GetTechnicalPoint(backsightResult.id);
                if (sourceTechnicalPoint == null)
                {
                    continue;
                }
                // The first observation whose target is this point is updated; any others with the
                // same target keep their values.
                var tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(observation => observation.TargetSource == sourceTechnicalPoint);
                if (tpsSetupObservation != null)
                {
                    ProcessTPSSetupObservation(tpsSetupObservation, backsightResult);
                }
            }
        }

        private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonKnownBacksightResults, ITPSSetupApplication tpsSetupApplication)
        {
            // A known backsight setup has a single observation, so only the first one is filled;
            // an empty list leaves the setup unchanged.
            var setupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault();
            if (setupObservation != null)
            {
                ProcessTPSSetupObservation(setupObservation, hexagonKnownBacksightResults);
            }
        }

        private void ProcessTPSSetupObservation(ITPSSetupObservation tpsSetupObservation, HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonKnownBacksightResult)
        {
            // Horizontal distance and height difference are always written; slope distance only
            // when the file marks it as present.
            tpsSetupObservation.DeltaHorizontalDistance = hexagonKnownBacksightResult.deltaHzDist.ToDistance(LinearUnit);
            tpsSetupObservation.DeltaHeight = hexagonKnownBacksightResult.deltaHgt.ToDistance(HeightUnit);
            if (hexagonKnownBacksightResult.deltaSlopeDistSpecified)
            {
                tpsSetupObservation.DeltaSlopeDistance = hexagonKnownBacksightResult.deltaSlopeDist.ToDistance(LinearUnit);
            }
        }

        private void ProcessTPSSetupObservation(ITPSSetupObservation tpsSetupObservation, BacksightResultsType hexagonBacksightResult)
        {
            // Each value is written only when specified, so values absent from the file keep what
            // the observation already held.
            if (hexagonBacksightResult.deltaHzDistSpecified)
            {
                tpsSetupObservation.DeltaHorizontalDistance = hexagonBacksightResult.deltaHzDist.ToDistance(LinearUnit);
            }
            if (hexagonBacksightResult.deltaZSpecified)
            {
                tpsSetupObservation.DeltaHeight = hexagonBacksightResult.deltaZ.ToDistance(HeightUnit);
            }
            if (hexagonBacksightResult.hzAngleSpecified)
            {
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.RawAzimuth
                tpsSetupObservation.RawAzimuth = hexagonBacksightResult.hzAngle.ToRawAngle(AngularUnit);
#endif
            }
            if (hexagonBacksightResult.deltaSlopeDistSpecified)
            {
                tpsSetupObservation.DeltaSlopeDistance = hexagonBacksightResult.deltaSlopeDist.ToDistance(LinearUnit);
            }
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.Usage
            tpsSetupObservation.Usage = hexagonBacksightResult.usage.ToSetupObservationUsage();
#endif
            // The target is only replaced when the point resolves; an unknown ID keeps the
            // existing target.
            TechnicalPoint technicalPoint = GetTechnicalPoint(hexagonBacksightResult.id);
            if (technicalPoint != null)
            {
                tpsSetupObservation.TargetSource = technicalPoint;
            }
        }

        private void ProcessTPSTarget(ITPSTarget target, HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
        {
            // Guarantees a reflector exists, since the ID comparison below reads
            // target.Reflector.Id.
            if (target.Reflector == null)
            {
                target.Reflector = new TPSReflector();
            }
            var reflectorHeight = double.NaN;
            if (hexagonRawObservation.reflectorHtSpecified)
            {
                reflectorHeight = hexagonRawObservation.reflectorHt.ToDistance(LinearUnit);
            }
            var text = string.Empty;
            // With no reflector ID, only an EDM type explicitly marked reflectorless selects the
            // reflectorless prism; any other case leaves the text empty and the reflector
            // untouched.
            if (string.IsNullOrEmpty(hexagonRawObservation.reflectorID))
            {
                if (hexagonRawObservation.edmTypeSpecified && hexagonRawObservation.edmType == EDMType.reflectorless)
                {
                    text = TPSReflector.Reflectorless.Id;
                }
            }
            else
            {
                text = hexagonRawObservation.reflectorID;
            }
            // NaN means the file gave no reflector height, so the current height is kept and only
            // the ID can change the reflector.
            if (!double.IsNaN(reflectorHeight) && target.ReflectorHeight != reflectorHeight)
            {
                // A changed height forces a reflector lookup even when the ID is empty or
                // unchanged, because the reflector carries the height; this branch wins over the
                // ID checks below.
                target.Reflector = GetOrCreateTPSReflector(text, reflectorHeight);
                return;
            }
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            // The same ID means the reflector already matches, so no new one is fetched.
#if OTHER_DOMAIN_VERSION // ITPSReflector.Id
            if (string.Equals(target.Reflector.Id, text))
            {
                return;
            }
#endif
            target.Reflector = GetOrCreateTPSReflector(text, reflectorHeight);
        }
    }
}
