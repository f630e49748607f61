/*
 * Loads the traverse wizard page from the parent's traverse application, lets the user build the
 * traverse by adding instrument setups one at a time or in a loop, and writes the traverse id,
 * setups and start and end points back when the page is left. Activate rebuilds the source setup
 * nodes, the current traverse setups and their view models, then refreshes the tree. Add and
 * AddAuto append a setup and preselect the next foresight setup. FindNextChoices enables only
 * source nodes that fit after the last traverse setup. Activate subscribes to
 * CurrentTraverseSetupViewModels changes and Deactivate unsubscribes, so the two are meant to be
 * called in pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Caliburn.Micro;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Resources;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
  internal partial class ExtractTraverseViewModel : WizardPageViewModelBase
  {
    public void Activate()
    {
      // Calling Activate twice without Deactivate in between attaches this handler twice.
      CurrentTraverseSetupViewModels.CollectionChanged += OnCurrentTraverseSetupsCollectionChanged;
      // Cleared on every activation so TryAdd below rejects only duplicates met in this pass.
      tpsInstrumentSetupDictionary.Clear();
      traverseApplicationObject = (TPSTraverseApplication) parent.TraverseApplication;

      // For an invalid application the set is empty, so no project setup is held back as used.
      ISet<ITPSInstrumentSetup> usedTPSInstrumentSetups = TraverseValidation.IsTraverseApplicationValid(traverseApplicationObject) ?
        FindUsedInstrumentSetups(parent.ProjectTraverseSetups, parent.TraverseApplication) :
        new EntitySet<ITPSInstrumentSetup>();

      using (var instrumentSetupViewModels = new BindableCollectionAppender<NodeViewModel<IDomainItemViewModel>>(SourceInstrumentSetupViewModels))
      {
        instrumentSetupViewModels.Clear();
        // Skips setups with no measurement groups.
        foreach (KeyValuePair<ISetup,IEnumerable<IGrouping<IAbstractPoint,IMeasurement>>> pair in
                 parent.ProjectInstrumentSetups.Where(pair => pair.Value.Any()))
        {
          // A null set counts as "not used", so the setup is still offered.
          if (!(usedTPSInstrumentSetups?.Contains(pair.Key) ?? false))
          {
            NodeViewModel<IDomainItemViewModel> instrumentSetupNodeViewModel = CreateTPSInstrumentSetupSproutHierarchicalItemViewModel(pair);
            // Keyed by domain object: a setup is listed at most once even if it appears under two
            // keys.
            if (tpsInstrumentSetupDictionary.TryAdd(instrumentSetupNodeViewModel.Value.DomainObject, instrumentSetupNodeViewModel))
              instrumentSetupViewModels.Add(instrumentSetupNodeViewModel);
          }
        }
      }

      // A new traverse gets a generated id; an existing one keeps its stored id.
      TraverseId = parent.IsNewTraverse ? GetDefaultTraverseId() : traverseApplicationObject.TraverseId;

      CurrentTraverseSetups.Clear();

      if (TraverseValidation.IsTraverseApplicationValid(traverseApplicationObject))
      {
        CurrentTraverseSetups.AddRange(traverseApplicationObject.TraverseSetups);
      }

      tpsTraversSetupViewModels.Clear();
      // Builds one view model per traverse setup, in list order.
      using (IEnumerator<ITPSTraverseSetup> tPSTraverseSetups = CurrentTraverseSetups.GetEnumerator())
      {
        while (tPSTraverseSetups.MoveNext())
        {
          ITPSTraverseSetup tPSTraverseSetup = tPSTraverseSetups.Current;
          tpsTraversSetupViewModels.Add(TraverseViewModelFactory.CreateTPSTraverseSetupViewModel(parent.ViewModelContext, tPSTraverseSetup));
        }
      }

      IsReducedMeasurementApplicationUsed = IsReducedMeasurementApplyed(parent);

      ITPSTraverseParameter tpsTraverseParameter = traverseApplicationObject.Parameter;
      // The Lazy wrappers run the point getters only on first Value access, not here, and stay as
      // they were when there is no parameter or perspective.
      if (tpsTraverseParameter != null && parent.Perspective != null)
      {
        // Create Traverse Start and End Point reference Lazy<Iteams>
        previousStartPoint = new Lazy<ITechnicalPoint>(() => GetStartPoint());
        previousStartBacksightPoint = new Lazy<ITechnicalPoint>(() => GetStartTargetPoint());
        previousEndPoint = new Lazy<ITechnicalPoint>(() => GetEndPoint());
        previousEndForesightPoint = new Lazy<ITechnicalPoint>(() => GetEndTargetPoint());
      }

      // Runs last so the tree sees the fully rebuilt lists.
      ReloadAndCheckTraverseSetupTreeView();
    }

    public void Add(object o)
    {
      // Appends the current selection, then moves the selection to the setup that continues from
      // the new last foresight point.
      AddSetupToTraverseSetupList();
      // Set Foresight Point as Traverse Start Set and Imply the Setup in to Traverse Setup List
      SelectedSource = TraverseSelection.SelectNextForesightSetup(CurrentTraverseSetups, parent.ProjectInstrumentSetups, SourceInstrumentSetupViewModels);
      ReloadAndCheckTraverseSetupTreeView();
    }

    public void AddAuto()
    {
      // Repeats the add-and-select step until CanAdd turns false, refreshing the tree only once at
      // the end.
      while (CanAdd)
      {
        AddSetupToTraverseSetupList();

        // Set Foresight Point as Traverse Start Set and Imply the Setup in to Traverse Setup List
        SelectedSource = TraverseSelection.SelectNextForesightSetup(CurrentTraverseSetups, parent.ProjectInstrumentSetups, SourceInstrumentSetupViewModels);
      }

      ReloadAndCheckTraverseSetupTreeView();
    }

    public void Deactivate()
    {
      // Clear all bindings Event handling
      CurrentTraverseSetupViewModels.CollectionChanged -= OnCurrentTraverseSetupsCollectionChanged;
      // Passed to the parent before the null check, so it is kept even without a traverse
      // application.
      parent.IsReducedMeasurementApplicationUsed = isReducedMeasurementApplicationUsed;

      if (traverseApplicationObject == null)
      {
        return;
      }

      traverseApplicationObject.TraverseId = (string) traverseId;
      // Setups are cleared before the empty-list return, so an empty traverse leaves the
      // application with no setups and its parameter untouched.
      traverseApplicationObject.TraverseSetups.Clear();

      if (CurrentTraverseSetups == null || CurrentTraverseSetups.Count == 0)
      {
        return;
      }

      traverseApplicationObject.TraverseSetups.AddRange(CurrentTraverseSetups);

      // A parameter object is created only when there is at least one setup to save.
      if (traverseApplicationObject.Parameter == null)
      {
        traverseApplicationObject.Parameter = new Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseParameter();
      }

      //Save Travese Parameters
      ITPSTraverseParameter tPSTraverseParameter = traverseApplicationObject.Parameter;
      // Each point is stored as its id, or null when none was chosen.
      tPSTraverseParameter.StartPoint = StartPoint == null? null: StartPoint.Id();
      tPSTraverseParameter.StartBacksightPoint = StartTargetPoint == null? null: StartTargetPoint.Id();
      tPSTraverseParameter.EndPoint = EndPoint == null? null:  EndPoint.IdNoThrow();
      tPSTraverseParameter.EndForesightPoint = EndTargetPoint == null? null: EndTargetPoint.Id();
    }

    public void FindNextChoices()
    {
      ITPSTraverseSetup lastTPSTraverseSetup;
      bool othereHasChecked = false;

      // With an empty traverse there is no last setup to match, so every source node is
      // re-enabled.
      if (CurrentTraverseSetups.Count != 0)
      {
        // Allow only items, which partner with the last item of CurrentTraverseList
        lastTPSTraverseSetup = CurrentTraverseSetups.Last();
        // A null last entry leaves all node states as they are.
        if (lastTPSTraverseSetup == null)
        {
          return;
        }
      }
      else
      {
        // Reset ValidDragChoice Enable attribut
        EnableAllSourceSetups(true);
        return;
      }

      // Example: nodes A (already added), B (valid), C (valid), D (invalid) give A disabled, B
      // selected and set as SelectedSource, C enabled with its selection untouched, D deselected,
      // disabled and collapsed.
      foreach (NodeViewModel<IDomainItemViewModel> nodeViewModel in SourceInstrumentSetupViewModels)
      {
        // Do not handle items, which are already set up in the manager
        if (TraverseValidation.IsAdded(nodeViewModel, CurrentTraverseSetups))
        {
          nodeViewModel.IsEnabled = false;

          continue;
        }

        // Domain objects of another type give null here and fall through to the disabling branch.
        TPSInstrumentSetup setup = nodeViewModel.Value.DomainObject as TPSInstrumentSetup;

        //Check Setup if it will be integrable into this Traverse
        if (setup != null && TraverseValidation.IsTraverseSetupValid(lastTPSTraverseSetup, setup, parent.ProjectInstrumentSetups))
        {
          if (!othereHasChecked)
          {
            nodeViewModel.IsSelected = true;
            SelectedSource = nodeViewModel;
            othereHasChecked = true;
          }

          nodeViewModel.IsEnabled = true;

          continue;
        }

        nodeViewModel.IsSelected = false;
        nodeViewModel.IsEnabled = false;
        nodeViewModel.IsExpanded = false;
      }
    }

    public void OnSelectEndPoint()
    {
      // The open flag is set first, then the flyout's view model is activated through IActivate; a
      // null flyout skips activation. The other three selectors follow the same steps for their
      // own flyout.
      IsSelectEndPointFlyoutOpen = true;
      SelectTechnicalPointFlyoutViewModel selectTechnicalPointFlyoutViewModel = SelectEndPointFlyout;
      ((IActivate) selectTechnicalPointFlyoutViewModel)?.Activate();
    }

    public void OnSelectEndTargetPoint()
    {
      IsSelectEndTargetPointFlyoutOpen = true;
      SelectTechnicalPointFlyoutViewModel selectTechnicalPointFlyoutViewModel = SelectEndTargetPointFlyout;
      ((IActivate) selectTechnicalPointFlyoutViewModel)?.Activate();
    }

    public void OnSelectStartPoint()
    {
      IsSelectStartPointFlyoutOpen = true;
      SelectTechnicalPointFlyoutViewModel selectTechnicalPointFlyoutViewModel = SelectStartPointFlyout;
      ((IActivate) selectTechnicalPointFlyoutViewModel)?.Activate();
    }

    public void OnSelectStartTargetPoint()
    {
      IsSelectStartTargetPointFlyoutOpen = true;
      SelectTechnicalPointFlyoutViewModel selectTechnicalPointFlyoutViewModel = SelectStartTargetPointFlyout;
      ((IActivate) selectTechnicalPointFlyoutViewModel)?.Activate();
    }
  }
}
