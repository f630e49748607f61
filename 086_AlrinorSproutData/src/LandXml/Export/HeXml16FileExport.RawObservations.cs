using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
   using Alrinor.Sprout.Data.LandXml.HeXml.V16;

   internal sealed partial class HeXml16FileExport : LandXml12FileExport
   {
      /// <summary>
      /// This builds one raw observation that belongs to setupId. It returns null for a null
      /// measurement, and the callers add that null to their results unchanged. Angles are
      /// converted to AngularUnit and distances to LinearUnit.
      /// </summary>
      protected override RawObservation CreateRawObservation(
         String key,
         String setupId,
         Dom.Tps.ITPSMeasurement tpsMeasurement,
         Dictionary<Tuple<String, Double, Double>, TargetSetup> targetSetups,
         purposeType purpose,
         ITechnicalPoint targetSource)
      {
         if (tpsMeasurement == null)
         {
            return null;
         }

         RawObservation result = new RawObservation()
                                 {
                                   setupID = setupId,
                                   purposeSpecified = true,
                                   purpose = purpose
                                 };

         Dom.Tps.TPSTarget target = tpsMeasurement.Target as Dom.Tps.TPSTarget;
   
         if (target?.Reflector != null)
         {
            // Target setups are matched on reflector name, reflector height and reflector
            // constant. An unnamed reflector is looked up under the name "None", so the dictionary
            // must have been built with the same substitution. When no entry matches,
            // targetSetupID is left unset.
            Tuple<String, Double, Double> key2 = new Tuple<String, Double, Double>(
               (String.IsNullOrEmpty(target.Reflector.Name)) ? "None" : target.Reflector.Name,
               target.ReflectorHeight,
               target.ReflectorConstant());

            if (targetSetups.TryGetValue(key2, out TargetSetup targetSetup))
            {
               result.targetSetupID = targetSetup.id;
            }
         }

         // NaN marks an absent value. Each optional element gets its Specified flag only when a
         // real value exists, so missing readings are left out of the file instead of being
         // written as NaN.
         if (!Double.IsNaN(tpsMeasurement.ReflectorHeight()))
         {
            result.targetHeightSpecified = true;
            result.targetHeight = tpsMeasurement.ReflectorHeight().ToDistanceInUnit(LinearUnit);
         }

         if (!Double.IsNaN(tpsMeasurement.HorizontalAngle))
         {
            result.horizAngleSpecified = true;
            result.horizAngle = tpsMeasurement.HorizontalAngle.ToAngleInUnit(AngularUnit);
         }

         if (!Double.IsNaN(tpsMeasurement.VerticalAngle))
         {
            result.zenithAngleSpecified = true;
            result.zenithAngle = tpsMeasurement.VerticalAngle.ToAngleInUnit(AngularUnit);
         }

         if (!Double.IsNaN(tpsMeasurement.SlopeDistance))
         {
            result.slopeDistanceSpecified = true;
            result.slopeDistance = tpsMeasurement.SlopeDistance.ToDistanceInUnit(LinearUnit);
         }

         if (!Double.IsNaN(tpsMeasurement.HorizontalDistance))
         {
            result.horizDistanceSpecified = true;
            result.horizDistance = tpsMeasurement.HorizontalDistance.ToDistanceInUnit(LinearUnit);
         }

         if (!Double.IsNaN(tpsMeasurement.Azimuth()))
         {
            result.azimuthSpecified = true;
            result.azimuth = tpsMeasurement.Azimuth().ToAngleInUnit(AngularUnit);
         }

         // The face is always written, and every measurement that is not face 2 counts as direct
         // face.
         result.directFaceSpecified = true;
         result.directFace = !tpsMeasurement.IsFace2();

         // DateTime.MinValue stands for "no time recorded", so no timestamp element is written for
         // it.
         if (tpsMeasurement.DateTime != DateTime.MinValue)
         {
            result.timeStampSpecified = true;
            result.timeStamp = tpsMeasurement.DateTime;
         }

         result.OffsetVals = CreateOffsetVals(tpsMeasurement.Offset);
         result.TargetPoint = CreatePointType(targetSource);

         return result;
      }

      /// <summary>
      /// This overload takes the target point from the measurement itself.
      /// </summary>
      protected override RawObservation CreateRawObservation(
         String key,
         String setupId,
         Dom.Tps.ITPSMeasurement tpsMeasurement,
         Dictionary<Tuple<String, Double, Double>, TargetSetup> targetSetups,
         purposeType purpose)
      {
         return CreateRawObservation(key, setupId, tpsMeasurement, targetSetups, purpose, tpsMeasurement.TargetTechnicalPoint());
      }

      protected override IEnumerable<Object> CreateSetupApplicationItems(
         String key,
         String setupId,
         Dom.Tps.Applications.ITPSSetupApplication setupApplication,
         Dictionary<Tuple<String, Double, Double>, TargetSetup> targetSetups)
      {
         // A missing setup id or an empty observation list makes this return null instead of an
         // empty sequence, so callers must handle null. The observation list is enumerated here
         // only to test that it has at least one item.
         if (String.IsNullOrEmpty(setupId) ||
             !setupApplication.SetupObservations.Any())
         {
            LandXmlFileExport.Logger.Warn(CultureInfo.InvariantCulture,
               "Setup application is not exported into file. " +
               "Setup observations were not found for setup {0}.",
               setupId);

            return null;
         }

         List<Object> results = new List<Object>();
         List<Dom.Tps.Applications.ITPSSetupObservation> observations = new List<Dom.Tps.Applications.ITPSSetupObservation>();

#if OTHER_DOMAIN_VERSION
         observations.AddRange(setupApplication.SetupObservations.Where(o => o.IsTPSMeasurement));
#endif

         // Each branch below adds only its own items, so a method not listed in the switch returns
         // an empty list rather than null.
         switch (setupApplication.SetupMethod)
         {
            case Dom.Tps.Applications.TPSSetupMethod.Orientation:
            case Dom.Tps.Applications.TPSSetupMethod.FreeStation:
               // Orientation and free station export only the first setup observation, with no
               // IsTPSMeasurement filter, as one Backsight element plus one backsight raw
               // observation. The remaining observations are not written here.
               Dom.Tps.Applications.ITPSSetupObservation observation =
                  setupApplication.SetupObservations.FirstOrDefault();

               Dom.Tps.ITPSMeasurement measurement = observation?.Measurement;
               if (measurement != null)
               {
                  Backsight backsight = new Backsight() { setupID = setupId };

                  if (!Double.IsNaN(measurement.Azimuth()))
                  {
                     backsight.azimuthSpecified = true;
                     backsight.azimuth = measurement.Azimuth().ToAngleInUnit(AngularUnit);
                  }

                  // Unlike the other backsight fields, circle has no Specified flag, so when the
                  // horizontal angle is NaN it keeps its default value.
                  if (!Double.IsNaN(measurement.HorizontalAngle))
                  {
                     backsight.circle = measurement.HorizontalAngle.ToAngleInUnit(AngularUnit);
                  }

                  if (!Double.IsNaN(measurement.ReflectorHeight()))
                  {
                     backsight.targetHeightSpecified = true;
                     backsight.targetHeight = measurement.ReflectorHeight().ToDistanceInUnit(LinearUnit);
                  }

                  // The backsight point is attached only for an orientation. A free station setup
                  // gets the circle, azimuth and height but no point reference.
                  if (setupApplication.SetupMethod == Dom.Tps.Applications.TPSSetupMethod.Orientation &&
                      observation.TargetSource != null)
                  {
                     backsight.BacksightPoint = CreatePointType(observation.TargetSource);
                  }

                  results.Add(backsight);

                  // This passes the observation's own target technical point, not the
                  // measurement's, so the written target matches the setup observation.
                  results.Add(CreateRawObservation(key, setupId, measurement, targetSetups, purposeType.backsight, observation.TargetTechnicalPoint()));
               }

               break;
            case Dom.Tps.Applications.TPSSetupMethod.Resection:
            case Dom.Tps.Applications.TPSSetupMethod.IndependentSideShots:
            case Dom.Tps.Applications.TPSSetupMethod.ResectionSideShots:
               // These methods write every TPS setup observation as a backsight raw observation,
               // one per observation and in the same order.
               results.AddRange(
                  observations.Select(
                     o => CreateRawObservation(key, setupId, o.Measurement, targetSetups, purposeType.backsight)));
               break;
            // Observations of outer alignment methods are written with the general purpose rather
            // than backsight.
            case Dom.Tps.Applications.TPSSetupMethod.ResectionBasedOnOuterAlignments:
            case Dom.Tps.Applications.TPSSetupMethod
               .IndependentSideShotsBasedOnOuterAlignments:
               results.AddRange(
                  observations.Select(
                     o => CreateRawObservation(key, setupId, o.Measurement, targetSetups, purposeType.general)));
               break;
         }

         return results;
      }

      /// <summary>
      /// Any value not listed maps to unknown, and the same fallback applies in the EDM mode and
      /// EDM type converters below.
      /// </summary>
      private static ATRMode ToAtrMode(Dom.Tps.ATRMode atrMode)
      {
         switch (atrMode)
         {
            case Dom.Tps.ATRMode.On:
               return ATRMode.ATRon;
            case Dom.Tps.ATRMode.Off:
               return ATRMode.ATRoff;
            case Dom.Tps.ATRMode.Lock:
               return ATRMode.ATRlock;
         }
         return ATRMode.unknown;
      }

      private static EDMMode ToEdmMode(Dom.Tps.EDMMode edmMode)
      {
         switch (edmMode)
         {
            case Dom.Tps.EDMMode.Standard:
               return EDMMode.standard;
            case Dom.Tps.EDMMode.Fast:
               return EDMMode.fast;
            case Dom.Tps.EDMMode.Tracking:
               return EDMMode.tracking;
            case Dom.Tps.EDMMode.RapidTracking:
               return EDMMode.rapidtracking;
            case Dom.Tps.EDMMode.Averaging:
               return EDMMode.averaging;
            case Dom.Tps.EDMMode.SyncroTracking:
               return EDMMode.syncrotrack;
            case Dom.Tps.EDMMode.Precise:
               return EDMMode.precise;
         }
         return EDMMode.unknown;
      }

      private static EDMType ToEdmType(Dom.Tps.EDMKind edmKind)
      {
         switch (edmKind)
         {
            case Dom.Tps.EDMKind.Reflectorless:
               return EDMType.reflectorless;
            case Dom.Tps.EDMKind.Reflector:
               return EDMType.reflector;
            case Dom.Tps.EDMKind.LongRange:
               return EDMType.longRange;
         }
         return EDMType.unknown;
      }

      /// <summary>
      /// Weighting kinds that are not listed fall back to the plain distance weighting,
      /// Item1Distance, just like ByDistance.
      /// </summary>
      private static
      HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod ToFreeStationHeightWeightingKind(
         Dom.Tps.Applications.FreeStationHeightWeightingKind freeStationHeightWeightingKind)
      {
         switch (freeStationHeightWeightingKind)
         {
            case Dom.Tps.Applications.FreeStationHeightWeightingKind.ByDistance:
               return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance;
            case Dom.Tps.Applications.FreeStationHeightWeightingKind.ByDistancePerRound:
               return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance2;
         }

         return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance;
      }

      private static HeightKindType ToHeightKindType(Dom.HeightKind heightKind)
      {
         switch (heightKind)
         {
            case Dom.HeightKind.Undefined:
               return HeightKindType.undefined;
            case Dom.HeightKind.Ellipsoidal:
               return HeightKindType.ellipsoidal;
            case Dom.HeightKind.Orthometric:
               return HeightKindType.orthometric;
         }

         return HeightKindType.undefined;
      }

      /// <summary>
      /// Point roles are grouped into the file's point classes. Every measured role, from control
      /// and check points to scan points, becomes measured, and any unlisted role becomes
      /// indefinite, the same as NotUsed.
      /// </summary>
      private static PointClassType ToPointClassType(Dom.PointRole pointRole)
      {
         switch (pointRole)
         {
            case Dom.PointRole.CheckPoint:
            case Dom.PointRole.ControlPoint:
            case Dom.PointRole.ReferenceControlCheckPoint:
            case Dom.PointRole.ControlPointaseriesofmeasurements:
            case Dom.PointRole.CheckPointIntersection:
            case Dom.PointRole.CheckPointMultiMeasurement:
            case Dom.PointRole.ControlPointIntersection:
            case Dom.PointRole.ControlPointMultiMeasurement:
            case Dom.PointRole.ReferenceControlCheckPointIntersection:
            case Dom.PointRole.ReferenceControlCheckPointMultiMeasurement:
            case Dom.PointRole.TraversePoint:
            case Dom.PointRole.SideShotPoint:
            case Dom.PointRole.StakeoutPoint:
            case Dom.PointRole.ResectionPoint:
            case Dom.PointRole.BacksightPoint:
            case Dom.PointRole.ForesightPoint:
            case Dom.PointRole.IntersectionPoint:
            case Dom.PointRole.ScanPoint:
               return PointClassType.measured;
            case Dom.PointRole.NotUsed:
               return PointClassType.indefinite;
            case Dom.PointRole.Point:
               return PointClassType.navigated;
            case Dom.PointRole.PointMultiMeasurement:
               return PointClassType.averaged;
            case Dom.PointRole.DeformationPoint:
            case Dom.PointRole.AbsolutGlobalNoise:
               return PointClassType.estimated;
            case Dom.PointRole.ParameterFittingPoint:
            case Dom.PointRole.StochasticallyDependentPoint:
            case Dom.PointRole.StochasticallyIndependentPoint:
               return PointClassType.adjusted;
            case Dom.PointRole.OffsetPoint:
            case Dom.PointRole.ATRPoint:
            case Dom.PointRole.ReferencePoint:
               return PointClassType.reference;
            case Dom.PointRole.FixPoint:
            case Dom.PointRole.DatumPointPosition:
            case Dom.PointRole.DatumPointHeight:
            case Dom.PointRole.DatumPointPositionHeight:
               return PointClassType.control;
         }

         return PointClassType.indefinite;
      }

      /// <summary>
      /// Any unlisted solution kind is written as least squares. The spelling LeastSqare is the
      /// member name of the file's enum.
      /// </summary>
      private static ResectionType ToResectionType(Dom.Tps.Applications.FreeStationSolutionKind freeStationSolutionKind)
      {
         switch (freeStationSolutionKind)
         {
            case Dom.Tps.Applications.FreeStationSolutionKind.LeastSquare:
               return ResectionType.LeastSqare;
            case Dom.Tps.Applications.FreeStationSolutionKind.Robust:
               return ResectionType.Robust;
         }

         return ResectionType.LeastSqare;
      }
   }
}
