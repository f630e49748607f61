/*
 * Copies a total-station setup result read from LandXML onto the setup application of an
 * instrument setup. ApplySetupResult recognises one of four result kinds (known backsight,
 * multiple backsight, height transfer or resection) and hands the result to the matching method.
 * Each of those methods writes application-level values such as scale, standard deviations and
 * solution options. Most of them then walk the per-target backsight results, find the setup
 * observation whose target matches each backsight's technical point, and pass the pair to
 * ApplyBacksightTarget. Numeric text is parsed against the invariant culture and converted from
 * the file's linear, height and angular units.
 */
namespace LandXmlImport
{
    using System.Linq;
    using Alrinor.Sprout.Data.LandXml.HeXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;

    sealed internal partial class BaselineAccessors : ImportBase.AccessorBase
    {
        /// <summary>
        /// Entry point for one setup result; it does nothing unless the instrument setup already
        /// has a setup application with an observation list to write into.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplySetupResult(ITPSInstrumentSetup instrumentSetup, HexagonLandXMLSurveyInstrumentSetupTPSSetupResult setupResult)
        {
            // This is a direct cast, not an as-cast: a null application passes through as null,
            // but an application of any other type throws InvalidCastException.
            ITPSSetupApplication application = (ITPSSetupApplication)GetSetupApplication(instrumentSetup);
            if (application == null || application.SetupObservations == null)
            {
                return;
            }

            // The result item is fetched again for each test. Each as-cast yields null for any
            // other type, and every branch returns, so at most one kind is applied.
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults knownBacksightResults = GetSetupResultItem(setupResult) as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults;
            if (knownBacksightResults != null)
            {
                ApplyKnownBacksightResults(knownBacksightResults, application);
                return;
            }

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults multipleBacksightResults = GetSetupResultItem(setupResult) as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults;
            if (multipleBacksightResults != null)
            {
                ApplyMultipleBacksightResults(multipleBacksightResults, application);
                return;
            }

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults heightTransferResults = GetSetupResultItem(setupResult) as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults;
            if (heightTransferResults != null)
            {
                ApplyHeightTransferResults(heightTransferResults, application);
                return;
            }

            // The tests run in a fixed order and resection is checked last; an item that matches
            // none of the four types leaves the application untouched.
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults resectionResults = GetSetupResultItem(setupResult) as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults;
            if (resectionResults != null)
            {
                ApplyResectionResults(application, resectionResults);
            }
        }

        /// <summary>
        /// Writes the resection solution, its accuracy figures and then the per-target deltas for
        /// each backsight.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyResectionResults(ITPSSetupApplication application, HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults resectionResults)
        {
            // The solution kind is always taken from the resection type. The setup method is
            // overwritten only for Helmert; any other type keeps the method the application
            // already had.
            SetFreeStationSolutionKind(application, ConvertToFreeStationSolutionKind(GetResectionType(resectionResults)));
            if (GetResectionType(resectionResults) == ResectionType.Helmert)
            {
                AssignApplicationSetupMethod(application, TPSSetupMethod.ResectionHelmert);
            }

            // The height weighting kind is written only when the file flags it as specified, so a
            // missing attribute never resets the existing value.
            if (IsHelmertHgtMethodSpecified(resectionResults))
            {
                SetFreeStationHeightWeightingKind(application, ConvertToFreeStationHeightWeightingKind(GetHelmertHgtMethod(resectionResults)));
            }

            // A computed scale is stored whenever one is present, but UseScale is ORed in only
            // when the file says the scale was used. Other option bits are kept, and the flag is
            // never cleared here.
            if (IsCalcScaleSpecified(resectionResults))
            {
                SetScale(application, GetCalcScale(resectionResults));
                if (IsScaleUsed(resectionResults))
                {
                    SetSetupCalculationOptions(application, GetSetupCalculationOptions(application) | SetupCalculationOptions.UseScale);
                }
            }

            // Northing, easting and height deviations are each optional strings; a missing one
            // leaves the application's value as it was.
            if (GetStationResults(resectionResults) != null)
            {
                if (GetStdDevNorth(GetStationResults(resectionResults)) != null)
                {
                    SetSdNorthing(application, ConvertToDistance(ParseDouble(GetStdDevNorth(GetStationResults(resectionResults)), GetInvariantCulture()), LinearUnit));
                }

                if (GetStdDevEast(GetStationResults(resectionResults)) != null)
                {
                    SetSdEasting(application, ConvertToDistance(ParseDouble(GetStdDevEast(GetStationResults(resectionResults)), GetInvariantCulture()), LinearUnit));
                }

                if (GetStdDevHeight(GetStationResults(resectionResults)) != null)
                {
                    SetSdHeight(application, ConvertToDistance(ParseDouble(GetStdDevHeight(GetStationResults(resectionResults)), GetInvariantCulture()), LinearUnit));
                }
            }

            if (GetOrientationResults(resectionResults) != null)
            {
                // The orientation deviation is converted directly from the angular unit without
                // the string parsing used for the station values.
                SetSdHorizontalAngle(application, ConvertToAngle(GetStdDevHzOrientation(GetOrientationResults(resectionResults)), AngularUnit));
            }

            // Without a backsight list, only the application-level values above are applied.
            if (GetBacksightResults(resectionResults) == null)
            {
                return;
            }

            BacksightResultsType[] backsightResults = (BacksightResultsType[])GetBacksightResults(resectionResults);
            for (int index = 0; index < backsightResults.Length; index++)
            {
                BacksightResultsType backsight = backsightResults[index];
                // A fresh filter is built for each backsight. Backsights whose id does not resolve
                // to a technical point are skipped rather than matched against a null source.
                KnownPointFilter filter = new KnownPointFilter();
                filter.sourceTechnicalPoint = GetTechnicalPoint((string)GetBacksightId(backsight));
                if (filter.sourceTechnicalPoint == null)
                {
                    continue;
                }

                // Only the first observation accepted by the filter receives the values; a
                // backsight with no matching observation is silently ignored.
                ITPSSetupObservation observation = application.SetupObservations.FirstOrDefault(filter.Matches);
                if (observation != null)
                {
                    ApplyBacksightTarget(observation, backsight);
                }
            }
        }

