using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    internal sealed partial class ObsReviewViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Deactivate all the measurements of a set on all the targets.
        /// </summary>
        /// <param name="setNr">The number of the set that should be deactivated.</param>
        private void DeactivateSet(int setNr)
        {
            foreach (var targetObservation in allObservations)
            {
                // Only the IsActive of the view models is changed here; the handlers decide what
                // happens to the underlying observations.
                foreach (var observation in targetObservation.Value.Where(o => o.SetNr == setNr))
                {
                    observation.IsActive = false;
                }
            }
        }
        
        /// <summary>
        /// Deactivate all the measurements of a set on a single target.
        /// </summary>
        /// <param name="targetId">The ID of the target that should be deactivated.</param>
        /// <param name="setNr">The number of the set that should be deactivated.</param>
        private void DeactivateSet(string targetId, int setNr)
        {
            BindableCollection<TPSMeasurementInSoaViewModel> targetObservations;
            // An unknown target id is ignored without error.
            if (allObservations.TryGetValue(targetId, out targetObservations))
            {
                foreach (var observation in targetObservations.Where(o => o.SetNr == setNr))
                {
                    observation.IsActive = false;
                }
            }
        }

        /// <summary>
        /// Gets the current tolerances.
        /// </summary>
        private void GetCurrentTolerances()
        {
            // With no application, the tolerance and residual properties keep their earlier
            // values.
            if (TPSSetsOfAnglesApplication != null)
            {
                this.ToleranceFaceDifferenceHz = SetsOfAngles.ToleranceHorizontalAngleFaceDifference;
                this.ToleranceFaceDifferenceSlDist = SetsOfAngles.ToleranceSlopeDistanceFaceDifference;
                this.ToleranceFaceDifferenceV = SetsOfAngles.ToleranceVerticalAngleFaceDifference;

                this.ResidualsHz = SetsOfAngles.ToleranceHorizontalAngleResidual;
                this.ResidualsSlopeDist = SetsOfAngles.ToleranceSlopeDistanceResidual;
                this.ResidualsV = SetsOfAngles.ToleranceVerticalAngleResidual;
            }
        }

        /// <summary>
        /// Gets the current details of sets of angles of the wizard.
        /// </summary>
        /// <returns>
        /// A <see cref="Dictionary"/> containing field name-value pairs with the current general details
        /// of the sets of angles of the wizard.
        /// </returns>
        private Dictionary<string, object> GetDetails()
        {
            // The cast gives null for any other boxed type, and the PointId call below would then
            // fail; this requires the boxed object to be a TPSInstrumentSetup.
            TPSInstrumentSetup instrumentSetup = setsOfAnglesWizardContext.TPSInstrumentSetupViewModel.BoxedObject as TPSInstrumentSetup;

            return new Dictionary<string, object>
            {
                { Resources.WizardInformationBase_SOA_StationId, instrumentSetup.PointId() },
                {
                    Resources.WizardInformationBase_SOA_TimeDate,
                    DateTimeFormatter.Default.ToString(instrumentSetup.DateTime)
                },
                {
                    Resources.WizardInformationBase_SOA_CalculationMethod,
                    EnumTranslationProvider.GetTranslation(
                        this.setsOfAnglesWizardContext.Method)
                },
                {
                    Resources.WizardInformationBase_SOA_ObservationType,
                    setsOfAnglesWizardContext.ObservationsType[setsOfAnglesWizardContext.SelectedType]
                }
            };
        }

        /// <summary>
        /// Gets the tolerance flags of the observations.
        /// </summary>
        /// <returns>
        /// The tolerance flags of the observations.
        /// </returns>
        private Dictionary<string, Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAnglesObservationQualifier>>
            GetFlaggedObservations()
        {
            if (TPSSetsOfAnglesApplication == null || TPSSetsOfAnglesApplication.Targets == null)
            {
                return null;
            }

            // Checks if, for each ITPSSetsOfAnglesObservation of each ITPSSetsOfAnglesTarget of the current ITPSSetsOfAnglesApplication, the properties "Qualifiers" is valid or not - this is important because we need it to find out which observations should be highlighted by the flags
            return TPSSetsOfAnglesApplication.Targets.ToDictionary(
                t => TPSSetsOfAnglesNumerics.PointId(t),
                target => GetMeasurementQualifiers(target));
        }

        /// <summary>
        /// Gets the observations for all the targets.
        /// </summary>
        /// <returns>
        /// A <see cref="Dictionary"/> containing pairs Target Id-Observations.
        /// </returns>
        private Dictionary<string, BindableCollection<TPSMeasurementInSoaViewModel>> GetObservations()
        {
            if (TPSSetsOfAnglesApplication == null || TPSSetsOfAnglesApplication.Targets == null)
            {
                return null;
            }

            if (this.UseTolerances)
            {
                // Flags are refreshed only when tolerances are in use; otherwise an earlier flag
                // dictionary stays in the field unchanged.
                this.allFlaggedObservations = this.GetFlaggedObservations();                
            }

            Dictionary<string, BindableCollection<TPSMeasurementInSoaViewModel>> aObservations
                = new Dictionary<string, BindableCollection<TPSMeasurementInSoaViewModel>>();

            // It makes takes a lot of time to create all de grid rows of a lot of targets, specially if they are flagged
            // One solution is to use the inizialization "IsNotifying = false" during the build of the list containing all the targets
            foreach (ITPSSetsOfAnglesTarget target in TPSSetsOfAnglesApplication.Targets)
            {
                string targetId = target.PointId();
                // Targets that share a point id are merged under the first one; observations of
                // later duplicates are not listed.
                if (!aObservations.ContainsKey(targetId))
                {
                    aObservations.Add(
                        targetId,
                        this.GetObservationsOnTarget(target));
                }
            }

            return aObservations;
        }

        /// <summary>
        /// Gets the observations on a specific target.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>
        /// The observations of the target.
        /// </returns>
        private BindableCollection<TPSMeasurementInSoaViewModel> GetObservationsOnTarget(
            ITPSSetsOfAnglesTarget target)
        {
            if (target == null)
            {
                return null;
            }

            // Notifications stay off while the rows are added so the grid does not react to each
            // Add; they are turned back on before the collection is returned.
            BindableCollection<TPSMeasurementInSoaViewModel> targetObservations =
                    new BindableCollection<TPSMeasurementInSoaViewModel> { IsNotifying = false };

            for (int o = 0; o < target.Observations.Count; o++)
            {
                ITPSSetsOfAnglesObservation observation = target.Observations[o];
                var flags = new TPSSetsOfAnglesObservationQualifier();

                // for each target in grid, if the target is flagged, check for the observation if the qualifiers are valid means that the current observation has some warnings and we need to know also which warning flags are true so that for each observation and face one, face two, the right flags should be shown
                var gridTarget = this.targets.FirstOrDefault(t => t.TargetId.Equals(target.PointId()));

                // Without tolerances, allFlaggedObservations may be null and IsTargetFlagged
                // returns false, so flags stays a default qualifier and no row gets flagged.
                if (IsTargetFlagged(target))
                {
                    flags = GetTargetFlags(target, observation);
                }

                // Face one
                if (observation.FaceOne != null)
                {
                    TPSMeasurementInSoaViewModel face1Observation = new TPSMeasurementInSoaViewModel(
                     target, observation, observation.FaceOne as ITPSInstrumentMeasurement, this.SetsOfAngles.GetSetNumber(observation), this.UseToleranceFaceDifferenceHz)
                    {
                        IsEnabled = observation.IsActive
                    };

                    // IsValidSet is indexed with the observation's set number, the set key used by
                    // GetValidSets.
                    if (IsValidSet(this.SetsOfAngles.GetSetNumber(observation)))
                    {
                        // A valid set forces the row enabled even when the observation itself is
                        // inactive; otherwise the row keeps the observation's IsActive.
                        face1Observation.IsEnabled = true;
                    }

                    // The grid target row is found by matching TargetId; if no row matches, the
                    // measurement flags are skipped as well, not only the target icon.
                    if (flags.IsValid && gridTarget != null)
                    {
                        // turns on the target flag, which is used so that the target would be highlighted with a flag icon. In GridViewSoaTargetItemViewModel, if IsFlagged == true, the flag icon is visible, else collapsed in xaml
                        gridTarget.IsFlagged = true;

                        // sets the observation as flagged because it has some warnings - at least one of IsHzFaceDifferenceFlagged/IsVFaceDifferenceFlagged/IsSlDistFaceDifferenceFlagged/IsFaceOneHzResidualFlagged/IsFaceOneVResidualFlagged/IsFaceOneSlDistResidualFlagged is true
                        face1Observation.IsHzFaceDifferenceFlagged = flags.IsHzFaceDifferenceFlagged;
                        face1Observation.IsVFaceDifferenceFlagged = flags.IsVFaceDifferenceFlagged;
                        face1Observation.IsSlDistFaceDifferenceFlagged = flags.IsSlDistFaceDifferenceFlagged;
                        face1Observation.IsHzResidualFlagged = flags.IsFaceOneHzResidualFlagged;
                        face1Observation.IsVResidualFlagged = flags.IsFaceOneVResidualFlagged;
                        face1Observation.IsSlDistResidualFlagged = flags.IsFaceOneSlDistResidualFlagged;
                    }

                    targetObservations.Add(face1Observation);
                }

                // Face two
                if (observation.FaceTwo != null && UseFaceTwo)
                {
                    TPSMeasurementInSoaViewModel face2Observation = new TPSMeasurementInSoaViewModel(
                        target, observation, observation.FaceTwo as ITPSInstrumentMeasurement, this.SetsOfAngles.GetSetNumber(observation), this.UseToleranceFaceDifferenceHz)
                    {
                        IsEnabled = observation.IsActive
                    };

                    if (IsValidSet(this.SetsOfAngles.GetSetNumber(observation)))
                    {
                        face2Observation.IsEnabled = true;
                    }

                    if (flags.IsValid && gridTarget != null)
                    {
                        // sets the target as flagged, which is used so that the target would be highlighted with a flag icon - if I.ex my current target has only one observation with face1+face2 and face two is flagged, but face one not, the user should know that at least one observation of the target is flagged
                        gridTarget.IsFlagged = true;

                        // sets the observation as flagged because it has some warnings - at least one of IsHzFaceDifferenceFlagged/IsVFaceDifferenceFlagged/IsSlDistFaceDifferenceFlagged/IsFaceTwoHzResidualFlagged/IsFaceTwoVResidualFlagged/IsFaceTwoSlDistResidualFlagged is true
                        face2Observation.IsHzFaceDifferenceFlagged = flags.IsHzFaceDifferenceFlagged;
                        face2Observation.IsVFaceDifferenceFlagged = flags.IsVFaceDifferenceFlagged;
                        face2Observation.IsSlDistFaceDifferenceFlagged = flags.IsSlDistFaceDifferenceFlagged;
                        face2Observation.IsHzResidualFlagged = flags.IsFaceTwoHzResidualFlagged;
                        face2Observation.IsVResidualFlagged = flags.IsFaceTwoVResidualFlagged;
                        face2Observation.IsSlDistResidualFlagged = flags.IsFaceTwoSlDistResidualFlagged;
                    }

                    targetObservations.Add(face2Observation);
                }
            }

            // This line must stay after the loop, or the grid never receives later changes to this
            // collection.
            targetObservations.IsNotifying = true;

            return targetObservations;
        }

        /// <summary>
        /// Gets the flags of a target.
        /// </summary>
        /// <param name="target">The target for which the flags should be retrieved.</param>
        /// <param name="observation">The observation for which the flags should be retrieved.</param>
        /// <returns>
        /// <see cref="TPSSetsOfAnglesObservationQualifier"/> of the target.
        /// </returns>
        private TPSSetsOfAnglesObservationQualifier GetTargetFlags(ITPSSetsOfAnglesTarget target, ITPSSetsOfAnglesObservation observation)
        {
            TPSSetsOfAnglesObservationQualifier flags = new TPSSetsOfAnglesObservationQualifier();

            if (target != null && observation != null)
            {
                // A target without an entry, or an observation missing from it, yields a default
                // qualifier; TryGetValue sets flags to its default on a miss.
                if (allFlaggedObservations.ContainsKey(target.PointId()))
                {
                    allFlaggedObservations[target.PointId()].TryGetValue(observation, out flags);
                }
            }

            return flags;
        }

        /// <summary>
        /// Gets valid sets for a TPSSetsOfAnglesApplication application.
        /// </summary>
        /// <param name="application">The TPSSetsOfAnglesApplication application to be analized.</param>
        /// <returns>The sets containing only valid observations.</returns>
        private Dictionary<int, bool> GetValidSets(ITPSSetsOfAnglesApplication application)
        {
            Dictionary<int, int> observationsPerSet = new Dictionary<int, int>();

            for (int o = 0; o < application.Sets.Count; o++)
            {
                // A set counts only observations that are both active and valid; an inactive
                // observation lowers the count even when it is valid.
#if OTHER_DOMAIN_VERSION
                observationsPerSet.Add(o, application.Sets[o].Observations.Where(obs => obs.IsActive).Count(x => x.Observation.Validity));
#else
                observationsPerSet.Add(o, application.Sets[o].Observations.Count(obs => obs.IsActive));
#endif
            }

            // Max throws on an empty sequence, so this requires the application to have at least
            // one set.
            var maxPerSet = observationsPerSet.Values.Max();

            // returns a dictionary, where for each set as key and value is set as true if there are no invalid observations, else set as false
            return observationsPerSet.ToDictionary(x => x.Key, x => x.Value == maxPerSet);
        }

        /// <summary>
        /// Gets a value indicating whether the current setup is changed or not.
        /// </summary>
        /// <returns>
        /// Yes if the current setup is changed, otherwise No.
        /// </returns>
        private bool IsSetupChanged()
        {
            TPSInstrumentSetup instrumentSetup =
                setsOfAnglesWizardContext.TPSInstrumentSetupViewModel.BoxedObject as TPSInstrumentSetup;

            // A null setup on either side counts as changed, so the caller treats a missing setup
            // as needing a refresh.
            if (instrumentSetup != null && this.SetsOfAngles != null
                && instrumentSetup.Equals(this.SetsOfAngles.Setup))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether the target is flagged or not - the method is required in order to get flagged/not flagged
        /// observations from targets.
        /// </summary>
        /// <param name="target">The target for which it should be determined whether is flagged or not.</param>
        /// <returns>True if the target is flagged, else false.</returns>
        private bool IsTargetFlagged(ITPSSetsOfAnglesTarget target)
        {
            if (target != null)
            {
                // if I.ex a target didn't have any warnings/flags, the target will not be shown in this.allFlaggedObservations and should not have flags set. therefore checking if the current target is in the flagged target list
                if (this.allFlaggedObservations != null && this.allFlaggedObservations.ContainsKey(target.PointId()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks if a set of sets of angles is valid, i.e. has all valid observations.
        /// </summary>
        /// <param name="setId">The set Id.</param>
        /// <returns>Yes, if the set contains all valid observations, otherwise No.</returns>
        private bool IsValidSet(int setId)
        {
            bool validSet = false;

            // Valid sets are computed once and cached; the cache is not refreshed here when
            // measurements are later activated or deactivated.
            if (this.validSets == null)
            {
                validSets = GetValidSets(this.TPSSetsOfAnglesApplication);
            }

            if (this.validSets != null)
            {
                // A set id not present in the dictionary leaves validSet false, so unknown sets
                // count as invalid.
                validSets.TryGetValue(setId, out validSet);
            }

            return validSet;
        }

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            GridViewSoaTargetItemViewModel targetRow = sender as GridViewSoaTargetItemViewModel;
            TPSMeasurementInSoaViewModel targetObservation = sender as TPSMeasurementInSoaViewModel;

            if (targetRow != null)
            {
                // Only SetIsActive changes on target rows are handled; all other property changes
                // on rows are ignored.
                if (string.Equals(e.PropertyName, "SetIsActive"))
                {
                    if (targetRow.SetIsActive)
                    {
                        this.OnCheckTarget(targetRow);
                    }
                    else
                    {
                        this.OnUncheckTarget(targetRow);
                    }
                }
            }
            else if (targetObservation != null)
            {
                // While this flag is set, IsActive changes on measurements are ignored, so bulk
                // updates do not trigger the per-measurement check and uncheck handlers.
                if (this.ignoreMeasurementIsActivePropertyChanged)
                {
                    return;
                }

                if (string.Equals(e.PropertyName, "IsActive"))
                {
                    if (targetObservation.IsActive)
                    {
                        this.OnCheckMeasurement(targetObservation);
                    }
                    else
                    {
                        this.OnUncheckMeasurement(targetObservation);
                    }
                }
            }
        }
    }
}
