namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  #region Using Directives

  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Automation;
  using System.Windows.Controls;

  using Caliburn.Micro;

  using Alrinor.Sprout.ComponentModel;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Interactivity;
  using Alrinor.Sprout.Windows.Components.Contracts;

  using Telerik.Windows.Controls;
  using Telerik.Windows.Controls.Data.PropertyGrid;
  using IDockableProvider = Alrinor.Sprout.Windows.IDockableProvider;

  #endregion

  #region Public Classes

  /// <summary>
  /// Acts as the base class for the property viewers that are based on the Telerik RadPropertyGrid.
  /// </summary>
  public abstract partial class PropertyGridViewModel : Screen, IDockableProvider, IHandle<ModelChangedEventArgs>, IHandle<GlobalCatalogChangedEventArgs>, IHandle<EscPressedEventArgs>
  {
    #region Methods

    /// <summary>
    /// Refreshes the category buttons.
    /// </summary>
    protected void RefreshCategoriesButtons()
    {
      var toggles = this.PropertyGrid.ChildrenOfType<RadToggleButton>().Where(r => r.Tag as string == "CategoryToggleButton").ToList();

      if (toggles.Count == 0)
      {
        return;
      }

      for (int index = 0; index < toggles.Count; index++)
      {
        // Single throws if a toggle holds no tagged button or more than one, so the null check
        // below never sees null.
#if OTHER_DOMAIN_VERSION
        RadButton button = toggles[index].ChildrenOfType<RadButton>().Single(o => o.Tag as string == Alrinor.Sprout.Windows.Controls.Constants.Internal + "/Button");

        CategoryButton categoryButton;

        // Category buttons are matched by position, so the Nth category toggle uses entry N.
        // Toggles without an entry are collapsed.
        if (!this.categoryButtons.TryGetValue(index, out categoryButton))
        {
          if (button != null)
          {
            button.Visibility = Visibility.Collapsed;
          }

          continue;
        }

        // A null tooltip leaves whatever tooltip the button already had.
        if (categoryButton.Tooltip != null)
        {
          button.ToolTip = categoryButton.Tooltip;
        }

        button.CommandParameter = categoryButton.CommandParameter;
        button.Command = categoryButton.Command;
        button.Visibility = Visibility.Visible;
        button.Content = categoryButton.GetCategoryButtonOptionsBinding(button);
#endif
      }

      // The flag is cleared even when toggles exist but none matched an entry. It stays set when
      // there are no toggles yet, so a later call can retry.
      this.categoryButtonsRefreshRequired = false;
    }

    /// <summary>
    /// Refreshes the commands.
    /// </summary>
    protected void RefreshCommands()
    {
      foreach (DelegateCommand command in this.createCommands)
      {
        command.RaiseCanExecuteChanged();
      }
    }

    /// <summary>
    /// Refreshes the flyout targets and automation ids.
    /// </summary>
    protected void RefreshFlyoutTargetsAndAutomationIds()
    {
      int index;

#if OTHER_DOMAIN_VERSION
      List<RadToggleButton> toggles = this.PropertyGrid.ChildrenOfType<RadToggleButton>().Where(r => r.Tag as string == Sprout.Windows.Controls.PropertyViewer.PropertyFlyoutButtonGrid).ToList();

      for (index = 0; index < toggles.Count; ++index)
      {
        RadToggleButton toggle = toggles[index];

        RadButton button = toggle.ChildrenOfType<RadButton>().Single(o => o.Tag as string == Sprout.Windows.Controls.Constants.Internal + "/FlyoutButton");

        TextBlock nameBlock = toggle.ChildrenOfType<TextBlock>().FirstOrDefault();

        object key = nameBlock == null ? null : nameBlock.Tag;

        string name = (string)key;

        bool isCategoryFlyout = false;

        CategoryFlyout flyout = null;

        if (!string.IsNullOrEmpty(name))
        {
          isCategoryFlyout = this.categoryFlyoutsByHeader.TryGetValue(name, out flyout);
        }

        // A header match takes priority over a positional match by index. Toggles matching neither
        // have their flyout button hidden and keep their old target.
        if (!isCategoryFlyout && !this.categoryFlyoutsByIndex.TryGetValue(index, out flyout))
        {
          if (button != null)
          {
            button.Visibility = Visibility.Collapsed;
          }

          continue;
        }

        flyout.FlyoutPlacementTarget = toggle;

        if (button.Command != Alrinor.Sprout.Windows.Controls.Commands.OpenCategoryFlyout)
        {
          button.Command = Alrinor.Sprout.Windows.Controls.Commands.OpenCategoryFlyout;
        }

        // The parameter must match the dictionary that found the flyout: the header string for a
        // header match, otherwise the integer position among the flyout toggles.
        button.CommandParameter = isCategoryFlyout ? (object)name : index;

        button.Visibility = Visibility.Visible;

        button.Content = ToUsageKind(flyout.ImageKey);

        // Without a header the id is just the FlyoutToggle prefix, so several toggles without
        // headers share the same id.
        button.SetValue(AutomationProperties.AutomationIdProperty, Sprout.Windows.Controls.PropertyViewer.FlyoutToggle + (name == null ? string.Empty : name.ToCamel()));
      }
#endif

      List<PropertyGridField> fields = this.PropertyGrid.ChildrenOfType<PropertyGridField>().ToList();

      foreach (KeyValuePair<string, PropertyFlyout> keyValuePair in this.PropertyFlyouts)
      {
        // A definition missing from PropertyDefinitions gives -1, and a field list shorter than
        // the definitions list gives an index past its end; both are skipped, so such a flyout
        // keeps its previous Target.
        index = this.PropertyGrid.PropertyDefinitions.IndexOf((PropertyDefinition)keyValuePair.Value.PropertyDefinition);

        if (fields.Count <= index)
        {
          continue;
        }

        if (index < 0)
        {
          continue;
        }

        keyValuePair.Value.FlyoutPlacementTarget = fields[index];
      }

      // Cleared only after both toggle buttons and property flyouts are refreshed.
      this.flyoutRefreshRequired = false;
    }

    /// <summary>
    /// Registers the commands.
    /// </summary>
    protected virtual void RegisterCommands()
    {
    }

    /// <summary>
    /// Subscribes to all events.
    /// </summary>
    protected virtual void SubscribeAllEvents()
    {
    }

    /// <summary>
    /// Unregisters the commands.
    /// </summary>
    protected virtual void UnregisterCommands()
    {
      this.createCommands.Clear();
    }

    /// <summary>
    /// Unsubscribes to all events.
    /// </summary>
    protected virtual void UnsubscribeAllEvents()
    {
    }

    /// <summary>
    /// Updates entities.
    /// </summary>
    /// <param name="newObject">The new object.</param>
    protected void UpdateEntities(PropertyGridItem newObject)
    {
      // Notifications are paused so Clear and Add raise one Refresh at the end instead of separate
      // change events.
      this.PropertyGridItems.IsNotifying = false;

      this.PropertyGridItems.Clear();

      this.PropertyGridItems.Add(newObject);

      this.PropertyGridItems.IsNotifying = true;

      this.PropertyGridItems.Refresh();

      this.NotifyOfPropertyChange("SelectedItem");
    }

    /// <summary>
    /// Updates entities.
    /// </summary>
    /// <param name="selectedItems">The selected items.</param>
    /// <remarks>
    /// This method may potentially block the UI if selection changes occur at a high rate.
    /// </remarks>
    protected void UpdateEntities(IList<SelectedItem> selectedItems)
    {
      // The whole rebuild runs under SyncRoot, so rapid selection changes queue up here, which is
      // the blocking mentioned in the remarks.
      lock (SyncRoot)
      {
        this.PropertyGridItems.IsNotifying = false;

        this.PropertyGridItems.Clear();

        // An empty, null or unusable selection clears the grid and the selected item, but still
        // notifies at the end.
        if (this.ActiveSession == null || this.ActivePerspective == null || this.ActivePerspective.IsDisposed ||
            selectedItems == null || !selectedItems.Any())
        {
          this.SelectedItem = null;
        }
        else
        {
          // changes on managed objects may cause subsequent changes that can result in quick successions of selection
          // changes.  To avoid loss of performance, the idea is to display only the first few items in the selection...

          foreach (SelectedItem selectedItem in selectedItems.Distinct(
            new Sprout.Utility.Comparer.GenericComparer<SelectedItem>(o => o.ObjectReference)).Take(MaxPropertyGridItems))
          {
            var newObject = new PropertyGridItem(selectedItem, this.ActivePerspective);

            this.SetItemRepresentation(newObject);

            this.PropertyGridItems.Add(newObject);
          }

          // The current selection is kept when it is still in the rebuilt list; otherwise the
          // first item is chosen, or null if the list is empty.
          if (!this.PropertyGridItems.Contains(this.SelectedItem))
          {
            this.SelectedItem = this.PropertyGridItems.FirstOrDefault();
          }
        }

        this.PropertyGridItems.IsNotifying = true;

        this.PropertyGridItems.Refresh();

        this.NotifyOfPropertyChange("SelectedItem");
      }
    }

#if OTHER_DOMAIN_VERSION
    private static Alrinor.Sprout.Windows.Controls.UsageKind ToUsageKind(object imageKey)
    {
      // The cast throws if imageKey is a non-string. Null or empty maps to Default, and so does
      // any unrecognized string.
      if (string.IsNullOrEmpty((string)imageKey))
      {
        return Alrinor.Sprout.Windows.Controls.UsageKind.Default;
      }

      if (Equals(imageKey, Alrinor.Sprout.Windows.Controls.UsageKind.Computational.ToString()))
      {
        return Alrinor.Sprout.Windows.Controls.UsageKind.Computational;
      }

      if (Equals(imageKey, Alrinor.Sprout.Windows.Controls.UsageKind.Initial.ToString()))
      {
        return Alrinor.Sprout.Windows.Controls.UsageKind.Initial;
      }

      if (Equals(imageKey, Alrinor.Sprout.Windows.Controls.UsageKind.Referential.ToString()))
      {
        return Alrinor.Sprout.Windows.Controls.UsageKind.Referential;
      }

      return Alrinor.Sprout.Windows.Controls.UsageKind.Default;
    }

#endif
    private void CanOpenPropertyFlyout(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      // Defaults to false, so other commands and a missing presenter both disable execution.
      e.CanExecute = false;

      if (this.ActivePresenter != null)
      {
        if (e.Command == Alrinor.Sprout.Windows.Controls.Commands.OpenPropertyFlyout)
        {
          e.CanExecute = this.ActivePresenter.CanOpenPropertyFlyout((string)e.Parameter);
        }
      }
    }

    #endregion
  }

  #endregion
}
