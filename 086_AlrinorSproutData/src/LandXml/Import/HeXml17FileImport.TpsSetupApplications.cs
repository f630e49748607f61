namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System.Linq;
    using Alrinor.Sprout.Data.LandXml.HeXml.V17;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Utility;

    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        #region Internal methods

        #region Applications

        #region Resection

        /// <summary>
        ///     Processes the resection application.
        /// </summary>
        /// <param name="tpsSetupApplication">The resection application.</param>
        /// <param name="hexagonResectionResults">Hexagon resection results.</param>
        private void ProcessTPSSetupApplication(
            ITPSSetupApplication tpsSetupApplication,
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults hexagonResectionResults)
        {
            // Resection method is always taken from the export. The setup method changes only for
            // Helmert, so any other resection type keeps the setup method the application already
            // had.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.ResectionMethod stands in no part
            tpsSetupApplication.ResectionMethod = ConvertResectionType(hexagonResectionResults.resectionType);
#endif

            if (hexagonResectionResults.resectionType == ResectionType.Helmert)
            {
                tpsSetupApplication.SetupMethod = TPSSetupMethod.ResectionHelmert;
            }

            if (hexagonResectionResults.heightModeSpecified)
            {
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.HeightMode stands in no part
                tpsSetupApplication.HeightMode = ConvertHeightMode(hexagonResectionResults.heightMode);
#endif
            }

            // Scale is only written when the export flags it as specified. The ScaleCalculation
            // option is OR-ed in and never cleared here, so a previously set flag survives a
            // fixed-scale import.
            if (hexagonResectionResults.scaleSpecified)
            {
                tpsSetupApplication.Scale = hexagonResectionResults.scale;

                if (hexagonResectionResults.scaleCalculated)
                {
                    tpsSetupApplication.SetupCalculationOptions |= SetupCalculationOptions.ScaleCalculation;
                }
            }

            // Each standard deviation is optional within StationResults and parsed independently.
            // A missing value leaves the application's current value unchanged.
            if (hexagonResectionResults.StationResults != null)
            {
                if (hexagonResectionResults.StationResults.stdDevNorth != null)
                {
                    tpsSetupApplication.SdNorthing = double.Parse(
                        hexagonResectionResults.StationResults.stdDevNorth,
                        this.NumberFormatInfo).ToDistance(this.LinearUnit);
                }

                if (hexagonResectionResults.StationResults.stdDevEast != null)
                {
                    tpsSetupApplication.SdEasting =
                        double.Parse(
                            hexagonResectionResults.StationResults.stdDevEast,
                            this.NumberFormatInfo).ToDistance(this.LinearUnit);
                }

                if (hexagonResectionResults.StationResults.stdDevHgt != null)
                {
                    tpsSetupApplication.SdHeight =
                        double.Parse(hexagonResectionResults.StationResults.stdDevHgt, this.NumberFormatInfo).ToDistance(
                            this.LinearUnit);
                }
            }

            // processes the orientation result

            if (hexagonResectionResults.OrientationResults != null)
            {
                // The orientation deviation is numeric and taken as soon as OrientationResults
                // exists, unlike the station values, which are optional strings.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.SdOrientationDeviation stands in no part
                tpsSetupApplication.SdOrientationDeviation =
                    hexagonResectionResults.OrientationResults.stdDevHzOrientation.ToAngle(this.AngularUnit);
#endif
            }

            // processes the resection observations

            if (hexagonResectionResults.BacksightResults != null)
            {
                BacksightResultsType[] hexagonBacksightResults =
                    hexagonResectionResults.BacksightResults;
                for (int i = 0; i < hexagonBacksightResults.Length; i++)
                {
                    BacksightResultsType hexagonBacksightResult = hexagonBacksightResults[i];
                    // Backsight results are matched to setup observations by the identity of the
                    // technical point with the same id. Results whose id does not resolve, or that
                    // match no observation, are skipped rather than creating new observations.
                    var sourceTechnicalPoint = this.GetTechnicalPoint(hexagonBacksightResult.id);
                    if (sourceTechnicalPoint == null)
                    {
                        continue;
                    }

                    // FirstOrDefault means that if several observations share the same source
                    // point, only the first receives this result.
                    ITPSSetupObservation tpsSetupObservation =
                        tpsSetupApplication.SetupObservations.FirstOrDefault(
                            observation => ReferenceEquals(observation.Source, sourceTechnicalPoint));
                    if (tpsSetupObservation == null)
                    {
                        continue;
                    }

                    this.ProcessTPSSetupObservation(tpsSetupObservation, hexagonBacksightResult);
                }
            }
        }

        #endregion

        #region Height transfer

        /// <summary>
        ///     Processes the height transfer application.
        /// </summary>
        /// <param name="hexagonHeightTransferResults">
        ///     The height transfer application.
        /// </param>
        /// <param name="tpsSetupApplication">
        ///     The TPS setup application.
        /// </param>
        private void ProcessTPSSetupApplication(
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults hexagonHeightTransferResults,
            ITPSSetupApplication tpsSetupApplication)
        {
            // processes the height of the height transfer

            if (hexagonHeightTransferResults.HeightResults != null)
            {
                // Height transfer only supplies a height deviation. Northing, easting and
                // orientation deviations are not touched by this overload.
                if (hexagonHeightTransferResults.HeightResults.stdDevHgt != null)
                {
                    tpsSetupApplication.SdHeight = double.Parse(
                        hexagonHeightTransferResults.HeightResults.stdDevHgt,
                        this.NumberFormatInfo).ToDistance(this.LinearUnit);
                }
            }

            // processes the height of the observation

            if (hexagonHeightTransferResults.BacksightResults != null)
            {
                BacksightResultsType[] hexagonBacksightResults =
                    hexagonHeightTransferResults.BacksightResults;
                for (int i = 0; i < hexagonBacksightResults.Length; i++)
                {
                    BacksightResultsType hexagonBacksightResult = hexagonBacksightResults[i];
                    var sourceTechnicalPoint = this.GetTechnicalPoint(hexagonBacksightResult.id);
                    if (sourceTechnicalPoint == null)
                    {
                        continue;
                    }

                    ITPSSetupObservation tpsSetupObservation =
                        tpsSetupApplication.SetupObservations.FirstOrDefault(
                            observation => ReferenceEquals(observation.Source, sourceTechnicalPoint));
                    if (tpsSetupObservation == null)
                    {
                        continue;
                    }

                    this.ProcessTPSSetupObservation(tpsSetupObservation, hexagonBacksightResult);
                }
            }
        }

        #endregion

        #region Multiple backsight

        /// <summary>
        ///     Processes the multiple-backsights application.
        /// </summary>
        /// <param name="hexagonMultipleBacksightsResults">
        ///     The multiple-backsights application.
        /// </param>
        /// <param name="tpsSetupApplication">
        /// The Total Station setup application.
        /// </param>
        private void ProcessTPSSetupApplication(
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults hexagonMultipleBacksightsResults,
            ITPSSetupApplication tpsSetupApplication)
        {
            if (hexagonMultipleBacksightsResults.scaleSpecified)
            {
                tpsSetupApplication.Scale = hexagonMultipleBacksightsResults.scale;

                if (hexagonMultipleBacksightsResults.scaleCalculated)
                {
                    tpsSetupApplication.SetupCalculationOptions |= SetupCalculationOptions.ScaleCalculation;
                }
            }

            // Station height deviation applies only when the position was calculated. Orientation
            // deviation is read only otherwise, so a setup with a calculated position never takes
            // the orientation standard deviation from this element.
            if (hexagonMultipleBacksightsResults.positionCalculated &&
                hexagonMultipleBacksightsResults.StationResults != null)
            {
                if (hexagonMultipleBacksightsResults.StationResults.stdDevHgt != null)
                {
                    tpsSetupApplication.SdHeight = double.Parse(
                        hexagonMultipleBacksightsResults.StationResults.stdDevHgt,
                        this.NumberFormatInfo).ToDistance(this.LinearUnit);
                }
            }
            else if (hexagonMultipleBacksightsResults.OrientationResults != null)
            {
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.SdOrientationDeviation stands in no part
                tpsSetupApplication.SdOrientationDeviation = hexagonMultipleBacksightsResults.OrientationResults.stdDevHzOrientation.ToAngle(this.AngularUnit);
#endif
            }

            if (hexagonMultipleBacksightsResults.BacksightResults != null)
            {
                BacksightResultsType[] backsightResults =
                    hexagonMultipleBacksightsResults.BacksightResults;
                for (int i = 0; i < backsightResults.Length; i++)
                {
                    BacksightResultsType backsightResult = backsightResults[i];
                    var sourceTechnicalPoint = this.GetTechnicalPoint(backsightResult.id);
                    if (sourceTechnicalPoint == null)
                    {
                        continue;
                    }

                    ITPSSetupObservation tpsSetupObservation =
                        tpsSetupApplication.SetupObservations.FirstOrDefault(
                            observation => ReferenceEquals(observation.Source, sourceTechnicalPoint));
                    if (tpsSetupObservation == null)
                    {
                        continue;
                    }

                    this.ProcessTPSSetupObservation(tpsSetupObservation, backsightResult);
                }
            }
        }

        #endregion

        #region Known backsight

        /// <summary>
        ///     Processes the known-backsight application.
        /// </summary>
        /// <param name="hexagonKnownBacksightResults">
        ///     The known-backsight application.
        /// </param>
        /// <param name="tpsSetupApplication">
        ///     The TPS setup application.
        /// </param>
        private void ProcessTPSSetupApplication(
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonKnownBacksightResults,
            ITPSSetupApplication tpsSetupApplication)
        {
            // Only the first setup observation gets the known-backsight residuals. Any further
            // observations are left untouched, and an application without observations is skipped
            // silently.
            ITPSSetupObservation tpsSetupObservation =
                tpsSetupApplication.SetupObservations.FirstOrDefault();
            if (tpsSetupObservation == null)
            {
                return;
            }

            this.ProcessTPSSetupObservation(tpsSetupObservation, hexagonKnownBacksightResults);
        }

        #endregion

        #region Setup observation/backsight result

        /// <summary>
        ///     Processes the setup observation.
        /// </summary>
        /// <param name="tpsSetupObservation">
        ///     The setup observation.
        /// </param>
        /// <param name="hexagonKnownBacksightResult">
        ///     Hexagon known-backsight result.
        /// </param>
        private void ProcessTPSSetupObservation(
            ITPSSetupObservation tpsSetupObservation,
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonKnownBacksightResult)
        {
            // Unlike the backsight-result overload, these values are numeric and not optional, so
            // they are always written. Horizontal distance uses the linear unit while height uses
            // the height unit.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.SdHorizontalDistanceCalculationResidual stands in no part
            tpsSetupObservation.SdHorizontalDistanceCalculationResidual =
                hexagonKnownBacksightResult.deltaHzDist.ToDistance(this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.SdHeightCalculationResidual stands in no part
            tpsSetupObservation.SdHeightCalculationResidual =
                hexagonKnownBacksightResult.deltaHgt.ToDistance(this.HeightUnit);
#endif
        }

        /// <summary>
        ///     Processes the setup observation.
        /// </summary>
        /// <param name="tpsSetupObservation">
        ///     The setup observation.
        /// </param>
        /// <param name="hexagonBacksightResult">
        ///     Hexagon backsight result.
        /// </param>
        private void ProcessTPSSetupObservation(
            ITPSSetupObservation tpsSetupObservation,
            BacksightResultsType hexagonBacksightResult)
        {
            // Backsight residuals arrive as optional strings. Each one is parsed with the import's
            // NumberFormatInfo only when present, so missing values leave the previous observation
            // value in place. A malformed number throws from double.Parse and aborts this setup.
            if (hexagonBacksightResult.deltaHzDist != null)
            {
                tpsSetupObservation.DeltaHorizontalDistance =
                    hexagonBacksightResult.deltaHzDist.ToDistance(this.LinearUnit);
            }

            if (hexagonBacksightResult.deltaHgt != null)
            {
                // The height delta is converted with HeightUnit, not LinearUnit, matching the
                // known-backsight overload.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.SdHeightCalculationResidual stands in no part
                tpsSetupObservation.SdHeightCalculationResidual = double.Parse(
                    hexagonBacksightResult.deltaHgt,
                    this.NumberFormatInfo).ToDistance(this.HeightUnit);
#endif
            }

            if (hexagonBacksightResult.deltaHzSpecified)
            {
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.DeltaHorizontalResidual stands in no part
                tpsSetupObservation.DeltaHorizontalResidual =
                    hexagonBacksightResult.deltaHz.ToAngle(this.AngularUnit);
#endif
            }

            // Usage is always overwritten, even when the other residuals were absent.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.Usage stands in no part
            tpsSetupObservation.Usage = ConvertUsage(hexagonBacksightResult.usage);
#endif

            // The target source is reassigned only when the id resolves to a technical point;
            // otherwise the existing target source is kept.
            TechnicalPoint targetTechnicalPoint = this.GetTechnicalPoint(hexagonBacksightResult.id);
            if (targetTechnicalPoint != null)
            {
                tpsSetupObservation.TargetSource = targetTechnicalPoint;
            }
        }

        #endregion

        #region Raw arrow

        /// <summary>
        ///     Processes the target.
        /// </summary>
        /// <param name="target">
        ///     The target.
        /// </param>
        /// <param name="hexagonRawObservation">
        ///     Hexagon raw observation.
        /// </param>
        private void ProcessTPSTarget(ITPSTarget target, HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
        {
            // NaN marks "height not present in the export". The later check relies on NaN, not
            // zero, so a real target height of 0 still counts as known and can trigger a reflector
            // change.
            double targetPrismOffset = double.NaN;
            string reflectorName;

            if (hexagonRawObservation.targetHeightSpecified)
            {
                targetPrismOffset = hexagonRawObservation.targetHeight.ToDistance(this.LinearUnit);
            }

            // Name resolution order: an explicit reflector name from the export wins, then the
            // reflectorless EDM type, and otherwise the name stays empty.
            if (!string.IsNullOrEmpty(hexagonRawObservation.reflectorName))
            {
                reflectorName = hexagonRawObservation.reflectorName;
            }
            else if (hexagonRawObservation.EDMTypeSpecified &&
                     hexagonRawObservation.EDMType == EDMType.reflectorless)
            {
                reflectorName = TPSReflector.Reflectorless.Name;
            }
            else
            {
                // An empty name means no name-based reflector change; only a height mismatch can
                // then swap the reflector.
                reflectorName = string.Empty;
            }

            // A placeholder reflector ensures target.Reflector.Name can be read in the comparison
            // below without a null check.
            if (target.Reflector == null)
            {
                target.Reflector = new TPSReflector();
            }

            // The reflector is replaced only when the export contradicts the current target. That
            // means a known height that differs from TargetHeight, or a non-empty name that
            // differs from the current reflector's name. A NaN height or an empty name counts as
            // "no information" and never forces a replacement on its own. Note the && binds
            // tighter than ||, so each height/name check pairs as intended.
#if OTHER_DOMAIN_VERSION // ITPSTarget.TargetHeight stands in no part
            if (!double.IsNaN(targetPrismOffset) && target.TargetHeight != targetPrismOffset ||
                !string.IsNullOrEmpty(reflectorName) && target.Reflector.Name != reflectorName)
            {
                // When only the name differs, the reflector is looked up or created with a NaN
                // offset, so GetOrCreateTPSReflector receives the "unknown height" marker rather
                // than zero.
                target.Reflector = this.GetOrCreateTPSReflector(reflectorName, targetPrismOffset);
            }
#endif
        }

        #endregion

        #endregion

        #endregion
    }
}
