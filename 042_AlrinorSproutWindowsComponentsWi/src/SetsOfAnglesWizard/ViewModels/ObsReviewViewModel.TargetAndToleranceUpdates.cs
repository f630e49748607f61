/*
 * Keeps the flag and validity state of the observations review page in step with the tolerance
 * settings, working on the shared targets, allObservations, allFlaggedObservations and isFinalized
 * fields. OnUpdateTolerances rebuilds the flagged-observation map, marks each listed target as
 * flagged or not, then runs OnUpdateTargetFlags on every observation to copy its face-difference
 * and per-face residual flags. OnUpdateUseTolerances passes the tolerance switch on to every
 * observation and target. OnUpdateTargetInfo recounts invalid targets, sets target validity and
 * the isFinalized field, and raises change notifications for the invalid-observation and
 * invalid-target summaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
    /// <summary>
    /// The view model for "Observations Review" page of Sets of Angles wizard.
    /// </summary>
    internal sealed partial class ObsReviewViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Handles 'UpdateTargetFlags' event of <see cref="TPSMeasurementInSoaViewModel"/> view model.
        /// </summary>
        /// <param name="tpsMeasurementInSoaViewModel">The TPS measurement in SOA view model.</param>
        private void OnUpdateTargetFlags(TPSMeasurementInSoaViewModel tpsMeasurementInSoaViewModel)
        {
            var tpsObservation = tpsMeasurementInSoaViewModel;

            // Inactive observations keep whatever flags they already have.
            if (!tpsObservation.IsActive)
            {
                return;
            }

            // When the target is not flagged, the flags copied below come from this newly built
            // qualifier, so any flags set earlier are overwritten instead of kept.
            var qualifiers = new TPSSetsOfAnglesObservationQualifier();
            var target = targets.FirstOrDefault(x => x.Target == tpsObservation.Target);

            if (IsTargetFlagged(tpsObservation.Target))
            {
                qualifiers = GetTargetFlags(tpsObservation.Target, tpsObservation.Entity);
            }

            // An observation whose target is not in the targets list is left unchanged, even if
            // its flags were already looked up above.
            if (target == null)
            {
                return;
            }

            // Face-difference flags are copied whatever the face is; only the residual flags
            // depend on the face.
            tpsObservation.IsHzFaceDifferenceFlagged = qualifiers.IsHzFaceDifferenceFlagged;
            tpsObservation.IsVFaceDifferenceFlagged = qualifiers.IsVFaceDifferenceFlagged;
            tpsObservation.IsSlDistFaceDifferenceFlagged = qualifiers.IsSlDistFaceDifferenceFlagged;

            // For a face other than One or Two, the residual flags keep their previous values.
            if (tpsObservation.Face == FaceKind.One)
            {
                tpsObservation.IsHzResidualFlagged = qualifiers.IsFaceOneHzResidualFlagged;
                tpsObservation.IsVResidualFlagged = qualifiers.IsFaceOneVResidualFlagged;
                tpsObservation.IsSlDistResidualFlagged = qualifiers.IsFaceOneSlDistResidualFlagged;
            }
            else if (tpsObservation.Face == FaceKind.Two)
            {
                tpsObservation.IsHzResidualFlagged = qualifiers.IsFaceTwoHzResidualFlagged;
                tpsObservation.IsVResidualFlagged = qualifiers.IsFaceTwoVResidualFlagged;
                tpsObservation.IsSlDistResidualFlagged = qualifiers.IsFaceTwoSlDistResidualFlagged;
            }
        }

        /// <summary>
        /// Updates validity information about the specified target group of observations, e.g. how many observations are 
        /// invalid, or how many target groups are invalid.
        /// </summary>
        /// <param name="target">The target that should be updated.</param>
        /// <param name="checkTargetConsistency">Specifies whether observation validity should also be checked.</param>
        /// <param name="checkTargetsConsistency">Specifies whether target validity should also be checked.</param>
        private void OnUpdateTargetInfo(GridViewSoaTargetItemViewModel target, bool checkTargetConsistency, bool checkTargetsConsistency)
        {
            if (target is null)
            {
                return;
            }

            // This runs before the count below, so the count sees whatever this call changes on
            // the target.
            UpdateTargetProperties(target);

            // A target counts as invalid when it has at least one invalid observation; for
            // example, three targets with 0, 2 and 0 invalid observations give 1.
            int invalidTargets = targets.Count(x => x.InvalidObservationsCount > 0);

            // observations
            if (checkTargetConsistency)
            {
                if (target.InvalidObservationsCount > 0)
                {
                    target.IsTargetValid = false;

                    NotifyOfPropertyChange(nameof(InvalidObservationsInfo));
                    NotifyOfPropertyChange(nameof(InvalidTargetsInfo));
                }
                else
                {
                    // This branch runs only when the current target has no invalid observations.
                    // If other targets still have some, only the targets without invalid
                    // observations become valid; otherwise every target becomes valid.
                    if (invalidTargets > 0)
                    {
                        foreach (GridViewSoaTargetItemViewModel currTarget in targets.Where(x => x.InvalidObservationsCount == 0))
                        {
                            currTarget.IsTargetValid = true;
                        }
                    }
                    else
                    {
                        foreach (GridViewSoaTargetItemViewModel currTarget in targets)
                        {
                            currTarget.IsTargetValid = true;
                        }
                    }

                    // Whenever the current target has no invalid observations, isFinalized is set
                    // here, before the target check below may change it again.
                    isFinalized = true;

                    NotifyOfPropertyChange(nameof(InvalidObservationsInfo));
                    NotifyOfPropertyChange(nameof(InvalidTargetsInfo));
                }
            }

            // targets
            if (!checkTargetsConsistency)
            {
                return;
            }

            // With no invalid targets, isFinalized is cleared. With invalid targets, it is set
            // only if it is not set already, so no notification is raised when nothing changes.
            if (invalidTargets == 0)
            {
                isFinalized = false;

                NotifyOfPropertyChange(nameof(InvalidTargetsInfo));
            }
            else if (!isFinalized)
            {
                isFinalized = true;

                NotifyOfPropertyChange(nameof(InvalidTargetsInfo));
            }
        }

        /// <summary>
        /// Handles changes of tolerance values - repeats the review if the tolerance values are changed.
        /// </summary>
        private void OnUpdateTolerances()
        {
            // Returns before any work while the targets list has not been filled.
            if (targets is null)
            {
                return;
            }

            // While tolerances are switched off, flags are not recomputed at all.
            if (!UseTolerances)
            {
                return;
            }

            // --- Deal with flags for groups/targets.

            allFlaggedObservations = GetFlaggedObservations();

            // --- Deal with target/group IDs.

            foreach (KeyValuePair<string, Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAnglesObservationQualifier>> flaggedObservation in allFlaggedObservations)
            {
                // Targets are matched to the map keys by TargetId. A target with no entry in the
                // map keeps its current IsFlagged value.
                GridViewSoaTargetItemViewModel target = targets.FirstOrDefault(x => x.TargetId == flaggedObservation.Key);
                if (target != null)
                {
                    target.IsFlagged = flaggedObservation.Value.Count > 0;
                }
            }

            // --- Deal with observations in groups/targets and their flags.
            foreach (var observations in allObservations)
            {
                foreach (TPSMeasurementInSoaViewModel currObservation in observations.Value)
                {
                    // Every observation of every group is refreshed; inactive ones are skipped
                    // inside OnUpdateTargetFlags.
                    OnUpdateTargetFlags(currObservation);
                }
            }
        }

        /// <summary>
        /// Handles changes of properties that decide whether the target flags will be used.
        /// </summary>
        private void OnUpdateUseTolerances()
        {
            // Only allObservations is checked for null here; the targets loops below assume
            // targets is already set.
            if (allObservations is null)
            {
                return;
            }

            // UpdateTargetFlags always receives the opposite of UseTolerances: false when
            // tolerances are on and true when they are off.
            if (UseTolerances)
            {
                foreach (TPSMeasurementInSoaViewModel currObservation in allObservations.SelectMany(x => x.Value))
                {
                    UpdateTargetFlags(currObservation, false);
                }
            }
            else
            {
                foreach (TPSMeasurementInSoaViewModel currObservation in allObservations.SelectMany(x => x.Value))
                {
                    UpdateTargetFlags(currObservation, true);
                }
            }

            // After this step, IsFlagIgnored on each target equals the opposite of UseTolerances.
            if (UseTolerances)
            {
                foreach (GridViewSoaTargetItemViewModel target in targets)
                {
                    target.IsFlagIgnored = false;
                }
            }
            else
            {
                foreach (GridViewSoaTargetItemViewModel target in targets)
                {
                    target.IsFlagIgnored = true;
                }
            }
        }
    }
}
