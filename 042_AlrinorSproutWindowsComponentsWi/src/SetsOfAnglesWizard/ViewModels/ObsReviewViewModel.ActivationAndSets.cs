using Caliburn.Micro;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Utility;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
   internal sealed partial class ObsReviewViewModel : WizardPageViewModelBase
   {
      #region Overrides of Screen

      protected override void OnActivate()
      {
         base.OnActivate();

         GetCurrentTolerances();

         setsOfAnglesWizardContext.UpdateInfo(GetDetails());

         // When the wizard context reports no change, the existing grid is kept and only the
         // property-changed handlers are reattached.
         if (!setsOfAnglesWizardContext.IsUpdated)
         {
            SubscribePropertyChanged();
            return;
         }

         // Returns null when ItemsInSoa is null; the null check below keeps the later Clone calls
         // from running on it.
         IEnumerable<ITPSInstrumentMeasurement> tPSInstrumentMeasurements = GetMeasurementsFromAddedPoints(setsOfAnglesWizardContext.ItemsInSoa);

         if (setsOfAnglesWizardContext.ItemsInSoa != null)
         {
            useFaceTwo = GetFaceKind(setsOfAnglesWizardContext.SelectedType);

            bool canUpdate = CanUpdateMeasurements();

            // The first entry builds the computation from cloned measurements and settings, so
            // edits made on this page do not reach the source objects.
            if (SetsOfAngles == null)
            {
               setsOfAnglesWizardContext.SetsOfAngles = new SetsOfAngles(tPSInstrumentMeasurements.Clone(),
                       (ITPSSetsOfAnglesParameter)TPSSettings.Clone(),
                       setsOfAnglesWizardContext.Method, useFaceTwo);
            }
            else if (canUpdate)
            {
               SetsOfAngles.UseFaceTwo = useFaceTwo;
               SetsOfAngles.Method = setsOfAnglesWizardContext.Method;
               SetsOfAngles.Update(tPSInstrumentMeasurements.Clone());

               // Valid sets are recomputed only when an existing computation is updated, because
               // TotalSets below is counted from them.
               validSets = GetValidSets(TPSSetsOfAnglesApplication);
            }

            TPSSetsOfAnglesParameter.UseHorizontalAngleFaceDifference = UseTolerances;
            TPSSetsOfAnglesParameter.UseVerticalAngleFaceDifference = UseTolerances;
            TPSSetsOfAnglesParameter.UseSlopeDistanceFaceDifference = UseTolerances;

            // The target list is rebuilt on every update, and each target and measurement gets its
            // handler again below.
            targets = new BindableCollection<GridViewSoaTargetItemViewModel>();
            targets.AddRange(GetTargetsView(SetsOfAngles));

            allObservations = GetObservations();

            // TotalSets is the number of sets flagged valid, and it is left unchanged when there
            // are no observations.
            if (allObservations.Any())
            {
               TotalSets = validSets.Values.Count(b => b);
            }

            foreach (GridViewSoaTargetItemViewModel target in targets)
            {
               BindableCollection<TPSMeasurementInSoaViewModel> bcv;

               if (allObservations.TryGetValue(target.TargetId, out bcv))
               {
                  UpdateTargetProperties(target);
                  target.TotalSets = TotalSets;
                  target.SetBindableMeasurementCollection(bcv);

                  foreach (TPSMeasurementInSoaViewModel meas in bcv)
                  {
                     meas.PropertyChanged += OnPropertyChanged;
                  }

                  target.PropertyChanged += OnPropertyChanged;
               }
            }

            Recalculate(canUpdate);

            SetsDetail = GetSetsDetailVisibility(setsOfAnglesWizardContext.Method);

            UseFaceTwo = useFaceTwo;

            NotifyOfPropertyChange(() => Targets);
         }

         // The flag is cleared so that the next activation rebuilds only after the context marks a
         // change again.
         setsOfAnglesWizardContext.IsUpdated = false;

         // Tolerances are read again after the parameters were set from UseTolerances above.
         GetCurrentTolerances();
      }

      protected override void OnDeactivate(
         bool close)
      {
         // Settings are saved before the handlers are detached, so tolerance choices persist
         // across pages.
#if OTHER_DOMAIN_VERSION
         TPSSettings.Save();
#endif

         UnsubscribePropertyChanged();

         base.OnDeactivate(close);
      }
      #endregion

      #region Private methods

      /// <summary>
      /// Marks every observation of the given set for deletion, but only on targets that are
      /// active; inactive targets keep their observations.
      /// </summary>
      private void ActivateSet(
         int setNr)
      {
         foreach (var targetKv in allObservations)
         {
            foreach (TPSMeasurementInSoaViewModel meas in targetKv.Value)
            {
               if (meas.Target.IsActive)
               {
                  if (meas.SetNr == setNr)
                  {
                     meas.IsActive = true;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Marks one target's observations in the set and reactivates that target when it is
      /// inactive, so the marked observations stay visible. An unknown target id changes nothing.
      /// </summary>
      private void ActivateSet(
         string targetId,
         int setNr)
      {
         if (allObservations.TryGetValue(targetId, out var bcv))
         {
            foreach (TPSMeasurementInSoaViewModel meas in bcv.Where(obs => obs.SetNr == setNr))
            {
               meas.IsActive = true;

               if (!meas.Target.IsActive)
               {
                  meas.Target.IsActive = true;
               }
            }

            return;
         }

         return;
      }

      /// <summary>
      /// SelectedFaceType 1 means every set is used, and 0 or any other value means it is not.
      /// </summary>
      private static bool GetFaceKind(
         int selectedType)
      {
         if (selectedType == 0)
         {
            return false;
         }

         if (selectedType == 1)
         {
            return true;
         }

         return false;
      }

      private static IEnumerable<ITPSInstrumentMeasurement> GetMeasurementsFromAddedPoints(
         IEnumerable<GridViewPointsItemViewModel> itemsInSoa)
      {
         if (itemsInSoa == null)
         {
            return null;
         }

         var measurementsList = new List<ITPSInstrumentMeasurement>();

         // all points used in sets of angles following the given order in UI
         foreach (GridViewPointsItemViewModel pointItem in itemsInSoa)
         {
            // all measurements in point
            measurementsList.AddRange(pointItem.Measurements.OfType<ITPSInstrumentMeasurement>());
         }

         return measurementsList;
      }

      /// <summary>
      /// Set details are shown for the Through and Cyclic methods, and hidden for Path and for any
      /// other value.
      /// </summary>
      private static bool GetSetsDetailVisibility(
         TPSSetsOfAnglesMethod method)
      {
         switch (method)
         {
            case TPSSetsOfAnglesMethod.Path:
               return false;
            case TPSSetsOfAnglesMethod.Through:
               return true;
            case TPSSetsOfAnglesMethod.Cyclic:
               return true;
         }

         return false;
      }

      /// <summary>
      /// Reference targets are excluded and the rest are ordered by creation time. The method
      /// returns null when there is no computation, application or target list.
      /// </summary>
      private static IEnumerable<GridViewSoaTargetItemViewModel> GetTargetsView(
         object soa)
      {
         if (soa == null || ((SetsOfAngles)soa).Application == null || ((SetsOfAngles)soa).Application.Targets == null)
         {
            return null;
         }

#if OTHER_DOMAIN_VERSION
         return ((SetsOfAngles)soa).Application.Targets
            .Where(targ => targ.Type != TPSSetsOfAnglesTargetType.Reference)
            .OrderBy(targ => targ.TimestampCreationUtc)
            .Select(targ => new GridViewSoaTargetItemViewModel(
               targ.Name,
               targ.Id,
               targ.IsUsed,
               targ.IsActive,
               targ.IsObservable))
            .ToList();
#else
         return ((SetsOfAngles)soa).Application.Targets
            .Select(targ => new GridViewSoaTargetItemViewModel(targ))
            .ToList();
#endif
      }

      /// <summary>
      /// Returns true when the setup, method, face choice or number of non-reference targets
      /// changed, or when the target ids differ. Returns false when there is no application or no
      /// targets yet.
      /// </summary>
      private bool CanUpdateMeasurements()
      {
         if (TPSSetsOfAnglesApplication == null)
         {
            return false;
         }

         if (TPSSetsOfAnglesApplication.Targets.Count() == 0)
         {
            return false;
         }

#if OTHER_DOMAIN_VERSION
         List<string> previousTargetIds = TPSSetsOfAnglesApplication.Targets
            .Where(target => target.Type != TPSSetsOfAnglesTargetType.Reference)
            .Select(target => target.Id)
            .ToList();
#else
         List<string> previousTargetIds = TPSSetsOfAnglesApplication.Targets
            .Select(target => target.PointId())
            .ToList();
#endif
         List<string> newTargetIds = setsOfAnglesWizardContext
            .ItemsInSoa
            .Select(item => item.PointId)
            .ToList();
         IEnumerable<string> commonTargetIds = previousTargetIds.Intersect(newTargetIds);

         if (IsSetupChanged())
         {
            return true;
         }

         if (SetsOfAngles.Method != setsOfAnglesWizardContext.Method
             || SetsOfAngles.UseFaceTwo != GetFaceKind(setsOfAnglesWizardContext.SelectedType)
             || previousTargetIds.Count != newTargetIds.Count)
         {
            return true;
         }

         // With equal counts, a smaller intersection means at least one target was replaced; for
         // example, previous A,B and new A,C share 1 id, not 2.
         return !(commonTargetIds.Count() == previousTargetIds.Count);
      }
      #endregion
   }
}
