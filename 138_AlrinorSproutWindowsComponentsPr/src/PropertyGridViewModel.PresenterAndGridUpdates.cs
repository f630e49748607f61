namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Input;

    using Caliburn.Micro;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Windows.Controls.Primitives;

    using Model;

    using NLog;

    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.Data.PropertyGrid;

    using ComponentModel;

    using static Extensions;

    using Interactivity;

    using Operations;
    using Operations.Contracts;

    using Utility;

    using Workspace.Session;
    using IDockableProvider = Alrinor.Sprout.Windows.IDockableProvider;
    using LogManager = NLog.LogManager;

    public abstract partial class PropertyGridViewModel : Screen, IDockableProvider,
        IHandle<Interactivity.ModelChangedEventArgs>,
        IHandle<Interactivity.GlobalCatalogChangedEventArgs>,
        IHandle<ComponentModel.EscPressedEventArgs>
    {
        static PropertyGridViewModel()
        {
            // Template caches are static and concurrent, so every grid instance shares them and
            // they can be read from more than one thread.
            GenericDataTemplate = new ConcurrentDictionary<string, DataTemplate>();
            Logger = LogManager.GetCurrentClassLogger();
            SyncRoot = new object();
            TextBoxDataTemplate = new ConcurrentDictionary<string, DataTemplate>();
        }

        #region Methods

        /// <summary>
        /// Called when the presenter loses focus.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void OnPresenterLostFocus(object sender, RoutedEventArgs e)
        {
            // Exit early if we don't have a presenter.
            if (ActivePresenter == null)
            {
                return;
            }

            // The sender is cast to PropertyGridPresenter without a check, so this handler is only
            // attached to presenters; PropertyGridLoaded is where that happens.
            var propertyDefinition = (PropertyDefinition)((PropertyGridField)sender).DataContext;
            ActivePresenter.RaiseDefinitionLostFocus(propertyDefinition);
        }

        /// <summary>
        /// Fired when the empty header of the grid is clicked.
        /// Opens the category flyout that is located at the corresponding row index.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void OpenCategoryFlyout(object sender, ExecutedRoutedEventArgs e)
        {
            CategoryFlyout flyout;

            // The parameter is either the row index or the category header
            if (e.Parameter is int && categoryFlyoutsByIndex.TryGetValue((int)e.Parameter, out flyout)
                || e.Parameter is string && categoryFlyoutsByHeader.TryGetValue((string)e.Parameter, out flyout))
            {
                flyout.FlyoutIsOpen = true;
                activeFlyout = flyout;

                // The flyout's item source is activated when its flyout opens, if it is an
                // IActivate.
                IActivate activatable = activeFlyout?.ViewModel as IActivate;

                activatable?.Activate();
            }
        }

        /// <summary>
        /// Called when the flyout button for an individual property is clicked
        /// Opens the corresponding property flyout.
        /// </summary>
        /// <param name="sender">Reference to the sender.</param>
        /// <param name="e">Event arguments for this event.</param>
        private void OpenPropertyFlyout(object sender, ExecutedRoutedEventArgs e)
        {
            // A null command parameter throws here. Otherwise the parameter's string form is the
            // key into PropertyFlyouts.
            string propertyName = e.Parameter.ToString();

            PropertyFlyout flyout;

            if (PropertyFlyouts.TryGetValue(propertyName, out flyout))
            {
                flyout.FlyoutIsOpen = true;

                activeFlyout = flyout;

                var activatable = activeFlyout?.ViewModel as IActivate;
                activatable?.Activate();
            }
        }

        /// <summary>
        /// Event handler for the property grid Loaded event. Triggers an update of the apply and cancel buttons
        /// and attachment of the LostFocus event handler
        /// </summary>
        /// <param name="sender">Reference to the sender.</param>
        /// <param name="e">Event arguments for this event.</param>
        private void PropertyGridLoaded(object sender, RoutedEventArgs e)
        {
            // Flyout targets and category buttons are refreshed on every load, because the grid
            // may have been rebuilt with a new set of definitions since the last load.
            RefreshFlyoutTargetsAndAutomationIds();
            RefreshCategoriesButtons();

            // Only the first presenter found in the visual tree gets the LostFocus handler; a grid
            // with no presenter yet skips the hookup but still attaches the active presenter
            // below.
            var presenter = PropertyGrid.ChildrenOfType<PropertyGridField>().FirstOrDefault();

            if (presenter != null)
            {
                presenter.LostFocus += OnPresenterLostFocus;
            }

            // ActivePresenter is used here without a null check, so the grid must only load after
            // TryIntializePresenter has succeeded; UpdatePropertyGrid hooks Loaded only on that
            // path.
            ActivePresenter.Attach();

            // Update button visibility
            IsApplyButtonVisible = ActivePresenter.IsApplyButtonVisible;
            IsCancelButtonVisible = ActivePresenter.IsCancelButtonVisible;

            UpdateButtons();
        }

        /// <summary>
        /// Method dedicated to set the visibility property of property definitions to true or false
        /// </summary>
        /// <param name="properties">Collection of property definition instances</param>
        /// <param name="visible">Flag controlling visible state</param>
        private void SetPropertyVisibilityInternal(IEnumerable<PropertyDefinition> properties, bool visible)
        {
            // If there is no active presenter then that means that the property grid is not ready
            // to have any modifications to visibility made.
            if (ActivePresenter == null)
            {
                return;
            }

            // Notifications are suspended so that adding or removing many definitions produces one
            // refresh on resume instead of one per item. Resume must always follow suspend, or the
            // grid stops reacting to changes in the collection.
            PropertyGrid.PropertyDefinitions.SuspendNotifications();

            if (visible)
            {
                foreach (var definition in properties)
                {
                    // If the property being set is not already displayed in the PropertyGrid,
                    // then set its visibility to true
                    if (!PropertyGrid.PropertyDefinitions.Contains(definition))
                    {
                        definition.Visibility = Visibility.Visible;

                        // Add the property to the grid
                        PropertyGrid.PropertyDefinitions.Add(definition);
                    }
                }
            }
            else
            {
                foreach (var definition in properties)
                {
                    definition.Visibility = Visibility.Collapsed;
                    // Hiding removes the definition from the grid as well as collapsing it.
                    // Showing it again therefore re-adds it at the end of the collection rather
                    // than in its earlier position.
                    PropertyGrid.PropertyDefinitions.Remove(definition);
                }
            }

            PropertyGrid.PropertyDefinitions.ResumeNotifications();

            // The flags only mark that work is due; the flyouts and category buttons are not
            // rebuilt here.
            flyoutRefreshRequired = true;
            categoryButtonsRefreshRequired = true;
        }

        /// <summary>
        /// Method dedicated to set the visibility property of property definitions to true or false
        /// </summary>
        /// <param name="properties">Collection of property definition instances</param>
        /// <param name="visible">Flag controlling visible state</param>
        private void SetVisibilityInternal(IEnumerable<PropertyDefinition> properties, bool visible)
        {
            // If there is no active presenter then that means that the property grid is not ready
            // to have any modifications to visibility made.
            if (ActivePresenter == null)
            {
                return;
            }

            if (visible)
            {
                // Only definitions in the opposite state are touched, so definitions that are
                // already in the requested state raise no change. Unlike
                // SetPropertyVisibilityInternal, the grid's collection is left as it is.
                foreach (var definition in properties.Where(p => p.Visibility == Visibility.Collapsed))
                {
                    definition.Visibility = Visibility.Visible;
                }
            }
            else
            {
                foreach (var definition in properties.Where(p => p.Visibility == Visibility.Visible))
                {
                    definition.Visibility = Visibility.Collapsed;
                }
            }

            flyoutRefreshRequired = true;
            categoryButtonsRefreshRequired = true;
        }

        /// <summary>
        /// Given the selection manager provided by the derived classes, initializes the presenter associated with this grid
        /// </summary>
        /// <returns>
        /// Returns true if the presenter was initialized.
        /// </returns>
        private bool TryIntializePresenter()
        {
            var presenter = FindPresenter(SelectedItem);
            if (presenter == null)
            {
                return false;
            }

            ActivePresenter = presenter;
            ActivePresenter.Initialize(SelectedItem, IsCreateObjectMode, IsConvertObjectMode);

            return true;
        }

        /// <summary>
        /// Uninitializes the active presenter.
        /// </summary>
        private void UninitializePresenter()
        {
            if (ActivePresenter != null)
            {
                ActivePresenter.Uninitialize();
                ActivePresenter = null;
            }

            // The buttons are notified even when no presenter was set, so bound controls read the
            // state with no presenter.
            UpdateButtons();
        }

        /// <summary>
        /// Updates the state of the Apply and Cancel buttons
        /// </summary>
        private void UpdateButtons()
        {
            NotifyOfPropertyChange(() => IsApplyButtonEnabled);
            NotifyOfPropertyChange(() => IsCancelButtonEnabled);
            NotifyOfPropertyChange(() => IsApplyButtonVisible);
            NotifyOfPropertyChange(() => IsCancelButtonVisible);
        }

        /// <summary>
        /// Refreshes the PropertyGridViewModel when a new item is selected.
        /// </summary>
        /// <param name="propertyGridItem">
        /// The property grid Item.
        /// </param>
        private void UpdatePropertyGrid(PropertyGridItem propertyGridItem)
        {
            IsCreating = false;
            // Flyout notifications stay off while the grid is torn down and rebuilt, and are
            // turned back on at the end of this method. The early return below skips that step and
            // leaves them off.
            Flyouts.IsNotifying = false;

            ClearPropertyGrid();
            NotifyOfPropertyChange(() => PropertyGrid);

            // A new RadPropertyGrid is built for each selection instead of reusing the old one.
            // Views bound to PropertyGrid are notified before the field is replaced.
            propertyGrid = new RadPropertyGrid
            {
                AutoGeneratePropertyDefinitions = false,
                LabelColumnWidth = labelColumnWidth
            };
            AutomationProperties.SetAutomationId(propertyGrid, "PropertyGrid_" + GetType().Name);

            // Hack to setup PropertyGrid resources. This is required due to the way we construct our
            // view models. The PropertyGrid will fail to find a suitable resource for generic types
            // when it is ready to construct the requested template (which we reuse). If the resource
            // dictionary is added here then that issue is resolved.
            propertyGrid.Resources.MergedDictionaries.Add(this.propertyResourceDictionary);

            if (propertyGridItem == null)
            {
                CurrentViewModel = null;
            }
            else
            {
                try
                {
                    if (!TryIntializePresenter())
                    {
                        if (CurrentViewModel != null)
                        {
                            Logger.Warn("No presenter could be initialized for {0}.", CurrentViewModel.GetType().FullName);
                        }

                        // A missing presenter is turned into an exception, so the failure goes
                        // through the same catch path. That path clears the grid and resets
                        // CurrentViewModel.
                        throw new NotSupportedException();
                    }

                    // Safety check before adding
                    if (CurrentViewModel == null)
                    {
                        // Returning here skips the final Flyouts refresh and the call to Refresh,
                        // so Flyouts.IsNotifying stays false.
                        return;
                    }

                    var propertyDefinitions = ActivePresenter.GetPropertyDefinitions();
                    // ParentCollection is cleared before the definitions are added, so definitions
                    // kept from an earlier grid can be attached to this one.
                    propertyDefinitions.ForEach(p => p.ParentCollection = null);

                    propertyGrid.PropertyDefinitions.AddRange(propertyDefinitions);
                    propertyGrid.Item = CurrentViewModel;

                    // Handlers are hooked before the grid is shown, so PropertyGridLoaded runs
                    // after the presenter and its definitions are in place.
                    propertyGrid.Loaded += PropertyGridLoaded;
                    propertyGrid.Unloaded += PropertyGridUnloaded;
                    propertyGrid.LayoutUpdated += OnLayoutUpdated;

                    propertyGrid.CommandBindings.Add(new CommandBinding(Commands.OpenPropertyFlyout, OpenPropertyFlyout, CanOpenPropertyFlyout));
                    propertyGrid.CommandBindings.Add(new CommandBinding(Commands.OpenCategoryFlyout, OpenCategoryFlyout));

                    ICollection commandBindings = GetPropertyGridCommandBindings();
                    if (commandBindings != null)
                    {
                        propertyGrid.CommandBindings.AddRange(commandBindings);
                    }

                    // Duplicate the presenter commands in the property grid
                    propertyGrid.CommandBindings.AddRange(ActivePresenter.GetCommandBindings().ToList());

                    // Filtering runs last, once all definitions and bindings are in place, so that
                    // it can hide or show properties among the full set.
                    ActivePresenter.FilterProperties();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Failed to initialize property grid.");
                    // Clearing again removes any definitions or bindings added before the failure,
                    // so a half-built grid is never shown.
                    ClearPropertyGrid();
                    CurrentViewModel = null;
                }
            }

            Flyouts.IsNotifying = true;
            Flyouts.Refresh();
            Refresh();
        }

        #endregion

        /// <summary>
        /// Rebuilds the property grid for the selected item.
        /// </summary>
        private void OnPresenterRefresh()
        {
            UpdatePropertyGrid(selectedItem);
        }

        /// <summary>
        /// Called when [modify operation executed].
        /// </summary>
        /// <param name="operation">The operation.</param>
        private void HandleModifyOperationExecuted(IOperation operation)
        {
            OnModifyOperationExecuted(operation, ActivePresenter);
        }

        /// <summary>
        /// Determines whether the cancel command can execute.
        /// </summary>
        /// <param name="o">The command parameter.</param>
        /// <returns>
        /// <c>true</c> if the cancel command can execute; otherwise, <c>false</c>.
        /// </returns>
        private bool CanExecuteCancel(object o)
        {
            return IsCancelButtonEnabled;
        }
    }
}
