#region Usings

using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;


#endregion

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
  public sealed partial class CrossSectionWindowViewModel : InfrastructureWindowViewModel
  {
    protected override void OnActivate()
    {
      base.OnActivate();

      // Once a cross-section node is resolved, activation does nothing further.
      if (this.currentCrossSectionNodeViewModel != null)
      {
        return;
      }

      // Restores the current cross section from the backing field only when the property has lost
      // it, matching the first child node that IsCurrentCrossSectionNode accepts.
      if (currentCrossSection != null && CurrentCrossSection == null)
      {
        this.CurrentCrossSection = this.NodeViewModel.Children.OfType<NodeViewModel<CrossSectionGridViewModel>>().FirstOrDefault(IsCurrentCrossSectionNode);
      }
    }

    protected override void OnDeactivate(bool close)
    {
      base.OnDeactivate(close);
      if (close)
      {
        // On close, the context event is unsubscribed and the host is disposed so the closed
        // window is not kept alive by these references.
        this.InfrastructureManagerContext.PositionOnBarChanged -= OnContextPositionOnBarChanged;
        if (ControlHost != null)
        {
          ((FrameworkElement)ControlHost).SizeChanged -= OnSizeChanged;
          ControlHost.Dispose();
        }

        // Set to null even when no host existed, so a later close finds nothing to dispose again.
        ControlHost = null;
      }
    }

    protected override void OnInitialize()
    {
      base.OnInitialize();

      InfrastructureManagerContext.PositionOnBarChanged += OnContextPositionOnBarChanged;
      UpdateCrossSectionTemplates(ProjectDocumentContext);
      UpdateControlHost();
    }

    protected override void OnIsSelecteChanged()
    {
      base.OnIsSelecteChanged();

      NotifyOfCanExecuteChange();
    }

    protected override void OnSelectedIndexChanged()
    {
      base.OnSelectedIndexChanged();

      var selectionManager = this.ProjectDocumentContext?.SelectionManager;
      if (selectionManager != null)
      {
        // Items from the current and the next cross section are gathered together so that one call
        // removes them all from the shared selection.
        var objectReferences = new List<IObjectReference>();

        foreach (var selectedItem in this.SelectedItems)
        {
          if (selectedItem.ValueViewModel is IDomainItemViewModel domainRowViewModel)
          {
            objectReferences.AddIfNotNull(domainRowViewModel.ERef);
          }
        }

        foreach (var nextItem in this.NextCrossSectionSelectedItems)
        {
          if (nextItem.ValueViewModel is IDomainItemViewModel domainRowViewModel)
          {
            objectReferences.AddIfNotNull(domainRowViewModel.ERef);
          }
        }

        if (objectReferences.Count > 0)
        {
          selectionManager.RemoveFromSelection(objectReferences);
        }
      }

      // A negative index means no row is selected, and no change notification is raised for it.
      if (this.SelectedIndex < 0)
      {
        return;
      }

      this.NotifyOfPropertyChange(() => this.SelectedIndex);
    }

    protected override void OnSelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      base.OnSelectedItemsCollectionChanged(sender, e);

      // Re-runs the activation step so that CurrentCrossSection is resolved from the node children
      // before the shared selection is updated.
      this.OnActivate();

      if (e != null && Equals(e.Action, NotifyCollectionChangedAction.Add))
      {
        // An added item came from this window's own selection, so the next shared-selection echo
        // is skipped once in OnSelectionChanged.
        this.IsSelectionIgnored = true;
      }

      var selectionManager = this.ProjectDocumentContext?.SelectionManager;
      // When the point-connections editor is shown, the view model itself is passed as the
      // selection source instead of the sender.
      var viewToAppend = this.showPointConnectionsEditor ? (object)this : sender;
      selectionManager.AppendAndRemoveSelection(viewToAppend, e?.NewItems?.OfType<NodeViewModel>(), e?.OldItems?.OfType<NodeViewModel>());
    }

    protected override void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      var perspective = this.ProjectDocumentContext?.Perspective;
      if (perspective == null || perspective.IsDisposed)
      {
        return;
      }

      // The flag is reset here, so only the very next selection change is ignored.
      if (this.IsSelectionIgnored)
      {
        this.IsSelectionIgnored = false;
        return;
      }

      if (e.SelectedItems == null || e.SelectedItems.Count() == 0)
      {
        return;
      }

      var selectedItem = e.SelectedItems.FirstOrDefault();
      if (selectedItem == null)
      {
        this.SelectedItem = null;
        return;
      }

      var objectProvider = selectedItem.ObjectProvider;
      if (objectProvider == null)
      {
        this.SelectedItem = null;
        return;
      }

      // A component selected elsewhere is matched to a row by its name, and the search stops here
      // whether or not a match is found.
      if (objectProvider.GetObject() is ICrossSectionComponent component)
      {
#if OTHER_DOMAIN_VERSION
        var name = component.Name;
        if (this.TryGetIndexRoadElementByName(name, out var index))
        {
          this.SelectedIndex = index;
        }
#endif

        return;
      }

      if (this.currentCrossSectionNodeViewModel == null)
      {
        return;
      }

      // Guards the ElementAt call against an index outside the current node's children.
      if (this.SelectedIndex < 0 || this.SelectedIndex > currentCrossSectionNodeViewModel.Children.Count() - 1)
      {
        return;
      }

      var item = this.currentCrossSectionNodeViewModel.Children.ElementAt(this.SelectedIndex) as NodeViewModel<CrossSectionComponentGridViewModel>;

      if (item == null)
      {
        return;
      }

      foreach (var nextItem in item.Children.Where(w => w is NodeViewModel))
      {
        var cs = nextItem.ValueViewModel as CrossSectionConstructionPointGridViewModel;
        if (cs == null || !object.Equals(cs.ERef, objectProvider.GetObjectReference()))
        {
          continue;
        }

        // A selection without an extension accepts the first construction point whose reference
        // matches.
        if (selectedItem.SelectionExtension == null || object.Equals(cs.ERef, selectedItem.SelectionExtension))
        {
          this.SelectedItem = nextItem;
          return;
        }
      }
    }

    protected override void OnShowDetailChanged()
    {
      if (ShowDetail && CurrentCrossSection != null)
      {
        // Showing details needs a row, so the first row is chosen when none is selected.
        if (!(SelectedIndex >= 0))
        {
          SelectedIndex = 0;
        }
      }
    }

    protected override void Update(ISettingsChangedEventArgs<InfrastructureSettings> message)
    {
      // Template and matching changes alter how rows are shown, so listeners of SelectedIndex are
      // asked to refresh.
#if OTHER_DOMAIN_VERSION
      if (message.ModifiedProperties.Contains(nameof(InfrastructureSettings.ActiveSectionTemplate)) ||
          message.ModifiedProperties.Contains(nameof(InfrastructureSettings.ApplyRegexMatching)) ||
          message.ModifiedProperties.Contains(nameof(InfrastructureSettings.BlockElementTemplate)) ||
          message.ModifiedProperties.Contains(nameof(InfrastructureSettings.CrossSectionElementTemplate)) ||
          message.ModifiedProperties.Contains(nameof(InfrastructureSettings.SleeveElementTemplate)))
      {
        this.NotifyOfPropertyChange(() => this.SelectedIndex);
      }
#endif

      base.Update(message);
    }

    protected override void Update(ISettingsChangedEventArgs<UnitSettings> message)
    {
      // Unit changes alter the displayed values, so listeners of SelectedIndex are asked to
      // refresh.
      if (message.ModifiedProperties.Contains(nameof(UnitSettings.AreaUnit)) ||
        message.ModifiedProperties.Contains(nameof(UnitSettings.DistanceUnit)) ||
        message.ModifiedProperties.Contains(nameof(UnitSettings.GradeUnit)) ||
        message.ModifiedProperties.Contains(nameof(UnitSettings.AngularUnit)))
      {
        this.NotifyOfPropertyChange(() => this.SelectedIndex);
      }

      base.Update(message);
    }
  }
}
