/*
 * Runs a three-page wizard over one shared context and, on finish, prunes the measure-foresight
 * data before committing the instrument setup. Every page gets the same context object, so what
 * the settings and calculation pages change is what Finish later inspects. Finish goes ahead only
 * when both view models exist and cleaning succeeds. It then commits the setup, records a modify
 * operation in the catalog history when a catalog is present, and calls the base finish. Cleaning
 * handles the backsight first, then the foresight targets, then the sets.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
  public sealed partial class MeasureForesightWizardViewModel : WizardViewModelBase
  {
    #region Fields

    private readonly MeasureForesightWizardContext measureForesightWizardContext;

    #endregion

    #region Methods

    /// <summary>
    /// Any early return skips base.Finish.
    /// </summary>
    public override void Finish()
    {
      if (this.measureForesightWizardContext.TPSInstrumentSetupViewModel == null)
      {
        return;
      }

      if (this.measureForesightWizardContext.TPSMeasureForesightApplicationViewModel == null)
      {
        return;
      }

      // Remove inactive or empty observations, targets and sets before committing.
      if (!CleanTPSMeasureForesightApplication(this.measureForesightWizardContext))
      {
        return;
      }

      // The commit happens only after cleaning, so the pruned observations are what gets
      // committed.
      this.measureForesightWizardContext.TPSInstrumentSetupViewModel.Commit();

      var catalog = this.measureForesightWizardContext.Catalog;
      if (catalog != null)
      {
        catalog.History.Do(
          Operation.Factory.NewModifyOperation(this.measureForesightWizardContext.TPSInstrumentSetupViewModel));
      }

      base.Finish();
    }

    /// <summary>
    /// Pages are yielded in display order and all share the one context.
    /// </summary>
    protected override IEnumerable<WizardPageViewModelBase> GetPages()
    {
      yield return new WizardPageSettingsViewModel(this.measureForesightWizardContext);
      yield return new WizardPageCalculationViewModel(this.measureForesightWizardContext);
      yield return new WizardPageResultViewModel(this.measureForesightWizardContext);
    }
    
    /// <summary>
    /// Removes inactive and empty observations from the backsight, the targets and the sets. When only face one is measured, the face two data is cleared.
    /// Targets that are not active or have no observations left and sets without observations are removed.
    /// </summary>
    private static bool CleanTPSMeasureForesightApplication(
      object measureForesightWizardContext)
    {
      List<ITPSMeasureForesightTarget> targets;
      List<ITPSMeasureForesight> sets;
      int count;

      var applicationViewModel = ((MeasureForesightWizardContext)measureForesightWizardContext)?.TPSMeasureForesightApplicationViewModel;
      if (applicationViewModel?.Backsight == null)
      {
        return false;
      }

      var observationKind = ((MeasureForesightWizardContext)measureForesightWizardContext).ObservationKind;

      ITPSMeasureForesightTarget backsight = applicationViewModel.Backsight;
      // Only inactive backsight observations are dropped; unlike targets, an emptied backsight is
      // kept.
      backsight.Observations.RemoveAll(observation => !observation.IsActive);

      if (observationKind == ObservationKind.FaceOne)
      {
        foreach (var observation in backsight.Observations)
        {
          observation.FaceTwo = null;
        }

        if (backsight.Reduced != null)
        {
          var backsightMeasurements = ((ICompositeMeasurement)backsight.Reduced).Measurements;
          // ToList snapshots the face-two matches so that removing them does not change the
          // collection being enumerated.
          foreach (var measurement in backsightMeasurements.OfType<ITPSMeasurement>().Where(m => m.IsFace2()).ToList())
          {
            backsightMeasurements.Remove(measurement);
          }
        }
      }

      // copy list to be able to remove from the original collection
      count = 0;
      targets = applicationViewModel.Foresights.ToList();

      // Remove non selected targets and targets without observations
      for (var i = 0; i < targets.Count; i++)
      {
        var target = targets[i];
        // A null target is skipped and stays in the foresight list.
        if (target == null)
        {
          continue;
        }

        if (observationKind == ObservationKind.FaceOne)
        {
          foreach (var observation in target.Observations)
          {
            observation.FaceTwo = null;
          }

          if (target.Reduced != null)
          {
            var targetMeasurements = ((ICompositeMeasurement)target.Reduced).Measurements;
            foreach (var measurement in targetMeasurements.OfType<ITPSMeasurement>().Where(m => m.IsFace2()).ToList())
            {
              targetMeasurements.Remove(measurement);
            }
          }
        }

        // In face-one mode FaceTwo was cleared just above, so an observation that had only face
        // two is now empty and is removed here.
        target.Observations.RemoveAll(observation => !observation.IsActive || (observation.FaceOne == null && observation.FaceTwo == null));

        if (!target.IsActive || target.Observations.Count == 0)
        {
          // The list shrinks as entries go, so count shifts later indices back. For example, with
          // targets A, B and C where A and B go, i=0 removes index 0 and i=1 also removes index 0,
          // leaving C.
          applicationViewModel.Foresights.RemoveAt(i - count++);
        }
      }

      // Remove the sets that contain no observations anymore
      count = 0;
      sets = applicationViewModel.Sets.ToList();

      for (var j = 0; j < sets.Count; j++)
      {
        var current = sets[j];

        if (observationKind == ObservationKind.FaceOne)
        {
          foreach (var observation in current.Observations)
          {
            observation.FaceTwo = null;
          }
        }

        // Sets have no active flag of their own; they are judged only by their remaining
        // observations.
        current.Observations.RemoveAll(observation => !observation.IsActive || (observation.FaceOne == null && observation.FaceTwo == null));

        if (current.Observations.Count == 0)
        {
          // The same shifting index as in the target loop keeps removals aligned with the
          // snapshot.
          applicationViewModel.Sets.RemoveAt(j - count++);
        }
      }

      // True signals that Finish may commit.
      return true;
    }

    #endregion
  }
}
