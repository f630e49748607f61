using Caliburn.Micro;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
    internal sealed partial class ObsReviewViewModel : WizardPageViewModelBase
    {
        #region Private Methods
        private void UpdateObservations(bool canRefreshIsEnabled)
        {
            // Nothing is done when there are no observations, so targets are not refreshed in that
            // case either.
            if (allObservations == null || allObservations.Count == 0)
            {
                return;
            }
            foreach (TPSMeasurementInSoaViewModel item in allObservations.SelectMany(m => m.Value))
            {
                item.Refresh(canRefreshIsEnabled);
            }
            // Targets are refreshed after every measurement's flag is set, so each target reads
            // the final state.
            foreach (GridViewSoaTargetItemViewModel item in targets)
            {
                item.Refresh();
            }
        }

        private void UpdateTargetProperties(GridViewSoaTargetItemViewModel targetItemViewModel)
        {
            ITPSSetsOfAnglesTarget target = targetItemViewModel.Target;
            // The distributed fixing vertical angle depends on UseFaceTwo, so this must run again
            // whenever that setting changes.
#if OTHER_DOMAIN_VERSION
            targetItemViewModel.DistributedFixingVerticalAngle = TPSSetsOfAnglesNumerics.GetDistributedFixingVerticalAngle(target, UseFaceTwo);
            targetItemViewModel.ObservationsPerTarget = TPSSetsOfAnglesNumerics.CalculateObservationsPerTarget(target);
            targetItemViewModel.FaceTwo = target.FaceTwo;
#else
            targetItemViewModel.FaceTwo = TPSSetsOfAnglesNumerics.CountActiveFaceTwoMeasurements(target);
#endif
            // Without a mean observation the reduced values are NaN, not zero, so the grid shows
            // no result instead of a false zero angle or distance.
#if OTHER_DOMAIN_VERSION
            if (TPSSetsOfAnglesNumerics.GetMeanObservation(targetItemViewModel.Target) != null)
            {
                targetItemViewModel.ReducedHorizontalAngle = TPSSetsOfAnglesNumerics.GetReducedHorizontalAngle(target);
                targetItemViewModel.ReducedVerticalAngle = TPSSetsOfAnglesNumerics.GetReducedVerticalAngle(target);
                targetItemViewModel.ReducedSlopeDistance = TPSSetsOfAnglesNumerics.GetReducedSlopeDistance(target);
            }
            else
            {
                targetItemViewModel.ReducedHorizontalAngle = double.NaN;
                targetItemViewModel.ReducedVerticalAngle = double.NaN;
                targetItemViewModel.ReducedSlopeDistance = double.NaN;
            }
#else
            if (target.Reduced != null)
            {
                targetItemViewModel.ReducedHorizontalAngle = target.Reduced.HorizontalAngle;
                targetItemViewModel.ReducedVerticalAngle = target.Reduced.VerticalAngle;
                targetItemViewModel.ReducedSlopeDistance = target.Reduced.SlopeDistance;
            }
            else
            {
                targetItemViewModel.ReducedHorizontalAngle = double.NaN;
                targetItemViewModel.ReducedVerticalAngle = double.NaN;
                targetItemViewModel.ReducedSlopeDistance = double.NaN;
            }
#endif
        }

        private string ValidateTargets()
        {
            if (Targets != null)
            {
                // One target outside tolerance is enough to fail the page; a null or empty target
                // list gives an empty message, which counts as valid.
                if (Targets.Count((GridViewSoaTargetItemViewModel t) => !t.ToleranceResult) >= 1)
                {
                    return ValidationResourcesHelper.GetString("SOAReviewPage_ToleranceValidationError");
                }
                return string.Empty;
            }
            return string.Empty;
        }
        #endregion

        private void SubscribePropertyChanged()
        {
            foreach (GridViewSoaTargetItemViewModel target in targets)
            {
                target.PropertyChanged += OnPropertyChanged;

                // Measurements are looked up by the target's point id; a target with no entry in
                // allObservations gets only its own handler and no measurement handlers.
                if (allObservations.TryGetValue(TPSSetsOfAnglesNumerics.PointId(target.Target), out BindableCollection<TPSMeasurementInSoaViewModel> measurements))
                {
                    foreach (TPSMeasurementInSoaViewModel item in measurements)
                    {
                        item.PropertyChanged += OnPropertyChanged;
                    }
                }
            }
        }
        /// <summary>
        /// This must walk the same targets and point ids as SubscribePropertyChanged, or handlers
        /// stay attached and OnPropertyChanged fires more than once per change.
        /// </summary>
        private void UnsubscribePropertyChanged()
        {
            foreach (GridViewSoaTargetItemViewModel target in targets)
            {
                target.PropertyChanged -= OnPropertyChanged;
                if (allObservations.TryGetValue(TPSSetsOfAnglesNumerics.PointId(target.Target), out BindableCollection<TPSMeasurementInSoaViewModel> measurements))
                {
                    foreach (TPSMeasurementInSoaViewModel item in measurements)
                    {
                        item.PropertyChanged -= OnPropertyChanged;
                    }
                }
            }
        }

        private Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAnglesObservationQualifier> GetMeasurementQualifiers(ITPSSetsOfAnglesTarget target)
        {
            return SetsOfAngles.GetMeasurementQualifiers(target);
        }
    }
}