        /// <summary>
        /// A height transfer contributes only a height deviation at application level, and then
        /// per-target deltas matched through HeightPointFilter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyHeightTransferResults(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults heightTransferResults, ITPSSetupApplication application)
        {
            // Both the height results block and its deviation string must be present before
            // anything is parsed.
            if (GetHeightTransferHeightResults(heightTransferResults) != null
                && GetHeightResultsStdDevHeight(GetHeightTransferHeightResults(heightTransferResults)) != null)
            {
                SetSdHeight(application, ConvertToDistance(ParseDouble(GetHeightResultsStdDevHeight(GetHeightTransferHeightResults(heightTransferResults)), GetInvariantCulture()), LinearUnit));
            }

            if (GetHeightTransferBacksightResults(heightTransferResults) == null)
            {
                return;
            }

            BacksightResultsType[] backsightResults = (BacksightResultsType[])GetHeightTransferBacksightResults(heightTransferResults);
            for (int index = 0; index < backsightResults.Length; index++)
            {
                BacksightResultsType backsight = backsightResults[index];
                HeightPointFilter filter = new HeightPointFilter();
                filter.sourceTechnicalPoint = GetTechnicalPoint((string)GetBacksightId(backsight));
                if (filter.sourceTechnicalPoint == null)
                {
                    continue;
                }

                ITPSSetupObservation observation = application.SetupObservations.FirstOrDefault(filter.Matches);
                if (observation != null)
                {
                    ApplyBacksightTarget(observation, backsight);
                }
            }
        }

