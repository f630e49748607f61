/*
 * Drives a wizard page where the user picks a TPS instrument setup and chooses which of its target
 * points go into a sets-of-angles list (ItemsInSoa). On activation it builds one grid row per
 * target point from the setup's measurements in the query cache. When editing an existing
 * application, it restores that application's face type, method and targets. The face type
 * (SelectedType) and Method act as eligibility filters: they enable or disable rows and can drop
 * points already added. Adding or removing a point moves rows between Items and ItemsInSoa,
 * toggles their IsEnabled and marks the shared wizard context as updated; CanGoNext requires a
 * setup and at least one added point.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
  public partial class SelectPointsViewModel : WizardPageViewModelBase
  {
    /// <summary>
    /// Shared wizard state that most properties read from or write through to, so the chosen setup,
    /// method, face type and added points are the same across pages.
    /// </summary>
    private readonly SetsOfAnglesWizardContext setsOfAnglesWizardContext;
    private readonly EnumViewModel tpsSetsOfAnglesMethodViewModel;
    private bool isAnyPointInSoa;
    private bool isAnyPointSelected;
    private bool isSelectTPSInstrumentSetupFlyoutOpen;
    /// <summary>
    /// When true, the next OnActivate rebuilds Items and does not restore the saved application;
    /// OnActivate resets it to false at its end.
    /// </summary>
    private bool isUpdated;
    /// <summary>
    /// Grid rows, one per target point of the current setup; stays null until a setup is known.
    /// </summary>
    private BindableCollection<GridViewPointsItemViewModel> items;
    private GridViewPointsItemViewModel lastAddedTarget;
    private SelectSetupFlyoutViewModel selectTPSInstrumentSetupFlyoutViewModel;
    private GridViewPointsItemViewModel selectedAddedTarget;
    /// <summary>
    /// Multi-selection of the added-points grid; RemovePointFromSoa reads its Count directly, so it
    /// must be assigned before that method runs.
    /// </summary>
    private BindableCollection<object> selectedAddedTargets;
    private GridViewPointsItemViewModel selectedTarget;
    /// <summary>
    /// Multi-selection of the available-points grid; AddPointToSoa and OnActivate read and fill it
    /// directly, so it must be assigned before they run.
    /// </summary>
    private BindableCollection<object> selectedTargets;
    private ICommand acceptSelectTPSInstrumentSetupCommand;
    private ICommand cancelSelectTPSInstrumentSetupCommand;

    public ICommand AcceptSelectTPSInstrumentSetupCommand
    {
      get => this.acceptSelectTPSInstrumentSetupCommand;
      private set => this.acceptSelectTPSInstrumentSetupCommand = value;
    }

    public ICommand CancelSelectTPSInstrumentSetupCommand
    {
      get => this.cancelSelectTPSInstrumentSetupCommand;
      private set => this.cancelSelectTPSInstrumentSetupCommand = value;
    }

    public DateTime DateTime
    {
      // Falls back to DateTime.MinValue while no setup is chosen.
      get => this.TPSInstrumentSetupViewModel == null ? DateTime.MinValue : this.TPSInstrumentSetupViewModel.DateTime;
    }

    private Func<ITPSInstrumentSetup, bool> SelectTPSInstrumentSetupFilter
    {
      // Handed to the setup flyout; the lambda captures this, so it reads the context's QueryCache
      // each time a candidate is tested.
      get => (Func<ITPSInstrumentSetup, bool>) (tpsInstrumentSetup => SelectPointsViewModel.CanUseTPSInstrumentSetup((object) tpsInstrumentSetup, (object) this.setsOfAnglesWizardContext.QueryCache));
    }

    private SetsOfAngles SetsOfAngles
    {
      get => (SetsOfAngles) this.setsOfAnglesWizardContext.SetsOfAngles;
    }

    public bool IsAnyPointInSoa
    {
      get => this.isAnyPointInSoa;
      set
      {
        this.isAnyPointInSoa = value;
        // Also raises ItemsInSoa and SelectedAddedTarget so panels bound to the added list refresh
        // together with the flag.
        this.NotifyOfPropertyChange(nameof (IsAnyPointInSoa));
        this.NotifyOfPropertyChange(nameof (ItemsInSoa));
        this.NotifyOfPropertyChange("SelectedAddedTarget");
      }
    }

    public bool IsAnyPointSelected
    {
      get => this.isAnyPointSelected;
      set
      {
        this.isAnyPointSelected = value;
        this.NotifyOfPropertyChange(nameof (IsAnyPointSelected));
      }
    }

    public bool IsCreateMode => this.setsOfAnglesWizardContext.IsCreateMode;

    public bool IsSelectTPSInstrumentSetupFlyoutOpen
    {
      get => this.isSelectTPSInstrumentSetupFlyoutOpen;
      set
      {
        if (this.isSelectTPSInstrumentSetupFlyoutOpen == value)
          return;
        this.isSelectTPSInstrumentSetupFlyoutOpen = value;
        this.NotifyOfPropertyChange(nameof (IsSelectTPSInstrumentSetupFlyoutOpen));
      }
    }

    public bool IsUpdated
    {
      get => this.isUpdated;
      set
      {
        this.isUpdated = value;
        this.NotifyOfPropertyChange(nameof (IsUpdated));
      }
    }

    public BindableCollection<GridViewPointsItemViewModel> Items => this.items;

    public BindableCollection<GridViewPointsItemViewModel> ItemsInSoa
    {
      get => this.setsOfAnglesWizardContext.ItemsInSoa;
    }

    public GridViewPointsItemViewModel LastAddedTarget
    {
      get => this.lastAddedTarget;
      set
      {
        this.lastAddedTarget = value;
        // Assigning null here also clears IsAnyPointInSoa.
        this.IsAnyPointInSoa = this.lastAddedTarget != null;
        this.NotifyOfPropertyChange(nameof (LastAddedTarget));
        this.NotifyOfPropertyChange(nameof (ItemsInSoa));
      }
    }

    public TPSSetsOfAnglesMethod Method
    {
      get => this.setsOfAnglesWizardContext.Method;
      set
      {
        // Equality guard, so reassigning the same method neither refilters rows nor marks the
        // context updated.
        if (object.Equals((object) this.setsOfAnglesWizardContext.Method, (object) value))
          return;
        this.setsOfAnglesWizardContext.Method = value;
        if (this.TPSSetsOfAnglesMethods != null)
        {
          // Syncs the dropdown to the new value; if no entry matches, FirstOrDefault yields null
          // and the dropdown shows no selection.
          EnumValue enumValue = this.TPSSetsOfAnglesMethods.Values.FirstOrDefault<EnumValue>((Func<EnumValue, bool>) (e => (TPSSetsOfAnglesMethod) e.Value == value));
          this.TPSSetsOfAnglesMethods.SelectedItem = enumValue;
        }
        // Reapplies the method filter, which can remove added points and sets the context's
        // IsUpdated.
        this.UpdateItemsEnabledStatusByMethod(this.Method);
        this.NotifyOfPropertyChange(nameof (Method));
      }
    }

    public IList<string> ObservationsType => this.setsOfAnglesWizardContext.ObservationsType;

    /// <summary>
    /// Always true; moving on is gated by CanGoNext instead.
    /// </summary>
    public override bool PageFinished => true;

    public SelectSetupFlyoutViewModel SelectTPSInstrumentSetupFlyoutViewModel
    {
      get => this.selectTPSInstrumentSetupFlyoutViewModel;
    }

    public GridViewPointsItemViewModel SelectedAddedTarget
    {
      get => this.selectedAddedTarget;
      set
      {
        this.selectedAddedTarget = value;
        this.NotifyOfPropertyChange(nameof (SelectedAddedTarget));
      }
    }

    public BindableCollection<object> SelectedAddedTargets
    {
      get => this.selectedAddedTargets;
      set
      {
        this.selectedAddedTargets = value;
        this.NotifyOfPropertyChange(nameof (SelectedAddedTargets));
      }
    }

    public GridViewPointsItemViewModel SelectedTarget
    {
      get => this.selectedTarget;
      set
      {
        this.selectedTarget = value;
        // Writes the backing field directly, bypassing the IsAnyPointSelected setter, and raises
        // that change itself on the next lines.
        this.isAnyPointSelected = this.selectedTarget != null;
        this.NotifyOfPropertyChange(nameof (SelectedTarget));
        this.NotifyOfPropertyChange(nameof (IsAnyPointSelected));
      }
    }

    public BindableCollection<object> SelectedTargets
    {
      get => this.selectedTargets;
      set
      {
        this.selectedTargets = value;
        this.NotifyOfPropertyChange(nameof (SelectedTargets));
      }
    }

    /// <summary>
    /// 0 means face one only and 1 means both faces, matching how OnActivate maps GetIsUsingFaceTwo
    /// to 1 or 0.
    /// </summary>
    public int SelectedType
    {
      get => this.setsOfAnglesWizardContext.SelectedType;
      set
      {
        if (object.Equals((object) this.setsOfAnglesWizardContext.SelectedType, (object) value))
          return;
        this.setsOfAnglesWizardContext.SelectedType = value;
        // The face filter runs first and the method filter last, so the method's stricter rule
        // decides the final enabled state.
        this.UpdateItemsEnabledStatusByFaceType(this.setsOfAnglesWizardContext.SelectedType);
        this.UpdateItemsEnabledStatusByMethod(this.Method);
        this.NotifyOfPropertyChange(nameof (SelectedType));
      }
    }

    public TPSInstrumentSetupViewModel TPSInstrumentSetupViewModel
    {
      get => this.setsOfAnglesWizardContext.TPSInstrumentSetupViewModel;
    }

    public EnumViewModel TPSSetsOfAnglesMethods => this.tpsSetsOfAnglesMethodViewModel;

    public override bool CanGoNext()
    {
      // Enables validation before checking, so errors are reported even if the user never touched
      // a bound field.
      this.ValidationContext.EnableValidation();
      return !this.ValidationContext.HasAnyErrors;
    }

    public override IEnumerable<ValidationRuleContainer> GetValidationRules()
    {
      // Two rules: a setup must be chosen, and ItemsInSoa must be non-empty according to
      // ValidateItemsInSoa.
      return (IEnumerable<ValidationRuleContainer>) new ValidationRuleContainer[2]
      {
        (ValidationRuleContainer) ValidationRuleContainer.NotNull<TPSInstrumentSetupViewModel>((object) this, (Expression<Func<TPSInstrumentSetupViewModel>>) (() => this.TPSInstrumentSetupViewModel)),
        ValidationRuleContainer.Simple<BindableCollection<GridViewPointsItemViewModel>>((object) this, (Expression<Func<BindableCollection<GridViewPointsItemViewModel>>>) (() => this.ItemsInSoa), new Func<string>(this.ValidateItemsInSoa))
      };
    }

    public void OnAddToSoa(object o) => this.AddPointToSoa();

    public void OnKeyDownFromSoa(object o)
    {
      // The argument is cast to KeyEventArgs, so any other type throws InvalidCastException; only
      // the Delete key removes points.
      if (((KeyEventArgs) o).Key != Key.Delete)
        return;
      this.RemovePointFromSoa();
    }

    public void OnKeyDownToSoa(object o)
    {
      // Only the Insert key adds points; other keys are ignored.
      if (((KeyEventArgs) o).Key != Key.Insert)
        return;
      this.AddPointToSoa();
    }

    public void OnRemoveFromSoa(object o) => this.RemovePointFromSoa();

    public void OnSelectTPSInstrumentSetup()
    {
      // The flyout is marked open first; its view model exists only in create mode, so otherwise
      // nothing is activated.
      this.IsSelectTPSInstrumentSetupFlyoutOpen = true;
      SelectSetupFlyoutViewModel instrumentSetupFlyoutViewModel = this.SelectTPSInstrumentSetupFlyoutViewModel;
      if (instrumentSetupFlyoutViewModel == null)
        return;
      ((Caliburn.Micro.IActivate)instrumentSetupFlyoutViewModel).Activate();
    }

    protected override void OnActivate()
    {
      base.OnActivate();
      // Rebuilds the rows when there are none yet or the context was updated. ItemsInSoa is
      // cleared even when no setup exists to rebuild from.
      if (this.items == null || this.items.Count == 0 || this.isUpdated)
      {
        if (this.setsOfAnglesWizardContext.TPSInstrumentSetupViewModel != null)
          this.items = this.GetGridViewItemsFromCurrentProject(this.setsOfAnglesWizardContext.TPSInstrumentSetupViewModel.BoxedObject as TPSInstrumentSetup, this.setsOfAnglesWizardContext.QueryCache);
        this.ItemsInSoa.Clear();
        this.IsAnyPointInSoa = false;
        this.NotifyOfPropertyChange(nameof (Items));
      }
      if (this.SetsOfAngles != null)
      {
        // Restores the saved application only on an activation not flagged as updated, so user
        // edits made since are not overwritten.
        if (this.SetsOfAngles.Application != null && !this.isUpdated)
        {
          // Forces WithoutIncompleteSets when more targets were saved than GetDefaultCount allows.
          // Example: 5 rows, 2 enabled rows below the maximum set count, giving a default of 3; an
          // application with 4 targets switches the method.
          if (this.SetsOfAngles.Application.Targets != null && this.SetsOfAngles.Application.Targets.Count > this.GetDefaultCount())
            this.SetsOfAngles.Application.Parameter.Method = TPSSetsOfAnglesMethod.WithoutIncompleteSets;
          // Face type is set before Method so that the method filter uses the restored face type.
          this.SelectedType = TPSSetsOfAnglesNumerics.GetIsUsingFaceTwo(this.SetsOfAngles.Application) ? 1 : 0;
          this.Method = this.SetsOfAngles.Application.Parameter.Method;
          if (this.SetsOfAngles.Application.Targets != null && this.items != null)
          {
            // Fills the available-points selection with every row whose PointId matches a saved
            // target; AddPointToSoa then moves the selected rows into ItemsInSoa.
            using (BindableCollectionAppender<object> appender = new BindableCollectionAppender<object>(this.selectedTargets))
            {
              appender.Clear();
              foreach (ITPSSetsOfAnglesTarget target in this.SetsOfAngles.Application.Targets)
              {
                string targetId = TPSSetsOfAnglesNumerics.PointId(target);
                appender.AddRange((IEnumerable<object>) this.items.Where<GridViewPointsItemViewModel>((Func<GridViewPointsItemViewModel, bool>) (item => string.Equals(item.PointId, targetId))));
              }
            }
            this.AddPointToSoa();
          }
        }
      }
      else
      {
        // With no sets-of-angles application, defaults to both faces and WihoutSkippedPoints and
        // preselects the first enabled row.
        this.SelectedType = 1;
        this.Method = TPSSetsOfAnglesMethod.WihoutSkippedPoints;
        this.SelectedTarget = this.GetNextTarget();
      }
      // The setup flyout is created once, lazily, and only in create mode.
      if (this.IsCreateMode && this.selectTPSInstrumentSetupFlyoutViewModel == null)
        this.selectTPSInstrumentSetupFlyoutViewModel = new SelectSetupFlyoutViewModel((IDocumentContext) this.setsOfAnglesWizardContext, this.SelectTPSInstrumentSetupFilter);
      if (this.setsOfAnglesWizardContext.TPSInstrumentSetupViewModel != null)
        this.setsOfAnglesWizardContext.UpdateInfo(this.GetDetails());
      this.IsUpdated = false;
    }

    /// <summary>
    /// A setup qualifies only if it has no sets-of-angles application yet and at least one target
    /// point has more than one available measurement. Example: measurements to A, A and B qualify
    /// through A; measurements to A and B alone do not.
    /// </summary>
    private static bool CanUseTPSInstrumentSetup(object tpsInstrumentSetup, object queryCache)
    {
      if (tpsInstrumentSetup == null || queryCache == null || ((ITPSInstrumentSetup) tpsInstrumentSetup).SetsOfAnglesApplication != null)
        return false;
      // Null or an empty list means there is nothing left to group into sets, so the setup is
      // rejected.
      IList<ITPSInstrumentMeasurement> availableMeasurements = SelectPointsViewModel.GetAvailableMeasurements(tpsInstrumentSetup, queryCache);
      if (availableMeasurements == null || availableMeasurements.Count == 0)
        return false;
      Dictionary<string, List<ITPSInstrumentMeasurement>> measurementsByTarget = availableMeasurements.GroupBy<ITPSInstrumentMeasurement, string>((Func<ITPSInstrumentMeasurement, string>) (m => m.TargetPointId())).ToDictionary<IGrouping<string, ITPSInstrumentMeasurement>, string, List<ITPSInstrumentMeasurement>>((Func<IGrouping<string, ITPSInstrumentMeasurement>, string>) (g => g.Key), (Func<IGrouping<string, ITPSInstrumentMeasurement>, List<ITPSInstrumentMeasurement>>) (g => g.ToList<ITPSInstrumentMeasurement>()));
      return measurementsByTarget.Values.Count > 0 && measurementsByTarget.Values.Any<List<ITPSInstrumentMeasurement>>((Func<List<ITPSInstrumentMeasurement>, bool>) (t => t.Count > 1));
    }

    /// <summary>
    /// Returns the setup's TPS measurements from the cache minus those used as setup observations
    /// or foresights (matched by entity id), narrowed to instrument measurements; returns null if
    /// either argument is null.
    /// </summary>
    private static IList<ITPSInstrumentMeasurement> GetAvailableMeasurements(
      object tpsInstrumentSetup,
      object queryCache)
    {
      if (tpsInstrumentSetup == null || queryCache == null)
        return (IList<ITPSInstrumentMeasurement>) null;
      IEnumerable<ITPSMeasurement> source1 = (IEnumerable<ITPSMeasurement>) ((IQueryCache) queryCache).SetupToMeasurement[(ISetup) tpsInstrumentSetup].OfType<ITPSMeasurement>();
      List<ITPSMeasurement> list1 = (List<ITPSMeasurement>) null;
      if (((ITPSInstrumentSetup) tpsInstrumentSetup).SetupApplication != null)
        list1 = ((ITPSInstrumentSetup) tpsInstrumentSetup).SetupApplication.SetupObservations.Select<ITPSSetupObservation, ITPSMeasurement>((Func<ITPSSetupObservation, ITPSMeasurement>) (obs => obs.Measurement as ITPSMeasurement)).ToList<ITPSMeasurement>();
      List<ITPSMeasurement> list2 = (List<ITPSMeasurement>) null;
      if (((ITPSInstrumentSetup) tpsInstrumentSetup).MeasureForesightApplications != null)
      {
        foreach (ITPSMeasureForesightApplication foresightApplication in ((ITPSInstrumentSetup) tpsInstrumentSetup).MeasureForesightApplications)
        {
          // Allocated lazily, so it stays null when there are no foresight applications and the
          // Except step below is skipped.
          if (list2 is null)
            list2 = new List<ITPSMeasurement>();
          foreach (ITPSMeasurement foresightMeasurement in foresightApplication.GetForesightMeasurements())
            list2.Add(foresightMeasurement);
        }
      }
      List<ITPSMeasurement> tpsMeasurementList = source1.ToList<ITPSMeasurement>();
      // EntityIdComparer makes the exclusion match by entity id, and Except also drops duplicate
      // entries from the result.
      if (list1 != null)
        tpsMeasurementList = tpsMeasurementList.Except<ITPSMeasurement>((IEnumerable<ITPSMeasurement>) list1, (IEqualityComparer<ITPSMeasurement>) EntityIdComparer<ITPSMeasurement>.Instance).ToList<ITPSMeasurement>();
      if (list2 != null)
        tpsMeasurementList = tpsMeasurementList.Except<ITPSMeasurement>((IEnumerable<ITPSMeasurement>) list2, (IEqualityComparer<ITPSMeasurement>) EntityIdComparer<ITPSMeasurement>.Instance).ToList<ITPSMeasurement>();
      return (IList<ITPSInstrumentMeasurement>) tpsMeasurementList.OfType<ITPSInstrumentMeasurement>().ToList<ITPSInstrumentMeasurement>();
    }

    /// <summary>
    /// Collects the face-one and face-two measurements of every observation of every target in the
    /// setup's sets-of-angles application, in target and observation order.
    /// </summary>
    private static List<ITPSMeasurement> GetSetsOfAngleMeasurements(object tpsInstrumentSetup)
    {
      if (tpsInstrumentSetup == null && ((ITPSInstrumentSetup) tpsInstrumentSetup).SetsOfAnglesApplication != null)
        return (List<ITPSMeasurement>) null;
      List<ITPSMeasurement> setsOfAngleMeasurements = new List<ITPSMeasurement>();
      foreach (ITPSSetsOfAnglesTarget target in ((ITPSInstrumentSetup) tpsInstrumentSetup).SetsOfAnglesApplication.Targets)
      {
        if (target.Observations != null)
        {
          foreach (ITPSSetsOfAnglesObservation observation in target.Observations)
          {
            if (observation.FaceOne != null)
              setsOfAngleMeasurements.Add(observation.FaceOne);
            if (observation.FaceTwo != null)
              setsOfAngleMeasurements.Add(observation.FaceTwo);
          }
        }
      }
      return setsOfAngleMeasurements;
    }

    /// <summary>
    /// Has two paths: a single-row add of SelectedTarget, or a bulk add of every row in the
    /// multi-selection.
    /// </summary>
    private void AddPointToSoa()
    {
      // The single path needs an enabled SelectedTarget that is not yet added and at most one
      // multi-selected row.
      if (this.SelectedTarget != null && this.SelectedTarget.IsEnabled && !this.ItemsInSoa.Contains(this.SelectedTarget) && this.selectedTargets.Count <= 1)
      {
        this.LastAddedTarget = this.SelectedTarget;
        this.ItemsInSoa.Add(this.lastAddedTarget);
        // Disabling the row greys it out and keeps it from being added twice.
        this.selectedTarget.IsEnabled = false;
        this.IsAnyPointInSoa = true;
        this.setsOfAnglesWizardContext.IsUpdated = true;
        this.SelectedAddedTarget = this.LastAddedTarget;
        this.NotifyOfPropertyChange("SelectedAddedTarget");
        this.NotifyOfPropertyChange("ObservationsType");
        this.NotifyOfPropertyChange("ItemsInSoa");
        // Moves the selection to the next enabled row, so repeated Insert presses walk down the
        // list.
        this.SelectedTarget = this.GetNextTarget();
        return;
      }
      // Bulk path; skips rows that are disabled or already added.
      if (this.selectedTargets.Count <= 0)
        return;
      foreach (GridViewPointsItemViewModel addPointItem in this.selectedTargets)
      {
        if (!addPointItem.IsEnabled || this.ItemsInSoa.Contains(addPointItem))
          continue;
        this.LastAddedTarget = addPointItem;
        this.ItemsInSoa.Add(this.lastAddedTarget);
        addPointItem.IsEnabled = false;
        this.setsOfAnglesWizardContext.IsUpdated = true;
        this.SelectedAddedTarget = this.LastAddedTarget;
        this.NotifyOfPropertyChange("SelectedAddedTarget");
        this.NotifyOfPropertyChange("ObservationsType");
        this.NotifyOfPropertyChange("ItemsInSoa");
      }
      // Clears the multi-selection after moving its rows, then selects the next enabled row.
      this.selectedTargets.Clear();
      this.SelectedTarget = this.GetNextTarget();
    }

    /// <summary>
    /// Counts rows minus enabled rows whose set count is below the largest NumberSetsFaceOneAndTwo;
    /// the maximum is taken from NumberSetsFaceOneAndTwo even for face type 0. Example: counts 3,
    /// 3, 1 (all enabled) give max 3 and a result of 2.
    /// </summary>
    private int GetDefaultCount()
    {
      int defaultCount = this.Items.Count<GridViewPointsItemViewModel>();
      // Appending 1 keeps Max from throwing on empty Items and makes the maximum at least 1.
      int num = this.Items.Select<GridViewPointsItemViewModel, int>((Func<GridViewPointsItemViewModel, int>) (t => t.NumberSetsFaceOneAndTwo)).Concat<int>((IEnumerable<int>) new int[1]{ 1 }).Max();
      foreach (GridViewPointsItemViewModel pointsItemViewModel in this.Items)
      {
        if (this.SelectedType == 0)
        {
          if (pointsItemViewModel.NumberSetsFaceOne < num && pointsItemViewModel.IsEnabled)
            --defaultCount;
        }
        else if (pointsItemViewModel.NumberSetsFaceOneAndTwo < num && pointsItemViewModel.IsEnabled)
          --defaultCount;
      }
      return defaultCount;
    }

    private Dictionary<string, object> GetDetails()
    {
      // Expects a chosen setup; OnActivate calls this only after checking
      // TPSInstrumentSetupViewModel, and UpdateTPSInstrumentSetup calls it after setting one.
      TPSInstrumentSetup boxedObject = this.setsOfAnglesWizardContext.TPSInstrumentSetupViewModel.BoxedObject as TPSInstrumentSetup;
      return new Dictionary<string, object>()
      {
        {
          Resources.WizardInformationBase_SOA_StationId,
          ((ISetup) boxedObject).PointId()
        },
        {
          Resources.WizardInformationBase_SOA_TimeDate,
          DateTimeFormatter.Default.ToString(boxedObject.DateTime)
        }
      };
    }

    /// <summary>
    /// Builds one row per target point. Measurements already in the setup's sets-of-angles
    /// application come first; after them come the remaining measurements that are neither setup
    /// observations nor foresights. The measurements are grouped by target point id, and the rows
    /// are sorted by NumberSetsFaceOneAndTwo, largest first.
    /// </summary>
    private BindableCollection<GridViewPointsItemViewModel> GetGridViewItemsFromCurrentProject(
      ITPSInstrumentSetup tpsInstrumentSetup,
      IQueryCache queryCache)
    {
      if (tpsInstrumentSetup == null)
        return (BindableCollection<GridViewPointsItemViewModel>) null;
      List<GridViewPointsItemViewModel> list = new List<GridViewPointsItemViewModel>();
      // The setup's instrument measurements from the cache; both queries below sort them by time
      // before matching.
      List<ITPSInstrumentMeasurement> list1 = queryCache.SetupToMeasurement[(ISetup) tpsInstrumentSetup].OfType<ITPSInstrumentMeasurement>().ToList<ITPSInstrumentMeasurement>();
      List<ITPSMeasurement> list2 = new List<ITPSMeasurement>();
      List<ITPSMeasurement> itpsMeasurementList1 = new List<ITPSMeasurement>();
      // Sorted by time so measurements already in the application keep their chronological order.
      if (tpsInstrumentSetup.SetsOfAnglesApplication != null)
        itpsMeasurementList1 = SelectPointsViewModel.GetSetsOfAngleMeasurements((object) tpsInstrumentSetup).OrderBy<ITPSMeasurement, DateTime>((Func<ITPSMeasurement, DateTime>) (item => item.DateTime)).ToList<ITPSMeasurement>();
      if (tpsInstrumentSetup.SetupApplication != null)
        list2 = tpsInstrumentSetup.SetupApplication.SetupObservations.Select<ITPSSetupObservation, ITPSMeasurement>((Func<ITPSSetupObservation, ITPSMeasurement>) (obs => obs.Measurement as ITPSMeasurement)).ToList<ITPSMeasurement>();
      List<ITPSMeasurement> itpsMeasurementList2 = (List<ITPSMeasurement>) null;
      if (tpsInstrumentSetup.MeasureForesightApplications != null)
      {
        foreach (ITPSMeasureForesightApplication foresightApplication in tpsInstrumentSetup.MeasureForesightApplications)
        {
          if (itpsMeasurementList2 is null)
            itpsMeasurementList2 = new List<ITPSMeasurement>();
          foreach (ITPSMeasurement foresightMeasurement in foresightApplication.GetForesightMeasurements())
            itpsMeasurementList2.Add(foresightMeasurement);
        }
      }
      // Intersect keeps the time order of the left side and yields each entity id once, keeping
      // only cached measurements that belong to the existing application.
      List<ITPSMeasurement> list3 = list1.OrderBy<ITPSInstrumentMeasurement, DateTime>((Func<ITPSInstrumentMeasurement, DateTime>) (item => item.DateTime)).ToList<ITPSInstrumentMeasurement>().Intersect<ITPSMeasurement>((IEnumerable<ITPSMeasurement>) itpsMeasurementList1, (IEqualityComparer<ITPSMeasurement>) EntityIdComparer<ITPSMeasurement>.Instance).ToList<ITPSMeasurement>();
      // The remaining cached measurements: those not in the application and not used as setup
      // observations, compared by entity id.
      IEnumerable<ITPSMeasurement> source = list1.OrderBy<ITPSInstrumentMeasurement, DateTime>((Func<ITPSInstrumentMeasurement, DateTime>) (item => item.DateTime)).ToList<ITPSInstrumentMeasurement>().Except<ITPSMeasurement>((IEnumerable<ITPSMeasurement>) itpsMeasurementList1, (IEqualityComparer<ITPSMeasurement>) EntityIdComparer<ITPSMeasurement>.Instance).Except<ITPSMeasurement>((IEnumerable<ITPSMeasurement>) list2, (IEqualityComparer<ITPSMeasurement>) EntityIdComparer<ITPSMeasurement>.Instance);
      if (itpsMeasurementList2 != null)
        source = source.Except<ITPSMeasurement>((IEnumerable<ITPSMeasurement>) itpsMeasurementList2, (IEqualityComparer<ITPSMeasurement>) EntityIdComparer<ITPSMeasurement>.Instance);
      list3.AddRange(source);
      // One group per target point id; each group becomes a row built from that point's
      // measurements.
      Dictionary<string, List<ITPSMeasurement>> dictionary = list3.GroupBy<ITPSMeasurement, string>((Func<ITPSMeasurement, string>) (m => m.TargetPointId())).ToDictionary<IGrouping<string, ITPSMeasurement>, string, List<ITPSMeasurement>>((Func<IGrouping<string, ITPSMeasurement>, string>) (g => g.Key), (Func<IGrouping<string, ITPSMeasurement>, List<ITPSMeasurement>>) (g => g.ToList<ITPSMeasurement>()));
      list.AddRange(dictionary.Select<KeyValuePair<string, List<ITPSMeasurement>>, GridViewPointsItemViewModel>((Func<KeyValuePair<string, List<ITPSMeasurement>>, GridViewPointsItemViewModel>) (kv => new GridViewPointsItemViewModel(kv.Key, kv.Value))));
      // OrderByDescending is stable, so rows with equal set counts keep their grouped order.
      return new BindableCollection<GridViewPointsItemViewModel>(list.OrderByDescending<GridViewPointsItemViewModel, int>((Func<GridViewPointsItemViewModel, int>) (t => t.NumberSetsFaceOneAndTwo)));
    }

    private GridViewPointsItemViewModel GetNextTarget()
    {
      // Returns the first enabled row in grid order, or null when there are no rows or none is
      // enabled.
      return this.items != null && this.items.Count != 0 ? this.items.FirstOrDefault<GridViewPointsItemViewModel>((Func<GridViewPointsItemViewModel, bool>) (t => t.IsEnabled)) : (GridViewPointsItemViewModel) null;
    }

    private void OnAcceptSelectTPSInstrumentSetup(object obj)
    {
      // Applies the flyout's choice only if a setup was selected; the flyout is closed and
      // deactivated either way.
      if (this.SelectTPSInstrumentSetupFlyoutViewModel.SelectedSetup != null)
        this.UpdateTPSInstrumentSetup();
      this.IsSelectTPSInstrumentSetupFlyoutOpen = false;
      ((Caliburn.Micro.IDeactivate)this.SelectTPSInstrumentSetupFlyoutViewModel)?.Deactivate(true);
    }

    private void OnCancelSelectTPSInstrumentSetup(object obj)
    {
      ((Caliburn.Micro.IDeactivate)this.SelectTPSInstrumentSetupFlyoutViewModel)?.Deactivate(true);
      this.IsSelectTPSInstrumentSetupFlyoutOpen = false;
    }

    /// <summary>
    /// Removes either the single SelectedAddedTarget or, when several added rows are selected, all
    /// of them; removed rows are re-enabled so they can be added again.
    /// </summary>
    private void RemovePointFromSoa()
    {
      // The single path runs only when at most one added row is multi-selected.
      if (this.selectedAddedTarget != null && this.ItemsInSoa.Any<GridViewPointsItemViewModel>() && this.selectedAddedTargets.Count <= 1)
      {
        this.selectedAddedTarget.IsEnabled = true;
        this.ItemsInSoa.Remove(this.selectedAddedTarget);
      }
      if (this.selectedAddedTargets.Count > 1)
      {
        List<GridViewPointsItemViewModel> pointsItemViewModelList = new List<GridViewPointsItemViewModel>();
        foreach (GridViewPointsItemViewModel current in this.selectedAddedTargets)
        {
          // Null entries in the selection are skipped.
          if (current != null && this.ItemsInSoa.Any<GridViewPointsItemViewModel>())
          {
            current.IsEnabled = true;
            pointsItemViewModelList.Add(current);
          }
        }
        // Removed as a batch after the loop, so ItemsInSoa is not changed while its selection is
        // being enumerated.
        this.ItemsInSoa.RemoveRange((IEnumerable<GridViewPointsItemViewModel>) pointsItemViewModelList);
      }
      if (this.ItemsInSoa.Count == 0)
      {
        this.IsAnyPointInSoa = false;
        this.NotifyOfPropertyChange("ItemsInSoa");
      }
      // Marks the context updated even when nothing was removed, so the next activation rebuilds.
      this.setsOfAnglesWizardContext.IsUpdated = true;
      this.SelectedTarget = this.GetNextTarget();
      this.NotifyOfPropertyChange("ObservationsType");
    }

    /// <summary>
    /// Face type 0 requires at least one face-one set and 1 requires at least one set with both
    /// faces. Rows failing this are disabled and removed from ItemsInSoa; eligible disabled rows
    /// not in ItemsInSoa are re-enabled. Any other value leaves rows unchanged but still marks the
    /// context updated.
    /// </summary>
    private void UpdateItemsEnabledStatusByFaceType(int i)
    {
      if (i == 0)
      {
        foreach (GridViewPointsItemViewModel pointsItemViewModel in this.items)
        {
          if (pointsItemViewModel.NumberSetsFaceOne < 1)
          {
            pointsItemViewModel.IsEnabled = false;
            this.ItemsInSoa.Remove(pointsItemViewModel);
          }
          else if (!pointsItemViewModel.IsEnabled && this.ItemsInSoa != null && !this.ItemsInSoa.Contains(pointsItemViewModel))
            pointsItemViewModel.IsEnabled = true;
        }
      }
      else if (i == 1)
      {
        foreach (GridViewPointsItemViewModel pointsItemViewModel in this.items)
        {
          if (pointsItemViewModel.NumberSetsFaceOneAndTwo < 1)
          {
            pointsItemViewModel.IsEnabled = false;
            this.ItemsInSoa.Remove(pointsItemViewModel);
          }
          else if (!pointsItemViewModel.IsEnabled && this.ItemsInSoa != null && !this.ItemsInSoa.Contains(pointsItemViewModel))
            pointsItemViewModel.IsEnabled = true;
        }
      }
      if (this.ItemsInSoa.Count == 0)
        this.IsAnyPointInSoa = false;
      this.setsOfAnglesWizardContext.IsUpdated = true;
    }

    /// <summary>
    /// WihoutSkippedPoints keeps only rows that reach the highest set count for the current face
    /// type. Example: counts 3, 3 and 2 give a maximum of 3, so the third row is disabled and
    /// removed. WithoutIncompleteSets only requires at least one set, like the face-type filter.
    /// </summary>
    private void UpdateItemsEnabledStatusByMethod(TPSSetsOfAnglesMethod selectedMethod)
    {
      if (selectedMethod == TPSSetsOfAnglesMethod.WihoutSkippedPoints)
      {
        // The appended 1 makes the threshold at least 1, so rows with zero sets are always
        // excluded.
        int num = this.SelectedType == 0
          ? this.items.Select<GridViewPointsItemViewModel, int>((Func<GridViewPointsItemViewModel, int>) (t => t.NumberSetsFaceOne)).Concat<int>((IEnumerable<int>) new int[1]{ 1 }).Max()
          : this.items.Select<GridViewPointsItemViewModel, int>((Func<GridViewPointsItemViewModel, int>) (t => t.NumberSetsFaceOneAndTwo)).Concat<int>((IEnumerable<int>) new int[1]{ 1 }).Max();
        foreach (GridViewPointsItemViewModel pointsItemViewModel in this.items)
        {
          int numberSets = this.SelectedType == 0 ? pointsItemViewModel.NumberSetsFaceOne : pointsItemViewModel.NumberSetsFaceOneAndTwo;
          if (numberSets < num)
          {
            pointsItemViewModel.IsEnabled = false;
            this.ItemsInSoa.Remove(pointsItemViewModel);
          }
          else if (!pointsItemViewModel.IsEnabled && this.ItemsInSoa != null && !this.ItemsInSoa.Contains(pointsItemViewModel))
            pointsItemViewModel.IsEnabled = true;
        }
      }
      else if (selectedMethod == TPSSetsOfAnglesMethod.WithoutIncompleteSets)
      {
        foreach (GridViewPointsItemViewModel pointsItemViewModel in this.items)
        {
          if (this.SelectedType == 1 && pointsItemViewModel.NumberSetsFaceOneAndTwo < 1 || this.SelectedType == 0 && pointsItemViewModel.NumberSetsFaceOne < 1)
          {
            pointsItemViewModel.IsEnabled = false;
            this.ItemsInSoa.Remove(pointsItemViewModel);
          }
          else if (!pointsItemViewModel.IsEnabled && this.ItemsInSoa != null && !this.ItemsInSoa.Contains(pointsItemViewModel))
            pointsItemViewModel.IsEnabled = true;
        }
      }
      if (this.ItemsInSoa.Count == 0)
        this.IsAnyPointInSoa = false;
      this.setsOfAnglesWizardContext.IsUpdated = true;
    }

    /// <summary>
    /// Order matters: the context switches setup first, so the rows below are built from the new
    /// setup. The added points are then cleared, and both filters run again before the info area is
    /// refreshed.
    /// </summary>
    private void UpdateTPSInstrumentSetup()
    {
      // The flyout's selection is cast to the concrete TPSInstrumentSetup type the context
      // expects.
      this.setsOfAnglesWizardContext.UpdateTPSInstrumentSetup((TPSInstrumentSetup) this.SelectTPSInstrumentSetupFlyoutViewModel.SelectedSetup);
      this.NotifyOfPropertyChange(nameof (TPSInstrumentSetupViewModel));
      this.NotifyOfPropertyChange(nameof (DateTime));
      this.items = this.GetGridViewItemsFromCurrentProject(this.setsOfAnglesWizardContext.TPSInstrumentSetupViewModel.BoxedObject as TPSInstrumentSetup, this.setsOfAnglesWizardContext.QueryCache);
      this.ItemsInSoa.Clear();
      this.IsAnyPointInSoa = false;
      this.NotifyOfPropertyChange(nameof (Items));
      // Face filter first, then method filter, matching the order used by the SelectedType setter.
      this.UpdateItemsEnabledStatusByFaceType(this.SelectedType);
      this.UpdateItemsEnabledStatusByMethod(this.Method);
      this.setsOfAnglesWizardContext.UpdateInfo(this.GetDetails());
    }

    private string ValidateItemsInSoa()
    {
      // Yields the select-targets message while ItemsInSoa is null or empty, otherwise an empty
      // string.
      return this.ItemsInSoa == null || this.ItemsInSoa.Count == 0 ? Resources.SOA_Validation_ToolTip_SelectTargets : string.Empty;
    }
  }
}
