/*
 * Copies a TPS instrument-setup result read from LandXML onto the setup application of an
 * instrument setup and onto its setup observations. ApplySetupResult gets the setup application,
 * stops if it or its observation list is null, and then tests the result item against four kinds
 * in a fixed order: known backsight, multiple backsight, height transfer and resection. It hands
 * the item to the first kind that matches. The resection, height-transfer and multiple-backsight
 * paths first set values on the application, such as scale, standard deviations and solution
 * kinds. They then walk the backsight result array, resolve each backsight id to a technical
 * point, and pass the matching observation to ApplyBacksightResult. Numeric strings are parsed
 * with the invariant culture and converted with LinearUnit, HeightUnit or AngularUnit.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;

namespace LandXmlImport
{
    internal sealed partial class ReInterpretXmlCalculationsForSettingUpInstrumentState : ImportBase.AccessorBase
    {
        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplySetupResult(ITPSInstrumentSetup instrumentSetup, HexagonLandXMLSurveyInstrumentSetupTPSSetupResult setupResult)
        {
            // A null result from GetSetupApplication passes the cast and is caught by the check
            // below. Any other object that does not implement ITPSSetupApplication makes the cast
            // throw.
            var setupApplication = (ITPSSetupApplication)GetSetupApplication(instrumentSetup);
            if (setupApplication == null)
                return;

            // Every branch below searches SetupObservations with FirstOrDefault, so a null list
            // has to stop processing here.
            if (setupApplication.SetupObservations == null)
                return;

            // The result item is fetched again for each test. `as` gives null when the type does
            // not match, so control falls through to the next kind. Because each branch returns,
            // only one kind is ever applied, and an item of any other type is ignored.
            var knownBacksightResults = GetSetupResultItem(setupResult) as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults;
            if (knownBacksightResults != null)
            {
                ApplyKnownBacksightResults(knownBacksightResults, setupApplication);
                return;
            }

            var multipleBacksightResults = GetSetupResultItem(setupResult) as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults;
            if (multipleBacksightResults != null)
            {
                ApplyMultipleBacksightResults(multipleBacksightResults, setupApplication);
                return;
            }

            var heightTransferResults = GetSetupResultItem(setupResult) as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults;
            if (heightTransferResults != null)
            {
                ApplyHeightTransferResults(heightTransferResults, setupApplication);
                return;
            }

            var resectionResult = GetSetupResultItem(setupResult) as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults;
            if (resectionResult == null)
                return;

            ApplyResectionResults(setupApplication, resectionResult);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyResectionResults(ITPSSetupApplication setupApplication, HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults resectionResult)
        {
            // The solution kind is always set from the resection type. Only Helmert also switches
            // the setup method to FreeStation; other types leave the method as it was.
            SetFreeStationSolutionKind(setupApplication, ConvertToFreeStationSolutionKind(GetResectionType(resectionResult)));

            if (GetResectionType(resectionResult) == ResectionType.Helmert)
            {
                SetApplicationSetupMethod(setupApplication, TPSSetupMethod.FreeStation);
            }

            if (IsHelmertHgtMethodSpecified(resectionResult))
                SetFreeStationHeightWeightingKind(setupApplication, ConvertToFreeStationHeightWeightingKind(GetHelmertHgtMethod(resectionResult)));

            // The scale is written only when the file marks it as specified. The option flag is
            // OR'ed into the existing options, so other bits are kept. Nothing here clears the
            // flag when the scale is not used.
            if (IsCalcScaleSpecified(resectionResult))
            {
                SetScale(setupApplication, GetCalcScale(resectionResult));

                if (IsScaleUsed(resectionResult))
                    SetSetupCalculationOptions(setupApplication,
                        GetSetupCalculationOptions(setupApplication) | SetupCalculationOptions.TransformationCalculatesTechnicalPoints);
            }

            var stationResults = GetStationResults(resectionResult);
            if (stationResults != null)
            {
                // Each standard deviation arrives as a string and is parsed with the invariant
                // culture, so "0.0025" reads as 0.0025 whatever the machine's culture is. It is
                // then converted from LinearUnit. An absent value leaves the application's current
                // value untouched.
                if (GetStdDevNorth(stationResults) != null)
                    SetSdNorthing(setupApplication, ConvertToDistance(ParseDouble(GetStdDevNorth(stationResults), GetInvariantCulture()), LinearUnit));

                if (GetStdDevEast(stationResults) != null)
                    SetSdEasting(setupApplication, ConvertToDistance(ParseDouble(GetStdDevEast(stationResults), GetInvariantCulture()), LinearUnit));

                if (GetStdDevHgt(stationResults) != null)
                    SetSdHeight(setupApplication, ConvertToDistance(ParseDouble(GetStdDevHgt(stationResults), GetInvariantCulture()), LinearUnit));
            }

            // The orientation standard deviation is handed to ConvertToAngle directly, without
            // string parsing.
            if (GetOrientationResults(resectionResult) != null)
                SetSdHorizontalAngle(setupApplication, ConvertToAngle(GetStdDevHzOrientation(GetOrientationResults(resectionResult)), AngularUnit));

            if (GetBacksightResults(resectionResult) == null)
                return;

            var backSightResults = (BacksightResultsType[])GetBacksightResults(resectionResult);

            BacksightResultsType backSightResult;

            for (var i = 0; i < backSightResults.Length; i++)
            {
                backSightResult = backSightResults[i];

                // Each backsight entry gets a new search state. An entry is skipped silently when
                // its id names no technical point or when no observation satisfies the predicate.
                var searchState = new ResectionSearchState();
                searchState.sourceTechnicalPoint = GetTechnicalPoint((string)GetBacksightId(backSightResult));
                if (searchState.sourceTechnicalPoint == null)
                    continue;

                // FirstOrDefault takes only the first matching observation. If two entries match
                // the same observation, the later entry's values overwrite the earlier ones.
                var observation = setupApplication.SetupObservations.FirstOrDefault(searchState.IsMatchingTargetPoint);
                if (observation == null)
                    continue;

                ApplyBacksightResult(observation, backSightResult);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyHeightTransferResults(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults xmlResult, ITPSSetupApplication setupApplication)
        {
            // The height-transfer path sets only the height standard deviation on the application;
            // scale and orientation are not touched.
            var heightResults = GetHeightTransferHeightResults(xmlResult);
            if (heightResults != null && GetHeightResultsStdDevHgt(heightResults) != null)
                SetSdHeight(setupApplication, ConvertToDistance(ParseDouble(GetHeightResultsStdDevHgt(heightResults), GetInvariantCulture()), LinearUnit));

            if (GetHeightTransferBacksightResults(xmlResult) == null)
                return;

            var backSightResults = (BacksightResultsType[])GetHeightTransferBacksightResults(xmlResult);

            BacksightResultsType backSightResult;

            for (var i = 0; i < backSightResults.Length; i++)
            {
                backSightResult = backSightResults[i];

                // This path uses KnownBacksightSearchState and its IsMatchingTargetPointB
                // predicate rather than the resection search state.
                var searchState = new KnownBacksightSearchState();
                searchState.sourceTechnicalPoint = GetTechnicalPoint((string)GetBacksightId(backSightResult));
                if (searchState.sourceTechnicalPoint == null)
                    continue;

                var observation = setupApplication.SetupObservations.FirstOrDefault(searchState.IsMatchingTargetPointB);
                if (observation == null)
                    continue;

                ApplyBacksightResult(observation, backSightResult);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyMultipleBacksightResults(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults xmlResult, ITPSSetupApplication setupApplication)
        {
            // The scale handling repeats the resection path: the scale is set when specified, and
            // the option flag is OR'ed in when the scale is used.
            if (IsMultipleCalcScaleSpecified(xmlResult))
            {
                SetScale(setupApplication, GetMultipleCalcScale(xmlResult));

                if (IsMultipleScaleUsed(xmlResult))
                    SetSetupCalculationOptions(setupApplication,
                        GetSetupCalculationOptions(setupApplication) | SetupCalculationOptions.TransformationCalculatesTechnicalPoints);
            }

            // The height and orientation standard deviations are mutually exclusive here. When
            // height transfer is used and height results exist, orientation is never applied. When
            // height transfer is used but the height results are null, the orientation results are
            // applied instead.
            if (UsesHgtTransfer(xmlResult) && GetMultipleHeightResults(xmlResult) != null)
            {
                if (GetHeightResultsStdDevHgt(GetMultipleHeightResults(xmlResult)) != null)
                    SetSdHeight(setupApplication, ConvertToDistance(ParseDouble(GetHeightResultsStdDevHgt(GetMultipleHeightResults(xmlResult)), GetInvariantCulture()), LinearUnit));
            }
            else if (GetMultipleOrientationResults(xmlResult) != null)
            {
                SetSdHorizontalAngle(setupApplication, ConvertToAngle(GetStdDevHzOrientation(GetMultipleOrientationResults(xmlResult)), AngularUnit));
            }

            if (GetMultipleBacksightResults(xmlResult) == null)
                return;

            var backSightResults = (BacksightResultsType[])GetMultipleBacksightResults(xmlResult);

            BacksightResultsType backSightResult;

            for (var i = 0; i < backSightResults.Length; i++)
            {
                backSightResult = backSightResults[i];

                // This path uses MultipleBacksightSearchState with predicate
                // IsMatchingTargetPointC, and otherwise follows the same skip rules as the other
                // loops.
                var searchState = new MultipleBacksightSearchState();
                searchState.sourceTechnicalPoint = GetTechnicalPoint((string)GetBacksightId(backSightResult));
                if (searchState.sourceTechnicalPoint == null)
                    continue;

                var observation = setupApplication.SetupObservations.FirstOrDefault(searchState.IsMatchingTargetPointC);
                if (observation == null)
                    continue;

                ApplyBacksightResult(observation, backSightResult);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyKnownBacksightResults(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults xmlResult, ITPSSetupApplication setupApplication)
        {
            // Known-backsight results change only the first setup observation. An empty
            // observation list leaves everything unchanged.
            var setupToModify = setupApplication.SetupObservations.FirstOrDefault();
            if (setupToModify == null)
                return;

            SetBacksightOffsets(setupToModify, xmlResult);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetBacksightOffsets(ITPSSetupObservation observation, HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults xmlResult)
        {
            // These known-backsight values are passed to the converters as they are, with no
            // string parsing. The horizontal distance uses LinearUnit and the height delta uses
            // HeightUnit.
            SetDeltaHzDistance(observation, ConvertToDistance(GetKnownDeltaHzDist(xmlResult), LinearUnit));
            SetDeltaHeight(observation, ConvertToDistance(GetKnownDeltaHgt(xmlResult), HeightUnit));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyBacksightResult(ITPSSetupObservation observation, BacksightResultsType xmlResult)
        {
            // Each delta is optional. A null string leaves the observation's current value in
            // place, and a present string is parsed with the invariant culture before conversion.
            if (GetBacksightDeltaHzDist(xmlResult) != null)
                SetDeltaHzDistance(observation, ConvertToDistance(ParseDouble(GetBacksightDeltaHzDist(xmlResult), GetInvariantCulture()), LinearUnit));

            if (GetBacksightDeltaHgt(xmlResult) != null)
                SetDeltaHeight(observation, ConvertToDistance(ParseDouble(GetBacksightDeltaHgt(xmlResult), GetInvariantCulture()), HeightUnit));

            // The azimuth delta is gated on a "specified" flag rather than a null check, and it
            // goes through ConvertToRawAngle.
            if (IsBacksightDeltaHzSpecified(xmlResult))
                SetDeltaAzimuth(observation, ConvertToRawAngle(GetBacksightDeltaHz(xmlResult), AngularUnit));

            // The target usage is written for every backsight entry, whether or not any delta was
            // present.
            SetFreeStationTargetUsage(observation, ConvertToTargetUsage(GetBacksightUseKind(xmlResult)));

            // The id is resolved again here. If no technical point is found, the deltas written
            // above stay, but the target source and position are left as they were.
            var sourceTechnicalPoint = GetTechnicalPoint((string)GetBacksightId(xmlResult));
            if (sourceTechnicalPoint == null)
                return;

            SetTargetSource(observation, sourceTechnicalPoint);
            // The target position comes from the resolved technical point, so the observation's
            // target follows that point.
            SetTargetPosition(observation, GetTechnicalPointPosition2(sourceTechnicalPoint));
        }
        #endregion
    }
}
