using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;
using NLog;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Data.PropertyGrid;
using DelegateCommand = Alrinor.Sprout.Windows.DelegateCommand;
using SelectionChangedEventArgs = Alrinor.Sprout.Windows.Components.Contracts.SelectionChangedEventArgs;
using PropertyDefinition = Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinition;
using IDockableProvider = Alrinor.Sprout.Windows.IDockableProvider;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Provides the base functionality for the property viewer and for the design file property viewer.
    /// </summary>
    public abstract partial class PropertyGridViewModel : Screen,
        IHandle<ModelChangedEventArgs>, IHandle<GlobalCatalogChangedEventArgs>, IHandle<EscPressedEventArgs>,
        IDockableProvider
    {
        /// <summary>
        /// Sets item representation properties for given <see cref="PropertyGridItem"/>.
        /// </summary>
        /// <param name="propertyGridItem">The property grid item.</param>
        public void SetItemRepresentation(PropertyGridItem propertyGridItem)
        {
            IEntityPresenter presenter = FindPresenter(propertyGridItem);

            EntityRepresentation representation = presenter != null ? presenter.GetEntityRepresentation(propertyGridItem, ActivePerspective) : null;

            // Both values are cleared when no presenter or representation is found, so stale image
            // and colour from an earlier binding do not remain.
            propertyGridItem.ImageKey = representation != null ? representation.ImageKey : null;
#if OTHER_DOMAIN_VERSION
            propertyGridItem.Foreground = representation != null ? representation.Foreground : null;
#endif

#if OTHER_DOMAIN_VERSION
            // Root items have only the presenter representation; overlay images apply only to
            // child items.
            if (propertyGridItem.ParentItem == null)
            {
                return;
            }

            // Any non-null parent item must implement IObjectReference; otherwise this cast throws
            // InvalidCastException.
            var owner = (IObjectReference)propertyGridItem.ParentItem;

            // Item is cast to Identifyable unconditionally, so child items must carry an
            // Identifyable or the cast throws.
            if (!owner.TryGetLeaf<IMetadataProvider>((Identifyable)propertyGridItem.Item, out var metadataProvider))
            {
                return;
            }

            if (metadataProvider == null)
            {
                return;
            }

            var identifyable = metadataProvider as Identifyable;
            if (identifyable == null)
            {
                return;
            }

            // Overlay replaces the presenter image key set above, and only for items bound to a
            // named property.
            if (!string.IsNullOrEmpty(propertyGridItem.PropertyName))
            {
                propertyGridItem.ImageKey = NotificationCenter.Instance.GetOverlayedImageKey(DocumentContext, identifyable, propertyGridItem.PropertyName);
            }
#endif
        }

        void IHandle<EscPressedEventArgs>.Handle(EscPressedEventArgs message)
        {            
            Cancel();
        }
        /// <summary>
        /// Handles a <see cref="GlobalCatalogChangedEventArgs"/>.
        /// </summary>
        /// <param name="message">The message.</param>
        void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
        {
            // Without an active presenter every catalog change is processed; a presenter can veto
            // it.
            if (ActivePresenter != null && !ActivePresenter.CanHandleGlobalCatalogChanged(message))
            {
                return;
            }

            HandleChangedEntities(message.Reload, message.ChangedEntities, message.RemovedEntities);
        }

        /// <summary>
        /// Handles a <see cref="ModelChangedEventArgs"/>.
        /// </summary>
        /// <param name="message">The message.</param>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Same gating as catalog changes: the active presenter may filter out model changes it
            // does not care about.
            if (ActivePresenter != null && !ActivePresenter.CanHandleModelChanged(message))
            {
                return;
            }

            HandleChangedEntities(message.Reload, message.ModifiedEntities, message.RemovedEntities);
        }

        internal static DataTemplate GetGenericTemplate(string binding)
        {
            // Parsing XAML is costly, so one DataTemplate is built per binding path and reused.
            // Doubled braces in the interpolated string emit literal markup-extension braces; b is
            // inserted raw, so it must be a valid binding path.
            return GenericDataTemplate.GetOrAdd(binding,
                b =>
                {
                    string xaml =
                        $@"<DataTemplate xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"">
                                <TextBlock Tag=""{{property}}"" Text=""{{Binding {b}, Converter={{StaticResource PropertyGridItemDisplayConverter}}, Mode=OneWay}}"" 
                                                  VerticalAlignment=""Center"" Height=""12"" KeyboardNavigation.IsTabStop=""False"">
                                    <TextBlock.Style>
                                        <Style TargetType=""TextBlock"" BasedOn=""{{StaticResource DataGrid_PropertyGridValueTextBlockStyle}}""/>
                                    </TextBlock.Style>
                                </TextBlock>
                           </DataTemplate>";

                    object resource = XamlReader.Parse(xaml);

                    // Yields null if the parsed root is not a DataTemplate; GetOrAdd then caches
                    // that null for this binding.
                    return resource as DataTemplate;
                });
        }

        internal static DataTemplate GetTextBoxTemplate(string binding, bool isReadOnly)
        {
            return TextBoxDataTemplate.GetOrAdd((isReadOnly ? "ro|" : "rw|") + binding,
                _ =>
                {
                    string b = binding;

                    // The template is cached by binding path and read-only flag, so each
                    // combination gets its own UpdateSourceTrigger. Read-only fields use Explicit
                    // so typed text is never pushed to the source without an explicit update call.
                    string xaml =
                        $@"<DataTemplate xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"">
                                <TextBox Tag=""{{property}}"" Text=""{{Binding {b}, ValidatesOnExceptions=True, Converter={{StaticResource PropertyGridItemDisplayConverter}}, Mode=TwoWay, Delay=400, UpdateSourceTrigger={(isReadOnly ? "Explicit" : "PropertyChanged")}}}"" 
                                         Style=""{{StaticResource DataGrid_PropertyGridTextBoxStyle}}""
                                         Validation.Error=""Validation_HandleValidationErrors""/>
                           </DataTemplate>";

                    object resource = XamlReader.Parse(xaml);

                    return resource as DataTemplate;
                });
        }

        /// <summary>
        /// Gets the resources for the given category.
        /// </summary>
        /// <param name="key">The resource key.</param>
        /// <returns>Property definition for specified key.</returns>
        internal PropertyDefinition GetPropertyDefinition(string key)
        {
            // Throws if the key is absent or the resource is not a PropertyDefinition;
            // GetPropertyDefinitions returns null instead for a missing key.
            return (PropertyDefinition)this.propertyResourceDictionary[key];
        }

        /// <summary>
        /// Gets PropertyDefinitions for the given key, if any.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>List of PropertyDefinitions for specified key.</returns>
        internal List<PropertyDefinition> GetPropertyDefinitions(string key)
        {
            if (!propertyResourceDictionary.Contains(key))
            {
                return null;
            }

            // The resource under the key must be a sequence of PropertyDefinition objects; any
            // other element type makes Cast throw.
            return ((IEnumerable)propertyResourceDictionary[key]).Cast<PropertyDefinition>().ToList();
        }

        internal void RefreshFlyout(string key, PropertyChangedBase viewModel)
        {
            // A null view model keeps the flyout's current one; unknown keys are ignored.
            if (this.PropertyFlyouts.TryGetValue(key, out PropertyFlyout flyout) && viewModel != null)
            {
                flyout.ViewModel = viewModel;
            }
        }

        internal void RegisterCategoryButton(ICommand command, object commandParameter, int categoryId,
            string imageKey, string tooltip)
        {
            CategoryButton button = new CategoryButton(command, commandParameter, categoryId, imageKey, tooltip);
            // Dictionary.Add throws on a duplicate categoryId, so each category can be registered
            // only once.
            this.categoryButtons.Add(categoryId, button);
        }

        internal void RegisterCategoryFlyout(string key, EnhancedFlyout flyout, PropertyChangedBase viewModel,
            int categoryId, string imageKey, string tooltip)
        {
            ConfigureFlyout(flyout, viewModel);
            // The flyout is added to Flyouts before the keyed add, so a duplicate key throws after
            // the flyout is already in Flyouts.
            this.Flyouts.Add(flyout);
            this.categoryFlyoutsByIndex.Add(categoryId, new CategoryFlyout(flyout, key, viewModel, imageKey, tooltip));
        }

        internal void RegisterCategoryFlyout(string key, EnhancedFlyout flyout, PropertyChangedBase viewModel, string categoryId,
            string imageKey, string tooltip)
        {
            ConfigureFlyout(flyout, viewModel);
            this.Flyouts.Add(flyout);
            this.categoryFlyoutsByHeader.Add(categoryId, new CategoryFlyout(flyout, key, viewModel, imageKey, tooltip));
        }

        internal void RegisterPropertyFlyout(string key, EnhancedFlyout flyout, PropertyChangedBase viewModel,
                                             PropertyDefinition propertyDefinition)
        {
            ConfigureFlyout(flyout, viewModel);
            this.Flyouts.Add(flyout);
            this.PropertyFlyouts.Add(key, new PropertyFlyout(flyout, key, viewModel, propertyDefinition));
        }

        internal void SetPropertyVisibility(IEntityPresenter presenter, PropertyDefinition property, bool visible)
        {
            if (property == null)
            {
                return;
            }

            // Invoke blocks the caller until the UI thread has run the delegate, so the Name check
            // below reads presenter and property on the dispatcher thread.
            this.PropertyGrid.Dispatcher.Invoke(() =>
            {
                // The Name property of a design file entity is never changed by this call: nulling
                // the definition makes the inner overload return without touching it.
#if OTHER_DOMAIN_VERSION
                if (presenter != null && presenter.Entity.ReferenceCategoryNumber == ReferenceCategoryNumbers.DesignFile &&
                    property.SortMemberPath == "Name")
                {
                    property = null;
                }
#endif

                this.SetPropertyVisibility(property, visible);
            });
        }

        internal void SetPropertyVisibility(PropertyDefinition propertyDefinition, bool visible)
        {
            if (propertyDefinition == null)
            {
                return;
            }

            // Queued asynchronously, so IsBrowsable has not changed yet when this method returns.
            Execute.OnUIThreadAsync(() =>
            {
                propertyDefinition.IsBrowsable = visible;
            });
        }

        internal void SetPropertyVisibility(IEnumerable<PropertyDefinition> propertyDefinitions, bool visible)
        {
            if (propertyDefinitions == null)
            {
                return;
            }

            Execute.OnUIThreadAsync(() =>
            {
                foreach (PropertyDefinition property in propertyDefinitions)
                {
                    if (property != null)
                    {
                        property.IsBrowsable = visible;
                    }
                }
            });
        }

        internal void SetVisibility(PropertyDefinition propertyDefinition, bool visible)
        {
            if (propertyDefinition == null)
            {
                return;
            }

            // Unlike the other visibility setters this one runs synchronously, so Visibility is
            // already set when the method returns.
            Execute.OnUIThread(() =>
            {
                propertyDefinition.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
            });
        }

        internal void SetVisibility(IEnumerable<PropertyDefinition> propertyDefinitions, bool visible)
        {
            if (propertyDefinitions == null)
            {
                return;
            }

            // The sequence is enumerated later on the UI thread; a lazily evaluated or
            // still-mutating source is read at that time, not at call time.
            Execute.OnUIThreadAsync(() =>
            {
                foreach (PropertyDefinition property in propertyDefinitions)
                {
                    if (property != null)
                    {
                        property.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
                    }
                }
            });
        }

        /// <summary>
        /// Registers the command that will be used for validate and execute a 'Create' operation.
        /// </summary>
        /// <param name="commandId">The command <see cref="string"/>-based identifier.</param>
        /// <param name="createAction">The <see cref="Action"/> to execute before the creation is called.</param>
        /// <param name="canExecute">The method that determines whether the command can execute in its current state.</param>
        /// <returns>A <see cref="DelegateCommand"/>.</returns>
        protected virtual DelegateCommand AddCommand(string commandId, Action createAction, Func<bool> canExecute)
        {
            // The parameterless delegates are wrapped so the command parameter is ignored.
            var command = new DelegateCommand(_ => createAction(), _ => canExecute());

            // Kept in createCommands in addition to the global registration under commandId.
            this.createCommands.Add(command);
            CommandProvider.Instance.RegisterCommand(commandId, command);

            return command;
        }

        /// <summary>
        /// Registers the command that will be used for validate and execute a 'Create' operation.
        /// </summary>
        /// <param name="commandId">The command <see cref="string"/>-based identifier.</param>
        /// <param name="createAction">The execute method.</param>
        /// <param name="canExecute">The method that determines whether the command can execute in its current state.</param>
        /// <returns>A <see cref="DelegateCommand"/>.</returns>
        protected virtual DelegateCommand AddCommand(string commandId, Action<object> createAction, Func<object, bool> canExecute)
        {
            var command = new DelegateCommand(createAction, canExecute);

            this.createCommands.Add(command);
            CommandProvider.Instance.RegisterCommand(commandId, command);

            return command;
        }

        /// <summary>
        /// Registers the command that will be used for validate and execute a 'Create' operation.
        /// </summary>
        /// <param name="commandId">The command <see cref="string"/> based identifier.</param>
        /// <param name="createAction">The <see cref="Action"/> to execute before the creation is called.</param>
        /// <returns>A <see cref="DelegateCommand"/>.</returns>
        protected virtual DelegateCommand AddCreateCommand(string commandId, Action createAction)
        {
            // Executability follows CanCreateObjects, which derived classes can override.
            var command = new DelegateCommand(_ => createAction(), _ => CanCreateObjects());

            this.createCommands.Add(command);
            CommandProvider.Instance.RegisterCommand(commandId, command);

            return command;
        }

        /// <summary>
        /// Registers the command that will be used for validate and execute a 'Create' operation.
        /// </summary>
        /// <param name="commandId">The command <see cref="string"/> based identifier.</param>
        /// <param name="createAction">The execute method.</param>
        /// <returns>A <see cref="DelegateCommand"/>.</returns>
        protected virtual DelegateCommand AddCreateCommand(string commandId, Action<object> createAction)
        {
            var command = new DelegateCommand(createAction, _ => CanCreateObjects());

            this.createCommands.Add(command);
            CommandProvider.Instance.RegisterCommand(commandId, command);

            return command;
        }

        /// <summary>
        /// Determines whether the user can create objects in this <see cref="PropertyGridViewModel"/>.
        /// </summary>
        /// <returns><code>True</code> if the user can create objects otherwise <code>false</code>.</returns>
        protected virtual bool CanCreateObjects()
        {
            return true;
        }

        protected virtual ICollection GetPropertyGridCommandBindings()
        {
            return null;
        }

        /// <summary>
        /// Performs setup of the dockable. Enables the 'ForwardMouseWheelEvents' property and adds a mouse down event handler for the accordion to the
        /// visual tree.
        /// </summary>
        protected override void OnActivate()
        {
            // Base activation runs first, then view hooks are attached; OnDeactivate removes them
            // in reverse before calling the base.
            base.OnActivate();
#if OTHER_DOMAIN_VERSION
            EnableMouseWheelForwarding();
            RegisterAccordionMouseDownHandler();
#endif
        }

        protected virtual void OnCreateOperationExecuted(IOperation operation)
        {
            var createOperation = operation as CreateOperation;
            if (createOperation == null)
            {
                // Only CreateOperation results are selected; any other operation is logged and
                // ignored.
                Logger.Error(Properties.Resources.Message_WrongHandler);

                return;
            }

            // Newly created objects become the selection, with this view model as sender.
            this.SelectionManager.Select(this, new SelectedItem(createOperation.Context.Entity));
        }

        /// <summary>
        /// Performs cleanup of the dockable.
        /// </summary>
        /// <param name="close"></param>
        protected override void OnDeactivate(bool close)
        {
            // Handlers are removed and the grid detached before base deactivation, mirroring
            // OnActivate.
#if OTHER_DOMAIN_VERSION
            UnregisterAccordionMouseDownHandler();
#endif
            ClearPropertyGrid();
            base.OnDeactivate(close);
        }

        protected void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // No selection handling while creating or converting objects, so the grid keeps
            // showing the object being edited.
            if (e == null || this.IsCreateObjectMode || this.IsConvertObjectMode)
            {
                return;
            }

            List<SelectedItem> selectedItems;
            // Materialized here so the deferred UI-thread callback works on a fixed snapshot;
            // entries whose Item is null are dropped.
            selectedItems = e.SelectedItems.Where(si => si.Value != null).ToList();

            // Loaded priority lets pending layout and binding work finish before buttons and
            // panels react to the new selection.
            Execute.BeginOnUIThread(() =>
            {
                this.RefreshCommands();

                // Create mode is checked again because it may have been entered between the event
                // and this deferred callback; buttons are still refreshed in that case, only the
                // panel state check is skipped.
                if (this.IsCreateObjectMode)
                {
                    return;
                }

                UpdateEntities(selectedItems);
            }, DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Unloaded event handler for the <see cref="PropertyGrid"/>.
        /// </summary>
        protected void PropertyGridUnloaded(object sender, RoutedEventArgs e)
        {
            if (this.ActivePresenter != null)
            {
                // Detaching the presenter on unload keeps it from updating a grid that is no
                // longer in the visual tree.
                this.ActivePresenter.Detach();
            }

            this.IsApplyButtonVisible = false;
            this.IsCancelButtonVisible = false;

            // Called after the Apply and Cancel flags are cleared so the buttons reflect the
            // hidden state.
            UpdateButtons();
        }
    }
}