        /// <summary>
        /// Handles several backsights: scale handling mirrors the resection case, followed by
        /// either a height or an orientation deviation, then per-target deltas.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyMultipleBacksightResults(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults multipleBacksightResults, ITPSSetupApplication application)
        {
            if (IsMultipleCalcScaleSpecified(multipleBacksightResults))
            {
                SetScale(application, GetMultipleCalcScale(multipleBacksightResults));
                if (IsMultipleScaleUsed(multipleBacksightResults))
                {
                    SetSetupCalculationOptions(application, GetSetupCalculationOptions(application) | SetupCalculationOptions.UseScale);
                }
            }

            // The two accuracy branches are exclusive. With height transfer in use and height
            // results present, only the height deviation is written and orientation is skipped. If
            // height transfer is flagged but no height results exist, control falls through to the
            // orientation branch instead.
            if (IsUseHgtTransfer(multipleBacksightResults) && GetMultipleHeightResults(multipleBacksightResults) != null)
            {
                if (GetHeightResultsStdDevHeight(GetMultipleHeightResults(multipleBacksightResults)) != null)
                {
                    SetSdHeight(application, ConvertToDistance(ParseDouble(GetHeightResultsStdDevHeight(GetMultipleHeightResults(multipleBacksightResults)), GetInvariantCulture()), LinearUnit));
                }
            }
            else if (GetMultipleOrientationResults(multipleBacksightResults) != null)
            {
                SetSdHorizontalAngle(application, ConvertToAngle(GetStdDevHzOrientation(GetMultipleOrientationResults(multipleBacksightResults)), AngularUnit));
            }

            if (GetMultipleBacksightResults(multipleBacksightResults) == null)
            {
                return;
            }

            BacksightResultsType[] backsightResults = (BacksightResultsType[])GetMultipleBacksightResults(multipleBacksightResults);
            for (int index = 0; index < backsightResults.Length; index++)
            {
                BacksightResultsType backsight = backsightResults[index];
                // Matching uses MultiPointFilter; the rule for which observation counts as a match
                // lives in that filter.
                MultiPointFilter filter = new MultiPointFilter();
                filter.sourceTechnicalPoint = GetTechnicalPoint((string)GetBacksightId(backsight));
                if (filter.sourceTechnicalPoint == null)
                {
                    continue;
                }

                ITPSSetupObservation observation = application.SetupObservations.FirstOrDefault(filter.Matches);
                if (observation != null)
                {
                    ApplyBacksightTarget(observation, backsight);
                }
            }
        }

        /// <summary>
        /// A known-backsight result carries no target id, so its values go to the first setup
        /// observation in list order. An empty list ends the method with no change.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyKnownBacksightResults(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults knownBacksightResults, ITPSSetupApplication application)
        {
            ITPSSetupObservation observation = application.SetupObservations.FirstOrDefault();
            if (observation == null)
            {
                return;
            }

            ApplyKnownBacksightValues(observation, knownBacksightResults);
        }

        /// <summary>
        /// The horizontal distance delta uses LinearUnit while the height delta uses HeightUnit.
        /// Neither value is checked for presence before conversion here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyKnownBacksightValues(ITPSSetupObservation observation, HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults knownBacksightResults)
        {
            SetDeltaHorizontalDistance(observation, ConvertToDistance(GetKnownDeltaHzDist(knownBacksightResults), LinearUnit));
            SetDeltaHeight(observation, ConvertToDistance(GetKnownDeltaHgt(knownBacksightResults), HeightUnit));
        }

        /// <summary>
        /// Writes one backsight's deltas, usage and target onto an observation. Shared by the
        /// resection, height-transfer and multiple-backsight paths.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyBacksightTarget(ITPSSetupObservation observation, BacksightResultsType backsight)
        {
            // Distance and height deltas are optional strings, written only when present. The
            // horizontal angle delta is gated by its specified flag and goes through
            // ConvertToRawAngle rather than ConvertToAngle.
            if (GetBacksightDeltaHzDist(backsight) != null)
            {
                SetDeltaHorizontalDistance(observation, ConvertToDistance(ParseDouble(GetBacksightDeltaHzDist(backsight), GetInvariantCulture()), LinearUnit));
            }

            if (GetBacksightDeltaHgt(backsight) != null)
            {
                SetDeltaHeight(observation, ConvertToDistance(ParseDouble(GetBacksightDeltaHgt(backsight), GetInvariantCulture()), HeightUnit));
            }

            if (IsBacksightDeltaHzSpecified(backsight))
            {
                SetDeltaAzimuth(observation, ConvertToRawAngle(GetBacksightDeltaHz(backsight), AngularUnit));
            }

            // Target usage is written unconditionally, even when none of the deltas above were
            // present.
            SetFreeStationTargetUsage(observation, ConvertToFreeStationTargetUsage(GetUseKind(backsight)));

            // The technical point is resolved again from the same id. If it is missing, the deltas
            // and usage are already written, but the target source and position stay as they were.
            TechnicalPoint technicalPoint = GetTechnicalPoint((string)GetBacksightId(backsight));
            if (technicalPoint == null)
            {
                return;
            }

            // The source is set before the position, and the position is read from the same
            // technical point via GetTechnicalPointPosition2.
            SetTargetSource(observation, technicalPoint);
            SetTargetPosition(observation, GetTechnicalPointPosition2(technicalPoint));
        }
    }
}
