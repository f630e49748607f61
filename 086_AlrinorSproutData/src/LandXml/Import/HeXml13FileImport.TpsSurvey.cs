using System;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;

using Alrinor.Sprout.Data.LandXml.HeXml.V13;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

using Alrinor.Sprout.Extensions;

using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Geomatics.Contracts;

namespace Alrinor.Sprout.Data.LandXml.Import
{ 
  internal sealed partial class HeXml13FileImport : LandXml12FileImport
  {
        #region TPS Method

        private void ProcessTPSSurvey()
        {
            HexagonLandXMLSurvey[] allSurvey = rawHexagonLandXml?.Survey;

            if (allSurvey == null)
                return;

            foreach (var survey in allSurvey)
            {
                if (survey.TPSCorrection?.Length > 0)
                {
                    foreach (var correction in survey.TPSCorrection)
                    {
                        LandXmlFileImport.TPSInstrumentDetail TPSCorrectionInstrumentDetails;
                        // Corrections whose InstrumentSetupID matches no known instrument detail
                        // are skipped without error.
                        if (TPSInstrumentDetails.TryGetValue(correction.InstrumentSetupID, out TPSCorrectionInstrumentDetails))
                            TPSCorrectionInstrumentDetails.TPSCorrection = GetAndProcessTPSCorrection(correction);
                    }
                }

                HexagonLandXMLSurveyInstrumentSetup[] allInstrumentSetedup = null;

                allInstrumentSetedup = survey.InstrumentSetup;

                if (allInstrumentSetedup != null)
                {
                    foreach (var setup in allInstrumentSetedup)
                    {
                        // The setup is processed before its raw observations, so each measurement
                        // can refer to the setup it belongs to.
                        GetAndProcessTPSInstrumentSetup(setup);

                        if (setup.RawObservation != null)
                        {
                            foreach (var rawObservation in setup.RawObservation)
                            {
                                GetAndProcessProcessTPSInstrumentMeasurement(rawObservation);
                            }
                        }
                    }
                }
            }

            // Group by reference identity rather than equality, so two distinct setups that
            // compare equal still keep separate measurement lists; null measurements are dropped
            // first.
#if OTHER_DOMAIN_VERSION
            var groupedMeasurements = Measurements.WhereNotNull().GroupBy(i => i.Setup, new IdentityComparer<Alrinor.Sprout.Dom.ISetup>()).ToDictionary(i => i.Key, i => i.ToList(), new IdentityComparer<Alrinor.Sprout.Dom.ISetup>());
#endif
            this.groupedMeasurements = groupedMeasurements;

            if (rawHexagonLandXml?.ApplicationResults?.ApplicationTraverse != null)
            {
                foreach (var application in rawHexagonLandXml.ApplicationResults.ApplicationTraverse)
                    GetAndProcessTPSTraverseApplication(application);
            }

            // Gap filling runs only after every traverse application has been read and the
            // measurements grouped.
            foreach (var application in TPSTraverseApplications)
                VerifyAndFillGaps(application);
        }

        private void ProcessTPSTarget(ITPSTarget target, HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
        {
            double reflectorConstant;
            string calibration;

            if (target.Reflector == null)
                target.Reflector = new TPSReflector();
        
            // NaN means the file gave no reflector constant; it is passed on as NaN when only the
            // calibration name changes.
            reflectorConstant = double.NaN;
            switch (hexagonRawObservation.reflectorConstantSpecified)
            {
                case true:
                    reflectorConstant = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(hexagonRawObservation.reflectorConstant, LinearUnit);
                    break;
                default:
                    break;
            }

            // An explicit reflector name wins; a reflectorless EDM type is used only when no name
            // is given, otherwise the name stays empty.
            calibration = string.Empty;
            if (!string.IsNullOrEmpty(hexagonRawObservation.reflector))
                calibration = hexagonRawObservation.reflector;
            else if (hexagonRawObservation.edmTypeSpecified && hexagonRawObservation.edmType == EDMType.reflectorless)
                calibration = TPSReflector.Reflectorless.ToString();

            // A differing reflector constant always replaces the reflector, even when the
            // calibration name is empty.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(reflectorConstant) && target.ReflectorConstant != reflectorConstant)
            {
                target.Reflector = GetOrCreateTPSReflector(calibration, reflectorConstant);
                return;
            }
#endif

            // With no constant change and no name, the existing reflector is kept.
            if (string.IsNullOrEmpty(calibration))
                return;

            // Ordinal comparison, so names differing only in case still yield a new reflector.
#if OTHER_DOMAIN_VERSION
            if (!string.Equals(target.Reflector.Calibration, calibration))
                target.Reflector = GetOrCreateTPSReflector(calibration, reflectorConstant);
#endif
        }
        #endregion

  }
}
