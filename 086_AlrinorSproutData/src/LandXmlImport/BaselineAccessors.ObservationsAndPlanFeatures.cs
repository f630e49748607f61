/*
 * Imports survey data from a LandXML document into the domain model. Raw instrument observations
 * are matched by point ID to existing technical points and TPS measurements, and they add
 * correction, ATR, EDM, face, reflector and point-role settings. Plan features become Line objects
 * built from their coordinate geometry and codes. ImportObservation depends on TechnicalPoints,
 * the measurement map and TPSCorrections being filled beforehand. ImportHexagonPlanFeatures looks
 * up lines by name in Lines, so it finds the lines from ImportPlanFeatureLines only if that runs
 * first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Data.LandXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Data.LandXml.Import;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace LandXmlImport
{
    internal sealed partial class BaselineAccessors : ImportBase.AccessorBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportObservation(HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
        {
            // Observations without a point ID cannot be matched to anything, so they are skipped
            // without logging.
            if (string.IsNullOrEmpty(observation.pointID))
                return;

            TechnicalPoint technicalPoint = GetTechnicalPoint(observation.pointID);
            if (technicalPoint == null)
            {
                LandXmlFileImport.Logger.Info(string.Format(CultureInfo.InvariantCulture, "No technical point found for observation point: {0}", observation.pointID));
                return;
            }

            ITPSInstrumentMeasurement tpsInstrumentMeasurement;
            // The measurement is keyed by the same point ID. A point with no measurement is logged
            // and skipped, so no details are applied to it.
            if (!GetMeasurements().TryGetValue(observation.pointID, out tpsInstrumentMeasurement))
            {
                LandXmlFileImport.Logger.Info(string.Format(CultureInfo.InvariantCulture, "No TPSMeasurement found for observation and technicalpoint (probably the instrumentsetup): {0}, {1}", observation, observation.pointID));
                return;
            }

            ApplyMeasurementDetails(tpsInstrumentMeasurement, observation);
            // Stores the measurement's own technical point back under the point ID, replacing the
            // entry that was looked up above.
            TechnicalPoints[observation.pointID] = (TechnicalPoint)tpsInstrumentMeasurement.TechnicalPoint;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyMeasurementDetails(ITPSInstrumentMeasurement tpsInstrumentMeasurement, HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
        {
            if (observation == null)
                return;

            TPSCorrection tpsCorrection;
            // A correction reference that is not in TPSCorrections is ignored, and the measurement
            // keeps whatever correction it had.
            if (observation.tpsCorrectionRef != null && TPSCorrections.TryGetValue(observation.tpsCorrectionRef, out tpsCorrection))
                tpsInstrumentMeasurement.TPSCorrection = tpsCorrection;

            // Each optional attribute overwrites only when its Specified flag is set, so
            // attributes missing from the XML keep the current values.
            if (observation.ATRModeSpecified)
                tpsInstrumentMeasurement.ATRMode = ConvertAtrMode(observation.ATRMode);

            if (observation.EDMTypeSpecified)
                tpsInstrumentMeasurement.EDMKind = ConvertEdmKind(observation.EDMType);

            if (observation.EDMModeSpecified)
                tpsInstrumentMeasurement.EDMMode = ConvertEdmMode(observation.EDMMode);

            // A meanFace of false does not reset FaceKind; only true sets it to Mean.
            if (observation.meanFaceSpecified && observation.meanFace)
                tpsInstrumentMeasurement.FaceKind = FaceKind.Mean;

            // Reflector details are applied only when the target is a TPSTarget; other target
            // types are left untouched.
            var reflectorMeasurement = tpsInstrumentMeasurement.Target as TPSTarget;
            if (reflectorMeasurement != null)
                ApplyTargetDetails(reflectorMeasurement, observation);

            double hd = 0;
            double vd = 0;
            // Derived distances fill HorizontalDistance and VerticalDistance only while those are
            // still NaN, so values already present win. NaN results are never written.
            if (((ITPSMeasurement)tpsInstrumentMeasurement).CalculateHorizontalAndVerticalDistance(ref hd, ref vd))
            {
                if (!double.IsNaN(hd) && double.IsNaN(tpsInstrumentMeasurement.HorizontalDistance))
                    tpsInstrumentMeasurement.HorizontalDistance = hd;
                if (!double.IsNaN(vd) && double.IsNaN(tpsInstrumentMeasurement.VerticalDistance))
                    tpsInstrumentMeasurement.VerticalDistance = vd;
            }

            if (!observation.EDMTypeSpecified)
                return;

            var technicalPoint = (ITechnicalPoint)tpsInstrumentMeasurement.TechnicalPoint;
            // The role is inferred only for a point whose role is still Unknown. Reflector and
            // longRange map to Hemi, reflectorless maps to RefLess, and other EDM types leave the
            // role unchanged.
            if (technicalPoint == null || technicalPoint.PointRole != PointRole.Unknown)
                return;

            switch (observation.EDMType)
            {
                case EDMType.reflector:
                case EDMType.longRange:
                    technicalPoint.PointRole = PointRole.Hemi;
                    break;
                case EDMType.reflectorless:
                    technicalPoint.PointRole = PointRole.RefLess;
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyTargetDetails(ITPSTarget reflectorMeasurement, HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
        {
            // Ensures a reflector exists so that its PrismType can be compared below.
            if (reflectorMeasurement.TPSReflector == null)
                reflectorMeasurement.TPSReflector = new TPSReflector();

            double reflectorConstant = double.NaN;
            if (observation.reflectorConstantSpecified)
                reflectorConstant = ConvertToDistance(observation.reflectorConstant, LinearUnit);

            // The prism name comes from the reflector attribute. If that is empty and the EDM type
            // is reflectorless, the reflectorless reflector's name is used. Otherwise it stays
            // empty and cannot trigger a change.
            string prismType = string.Empty;
            if (!string.IsNullOrEmpty(observation.reflector))
                prismType = observation.reflector;
            else if (observation.EDMTypeSpecified && observation.EDMType == EDMType.reflectorless)
                prismType = TPSReflector.Reflectorless.Name;

            // The reflector is swapped only on a real difference. For example, a specified
            // constant equal to the current one with the same prism name keeps the existing
            // reflector, while a different prism name fetches or creates a matching one.
            if ((!double.IsNaN(reflectorConstant) && reflectorMeasurement.ReflectorConstant != reflectorConstant) ||
                (!string.IsNullOrEmpty(prismType) && !string.Equals(reflectorMeasurement.TPSReflector.PrismType, prismType)))
                reflectorMeasurement.TPSReflector = GetOrCreateTPSReflector(prismType, reflectorConstant);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportPlanFeatureLines()
        {
            // Gathers plan features from every PlanFeatures group in the document, keeping those
            // that pass HasNonNullPlanFeatures.
            IEnumerable<PlanFeature> source = GetLandXml().Items.OfType<PlanFeatures>()
                                                  .SelectMany(GetPlanFeatures)
                                                  .Where(HasNonNullPlanFeatures);
            foreach (PlanFeature planFeature in source)
            {
                IEnumerable<CoordGeom> coordGeoms = planFeature.Items.OfType<CoordGeom>();
                // The curves from all of a feature's CoordGeom items are joined into one XYZ
                // polyline. Features that yield no points are skipped.
                Polyline geometry = new Polyline(coordGeoms.SelectMany(ToCurves), DimensionKind.XYZ);
                if (geometry.GetPointCount() <= 0)
                    continue;

                Line line = new Line();
                // A single point is stored as that point's geometry rather than as a one-point
                // polyline.
                line.Geometry = geometry.GetPointCount() > 1 ? geometry : geometry.GetGeometry(0);
                line.Id = planFeature.name;

                // Codes are taken from the first Feature that matches MatchesLookupKeyA.
                ProcessLineCodes(line, planFeature.Items.OfType<Feature>().FirstOrDefault(MatchesLookupKeyA).GetMap());

                // Unnamed lines are still built and validated but are not registered in Lines.
                if (!string.IsNullOrEmpty(line.Id))
                    Lines.TryAddChecked(line.Id, line);

                // One invalid line aborts the whole import, even though a named line has already
                // been added to Lines.
                if (!line.IsValid)
                    throw new InvalidDataException();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportHexagonPlanFeatures()
        {
            if (surveySource == null)
                return;

            var planFeatures = (HexagonLandXMLPlanFeature[])GetHexagonPlanFeature(surveySource);
            if (planFeatures == null)
                return;

            for (int i = 0; i < planFeatures.Length; i++)
            {
                HexagonLandXMLPlanFeature planFeature = planFeatures[i];
                Line line;
                // Hexagon plan features whose name matches no imported line are ignored.
                if (!Lines.TryGetValue(planFeature.name, out line))
                    continue;

                if (planFeature.Items != null && planFeature.Items.FirstOrDefault() != null)
                {
                    // Only the first item is resolved as an image, and the line becomes one of
                    // that image's owners.
                    Image image = ResolveImage(planFeature.Items.FirstOrDefault());
                    if (image != null)
                        image.AddOwner(line);
                }

                var planFeatureLineCode = (HexagonLandXMLPlanFeatureLineCode)planFeature.Item;
                if (planFeatureLineCode == null)
                    continue;

                // Line styling is imported only when there is a color, a value together with a
                // group, or a nonzero style.
                if (!string.IsNullOrEmpty(planFeatureLineCode.Color) ||
                    (!string.IsNullOrEmpty(planFeatureLineCode.Value) && !string.IsNullOrEmpty(planFeatureLineCode.Group)) ||
                    planFeatureLineCode.Style != 0)
                    ImportFeatureLine(line, planFeatureLineCode);
            }
        }
    }
}
