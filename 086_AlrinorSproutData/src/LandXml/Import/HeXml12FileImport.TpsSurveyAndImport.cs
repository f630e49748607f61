using System;
using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml12FileImport : LandXml12FileImport
    {
        private void ProcessTPSSetupApplication (HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults hexagonMultipleBacksightsResults, ITPSSetupApplication tpsSetupApplication)
        {
            if (hexagonMultipleBacksightsResults.scaleSpecified)
            {
                tpsSetupApplication.Scale = hexagonMultipleBacksightsResults.scale;
                if (hexagonMultipleBacksightsResults.scaleUsed)
                    tpsSetupApplication.SetupCalculationOptions |= SetupCalculationOptions.Scale;
            }

            if (hexagonMultipleBacksightsResults.orientationUsed && hexagonMultipleBacksightsResults.orientation != null)
            {
                // SetOrientation is only called when the value text is present; the orientation
                // element alone is not enough. The standard deviation is read only when
                // orientation is not used, so a used orientation wins over it.
#if OTHER_DOMAIN_VERSION
                if (hexagonMultipleBacksightsResults.orientation.Value != null)
                    tpsSetupApplication.SetOrientation (double.Parse (hexagonMultipleBacksightsResults.orientation.Value, NumberFormatInfo.InvariantInfo).ToAngle (this.AngularUnit));
#endif
            }
            else if (hexagonMultipleBacksightsResults.sdHzAngle != null)
            {
                tpsSetupApplication.SdHorizontalAngle = Convert.ToDouble (hexagonMultipleBacksightsResults.sdHzAngle).ToAngle (this.AngularUnit);
            }

            if (hexagonMultipleBacksightsResults.BacksightResults != null)
            {
                BacksightResultsType[] hexagonBacksighResults = hexagonMultipleBacksightsResults.BacksightResults;
                for (int i = 0; i < hexagonBacksighResults.Length; i++)
                {
                    BacksightResultsType hexagonBacksighResult = hexagonBacksighResults[i];
                    var sourceTechnicalPoint = this.GetTechnicalPoint (hexagonBacksighResult.targetFeaturePointRef);
                    if (sourceTechnicalPoint == null)
                        continue;
                    // Backsight results are matched to existing setup observations by target
                    // technical point. A result whose target is unknown, or has no matching
                    // observation, is dropped rather than creating a new observation.
#if OTHER_DOMAIN_VERSION
                    var tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault (obv => obv.TargetReferenceTechnicalPoint == sourceTechnicalPoint);
#endif
#if OTHER_DOMAIN_VERSION
                    if (tpsSetupObservation != null)
                        this.ProcessTPSSetupObservation (tpsSetupObservation, hexagonBacksighResult);
#endif
                }
            }
        }

        private void ProcessTPSSetupApplication (HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonKnownBacksightResults, ITPSSetupApplication tpsSetupApplication)
        {
            // A known-backsight setup has a single backsight, so only the first setup observation
            // is updated. When there are no observations, nothing happens.
            var tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault ();
            if (tpsSetupObservation != null)
                this.ProcessTPSSetupObservation (tpsSetupObservation, hexagonKnownBacksightResults);
        }

        private void ProcessTPSSetupObservation (ITPSSetupObservation tpsSetupObservation, HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonKnownBacksightResult)
        {
#if OTHER_DOMAIN_VERSION
            tpsSetupObservation.SlopeDistance = hexagonKnownBacksightResult.deltaHzDist.ToDistance (base.LinearUnit);
#endif
            tpsSetupObservation.DeltaHeight = hexagonKnownBacksightResult.deltaHgt.ToDistance (this.HeightUnit);
        }

        private void ProcessTPSSetupObservation (ITPSSetupObservation tpsSetupObservation, BacksightResultsType hexagonBacksightResult)
        {
            // Each value is optional. A missing value leaves the observation's existing value
            // untouched instead of resetting it.
#if OTHER_DOMAIN_VERSION
            if (hexagonBacksightResult.deltaHzDist != null)
                tpsSetupObservation.SlopeDistance = double.Parse(hexagonBacksightResult.deltaHzDist, NumberFormatInfo.InvariantInfo).ToDistance (base.LinearUnit);
#endif
            if (hexagonBacksightResult.deltaHgt != null)
                tpsSetupObservation.DeltaHeight = double.Parse (hexagonBacksightResult.deltaHgt, NumberFormatInfo.InvariantInfo).ToDistance (this.HeightUnit);
            if (hexagonBacksightResult.hzDirSpecified)
                tpsSetupObservation.DeltaAzimuth  = hexagonBacksightResult.hzDir.ToAngle (this.AngularUnit);
#if OTHER_DOMAIN_VERSION
            tpsSetupObservation.Selected = this.ConvertExchangeUse (hexagonBacksightResult.useKind);
#endif

            // The target is reassigned only when the reference resolves; an unresolved reference
            // keeps the current target.
            TechnicalPoint c1 = this.GetTechnicalPoint (hexagonBacksightResult.targetFeaturePointRef);
#if OTHER_DOMAIN_VERSION
            if (c1 != null)
                tpsSetupObservation.TargetReferenceTechnicalPoint = c1;
#endif
        }

        private void ProcessTPSSurvey ()
        {
            // Files without a survey section have no TPS data, so the method returns early.
            var tpsSurveys = rawHexagonLandXml?.Survey;
            if (tpsSurveys == null)
                return;

            for (int index1 = 0; index1 < tpsSurveys.Length; index1++)
            {
                HexagonLandXMLSurvey hexagonTPSSurvey = tpsSurveys[index1];

                HexagonLandXMLSurveyTPSCorrection[] hexagonTPSCorrections = hexagonTPSSurvey.TPSCorrection;
                if (hexagonTPSCorrections != null)
                {
                    for (int index2 = 0; index2 < hexagonTPSCorrections.Length; index2++)
                    {
                        HexagonLandXMLSurveyTPSCorrection hexagonTPSCorrection = hexagonTPSCorrections[index2];
                        LandXmlFileImport.TPSInstrumentDetail local;
                        // Corrections apply to instrument details that were built earlier, keyed
                        // by set id. Corrections for an unknown set are ignored.
                        if (TPSInstrumentDetails.TryGetValue(hexagonTPSCorrection.setID, out local))
                        {
                            local.TPSCorrection = this.GetAndProcessTPSCorrection(hexagonTPSCorrection);
                        }
                    }
                }

                HexagonLandXMLSurveyInstrumentSetup[] hexagonTPSInstrumentSetups = hexagonTPSSurvey.InstrumentSetup;

                if (hexagonTPSInstrumentSetups == null)
                    continue;

                for (int index2 = 0; index2 < hexagonTPSInstrumentSetups.Length; index2++)
                {
                    HexagonLandXMLSurveyInstrumentSetup hexagonTPSInstrumentSetup = hexagonTPSInstrumentSetups[index2];
                    // The setup is processed before its raw observations so that those
                    // observations can refer to it.
                    this.GetAndProcessTPSInstrumentSetup(hexagonTPSInstrumentSetup);

                    HexagonLandXMLSurveyInstrumentSetupRawObservation [] hexagonRawObservations = hexagonTPSInstrumentSetup.RawObservation;
                    
                    if (hexagonRawObservations == null)
                        continue;

                    for (int index3 = 0; index3 < hexagonRawObservations.Length; index3++)
                    {
                        HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation = hexagonRawObservations[index3];    
                        this.GetAndProcessProcessTPSInstrumentMeasurement(hexagonRawObservation);
                    }
                }
            }
        }

        private void ProcessTPSTarget (ITPSTarget target, HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
        {
            // The reflector must exist before its id is compared below.
            if (target.Reflector == null)
                target.Reflector = new TPSReflector();

            // NaN marks "no target height given", which the height comparison below relies on.
            double targetHeight = Double.NaN;
            if (hexagonRawObservation.targetHeightSpecified)
                targetHeight = hexagonRawObservation.targetHeight.ToDistance (base.LinearUnit);

            string reflectorId = string.Empty;
            if (!string.IsNullOrEmpty(hexagonRawObservation.reflectorKind))
                reflectorId = hexagonRawObservation.reflectorKind;
            else if (hexagonRawObservation.edmTypeSpecified && hexagonRawObservation.edmType == EDMType.reflectorless)
                reflectorId = TPSReflector.Reflectorless.Id;

            // A changed target height always yields a new or looked-up reflector, even if the id
            // is unchanged. Otherwise the reflector is replaced only when a non-empty id differs
            // from the current one.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN (targetHeight) && target.ReflectorHeight != targetHeight)
            {
                target.Reflector = this.GetOrCreateTPSReflector (reflectorId, targetHeight);
            }
            else if (!string.IsNullOrEmpty (reflectorId) && !string.Equals (target.Reflector.Id, reflectorId))
            {
                target.Reflector = this.GetOrCreateTPSReflector (reflectorId, targetHeight);
            }
#endif
        }

        private void PutTPSSurvey(ICatalogOperationUnit unit)
        {
            // Measurements are stored before traverse applications.
            this.PutTPSMeasurements(unit);
            this.PutTPSTraverseApplications(unit);
        }

        public override void Import (DataContext context)
        {
            // Options are cast with "as", so they are null when the context carries other option
            // types.
            this.Options = context.Options as LandXmlImportOptions;
            // Units and CRS are fixed before the import starts, because all parsing below converts
            // values with LinearUnit, HeightUnit and AngularUnit.
            this.DetermineUnits();
            this.DetermineCRS();
            this.ProcessCoordinateSystem();

            using (var t = this.BeginImport(context))
            {
                // Points and technical points are built first, since TPS setups, lines and areas
                // look them up by reference.
                this.CreatePoints();
                this.ProcessTechnicalPoints();
                this.CreateTPSSurvey();

                // Raw TPS data is processed only when the survey creation step produced
                // measurements.
                if (this.Measurements != null && this.Measurements.Any())
                {
                    this.ProcessTPSSurvey ();
                }

                this.CreateLines();
                if (this.Lines != null && this.Lines.Any())
                {
                    this.ProcessLines();
                }

                this.CreateAreas();
                if (this.Areas != null && this.Areas.Any())
                {
                    this.ProcessAreas();
                }

                this.CreateInfrastructures(context);
                if (this.FacilityParts != null && this.FacilityParts.Any())
                {
                    this.ProcessInfrastructures();
                }

                this.EnsureQualitySet(context);
                this.CreateFreeCodes();

                this.PutCoordinateSystem(t);
                this.PutTPSSurvey(t);
                this.PutLines(t);
                this.PutAreas(t);
                this.PutSurfaces(t);
                this.PutCodeLookupTable(t);
                this.PutFreeCodes(t);
                this.PutImages(t, (ITransformationSetProvider)context.TransformationSetProvider);

                // GNSS data is built and stored after the TPS, line and area data have been put in
                // the unit.
                this.CreateGPSSurvey();
                this.ProcessGNSSSurvey();
                this.PutGNSSSurvey(t);

                // Points are put near the end, after every step that may create or reference them.
                this.PutPoints(t);
                this.PutAlignments(t);
                this.PutInfrastructures(t);

                // Changes to entities that already existed are written last, inside the same
                // import unit, so everything commits together when the unit is disposed.
                this.PutModifiedExistingEntities(t);
            }
        }
    }
}
