using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
  internal partial class ExtractTraverseViewModel : WizardPageViewModelBase
  {
    private void OnCurrentTraverseSetupsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          if (e.NewItems == null)
            break;

          foreach (Windows.ViewModels.NodeViewModel<IDomainItemViewModel> newItem in e.NewItems)
          {
            if (newItem == null)
              continue;

            Windows.ViewModels.NodeViewModel<IDomainItemViewModel> tpsInstrumentSetup;
            // Added items wrap a TPSTraverseSetup, so the lookup key is its InstrumentSetup; a
            // setup already in the traverse is deselected, disabled and collapsed so it cannot be
            // picked twice.
            if (this.tpsInstrumentSetupDictionary.TryGetValue((IDomainObject) ((TPSTraverseSetup) ((IDomainObjectContainer) newItem.Value).DomainObject).InstrumentSetup, out tpsInstrumentSetup))
            {
              tpsInstrumentSetup.IsSelected = false;
              tpsInstrumentSetup.IsEnabled = false;
              tpsInstrumentSetup.IsExpanded = false;
            }
          }
          break;
        case NotifyCollectionChangedAction.Remove:
          if (e.OldItems == null)
            break;

          foreach (Windows.ViewModels.NodeViewModel<IDomainItemViewModel> oldItem in e.OldItems)
          {
            Windows.ViewModels.NodeViewModel<IDomainItemViewModel> tpsInstrumentSetup;
            // Removed items wrap a TPSTraverseSetup, so the lookup key is its InstrumentSetup and
            // the matching source setup is re-enabled.
            if (this.tpsInstrumentSetupDictionary.TryGetValue((IDomainObject) ((TPSTraverseSetup) ((IDomainObjectContainer) oldItem.Value).DomainObject).InstrumentSetup, out tpsInstrumentSetup))
              tpsInstrumentSetup.IsEnabled = true;
          }
          break;
        case NotifyCollectionChangedAction.Reset:
          // Reset carries no OldItems, so every source setup is re-enabled and the selected target
          // cleared.
          using (IEnumerator<Windows.ViewModels.NodeViewModel<IDomainItemViewModel>> enumerator = SourceInstrumentSetupViewModels.GetEnumerator())
          {
            while (enumerator.MoveNext())
              enumerator.Current.IsEnabled = true;
          }
          SelectedTarget = null;
          break;
      }
      // Runs for every action, after enabling, so the proposed choices reflect the updated
      // traverse.
      FindNextChoices();
      // A finished traverse accepts no further setups, so this overrides the enabling done above.
      if (CurrentTraverseSetups != null && CurrentTraverseSetups.Count > 0 && IsTraverseFinished(CurrentTraverseSetups.Last()))
        EnableAllSourceSetups(false);
      NotifyOfPropertyChange(() => IsValidTraverse);
    }

    private void ReloadAndCheckTraverseSetupTreeView()
    {
      using (BindableCollectionAppender<Windows.ViewModels.NodeViewModel<IDomainItemViewModel>> appender = new BindableCollectionAppender<Windows.ViewModels.NodeViewModel<IDomainItemViewModel>>(CurrentTraverseSetupViewModels))
      {
        // The appender rebuilds the whole list from CurrentTraverseSetups rather than patching it.
        appender.Clear();
#if OTHER_DOMAIN_VERSION
        foreach (ITPSTraverseSetup currentTraverseSetup in CurrentTraverseSetups)
          appender.Add(this.CreateTPSTraverseSetupSproutHierarchicalItemViewModel((IModel) this.parent.CurrentProject, (IDomainObject) currentTraverseSetup, this.parent.CurrentProject.GetContextAwareInstrumentSetup(currentTraverseSetup.InstrumentSetup)));
#endif
      }
      if (CurrentTraverseSetupViewModels != null && CurrentTraverseSetupViewModels.Count > 0)
        SelectedTarget = CurrentTraverseSetupViewModels[CurrentTraverseSetupViewModels.Count - 1];
      if (IsValidTraverse)
      {
        ReloadStartTargetPointComboBox();
        ReloadEndTargetPointComboBox();
      }
      CheckTraverse();
      NotifyOfPropertyChange(() => IsValidTraverse);
    }
  }
}
