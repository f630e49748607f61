/*
 * Imports survey data from a LandXML document into the domain model. Setup raw observations are
 * matched by target point reference to a known technical point and its instrument measurement, and
 * the observation's correction, ATR, EDM, face and reflector settings are copied onto that
 * measurement. Plan features become line features built from their coordinate geometry and are
 * stored in the shared Lines dictionary by ID. ImportPlanFeatures only finds lines already present
 * in Lines, so ImportLines must run before it. The lookups TechnicalPoints, TPSCorrections and
 * Lines are shared state read and written across these methods.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Data.LandXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Data.LandXml.Import;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;

namespace LandXmlImport
{
    internal sealed partial class LandXmlImportAccessor : ImportBase.AccessorBase
    {
        /// <summary>
        /// Skips an observation with no target reference. It also skips, with a log entry, one
        /// whose point is unknown or that has no instrument measurement under the same reference
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportTechnicalPoint(HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
        {
            if (IsNullOrEmptyString(GetTargetPntRef(observation)))
            {
                return;
            }

            TechnicalPoint technicalPoint = GetTechnicalPoint((string)GetTargetPntRef(observation));
            if (technicalPoint == null)
            {
                LandXmlFileImport.Logger.Info(string.Format(CultureInfo.InvariantCulture,
                    "Setup observation for technical point \"{0}\" that is not known from plan file.",
                    GetTargetPntRef(observation)));
                return;
            }

            ITPSInstrumentMeasurement measurement;
            if (!GetInstrumentMeasurements().TryGetValue((string)GetTargetPntRef(observation), out measurement))
            {
                LandXmlFileImport.Logger.Info(string.Format(CultureInfo.InvariantCulture,
                    "Invalid observation \"{0}\" with id \"{1}\".",
                    observation,
                    GetTargetPntRef(observation)));
                return;
            }

            ApplySetupObservation(measurement, observation);
            // Replaces the TechnicalPoints entry with the point the measurement targets; the cast
            // throws InvalidCastException if that point is not a TechnicalPoint.
            TechnicalPoints[(string)GetTargetPntRef(observation)] = (TechnicalPoint)GetTargetTechnicalPoint(measurement);
        }

        /// <summary>
        /// Copies only the settings the observation specifies, so unspecified ones keep the
        /// measurement's current values; a null observation changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplySetupObservation(ITPSInstrumentMeasurement measurement,
            HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
        {
            if (observation == null)
            {
                return;
            }

            TPSCorrection correction;
            // A correction reference that names no known correction is ignored without logging.
            if (GetTpsCorrectionRef(observation) != null
                && TPSCorrections.TryGetValue((string)GetTpsCorrectionRef(observation), out correction))
            {
                SetCorrection(measurement, correction);
            }

            if (IsAtrModeSpecified(observation))
            {
                SetAtrMode(measurement, ConvertAtrMode(GetLandXmlAtrMode(observation)));
            }

            if (HasEdmKind(observation))
            {
                SetEdmKind(measurement, ConvertEdmType(GetEdmKind(observation)));
            }

            if (HasEdmMode(observation))
            {
                SetEdmMode(measurement, ConvertEdmMode(GetEdmMode(observation)));
            }

            // Face kind is set only when the mean-face flag is present and true; a false flag
            // leaves it unchanged.
            if (HasMeanFace(observation) && GetMeanFace(observation))
            {
                SetFaceKind(measurement, FaceKind.Mean);
            }

            // Reflector settings are applied only when the measurement's target is a TPSTarget;
            // other target types skip this step.
            TPSTarget target = GetMeasurementTarget(measurement) as TPSTarget;
            if (target != null)
            {
                ApplyReflector(target, observation);
            }

            // Both distances start at 0 and are filled by reference. When the calculation
            // succeeds, a result is written only if it is a number and the measurement's own value
            // is still NaN, so existing distances are never overwritten.
            double horizontalDistance = 0;
            double verticalDistance = 0;
            if (TPSMeasurementExtensions.CalculateHorizontalAndVerticalDistance((ITPSMeasurement)measurement,
                ref horizontalDistance, ref verticalDistance))
            {
                if (!IsNotANumber(horizontalDistance) && IsNotANumber(GetHorizontalDistance(measurement)))
                {
                    SetHorizontalDistance(measurement, horizontalDistance);
                }

                if (!IsNotANumber(verticalDistance) && IsNotANumber(GetVerticalDistance(measurement)))
                {
                    SetVerticalDistance(measurement, verticalDistance);
                }
            }

            // Changing the point role needs an EDM kind, so observations without one stop here.
            if (!HasEdmKind(observation))
            {
                return;
            }

            ITechnicalPoint targetPoint = (ITechnicalPoint)GetTargetTechnicalPoint(measurement);
            // Only points still in the plain Target role are refined; a point already marked as a
            // prism or reflectorless target keeps its role.
            if (targetPoint == null || GetPointRole(targetPoint) != PointRole.Target)
            {
                return;
            }

            // Reflector and longRange both map to PrismTarget; any other EDM kind leaves the role
            // unchanged.
            switch (GetEdmKind(observation))
            {
                case EDMType.reflector:
                case EDMType.longRange:
                    SetPointRole(targetPoint, PointRole.PrismTarget);
                    break;
                case EDMType.reflectorless:
                    SetPointRole(targetPoint, PointRole.ReflectorlessTarget);
                    break;
            }
        }

        /// <summary>
        /// Ensures the target has a reflector, then replaces it only when the observation names a
        /// different reflector or a different constant.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyReflector(ITPSTarget target,
            HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
        {
            if (GetReflector(target) == null)
            {
                SetReflector(target, new TPSReflector());
            }

            // Stays NaN when the observation has no constant; otherwise it is converted from the
            // file's linear unit.
            double reflectorConstant = double.NaN;
            if (HasReflectorConstant(observation))
            {
                reflectorConstant = ConvertToDistance(GetReflectorConstant(observation), LinearUnit);
            }

            // The name comes from the observation, falls back to the reflectorless reflector's
            // name for reflectorless EDM, and is otherwise empty.
            string reflectorName = string.Empty;
            if (!IsNullOrEmptyString(GetReflectorName(observation)))
            {
                reflectorName = (string)GetReflectorName(observation);
            }
            else if (HasEdmKind(observation) && GetEdmKind(observation) == EDMType.reflectorless)
            {
                reflectorName = (string)GetConcreteReflectorName(TPSReflector.Reflectorless);
            }

            // For example, a converted constant of 0.0344 against a current setup constant of 0
            // forces a replacement even when the names match. A NaN constant with an empty name
            // keeps the reflector that is already there or was just created.
            bool constantChanged = !IsNotANumber(reflectorConstant)
                && GetSetupReflectorConstant(target) != reflectorConstant;
            if (constantChanged
                || (!IsNullOrEmptyString(reflectorName)
                    && !AreStringsEqual2(GetInterfaceReflectorName(GetReflector(target)), reflectorName)))
            {
                SetReflector(target, GetOrCreateTPSReflector(reflectorName, reflectorConstant));
            }
        }

        /// <summary>
        /// Flattens every PlanFeatures group into PlanFeature entries that pass the filter. It then
        /// builds a 3D polyline from the curves of each feature's CoordGeom items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportLines()
        {
            IEnumerable<PlanFeatures> planFeatureGroups = ((IEnumerable)GetLandXmlItems(GetLandXml())).OfType<PlanFeatures>();
            // The delegates are created on first use and kept in fields for later calls.
            if (cachedPlanFeaturesSelector == null)
            {
                cachedPlanFeaturesSelector = GetPlanFeatureItems;
            }
            if (cachedPlanFeatureFilter == null)
            {
                cachedPlanFeatureFilter = HasNonNullPlanFeatures;
            }
            IEnumerable<PlanFeature> planFeatures = planFeatureGroups
                .SelectMany(cachedPlanFeaturesSelector)
                .Where(cachedPlanFeatureFilter);

            foreach (PlanFeature planFeature in planFeatures)
            {
                IEnumerable<CoordGeom> coordGeoms = ((IEnumerable)GetPlanFeatureItems2(planFeature)).OfType<CoordGeom>();
                Alrinor.Sprout.Geometry.Shapes.Polyline polyline = new Alrinor.Sprout.Geometry.Shapes.Polyline(
                    coordGeoms.SelectMany<CoordGeom, ICurve>(GetCurves), DimensionKind.ThreeD);
                // A feature whose geometry yields no vertices produces no line.
                if (GetPolylineCount(polyline) <= 0)
                {
                    continue;
                }

                Alrinor.Sprout.Dom.Features.Line line = new Alrinor.Sprout.Dom.Features.Line();
                // A one-vertex polyline is stored as that single vertex; two or more vertices keep
                // the polyline as the shape.
                SetFeatureShape(line, GetPolylineCount(polyline) > 1 ? (object)polyline : GetPolylineVertex(polyline, 0));
                SetFeatureId(line, GetPlanFeatureName(planFeature));

                IEnumerable<Feature> features = ((IEnumerable)GetPlanFeatureItems2(planFeature)).OfType<Feature>();
                if (cachedFeatureFilter == null)
                {
                    cachedFeatureFilter = MatchesStyleCode9030;
                }
                // Codes come from the first Feature matching the filter; when none matches,
                // FirstOrDefault passes null to ToFeatureCodes.
                ProcessLineCodes(line, LandXmlFileExtensions.ToFeatureCodes(features.FirstOrDefault(cachedFeatureFilter)));

                // Lines without an ID are never added to Lines, so ImportPlanFeatures cannot reach
                // them later.
                if (!IsNullOrEmptyString(GetFeatureId(line)))
                {
                    ModelExtension.TryAddChecked<string, Alrinor.Sprout.Dom.Features.Line, Alrinor.Sprout.Dom.Features.Line>(
                        (IDictionary<string, Alrinor.Sprout.Dom.Features.Line>)Lines, (string)GetFeatureId(line), line);
                }

                // The check runs after the line has been added to Lines. An invalid line therefore
                // stays in the dictionary while the exception ends the loop.
                if (!IsDomainObjectValid(line))
                {
                    throw new InvalidDataException("Invalid line feature.");
                }
            }
        }

        /// <summary>
        /// Adds images and line codes from the survey data's plan features to lines that are
        /// already imported. Lines are matched by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportPlanFeatures()
        {
            if (SurveyData == null)
            {
                return;
            }

            HexagonLandXMLPlanFeature[] planFeatures = (HexagonLandXMLPlanFeature[])GetLandXmlPlanFeature(SurveyData);
            if (planFeatures == null)
            {
                return;
            }

            for (int index = 0; index < planFeatures.Length; index++)
            {
                HexagonLandXMLPlanFeature planFeature = planFeatures[index];

                Alrinor.Sprout.Dom.Features.Line line;
                // Plan features whose name has no imported line are skipped.
                if (!Lines.TryGetValue((string)GetHexPlanFeatureName(planFeature), out line))
                {
                    continue;
                }

                if (GetPlanFeatureOnboardImages(planFeature) != null)
                {
                    // Only the first onboard image reference is used, and the image is attached
                    // only when LoadImage returns one.
                    Alrinor.Sprout.Data.LandXml.V12.DocFileRef imageRef =
                        ((IEnumerable<Alrinor.Sprout.Data.LandXml.V12.DocFileRef>)GetPlanFeatureOnboardImages(planFeature)).FirstOrDefault();
                    if (imageRef != null)
                    {
                        Alrinor.Sprout.Dom.Imaging.Image image = LoadImage(imageRef);
                        if (image != null)
                        {
                            AddImageOwner(image, line);
                        }
                    }
                }

                HexagonLandXMLPlanFeatureLineCode lineCode = (HexagonLandXMLPlanFeatureLineCode)GetPlanFeatureLineCode(planFeature);
                if (lineCode == null)
                {
                    continue;
                }

                // Line codes are applied when the color is non-empty, when value and group are
                // both non-empty, or when the style is non-zero. A value without a group does not
                // count on its own.
                if (!IsNullOrEmptyString(GetLineCodeColor(lineCode))
                    || (!IsNullOrEmptyString(GetLineCodeValue(lineCode)) && !IsNullOrEmptyString(GetLineCodeGroup(lineCode)))
                    || (int)GetLineCodeStyle(lineCode) != 0)
                {
                    ApplyLineCodes(line, lineCode);
                }
            }
        }
    }
}
