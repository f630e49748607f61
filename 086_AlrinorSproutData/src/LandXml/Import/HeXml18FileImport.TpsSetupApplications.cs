using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Applies one setup result to an instrument setup, dispatching on the concrete result type
        /// held in Item. Only the first setup application of the setup is updated; a setup without
        /// applications, or whose first application has no setup observations, is left unchanged,
        /// and an Item of any other type is ignored.
        /// </summary>
        private void ProcessTPSInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup, HexagonLandXMLSurveyInstrumentSetupTPSSetupResult hexagonSetupResult)
        {
#if OTHER_DOMAIN_VERSION
            ITPSSetupApplication tPSSetupApplication = (ITPSSetupApplication)((IEnumerable<ITPSSetupApplication>)tpsInstrumentSetup.SetupApplications).FirstOrDefault();
#endif

#if OTHER_DOMAIN_VERSION
            if (tPSSetupApplication?.SetupObservations != null)
            {
                if (hexagonSetupResult.Item is HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults)
                {
                    ProcessTPSSetupApplication(hexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults, tPSSetupApplication);
                }
                else if (hexagonSetupResult.Item is HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults hexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)
                {
                    ProcessTPSSetupApplication(hexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults, tPSSetupApplication);
                }
                else if (hexagonSetupResult.Item is HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults hexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults)
                {
                    ProcessTPSSetupApplication(hexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults, tPSSetupApplication);
                }
                else if (hexagonSetupResult.Item is HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults hexagonSetupResult2)
                {
                    ProcessTPSSetupApplication(tPSSetupApplication, hexagonSetupResult2);
                }
                else if (hexagonSetupResult.Item is HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults hexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)
                {
                    ProcessTPSSetupApplication(tPSSetupApplication, hexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults);

                    // The setup transform is replaced only when orientate-object processing left a
                    // Helmert3D on the application; the other result kinds never touch the setup
                    // transform.
                    if (tPSSetupApplication.TransformationParam is IHelmert3D helmert3D)
                    {
                        tpsInstrumentSetup.Transform = helmert3D.CreateTransform();
                    }
                }
            }
#endif
        }

        private void ProcessTPSSetupApplication(ITPSSetupApplication tpsSetupApplication, HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults hexagonOrientateObjectResults)
        {
            // Options are rebuilt from the setup method each time, so any option previously set on
            // the application is discarded before Preset is added back for a predefined origin.
            SetupCalculationOptions setupCalculationOptions = TPSSetupNumerics.ToSetupComputationParameters(tpsSetupApplication.SetupMethod);

            if (hexagonOrientateObjectResults.IsPreDefinedOrigin)
            {
                setupCalculationOptions |= SetupCalculationOptions.Preset;
            }

            tpsSetupApplication.SetupCalculationOptions = setupCalculationOptions;

            // Shifts and the rotation centre are converted with the file's linear unit and
            // rotations with its angular unit. Rotations use ToRawAngle while their standard
            // deviations use ToAngle, so the two conversions differ and should not be swapped.
            // Scale and its standard deviation are copied without unit conversion.
            Helmert3D helmert3D = new Helmert3D
            {
#if OTHER_DOMAIN_VERSION
                Kind = HeightKind.Ellipsoidal,
                TransformationModelKind = TransformationModelKind.MolodenskyBadekas,
#endif
                Shift = new Vector3D(hexagonOrientateObjectResults.shiftX.ToDistance(LinearUnit), hexagonOrientateObjectResults.shiftY.ToDistance(LinearUnit), hexagonOrientateObjectResults.shiftdZ.ToDistance(LinearUnit)),
#if OTHER_DOMAIN_VERSION
                ShiftStandardDeviations = new Vector3D(hexagonOrientateObjectResults.stdDevShiftX.ToDistance(LinearUnit), hexagonOrientateObjectResults.stdDevShiftY.ToDistance(LinearUnit), hexagonOrientateObjectResults.stdDevShiftdZ.ToDistance(LinearUnit)),
                RotationCentre = new Vector3D(hexagonOrientateObjectResults.rotationOriginalX.ToDistance(LinearUnit), hexagonOrientateObjectResults.rotationOriginalY.ToDistance(LinearUnit), hexagonOrientateObjectResults.rotationOriginalZ.ToDistance(LinearUnit)),
                RotationCentreStandardDeviations = new Vector3D(hexagonOrientateObjectResults.stdDevRotationOriginalX.ToDistance(LinearUnit), hexagonOrientateObjectResults.stdDevRotationOriginalY.ToDistance(LinearUnit), hexagonOrientateObjectResults.stdDevRotationOriginalZ.ToDistance(LinearUnit)),
#endif
                Rotation = new Vector3D(hexagonOrientateObjectResults.rotationX.ToRawAngle(AngularUnit), hexagonOrientateObjectResults.rotationY.ToRawAngle(AngularUnit), hexagonOrientateObjectResults.rotationZ.ToRawAngle(AngularUnit)),
#if OTHER_DOMAIN_VERSION
                RotationStandardDeviations = new Vector3D(hexagonOrientateObjectResults.stdDevRotationX.ToAngle(AngularUnit), hexagonOrientateObjectResults.stdDevRotationY.ToAngle(AngularUnit), hexagonOrientateObjectResults.stdDevRotationZ.ToAngle(AngularUnit)),
#endif
                Scale = hexagonOrientateObjectResults.scale,
                StandardDeviationScale = hexagonOrientateObjectResults.stdDevScale
            };

            tpsSetupApplication.TransformationParam = helmert3D;

            if (hexagonOrientateObjectResults.StationResults != null)
            {
                // Each station standard deviation is optional text parsed with the invariant
                // culture, so a decimal point is expected whatever the machine locale; a missing
                // value keeps the existing figure, while text that is not a number makes
                // double.Parse throw.
                if (hexagonOrientateObjectResults.StationResults.stdDevEast != null)
                {
                    tpsSetupApplication.SdEasting = double.Parse(hexagonOrientateObjectResults.StationResults.stdDevEast, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                }

                if (hexagonOrientateObjectResults.StationResults.stdDevNorth != null)
                {
                    tpsSetupApplication.SdNorthing = double.Parse(hexagonOrientateObjectResults.StationResults.stdDevNorth, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                }

                if (hexagonOrientateObjectResults.StationResults.stdDevHgt != null)
                {
                    tpsSetupApplication.SdHeight = double.Parse(hexagonOrientateObjectResults.StationResults.stdDevHgt, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                }
            }

            if (hexagonOrientateObjectResults.OrientationResults != null)
            {
                // stdDevOmega is read whenever OrientationResults is present, unlike the station
                // values, which are skipped when absent.
                tpsSetupApplication.SdHorizontalAngle = hexagonOrientateObjectResults.OrientationResults.stdDevOmega.ToAngle(AngularUnit);
            }

            if (hexagonOrientateObjectResults.BacksightResults != null)
            {
                BacksightResultsType[] backsightResults = hexagonOrientateObjectResults.BacksightResults;

                // A backsight result is applied only when its id resolves to a technical point and
                // a setup observation targets that same point; unmatched entries are skipped. When
                // several observations target the point, only the first one is updated.
                for (int i = 0; i < backsightResults.Length; i++)
                {
                    BacksightResultsType backsightResultsType = backsightResults[i];
                    var sourceTechnicalPoint = GetTechnicalPoint(backsightResultsType.id);

                    if (sourceTechnicalPoint != null)
                    {
                        // Points are compared by reference, so a match requires GetTechnicalPoint
                        // to return the same instance held by the observation.
#if OTHER_DOMAIN_VERSION
                        ITPSSetupObservation setupObservation = tpsSetupApplication.SetupObservations
                            .FirstOrDefault(tpsSetupObservation => tpsSetupObservation.TPSTargetObservation.TechnicalPoint == sourceTechnicalPoint);
#endif

#if OTHER_DOMAIN_VERSION
                        if (setupObservation != null)
                        {
                            ProcessTPSSetupObservation(setupObservation, backsightResultsType);
                        }
#endif
                    }
                }
            }
        }

        private void ProcessTPSSetupApplication(ITPSSetupApplication tpsSetupApplication, HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults hexagonResectionResults)
        {
            // The solution kind is always taken from resectionType, but the setup method is
            // switched only for the Helmert variant; other resection types keep their current
            // method.
            tpsSetupApplication.FreeStationSolutionKind = ToFreeStationSolutionKind(hexagonResectionResults.resectionType);

            if (hexagonResectionResults.resectionType == ResectionType.Helmert)
            {
                tpsSetupApplication.SetupMethod = TPSSetupMethod.ResectionHelmert;
            }

            if (hexagonResectionResults.scaleComponentSpecified)
            {
                tpsSetupApplication.Scale = ProcessScaleComponent(hexagonResectionResults.scaleComponent);
            }

            if (hexagonResectionResults.stationHeightSpecified)
            {
                // A fixed height adds Preset only when a station height is present, and the flag
                // is ORed into the existing options rather than rebuilding them as the
                // orientate-object path does.
#if OTHER_DOMAIN_VERSION
                tpsSetupApplication.StationHeight = hexagonResectionResults.stationHeight;
#endif

                if (hexagonResectionResults.heightFixed)
                {
                    tpsSetupApplication.SetupCalculationOptions |= SetupCalculationOptions.Preset;
                }
            }

            if (hexagonResectionResults.StationResults != null)
            {
                if (hexagonResectionResults.StationResults.stdDevEast != null)
                {
                    // Same optional, invariant-culture parsing as in the orientate-object path;
                    // absent values leave the previous accuracy in place.
                    tpsSetupApplication.SdEasting = double.Parse(hexagonResectionResults.StationResults.stdDevEast, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                }

                if (hexagonResectionResults.StationResults.stdDevNorth != null)
                {
                    tpsSetupApplication.SdNorthing = double.Parse(hexagonResectionResults.StationResults.stdDevNorth, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                }

                if (hexagonResectionResults.StationResults.stdDevHgt != null)
                {
                    tpsSetupApplication.SdHeight = double.Parse(hexagonResectionResults.StationResults.stdDevHgt, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                }
            }

            if (hexagonResectionResults.OrientationResults != null)
            {
                tpsSetupApplication.SdHorizontalAngle = hexagonResectionResults.OrientationResults.stdDevOmega.ToAngle(AngularUnit);
            }

            if (hexagonResectionResults.BacksightResults != null)
            {
                BacksightResultsType[] backsightResults = hexagonResectionResults.BacksightResults;

                // Backsight matching works as in the orientate-object path: first observation
                // whose target is the resolved technical point, otherwise skipped.
                for (int i = 0; i < backsightResults.Length; i++)
                {
                    BacksightResultsType backsightResultsType = backsightResults[i];
                    var sourceTechnicalPoint = GetTechnicalPoint(backsightResultsType.id);

                    if (sourceTechnicalPoint != null)
                    {
#if OTHER_DOMAIN_VERSION
                        ITPSSetupObservation setupObservation = tpsSetupApplication.SetupObservations
                            .FirstOrDefault(tpsSetupObservation => tpsSetupObservation.TPSTargetObservation.TechnicalPoint == sourceTechnicalPoint);
#endif

#if OTHER_DOMAIN_VERSION
                        if (setupObservation != null)
                        {
                            ProcessTPSSetupObservation(setupObservation, backsightResultsType);
                        }
#endif
                    }
                }
            }
        }
    }
}
