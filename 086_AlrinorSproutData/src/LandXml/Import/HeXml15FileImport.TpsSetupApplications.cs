namespace Alrinor.Sprout.Data.LandXml.Import
{
   using Alrinor.Sprout.Data.LandXml.HeXml;
   using Alrinor.Sprout.Data.LandXml.HeXml.V15;
   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Dom.Tps;
   using Alrinor.Sprout.Dom.Tps.Applications;
   using Alrinor.Sprout.Math.Units;
   using System;
   using System.Globalization;
   using System.Linq;

   internal sealed partial class HeXml15FileImport : LandXml12FileImport
   {
      /// <summary>
      /// Copies resection results onto the setup application: method, residual survey, scale,
      /// station coordinates, horizontal angle correction and per-backsight results. Any field that
      /// is absent leaves the existing value as it is.
      /// </summary>
      private void ProcessTPSSetupApplication(ITPSSetupApplication tpsSetupApplication, HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults hexagonResectionResults)
      {
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.ResectionMethod, ImportUtility (guarded above)
         tpsSetupApplication.ResectionMethod = ImportUtility.GetResectionMethod(hexagonResectionResults.ResectionMethod);
#endif

         // Helmert resection fixes MethodUsed. Other methods leave whatever value MethodUsed had
         // before.
         if (hexagonResectionResults.ResectionMethod == ResectionType.Helmert)
         {
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.MethodUsed
            tpsSetupApplication.MethodUsed = TPSSetupMethod.HorizontalCoordinateWithElevations;
#endif
         }

#if OTHER_DOMAIN_VERSION // HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults.ResidualSurvey, ITPSSetupApplication.ResidualSurvey, ImportUtility (guarded above)
         if (ImportUtility.HasResidualSurvey(hexagonResectionResults))
         {
            tpsSetupApplication.ResidualSurvey = ImportUtility.GetResidualSurvey(hexagonResectionResults.ResidualSurvey);
         }
#endif

         if (hexagonResectionResults.calcScaleSpecified)
         {
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.ScaleFactor
            tpsSetupApplication.ScaleFactor = hexagonResectionResults.calcScale;
#endif

            if (hexagonResectionResults.scaleUsed)
            {
               // The flag is added with OR, so options that are already set are kept. The flag is
               // only added when a scale was both calculated and used.
               tpsSetupApplication.SetupCalculationOptions = tpsSetupApplication.SetupCalculationOptions | SetupCalculationOptions.CheckPointSurveyTreatmentMode;
            }
         }

         if (hexagonResectionResults.StationResults != null)
         {
            if (hexagonResectionResults.StationResults.northCoord != null)
            {
               // Coordinates are exported as invariant-culture text, for example "1234.567". A
               // missing element leaves the current value unchanged. Text that is present but
               // malformed makes double.Parse throw.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.NorthCoordinate
               tpsSetupApplication.NorthCoordinate = double.Parse(hexagonResectionResults.StationResults.northCoord, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
#endif
            }

            if (hexagonResectionResults.StationResults.eastCoord != null)
            {
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.EastCoordinate
               tpsSetupApplication.EastCoordinate = double.Parse(hexagonResectionResults.StationResults.eastCoord, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
#endif
            }

            if (hexagonResectionResults.StationResults.eleSet != null)
            {
               // eleSet is stored as ellipsoidal height in LinearUnit, not HeightUnit.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.EllipsoidalHeight
               tpsSetupApplication.EllipsoidalHeight = double.Parse(hexagonResectionResults.StationResults.eleSet, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
#endif
            }
         }

         if (hexagonResectionResults.HorizontalAngleError != null)
         {
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.HzAngleDiffCorrection
            tpsSetupApplication.HzAngleDiffCorrection = double.Parse(hexagonResectionResults.HorizontalAngleError, CultureInfo.InvariantCulture).ToAngle(AngularUnit);
#endif
         }

         if (hexagonResectionResults.BacksightResults != null)
         {
            var bacsightResults = hexagonResectionResults.BacksightResults;
            int i = 0;

            while (i < bacsightResults.Length)
            {
               var backsightResult = bacsightResults[i];
               var sourceTechnicalPoint = GetTechnicalPoint(backsightResult.id);
               if (sourceTechnicalPoint != null)
               {
                  // Results are matched to setup observations by backsight target reference. A
                  // result whose point or observation can't be found is skipped. When several
                  // observations share a target, only the first one is updated.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.BacksightTarget
                  var tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(setup => setup.BacksightTarget == sourceTechnicalPoint);
#endif
#if OTHER_DOMAIN_VERSION // tpsSetupObservation (guarded above)
                  if (tpsSetupObservation != null)
                  {
                     ProcessTPSSetupObservation(tpsSetupObservation, backsightResult);
                  }
#endif
               }
               i++;
            }
         }
      }

      private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults hexagonHeightTransferResults, ITPSSetupApplication tpsSetupApplication)
      {
         // A missing heightResults or a missing stdDevHgt leaves SdHeight unchanged.
         if (hexagonHeightTransferResults.HeightResults?.stdDevHgt != null)
         {
            tpsSetupApplication.SdHeight = double.Parse(hexagonHeightTransferResults.HeightResults.stdDevHgt, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
         }

         if (hexagonHeightTransferResults.BacksightResults == null)
         {
            return;
         }

         var bacsightResults = (BacksightResultsType[])hexagonHeightTransferResults.BacksightResults;
         int i = 0;

         while (i < bacsightResults.Length)
         {
            var backsightResult = bacsightResults[i];
            var sourceTechnicalPoint = GetTechnicalPoint(backsightResult.id);
            if (sourceTechnicalPoint != null)
            {
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.BacksightTarget
               var tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(setup => setup.BacksightTarget == sourceTechnicalPoint);
#endif
#if OTHER_DOMAIN_VERSION // tpsSetupObservation (guarded above)
               if (tpsSetupObservation != null)
               {
                  ProcessTPSSetupObservation(tpsSetupObservation, backsightResult);
               }
#endif
            }

            i++;
         }
      }

      private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults hexagonMultipleBacksightsResults, ITPSSetupApplication tpsSetupApplication)
      {
         if (hexagonMultipleBacksightsResults.calcScaleSpecified)
         {
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.ScaleFactor
            tpsSetupApplication.ScaleFactor = hexagonMultipleBacksightsResults.calcScale;
#endif

            if (hexagonMultipleBacksightsResults.scaleUsed)
            {
               tpsSetupApplication.SetupCalculationOptions = tpsSetupApplication.SetupCalculationOptions | SetupCalculationOptions.CheckPointSurveyTreatmentMode;
            }
         }

         // A height standard deviation is taken only when height was used. The horizontal angle
         // error is read only in the other case, so the two never both come from one result.
         if (hexagonMultipleBacksightsResults.heightUsed && hexagonMultipleBacksightsResults.HeightResults != null)
         {
            if (hexagonMultipleBacksightsResults.HeightResults.stdDevHgt != null)
            {
               tpsSetupApplication.SdHeight = double.Parse(hexagonMultipleBacksightsResults.HeightResults.stdDevHgt, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
            }
         }
         else if (hexagonMultipleBacksightsResults.horizAngleError != null)
         {
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.HzAngleDiffCorrection
            tpsSetupApplication.HzAngleDiffCorrection = double.Parse(hexagonMultipleBacksightsResults.horizAngleError, CultureInfo.InvariantCulture).ToAngle(AngularUnit);
#endif
         }

         if (hexagonMultipleBacksightsResults.BacksightResults == null)
         {
            return;
         }
         var bacsightResults = (BacksightResultsType[])hexagonMultipleBacksightsResults.BacksightResults;
         int i = 0;

         while (i < bacsightResults.Length)
         {
            var backsightResult = bacsightResults[i];
            var sourceTechnicalPoint = GetTechnicalPoint(backsightResult.id);

            if (sourceTechnicalPoint != null)
            {
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.BacksightTarget
               var tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(setup => setup.BacksightTarget == sourceTechnicalPoint);
#endif
#if OTHER_DOMAIN_VERSION // tpsSetupObservation (guarded above)
               if (tpsSetupObservation != null)
               {
                  ProcessTPSSetupObservation(tpsSetupObservation, backsightResult);
               }
#endif
            }

            i++;
         }
      }

      private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonKnownBacksightResults, ITPSSetupApplication tpsSetupApplication)
      {
         // Known backsight results carry no target id, so they go to the first setup observation.
         // If there are no observations, nothing is written.
         var tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault();
         if (tpsSetupObservation != null)
         {
            ProcessTPSSetupObservation(tpsSetupObservation, hexagonKnownBacksightResults);
         }
      }

      /// <summary>
      /// Both values are always written, with no null check. Height uses HeightUnit, and horizontal
      /// distance uses LinearUnit.
      /// </summary>
      private void ProcessTPSSetupObservation(ITPSSetupObservation tpsSetupObservation, HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonKnownBacksightResult)
      {
         tpsSetupObservation.DeltaHorizontalDistance = hexagonKnownBacksightResult.horizDist.ToDistance(LinearUnit);
         tpsSetupObservation.DeltaHeight = hexagonKnownBacksightResult.deltaHgt.ToDistance(HeightUnit);
      }

      private void ProcessTPSSetupObservation(ITPSSetupObservation tpsSetupObservation, BacksightResultsType hexagonBacksightResult)
      {
         if (hexagonBacksightResult.deltaHzDist != null)
         {
            tpsSetupObservation.DeltaHorizontalDistance = double.Parse(hexagonBacksightResult.deltaHzDist, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
         }

         if (hexagonBacksightResult.deltaHgt != null)
         {
            // Delta height is converted with HeightUnit, while delta horizontal distance uses
            // LinearUnit.
            tpsSetupObservation.DeltaHeight = double.Parse(hexagonBacksightResult.deltaHgt, CultureInfo.InvariantCulture).ToDistance(HeightUnit);
         }

#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.AngularResidual, ImportUtility (guarded above)
         if (ImportUtility.HasResidualSurvey(hexagonBacksightResult))
         {
            // angleRes is parsed only after HasResidualSurvey has confirmed a residual is present.
            tpsSetupObservation.AngularResidual = double.Parse(hexagonBacksightResult.angleRes, CultureInfo.InvariantCulture).ToAngle(AngularUnit);
         }
#endif

         // Usage is always overwritten, even when the other fields of the result are absent.
#if OTHER_DOMAIN_VERSION // ImportUtility (guarded above)
         tpsSetupObservation.FreeStationTargetUsage = ImportUtility.GetUsage(hexagonBacksightResult.FreeStationTargetUsage);
#endif

         // The target is assigned again from the result's id. If the id doesn't resolve, the
         // existing target is left in place.
         var backsightTarget = GetTechnicalPoint(hexagonBacksightResult.id);
         if (backsightTarget != null)
         {
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.BacksightTarget
            tpsSetupObservation.BacksightTarget = backsightTarget;
#endif
         }
      }

      /// <summary>
      /// Sets the target's reflector from the raw observation's offset and name, reusing or
      /// creating a reflector only when either one differs from the current reflector.
      /// </summary>
      private void ProcessTPSTarget(ITPSTarget target, HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
      {
         // Make sure a reflector exists first, because the comparison further down reads its
         // Constant and DisplayName.
         if (target.Reflector == null)
         {
            target.Reflector = new TPSReflector();
         }

         // NaN marks "no offset read". The check below relies on it, since NaN never equals a
         // stored constant.
         double reflectorConstant = double.NaN;

#if OTHER_DOMAIN_VERSION // ImportUtility (guarded above)
         if (ImportUtility.IsReflectorUsed(hexagonRawObservation))
         {
            reflectorConstant = double.Parse(hexagonRawObservation.ReflectorOffset, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
         }
#endif

         string reflectorName = string.Empty;

         if (!string.IsNullOrEmpty(hexagonRawObservation.ReflectorUsed))
         {
            reflectorName = hexagonRawObservation.ReflectorUsed;
         }
         else
         {
            // The reflectorless name is used only when no reflector name was exported, and only
            // when the measure mode is reflectorless.
#if OTHER_DOMAIN_VERSION // CS0029, ImportUtility (guarded above)
            if (ImportUtility.IsReflectorlessUsed(hexagonRawObservation))
            {
               if (hexagonRawObservation.MeasureModeOffset == EDMType.reflectorless)
               {
                  reflectorName = TPSReflector.Reflectorless;
               }
            }
#endif
         }

         // Keep the existing reflector when no offset was read, or the offset matches its
         // constant, and the name is empty or already the reflector's display name. Otherwise
         // replace it, which can carry a NaN constant when only a name was found.
         if (double.IsNaN(reflectorConstant) || target.Reflector.Constant == reflectorConstant)
         {
            if (string.IsNullOrEmpty(reflectorName))
            {
               return;
            }

#if OTHER_DOMAIN_VERSION // ITPSReflector.DisplayName
            if (target.Reflector.DisplayName.Equals(reflectorName))
            {
               return;
            }
#endif
         }

         // This runs when the constant differs from the current reflector's, or when a name is
         // present that differs from its display name.
         target.Reflector = GetOrCreateTPSReflector(reflectorName, reflectorConstant);
      }
   }
}
