namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using Caliburn.Micro;
    using Contracts;
    using ComponentModel;
    using Interactivity;
    using Model;
    using Model.Windows;
    using NLog;
    using Operations;
    using Operations.Contracts;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.Data.PropertyGrid;
    using Workspace;
    using Windows;
    using Windows.Controls;
    using DelegateCommand = Windows.DelegateCommand;
    using IDockableProvider = Alrinor.Sprout.Windows.IDockableProvider;

    public abstract partial class PropertyGridViewModel : Screen, IDockableProvider
    {
        private void ClearPropertyGrid()
        {
            var propertyGrid = PropertyGrid;
            if (propertyGrid == null) return;

            var presenter = PropertyGrid.ChildrenOfType<PropertyGridField>().FirstOrDefault();
            if (presenter != null) presenter.LostFocus -= OnPresenterLostFocus;

            propertyGrid.Loaded -= PropertyGridLoaded;
            propertyGrid.Unloaded -= PropertyGridUnloaded;

            // Only buttons bound to a RoutedUICommand have their command cleared, so they drop
            // their link to the grid's command bindings before those bindings are cleared below.
            foreach (var button in propertyGrid.ChildrenOfType<ButtonBase>().Where(item => item.Command?.GetType() == typeof(RoutedUICommand)))
                button.Command = null;

            propertyGrid.CommandBindings.Clear();
            propertyGrid.PropertyDefinitions.Clear();
            propertyGrid.ItemsSource = null;
            propertyGrid.LayoutUpdated -= OnLayoutUpdated;

            UninitializePresenter();

            CurrentRootViewModel = CurrentViewModel = null;

            categoryButtons.Clear();

            Flyouts.Clear();
            PropertyFlyouts.Clear();

            categoryFlyoutsByHeader.Clear();
            categoryFlyoutsByIndex.Clear();

            // The label column width is saved before the grid is torn down, so that it can be
            // reused when the grid is rebuilt.
            labelColumnWidth = propertyGrid.ActualLabelColumnWidth;

            // Null sender and args are passed, so the unload handler must not rely on either of
            // them here.
            PropertyGridUnloaded(null, null);
        }

        private void ConfigureFlyout(EnhancedFlyout flyout, PropertyChangedBase viewModel)
        {
            flyout.ClosingBehavior = FlyoutClosingBehavior.Default;
            flyout.Placement = FlyoutPlacement.Left;

            var cavm = viewModel as IConditionalAcceptFlyoutViewModel;
            if (cavm != null)
            {
                var fcac = cavm.AcceptCommand;
                // A conditional-accept view model must supply an accept command; a cancel command
                // is optional and falls back to CancelFlyout.
                if (fcac == null) throw new NotSupportedException();

                flyout.AcceptCommand = new DelegateCommand(item => fcac.Execute(item), fcac.CanExecute);

                var fccc = cavm.CancellationCommand;
                if (fccc != null) flyout.CancelCommand = new DelegateCommand(item => fccc.Execute(item), fccc.CanExecute);
            }

            var ifvm = viewModel as IInfoFlyoutViewModel;
            if (ifvm != null)
            {
                // A flyout view model may be conditional-accept or info, but not both; their
                // accept commands would conflict.
                if (cavm != null) throw new NotSupportedException();

                flyout.AcceptCommand = new DelegateCommand(item => CloseCommandExecuted());
            }

            if (flyout.AcceptCommand == null) flyout.AcceptCommand = new DelegateCommand(AcceptFlyout);
            // Info flyouts get no default cancel command; their accept command just closes.
            if (flyout.CancelCommand == null && ifvm == null) flyout.CancelCommand = new DelegateCommand(CancelFlyout);

            // With neither an accept nor a cancel command, clicking outside would have nothing to
            // run, so closing by outside click is turned off.
            if (flyout.CancelCommand == null && flyout.AcceptCommand == null) flyout.ClosingBehavior = FlyoutClosingBehavior.Modal;
        }

        private void CreateOperationExecuted(IOperation o, IEntityPresenter presenter)
        {
            var operation = o as Operation;
            // Create and convert modes end only when the operation completed. The creating flag is
            // reset whatever the outcome, so a new create can be started after a failure.
            if (operation?.State == OperationState.Finalized)
            {
                Logger.Info("Operation completed");
                IsCreateObjectMode = false;
                IsConvertObjectMode = false;
                NotifyOfPropertyChange(nameof(CanCancel));
            }

            IsCreating = false;
            NotifyOfPropertyChange(nameof(CanCreateObject));

            presenter?.OnOperationExecuted(o);
        }

        private IEntityPresenter FindPresenter(PropertyGridItem propertyGridItem)
        {
            return Presenters.FirstOrDefault(item => item.CanPresentItem(propertyGridItem));
        }

        private void HandleChangedEntities(bool reloaded, IEnumerable<IEntity> changedEntities, IEnumerable<IEntity> removedEntities)
        {
            if (ActivePerspective == null || ActivePerspective.IsDisposed) return;

            // If the selected root still exists, the first item is re-selected in the background.
            // Otherwise the stale selection is resolved against the perspective, and nothing
            // happens if it no longer resolves.
            if (selectedItem?.Root != null && (removedEntities == null || !Operations.EntityCollectionExtensions.ToEntitySet(removedEntities).Contains(selectedItem.Root)))
                Task.Factory.StartNew(() => TrySelectFirstItem());
            else
            {
                var reference = SelectedItem?.ERef;
                var o = reference?.TryGetObject(ActivePerspective.Resolver);
                if (o == null) return;

                if (reloaded)
                {
                    // The extension is copied into a local so the background task uses the value
                    // from this moment, not a later change to the field.
                    var se = selectedExtension;
#if OTHER_DOMAIN_VERSION
                    Task.Factory.StartNew(() => TrySelectItem(x => SelectionItem.ExtensionEquals((ISelectionItem)x)?.Invoke(se), false, false));
#endif
                }
                else if (changedEntities != null && changedEntities.Any())
                {
                    // A change while create mode is active but no creation is running cancels the
                    // pending create.
                    if (IsCreateObjectMode && !IsCreating)
                    {
                        Cancel();
                    }
                    else if (ActivePresenter == null || ActivePresenter.IsSelectionRefreshRequired)
                    {
                        var se = SelectedItem?.SelectionItem?.SelectionExtension;

#if OTHER_DOMAIN_VERSION
                        Task.Factory.StartNew(() => TrySelectItem(x => SelectionItem.ExtensionEquals((ISelectionItem)x)?.Invoke(se)));
#endif
                    }
                }
            }
        }

        /// <summary>
        /// Calls to this method are removed from non-DEBUG builds, so it must not have side effects
        /// that other code depends on.
        /// </summary>
        [Conditional("DEBUG")]
        private void LogPropertyContents()
        {
            if (PropertyGrid == null) return;

            Logger.Info("Properties: {0}...", PropertyGrid.PropertyDefinitions.Count);
            for (var i = 0; i < PropertyGrid.PropertyDefinitions.Count; i++)
            {
                var pd = PropertyGrid.PropertyDefinitions[i];
                Logger.Info("...{0}: '{1} : {2}'", i, pd.Description, pd.DisplayName);
            }

            var propertyGridFields = PropertyGrid.ChildrenOfType<PropertyGridField>().ToList();

            Logger.Info("Fields: {0}...", propertyGridFields.Count);
            var i2 = 0;
            foreach (var propertyGridField in propertyGridFields)
            {
                Logger.Info("...{0}: '{1}'", i2, propertyGridField.Header);
                i2++;
            }
        }

        private void OnAcceptFlyout(object sender, ExecutedRoutedEventArgs e)
        {
            if (activeFlyout == null) return;

            var presenter = ActivePresenter;
            // The presenter sees the accepted flyout before it is closed and its view model is
            // deactivated.
            if (presenter != null)
                presenter.HandleAcceptedFlyout(activeFlyout.Id, activeFlyout.ViewModel);

            // Close, notify and deactivate run in the same order as in OnCancelFlyout. The field
            // is cleared last because every step before it reads it.
            activeFlyout.FlyoutIsOpen = false;
            OnFlyoutClosed(activeFlyout);

            var deactivate = activeFlyout.ViewModel as IDeactivate;
            if (deactivate != null) deactivate.Deactivate(true);

            activeFlyout = null;
        }

        private void OnCancelFlyout(object sender, ExecutedRoutedEventArgs e)
        {
            if (activeFlyout == null) return;

            activeFlyout.FlyoutIsOpen = false;
            OnFlyoutClosed(activeFlyout);

            var deactivate = activeFlyout.ViewModel as IDeactivate;
            if (deactivate != null) deactivate.Deactivate(true);

            activeFlyout = null;
        }

        private void OnLayoutUpdated(object sender, EventArgs e)
        {
            // Refreshes are deferred to layout passes, so the visual tree they walk has already
            // been generated.
            if (flyoutRefreshRequired) RefreshFlyoutTargetsAndAutomationIds();
            if (categoryButtonsRefreshRequired) RefreshCategoriesButtons();
        }

        private void OnModifyOperationExecuted(IOperation o, IEntityPresenter presenter)
        {
            var operation = o as Operation;
            if (operation != null)
            {
                var state = operation.State;
                if (state == OperationState.Finalized) Logger.Info("Operation completed");
                else if (state == OperationState.Failed) Logger.Info("completed with errors");
            }

            if (presenter != null) presenter.OnOperationExecuted(o);
            // CanCreateObject is re-evaluated after every modify operation, whether or not it was
            // an Operation and whatever its final state.
            NotifyOfPropertyChange(nameof(CanCreateObject));
        }
    }
}
