using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
  /// <summary>
  /// ViewModel for ObsReview page
  /// </summary>
  internal sealed partial class ObsReviewViewModel : WizardPageViewModelBase
  {
    #region Public

    /// <summary>
    /// Determines whether next step is allowed
    /// </summary>
    /// <returns>True for enabling Next button, False otherwise.</returns>
    public override bool CanGoNext()
    {
      // Next is enabled only after the last Recalculate saw a finalized calculation and validation
      // reports no errors.
      return isFinalized && !ValidationContext.HasAnyErrors;
    }

    /// <summary>
    /// Handler called after a "use" checkbox is checked,
    /// either by user interaction or the binding (IsActive) in the parent view
    /// </summary>
    /// <param name="obs">Checked measurement ViewModel</param>
    public void OnCheckMeasurement(TPSMeasurementInSoaViewModel obs)
    {
      if (obs == null)
      {
        return;
      }

      TPSSetsOfAnglesMethod method = SetsOfAngles.Method;

      // Set before any set is toggled, so IsActive change notifications raised by the updates
      // below are ignored instead of re-entering these handlers; it is cleared only after
      // Recalculate.
      ignoreMeasurementIsActivePropertyChanged = true;

      switch (method)
      {
        case TPSSetsOfAnglesMethod.Full:
          // With one active target, the first checked measurement activates its set only on that
          // target, and every target row is refreshed, including inactive ones.
          if (SetsOfAngles.CountActiveTargets == 1)
          {
            // When we check the first (and therefore the only) target
            ActivateSet(obs.TargetId, obs.SetNr);
            foreach (GridViewSoaTargetItemViewModel target in targets)
            {
              OnUpdateTargetInfo(target, true, true);
            }

            break;
          }

          // Otherwise the set number is activated across targets, and only active targets are
          // refreshed, unless no set is active at all, in which case every target is refreshed.
          ActivateSet(obs.SetNr);
          foreach (GridViewSoaTargetItemViewModel target in targets)
          {
            if (SetsOfAngles.CountActiveSets == 0 || target.Target.IsActive)
            {
              OnUpdateTargetInfo(target, true, false);
            }
          }

          break;
        case TPSSetsOfAnglesMethod.Partial:
          if (SetsOfAngles.CountActiveSets == 1)
          {
            // When we check the first (and therefore the only) set
            ActivateSet(obs.TargetId, obs.SetNr);
            foreach (GridViewSoaTargetItemViewModel target in targets)
            {
              OnUpdateTargetInfo(target, true, true);
            }

            break;
          }

          ActivateSet(obs.SetNr);
          foreach (GridViewSoaTargetItemViewModel target in targets)
          {
            if (SetsOfAngles.CountActiveSets == 0 || target.Target.IsActive)
            {
              OnUpdateTargetInfo(target, true, false);
            }
          }

          break;
        case TPSSetsOfAnglesMethod.FaceLeftFaceRight:
          // In this method the set is activated by the measurement's own TargetId, not its parent
          // target, and every target row is refreshed.
          ActivateSet(obs.TargetId, obs.SetNr);
          foreach (GridViewSoaTargetItemViewModel target in targets)
          {
            OnUpdateTargetInfo(target, true, false);
          }

          break;
      }

      Recalculate();
      ignoreMeasurementIsActivePropertyChanged = false;
      // The error for the use property is re-raised and validation rerun so that CanGoNext
      // reflects the new selection.
#if OTHER_DOMAIN_VERSION
      NotifyOfErrorChange(GlobalResource.ReviewerClickUsePropertyErrorMessage);
#endif
      ValidationContext.Validate();
    }

    /// <summary>
    /// Handler called after a "use target" checkbox is checked,
    /// either by user interaction or the binding (IsActive) in the parent view
    /// </summary>
    /// <param name="targetViewModel">Target View Model</param>
    public void OnCheckTarget(GridViewSoaTargetItemViewModel targetViewModel)
    {
      if (targetViewModel != null)
      {
        // The target is activated before its row is refreshed, so the row shows the new state; it
        // also becomes the selected target.
        SetsOfAngles.IncludeTarget(targetViewModel.Target);
        OnUpdateTargetInfo(targetViewModel, false, true);
        SelectedTarget = targetViewModel;
        Recalculate();
      }

#if OTHER_DOMAIN_VERSION
      NotifyOfErrorChange(GlobalResource.ReviewerClickUsePropertyErrorMessage);
#endif
      ValidationContext.Validate();
    }

    /// <summary>
    /// Resets the tolerances and residuals to the defaults from the settings
    /// </summary>
    public void OnSetDefaultTolerances()
    {
      // Nothing is reset unless both the parameter object and the settings are present.
      if (TPSSetsOfAnglesParameter != null && TPSSettings != null)
      {
        ResidualsHz = TPSSettings.SetsOfAnglesResidualsHorizontalAngle;
        ResidualsV = TPSSettings.SetsOfAnglesResidualsVerticalAngle;
        ResidualsSlopeDist = TPSSettings.SetsOfAnglesResidualsSlopeDistance;
        ToleranceFaceDifferenceHz = TPSSettings.SetsOfAnglesFaceDifferenceHorizontalAngle;
        ToleranceFaceDifferenceV = TPSSettings.SetsOfAnglesFaceDifferenceVerticalAngle;
        ToleranceFaceDifferenceSlDist = TPSSettings.SetsOfAnglesFaceDifferenceSlopeDistance;
      }
    }

    /// <summary>
    /// Handler for the UnCheck an observation
    /// (as well as the binding (IsActive) from the outside)
    /// </summary>
    /// <param name="obs">Measurement ViewModel</param>
    public void OnUncheckMeasurement(TPSMeasurementInSoaViewModel obs)
    {
      if (obs == null)
      {
        return;
      }

      var method = SetsOfAngles.Method;

      ignoreMeasurementIsActivePropertyChanged = true;

      switch (method)
      {
        case TPSSetsOfAnglesMethod.Full:
        case TPSSetsOfAnglesMethod.Partial:
          // Removing the last active set leaves the target with no sets, so only that target's set
          // is deactivated and all rows are refreshed.
          if (SetsOfAngles.CountActiveSets == 1)
          {
            // There will be no set left, so disable the target.
            DeactivateSet(obs.TargetId, obs.SetNr);
            foreach (GridViewSoaTargetItemViewModel target in targets)
            {
              OnUpdateTargetInfo(target, true, false);
            }

            break;
          }

          DeactivateSet(obs.SetNr);
          // Otherwise the set number is deactivated across targets, and only the rows still marked
          // active are refreshed.
          foreach (GridViewSoaTargetItemViewModel target in targets.Where(o => o.Target.IsActive))
          {
            OnUpdateTargetInfo(target, true, true);
          }

          break;
        case TPSSetsOfAnglesMethod.FaceLeftFaceRight:
          DeactivateSet(obs.TargetId, obs.SetNr);
          foreach (GridViewSoaTargetItemViewModel target in targets)
          {
            OnUpdateTargetInfo(target, true, false);
          }

          break;
      }

      Recalculate();
      // Unlike the check handler, no error notification or validation run follows here.
      ignoreMeasurementIsActivePropertyChanged = false;
    }

    /// <summary>
    /// Handler for the UnCheck an target
    /// (as well as the binding (IsActive) from the outside)
    /// </summary>
    /// <param name="targetViewModel">Target ViewModel</param>
    public void OnUncheckTarget(GridViewSoaTargetItemViewModel targetViewModel)
    {
      if (targetViewModel == null)
      {
        return;
      }

      // The target is deactivated directly on the model, then its row is refreshed and it becomes
      // the selected target.
      TPSSetsOfAnglesNumerics.ExcludeTarget(targetViewModel.Target);
      OnUpdateTargetInfo(targetViewModel, false, true);
      SelectedTarget = targetViewModel;
      Recalculate();
    }

    /// <summary>
    /// Re-Calculate
    /// </summary>
    /// <param name="canRefreshIsEnabled">Flags for re-calculation of observations</param>
    public void Recalculate(bool canRefreshIsEnabled = false)
    {
      // Without sets of angles there is nothing to calculate, so the page reports not finalized
      // and Next stays disabled.
      if (SetsOfAngles == null)
      {
        isFinalized = false;
#if OTHER_DOMAIN_VERSION
        FirePropertyChanged(GlobalResource.IsFinalizedRuleHelpText);
#endif
        return;
      }

      // The finalized state is read before the observations and tolerances are refreshed from the
      // current calculation.
      isFinalized = SetsOfAngles.IsCalculated;

      UpdateObservations(canRefreshIsEnabled);

      OnUpdateTolerances();

#if OTHER_DOMAIN_VERSION
      FirePropertyChanged(GlobalResource.IsFinalizedRuleHelpText);
#endif
    }

    #endregion Public
  }
}
