namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Concurrent;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Input;

    using Caliburn.Micro;
    using Telerik.Windows.Controls.Data.PropertyGrid;

    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Bim;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Scanning;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Windows.Components;
    using Alrinor.Sprout.Windows.Components.DocumentContext;
    using Alrinor.Sprout.Windows.Components.PropertyViewer;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;

    using NLog;

    using Properties;

    /// <summary>
    /// Abstract view model class used during on-demand creation of a dom object.
    /// </summary>
    /// <typeparam name="T">The <see cref="IMetadataProvider"/> implementation of the entity to be presented.</typeparam>
    internal abstract partial class EntityPresenter<T> : IEntityPresenter, IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>
        where T : class, IMetadataProvider
    {
        #region static fields

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Caches, per concrete presenter type, the instance fields that Uninitialize resets to
        /// null, so the reflection walk in CreateFieldList runs once per type and not on every
        /// uninitialize.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, List<FieldInfo>> PresenterFields = new ConcurrentDictionary<Type, List<FieldInfo>>();

        #endregion

        #region private fields

        /// <summary>
        /// The apply button text;
        /// </summary>
        private string applyButtonText;

        /// <summary>
        /// The cancel button text.
        /// </summary>
        private string cancelButtonText;

        /// <summary>
        /// Bool backing value for enabled state.
        /// </summary>   
        private bool applyButtonVisibility;

        /// <summary>
        /// Bool backing value for cancel button visibility.
        /// </summary>
        private bool cancelButtonVisibility;

        /// <summary>
        /// Bool backing value for marking is selection refresh is required.
        /// </summary>
        private bool isSelectionRefreshRequired = true;

        /// <summary>
        /// Set only by Initialize. Selects the convert path in Apply.
        /// </summary>
        private bool isConvertObjectMode;

        /// <summary>
        /// Set by Initialize and cleared by Uninitialize. It selects the create path in Apply and
        /// CreateOperation, and decides which definitions FinalizePropertyDefinitions keeps.
        /// </summary>
        private bool isCreateObjectMode;

        /// <summary>
        /// The item passed to the last Initialize call. It is null again after Uninitialize.
        /// </summary>
        private PropertyGridItem presentedItem;

        /// <summary>
        /// The property view model that's displaying this presenter.
        /// </summary>
        private readonly PropertyGridViewModel propertyViewModel;

        /// <summary>
        /// Backing field for viewmodel
        /// </summary>
        private T viewModel;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityPresenter{T}"/> class.
        /// </summary>
        /// <param name="propertyViewModel">
        /// The property view model displaying this presenter.
        /// </param>
        protected EntityPresenter(PropertyGridViewModel propertyViewModel)
        {
            this.propertyViewModel = propertyViewModel;

            // Button captions and visibility start at the standard apply and cancel defaults.
            // Derived presenters can change them through the protected setters.
            this.ApplyButtonText = Resources.PropertyView_Button_Apply;
            this.CancelButtonText = Resources.PropertyView_Button_Cancel;

            this.IsApplyButtonVisible = true;
            this.IsCancelButtonVisible = true;
        }

        #endregion

        #region public IEntityPresenter members

        /// <summary>
        /// Gets the text for the apply button
        /// </summary>
        public string ApplyButtonText
        {
            get
            {
                return this.applyButtonText;
            }

            protected set
            {
                this.applyButtonText = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the Apply button is enabled.
        /// </summary>
        public virtual bool CanApply
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the text for the cancel button
        /// </summary>
        public string CancelButtonText
        {
            get
            {
                return this.cancelButtonText;
            }

            protected set
            {
                this.cancelButtonText = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the entity can be converted to another type or not.
        /// </summary>
        public virtual bool CanConvert
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the entity can be created or not.
        /// </summary>
        public virtual bool CanCreate
        {
            get
            {
                return true;
            }
        }

        ///<summary>
        ///Gets bool to mark that Apply button is visible.
        ///</summary>	
        public bool IsApplyButtonVisible
        {
            get
            {
                return this.applyButtonVisibility;
            }

            protected set
            {
                this.applyButtonVisibility = value;
            }
        }


        ///<summary>
        ///Gets bool to mark that cancel button is visible.
        ///</summary>	
        public bool IsCancelButtonVisible
        {
            get
            {
                return this.cancelButtonVisibility;
            }

            protected set
            {
                this.cancelButtonVisibility = value;
            }
        }

        ///<summary>
        ///Gets bool to mark that selection is required to refresh
        ///</summary>	
        public virtual bool IsSelectionRefreshRequired
        {
            get
            {
                return this.isSelectionRefreshRequired;
            }

            protected set
            {
                this.isSelectionRefreshRequired = value;
            }
        }

        /// <summary>
        /// Gets the presented item's type.
        /// </summary>
        public Type Type
        {
            get
            {
                return typeof(T);
            }
        }

        #endregion

        #region protected properties

        /// <summary>
        /// Gets the active project. This method may return null if there is no active project.
        /// </summary>
        protected ProjectPerspective ActiveProject
        {
            // Null when there is no project document context or when its perspective is not a
            // project perspective.
            get { return this.ProjectDocumentContext?.Perspective as ProjectPerspective; }
        }

        /// <summary>
        /// Gets the document context from the backing view model.
        /// </summary>
        protected IDocumentContext DocumentContext
        {
            get
            {
                return this.PropertyViewModel.DocumentContext;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the presenter is in convert object mode.
        /// </summary>
        protected bool IsConvertObjectMode
        {
            get
            {
                return this.isConvertObjectMode;
            }

            private set
            {
                this.isConvertObjectMode = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the presenter is in create object mode.
        /// </summary>
        protected bool IsCreateObjectMode
        {
            get
            {
                return this.isCreateObjectMode;
            }

            private set
            {
                this.isCreateObjectMode = value;
            }
        }

        /// <summary>
        /// Gets the presented property grid item.
        /// </summary>
        protected PropertyGridItem PresentedItem
        {
            get
            {
                return this.presentedItem;
            }

            private set
            {
                this.presentedItem = value;
            }
        }

        /// <summary>
        /// Gets the <see cref="ProjectDocumentContext"/> of the <see cref="DocumentContext"/>, or null.
        /// </summary>
        protected ProjectDocumentContext ProjectDocumentContext
        {
            get { return DocumentContext as ProjectDocumentContext; }
        }

        /// <summary>
        /// Gets the backing property view model.
        /// </summary>
        protected PropertyGridViewModel PropertyViewModel
        {
            get
            {
                return this.propertyViewModel;
            }
        }

        /// <summary>
        /// Gets the presented view model.
        /// </summary>
        protected T ViewModel
        {
            get
            {
                return this.viewModel;
            }

            private set
            {
                this.viewModel = value;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Should the apply method be invoked, forcing ignore of validation.
        /// <param name="ignoreValidation">True forces ignore, false honors current validation rules.</param>
        /// <param name="createOperationCallback">The operation callback to be invoked for entity creation.</param>
        /// <param name="modifyOperationCallback">The operation callback to be invoked for entity modification.</param>
        /// </summary>
        public virtual void Apply(bool ignoreValidation, Action<IOperation> createOperationCallback,
            Action<IOperation> modifyOperationCallback)
        {
            // Validation is switched on before it is checked, so errors that were not yet
            // evaluated are counted. Any error stops the apply, and nothing is executed.
            if (!ignoreValidation)
            {
                // check if boxing context has any errors
                ValidationContext validationContext = this.PropertyViewModel.CurrentViewModel.BoxingContext.ValidationContext;
                validationContext.EnableValidation();
                if (validationContext.HasAnyErrors)
                {
                    // The list of violated rules is built only when debug logging is on, so the
                    // extra work is skipped otherwise. Distinct with the identity comparer removes
                    // rules reported more than once.
                    if (Logger.IsDebugEnabled)
                    {
                        var lst = validationContext.GetViolatedRules().Distinct(IdentityComparer.Instance).ToList();
                        Logger.Debug("Validation errors detected. HasValidationErrors: {0}, HasViewErrors: {1}, ViewModels: {2}",
                            validationContext.HasValidationErrors(), validationContext.HasViewErrors, String.Join("; ", lst));
                    }

                    return;
                }
            }

            var operations = new List<Operation>();

            // check for property changes
            var partialOperations = this.ApplyModifications();
            if (partialOperations != null && partialOperations.Count > 0)
            {
                operations.AddRange(partialOperations);
            }

            // Create mode is checked before convert mode, so if both flags are set the create
            // rules apply. The dirty check and CanApply apply only when neither mode is set.
            if (this.IsCreateObjectMode)
            {
                if (!this.CanCreate)
                {
                    Logger.Warn("Received a stale request to create, exiting .. {0}", Diagnostics.GetSafeTypeName(this.PropertyViewModel.CurrentViewModel));
                    return;
                }
            }
            else if (this.IsConvertObjectMode)
            {
                if (!this.CanConvert)
                {
                    Logger.Warn("Received a stale request to convert, exiting .. {0}", Diagnostics.GetSafeTypeName(this.PropertyViewModel.CurrentViewModel));
                    return;
                }
            }
            else
            {
                // we don't have anything to commit
                if (this.PropertyViewModel.CurrentRootViewModel == null)
                {
                    Logger.Debug("Received a stale request to apply, no root view model, exiting .. {0}", Diagnostics.GetSafeTypeName(this.PropertyViewModel.CurrentViewModel));
                    return;
                }

                // Pending changes can sit either in the root view model or in presenter state
                // reported by IsModified. Either one counts as something to apply.
                var isDirty = this.PropertyViewModel.CurrentRootViewModel.IsDirty || this.IsModified();

                if (!isDirty)
                {
                    Logger.Warn("Received a stale request to apply, exiting .. ", Diagnostics.GetSafeTypeName(this.PropertyViewModel.CurrentViewModel));
                    return;
                }
                if (!this.CanApply)
                {
                    Logger.Warn("Detected modifications but cannot apply, exiting .. ", Diagnostics.GetSafeTypeName(this.PropertyViewModel.CurrentViewModel));
                    return;
                }
            }

            // This validity check runs in every mode, even when ignoreValidation is true. The
            // ignoreValidation flag only skips the validation-context error check above.
            if (!this.PropertyViewModel.CurrentViewModel.IsValid)
            {
                Logger.Warn("Detected modifications but viewmodel is invalid, exiting .. ", Diagnostics.GetSafeTypeName(this.PropertyViewModel.CurrentViewModel));
                return;
            }

            // check for property changed events from the boxed object
            operations.Add(this.CreateOperation());

            // The collected operations are combined into one history entry, so undo reverts them
            // together.
            var operation = Operation.Factory.NewSingleOrCompositeOperation(operations);

            // The graphical view mode is reset to the default before the create or convert
            // operation runs, so the new or converted object is not executed in a special editing
            // mode.
            if (this.IsCreateObjectMode || this.IsConvertObjectMode)
            {
                // reset the  view mode manager to the default mode, whatever it is for a specific product
                ProjectGraphicalViewModeManager.Instance.SetDefaultMode();

                // perform the create/convert operation
                if (operation != null)
                {
                    Logger.Info("Executing Create/Convert operation, target: {0}", this.PropertyViewModel.CurrentRootViewModel?.BoxedObject?.GetType().Name);
                    // IsCreating is raised before the operation goes into the history, so the view
                    // model is already flagged when the history runs the operation.
                    this.PropertyViewModel.IsCreating = true;
                    // If there is no document context, the operation is silently not executed.
                    // NotificationsOnly is passed as the notification option, and the create
                    // callback receives the operation.
                    this.PropertyViewModel.DocumentContext?.Perspective.Catalog.History.Do(
                        operation, createOperationCallback, OperationNotificationOptions.NotificationsOnly);
                }
            }
            else
            {
                if (operation != null)
                {
                    Logger.Info("Executing Modify Operation, target: {0}", this.PropertyViewModel.SelectedItem.Entity?.GetType().Name);
                    // Modifications go through the same history as creation, so they are undoable.
                    // This path uses the modify callback.
                    this.PropertyViewModel.DocumentContext?.Perspective.Catalog.History.Do(
                        operation, modifyOperationCallback, OperationNotificationOptions.NotificationsOnly);
                }
                else
                {
                    Logger.Warn("Modify Operation returned null, target: {0}", this.PropertyViewModel.SelectedItem.Entity?.GetType().Name);
                }
            }
        }

        /// <summary>
        /// If nothing special happens here, the model will get committed.
        /// </summary>
        /// <returns>Returns the operations.</returns>
        public virtual ICollection<Operation> ApplyModifications()
        {
            // The default contributes no extra operations. Overrides may return null or an empty
            // collection, and Apply accepts both.
            return new Operation[0];
        }

        /// <summary>
        /// Attaches this instance and subscribes it to its event aggregator.
        /// </summary>
        public void Attach()
        {
            this.OnPresenterAttached();
        }

        /// <summary>
        /// Determines whether the specified presenter can handle the specified GlobalCatalogChangedEventArgs.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>True, if the presenter can handle the message; otherwise, false.</returns>
        public virtual bool CanHandleGlobalCatalogChanged(GlobalCatalogChangedEventArgs message)
        {
            return true;
        }

        /// <summary>
        /// Determines whether the specified presenter can handle the specified ModelChanged message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>True, if the presenter can handle the message; otherwise, false.</returns>
        public virtual bool CanHandleModelChanged(ModelChangedEventArgs message)
        {
            return true;
        }

        /// <summary>
        /// Determines whether a property flyout can be opened.
        /// </summary>
        /// <param name="parameter">The parameter passed to the flyout trigger.</param>
        /// <returns>True, if the flyout can be opened; otherwise, false.</returns>
        public virtual bool CanOpenPropertyFlyout(string parameter)
        {
            return true;
        }

        /// <summary>
        /// Determines whether this presenter is able to present the specified item.
        /// </summary>
        /// <param name="item">The item to be presented.</param>
        /// <returns>
        /// True, if the presenter can handle the item; otherwise, false.
        /// </returns>
        public virtual bool CanPresentItem(PropertyGridItem item)
        {
            // Matches on the leaf type of the item's reference. A presenter for a base or
            // interface type also accepts derived types, and an item without a reference or leaf
            // type is rejected.
            return item?.ERef?.LeafType != null && this.Type.IsAssignableFrom(item.ERef.LeafType);
        }

        /// <summary>
        /// Creates the user defined operation based on the common entity presenter designer modifications.
        /// </summary>
        /// <returns>The operation, or null if there is nothing to modify.</returns>
        public virtual Operation CreateOperation()
        {
            // The cast requires every T used with this presenter to also implement
            // ISproutDomainViewModel. Otherwise an InvalidCastException is thrown here.
            var viewModel = (ISproutDomainViewModel)this.ViewModel;

            // In create mode the view model is committed whether or not it is dirty, because a new
            // entity must be created even when no field was edited. The boxed object must be an
            // IEntity.
            if (this.IsCreateObjectMode)
            {
                // commit the target model here
                viewModel.Commit();

                // create operation has to perform the actual create at execution time
                return Operation.Factory.NewCreateOperation((IEntity)viewModel.BoxedObject);
            }

            // nothing has been changed on the designer, so there is nothing to modify
            if (!viewModel.IsDirty)
            {
                return null;
            }

            // Commit happens before the modify operation is built, so the operation is built from
            // the committed values.
            viewModel.Commit();
            return Operation.Factory.NewModifyOperation(viewModel);
        }

        /// <summary>
        /// Detaches this instance and unsubscribes it from its event aggregator.
        /// </summary>
        public void Detach()
        {
            this.OnPresenterDetached();
        }

        /// <summary>
        /// Filters and/or sorts the properties for the entity if necessary. Called after GetPropertyDefinitions.
        /// </summary>
        public virtual void FilterProperties()
        {
        }

        /// <summary>
        /// Gets the command bindings of the presenter.
        /// </summary>
        /// <returns>The command bindings, none by default.</returns>
        public virtual IEnumerable<System.Windows.Input.CommandBinding> GetCommandBindings()
        {
            yield break;
        }

        /// <summary>
        /// Gets the entity representation for the item, or <see cref="EntityRepresentation.Undefined"/> if the item cannot be represented.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="perspective">The perspective.</param>
        /// <returns>
        /// The entity representation.
        /// </returns>
        public virtual EntityRepresentation GetEntityRepresentation(
            PropertyGridItem item, IPerspective perspective)
        {
            IMetadataProvider mp;

            // Undefined is returned when there is no reference, when the leaf cannot be resolved
            // from the entity, or when it resolves to null. The cast on the entity throws if the
            // entity is not Identifyable.
            if (item?.ERef != null
                && item.ERef.TryGetLeaf((Identifyable)item.Entity, out mp)
                && mp != null)
            {
                return mp.Representation(perspective);
            }

            return EntityRepresentation.Undefined;
        }

        /// <summary>
        /// Delivers all property definitions of the presented entity.
        /// </summary>
        /// <returns>The property definitions.</returns>
        public abstract List<PropertyDefinition> GetPropertyDefinitions();

        /// <summary>
        /// Called when a flyout has been accepted, otherwise {@link CancelFlyout} will be called.
        /// </summary>
        /// <param name="flyoutId">The flyout identifier.</param>
        /// <param name="viewModel">The viewmodel instance.</param>
        public virtual void HandleAcceptedFlyout(string flyoutId, object viewModel)
        {
        }

        /// <summary>
        /// Initializes the instance.
        /// </summary>
        /// <param name="propertyGridItem">The property grid item.</param>
        /// <param name="isCreateObjectMode">True, to activate create mode; otherwise, false.</param>
        /// <param name="isConvertObjectMode">True, to activate convert mode; otherwise, false.</param>
        public virtual void Initialize(PropertyGridItem propertyGridItem, bool isCreateObjectMode, bool isConvertObjectMode)
        {
            // PresentedItem is assigned before CreateViewModel runs, but the mode flags are
            // assigned after it. Overrides of CreateViewModel or CreateBoxingContext therefore
            // still see the mode flags left from the previous Initialize, or from Uninitialize.
            this.PresentedItem = propertyGridItem;
            this.ViewModel = this.CreateViewModel(propertyGridItem);

            this.IsCreateObjectMode = isCreateObjectMode;
            this.IsConvertObjectMode = isConvertObjectMode;
        }

        /// <summary>
        /// Determines whether or not the presenter has pending changes.
        /// </summary>
        /// <returns>True, if there are pending changes; otherwise, false.</returns>
        public virtual bool IsModified()
        {
            // The default reports no presenter-level changes, so Apply's dirty check then depends
            // only on the root view model.
            return false;
        }

        /// <summary>
        /// Called when an operation has been executed.
        /// </summary>
        /// <param name="operation">The operation.</param>
        public virtual void OnOperationExecuted(IOperation operation)
        {
        }

        /// <summary>
        /// Called when the property has ended being edited.
        /// </summary>
        /// <param name="currentProperty">The current property.</param>
        public void RaiseDefinitionLostFocus(PropertyDefinition currentProperty)
        {
            this.OnDefinitionLostFocus(currentProperty);
        }

        /// <summary>
        /// Releases all presenter resources.
        /// </summary>
        public virtual void Uninitialize()
        {
            // Clears the view model and create mode first. A later Initialize call then starts
            // from a neutral state. Convert mode stays as it is until the next Initialize sets it.
            this.ViewModel = null;
            this.IsCreateObjectMode = false;

            var doc = this.DocumentContext;
            var per = doc?.Perspective;

            // A disposed perspective is skipped, so its event aggregator is never touched after
            // disposal.
            if (per != null && !per.IsDisposed)
            {
                per.EventAggregator.Unsubscribe(this);
            }

            this.PresentedItem = null;

            // Resets the derived presenters' mutable non-public fields using the cached field
            // list, so the presenter keeps no references once it is uninitialized. The list is
            // built on the first call for each concrete type.
            foreach (var field in PresenterFields.GetOrAdd(this.GetType(), t => CreateFieldList(t))) field.SetValue(this, null);
        }
        #endregion

        #region explicit IEntityPresenter members

        /// <summary>
        /// Delivers all property definitions to show for the presented entity.
        /// </summary>
        IList<PropertyDefinition> IEntityPresenter.GetPropertyDefinitions()
        {
            var result = this.GetPropertyDefinitions();

            // Mode-specific filtering and reindexing happen here, after the derived presenter
            // builds its list, so overrides of GetPropertyDefinitions need not handle modes or
            // order indices themselves.
            FinalizePropertyDefinitions(result, this.IsCreateObjectMode);

            return result;
        }

        /// <summary>
        /// Called when a flyout has been accepted, otherwise {@link CancelFlyout} will be called.
        /// </summary>
        /// <param name="flyoutId">The flyout.</param>
        /// <param name="viewModel">The viewmodel instance.</param>
        void IEntityPresenter.HandleAcceptedFlyout(string flyoutId, object viewModel)
        {
            this.HandleAcceptedFlyout(flyoutId, viewModel);
        }

        /// <summary>
        /// Determines whether or not the presenter has pending changes.
        /// </summary>
        /// <returns>True, if there are pending changes; otherwise, false.</returns>
        bool IEntityPresenter.IsModified()
        {
            return this.IsModified();
        }
        #endregion

        /// <summary>
        /// Unique hook for Project Settings
        /// </summary>
        void IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>.Listen(object sender, ISettingsChangedEventArgs<ProjectSettings> message)
        {
            // Settings changes are forwarded only while a project perspective is active, so
            // overrides of OnProjectSettingsChanged can assume ActiveProject is not null when they
            // are called.
            if (this.ActiveProject != null)
            {
                this.OnProjectSettingsChanged();
            }
        }

        #region protected methods

        /// <summary>
        /// Gets the property definition with the specified key.
        /// </summary>
        /// <param name="key">The property key to retrieve.</param>
        /// <returns>A <see cref="PropertyDefinition"/> with the associated key, null if not found.</returns>
        internal PropertyDefinition GetPropertyDefinition(string key)
        {
            return this.PropertyViewModel.GetPropertyDefinition(key);
        }

        /// <summary>
        /// Gets property definitions grouped by a key.
        /// </summary>
        /// <param name="key">The identifier to retrieve all respective property definitions.</param>
        /// <returns>A list of definitions matching the identifier, empty if not found.</returns>
        internal List<PropertyDefinition> GetPropertyDefinitions(string key)
        {
            return this.PropertyViewModel.GetPropertyDefinitions(key);
        }

        /// <summary>
        /// Moves <paramref name="firstProperty"/> one step towards the front and <paramref name="secondProperty"/>
        /// one step towards the back if the first property is ordered after the second one.
        /// </summary>
        protected static void EnsurePropertyOrder(PropertyDefinition firstProperty, PropertyDefinition secondProperty)
        {
            // If either definition is missing, nothing is reordered.
            if (firstProperty == null || secondProperty == null)
            {
                return;
            }

            // Shifts each index by only one step, and only when the first definition comes after
            // the second. For example, 5 and 3 become 4 and 4. If the indices are 5 and 4, they
            // simply swap to 4 and 5. The change is made on the UI thread because the property
            // grid reads these indices.
            Execute.OnUIThread(() =>
            {
                //// if firstProp.index is > secondProp.index, then we need to shift the definitions around
                if (firstProperty.OrderIndex > secondProperty.OrderIndex)
                {
                    firstProperty.OrderIndex--;
                    secondProperty.OrderIndex++;
                }
            });
        }

        /// <summary>
        /// Gets a string template for a generic textbox.
        /// </summary>
        protected static DataTemplate GetGenericTemplate(string binding)
        {
            return PropertyGridViewModel.GetGenericTemplate(binding);
        }

        /// <summary>
        /// Gets a string template for a string data type with a TextBox template.
        /// </summary>
        /// <returns>A textbox template for string properties of a <see cref="PropertyDefinition"/>.</returns>
        protected static DataTemplate GetTextBoxTemplate(string binding, bool isReadOnly)
        {
            return PropertyGridViewModel.GetTextBoxTemplate(binding, isReadOnly);
        }

        /// <summary>
        /// Debug Boxing validation checking.
        /// </summary>
        /// <param name="boxed">The boxed view model.</param>
        [Conditional("DEBUG")]
        protected static void VerifyBoxing(ISproutDomainViewModel boxed)
        {
            if (boxed.IsDirty)
            {
                var diffs = DomainObject.FormatDifferences((IMetadataProvider)boxed, (IMetadataProvider)boxed.BoxedObject);
                Logger.Warn("Boxed object is newer than model: {0} {1}", boxed.BoxedObject.GetType(), diffs);
            }
        }

        /// <summary>
        /// Creates the boxing context for the item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>The boxed object.</returns>
        protected virtual BoxingContext CreateBoxingContext(PropertyGridItem item)
        {
            var context = new BoxingContext();

            // The feature Shape property is ignored for every entity except scans, scan groups,
            // sites, lines and areas. Only those keep Shape in the boxing context.
            if (!(item.Entity is IScan)
                && !(item.Entity is IScanGroup)
                && !(item.Entity is ISite)
                && !(item.Entity is ILine)
                && !(item.Entity is IArea))
            {
                // filter the ViewModel.Shape property
                context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty((IFeature f) => f.Shape));
            }

            var entity = item.Entity;

            // Only one branch applies per entity. Each branch ignores the Shape of the related
            // part types, so IFC models, surfaces, and facility parts or alignments are boxed
            // without their part geometry.
            if (entity is IIfcModel)
            {
                // filter the shape of the ifc objects
                context.IgnoredProperties.Add(
                    TypeMetadataProvider.Instance.GetProperty((IIfcObject s) => s.Shape));
            }
            else if (entity is ISurface)
            {
                // filter the shapes of the surface parts
                context.IgnoredProperties.Add(
                    TypeMetadataProvider.Instance.GetProperty((ISurfaceReference s) => s.Shape));

                context.IgnoredProperties.Add(
                    TypeMetadataProvider.Instance.GetProperty((IUnconstrainedMesh s) => s.Shape));

                context.IgnoredProperties.Add(
                    TypeMetadataProvider.Instance.GetProperty((IContour s) => s.Shape));
            }
            else if (entity is IFacilityPart || entity is IAlignment)
            {
                // filter the shapes of the alignment parts
                context.IgnoredProperties.Add(
                    TypeMetadataProvider.Instance.GetProperty((IAlignment3D a) => a.Shape));

                context.IgnoredProperties.Add(
                    TypeMetadataProvider.Instance.GetProperty((IHorizontalAlignment a) => a.Shape));

                context.IgnoredProperties.Add(
                    TypeMetadataProvider.Instance.GetProperty((Alrinor.Sprout.Dom.Infrastructure.VerticalAlignment a) => a.Shape));

                context.IgnoredProperties.Add(
                    TypeMetadataProvider.Instance.GetProperty((IHorizontalCurveSegment s) => s.Shape));
            }

            return context;
        }

        /// <summary>
        /// Creates the view model for the item
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>A view model instance.</returns>
        protected virtual T CreateViewModel(PropertyGridItem item)
        {
            return this.CreateViewModel(this.CreateBoxingContext(item), item);
        }

        /// <summary>
        /// Triggered when an output <see cref="PropertyDefinition"/> from <see cref="GetPropertyDefinitions()"/> loses focus
        /// </summary>
        /// <param name="currentProperty">The <see cref="PropertyDefinition"/> that lost focus.</param>
        protected virtual void OnDefinitionLostFocus(PropertyDefinition currentProperty)
        {
        }

        /// <summary>
        /// Overridable function that is invoked when this instance has been attached to its event aggregator.
        /// </summary>
        protected virtual void OnPresenterAttached()
        {
            // occurs during startup
            if (this.DocumentContext == null)
            {
                return;
            }

            var active = this.DocumentContext.Perspective;
            if (active == null)
            {
                return;
            }

            // Subscribes to the perspective that is active at attach time. Detach and Uninitialize
            // unsubscribe from whatever perspective is current when they run.
            active.EventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Overridable function that is invoked when this instance has been detached from its event aggregator.
        /// </summary>
        protected virtual void OnPresenterDetached()
        {
            var doc = this.DocumentContext;
            var current = doc?.Perspective;

            if (current == null)
            {
                return;
            }

            // Unsubscribing is skipped on a disposed perspective, so its aggregator is not used
            // after disposal.
            if (!current.IsDisposed)
            {
                current.EventAggregator.Unsubscribe(this);
            }
        }

        /// <summary>
        /// Called when the corresponding settings change.
        /// </summary>
        protected virtual void OnProjectSettingsChanged()
        {
        }

        /// <summary>
        /// Refreshes the flyout associated with the specified property definition key with the specified view model.
        /// </summary>
        /// <param name="key">The key of the property definition that has been associated to a flyout.</param>
        /// <param name="viewModel">The view model to be refreshed.</param>
        protected void RefreshFlyout(string key, PropertyChangedBase viewModel)
        {
            this.PropertyViewModel.RefreshFlyout(key, viewModel);
        }

        /// <summary>
        /// Refreshes the local ordinates.
        /// </summary>
        /// <param name="hasDisplayManager">The has display manager.</param>
        /// <param name="coordinatePropertyDefinitions">The coordinate property definitions.</param>
        protected void RefreshLocalOrdinates(IHaveCoordinateDisplayManager hasDisplayManager, CoordinatePropertyDefinitions coordinatePropertyDefinitions)
        {
            if (coordinatePropertyDefinitions == null || hasDisplayManager == null)
            {
                return;
            }

            // A missing active kind, or a value that is not a local display kind, leaves all
            // visibilities unchanged.
            var value = hasDisplayManager.CoordinateDisplayManager.ActiveLocalPositionDisplayKind?.Value;
            if (!(value is CoordinateDisplayManager.LocalPositionDisplayKind))
            {
                return;
            }

            // Each local kind shows exactly one group of local coordinate properties. Geoid
            // separation and ellipsoidal height appear only in grid display, and only when the
            // coordinate display setting is LocalGridGeoid. Any unlisted kind is treated like
            // Grid.
            switch ((CoordinateDisplayManager.LocalPositionDisplayKind)value)
            {
                case CoordinateDisplayManager.LocalPositionDisplayKind.Geodetic:
                    this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalGridProperties, false);

                    this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalGeodeticProperties, true);
                    this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalCartesianProperties, false);

                    this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalGridGeoidSeparationProperty, false);
                    this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalGridEllipsoidalHeightProperty, false);
                    break;
                case CoordinateDisplayManager.LocalPositionDisplayKind.Cartesian:
                    this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalGridProperties, false);

                    this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalGeodeticProperties, false);
                    this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalCartesianProperties, true);

                    this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalGridGeoidSeparationProperty, false);
                    this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalGridEllipsoidalHeightProperty, false);
                    break;
                case CoordinateDisplayManager.LocalPositionDisplayKind.Grid:
                default:
                    this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalGridProperties, true);

                    this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalGeodeticProperties, false);
                    this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalCartesianProperties, false);

                    // Reads the current coordinate-system settings from the document context, so
                    // this path assumes a document context exists.
                    if (this.DocumentContext.CoordinateSystemSettings.Current.CoordinateDisplay == CoordinateDisplay.LocalGridGeoid)
                    {
                        this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalGridGeoidSeparationProperty, true);
                        this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalGridEllipsoidalHeightProperty, true);
                    }
                    else
                    {
                        this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalGridGeoidSeparationProperty, false);
                        this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.LocalGridEllipsoidalHeightProperty, false);
                    }

                    break;
            }
        }

        /// <summary>
        /// Refreshes the ordinates.
        /// </summary>
        /// <param name="hasDisplayManager">The has display manager.</param>
        /// <param name="coordinatePropertyDefinitions">The coordinate property definitions.</param>
        protected void RefreshOrdinates(IHaveCoordinateDisplayManager hasDisplayManager, CoordinatePropertyDefinitions coordinatePropertyDefinitions)
        {
            // Local ordinates are refreshed before WGS84 ordinates. Each call checks for null
            // inputs on its own.
            this.RefreshLocalOrdinates(hasDisplayManager, coordinatePropertyDefinitions);
            this.RefreshWgs84Ordinates(hasDisplayManager, coordinatePropertyDefinitions);
        }

        /// <summary>
        /// Refreshes the position display kinds and the ordinate visibility.
        /// </summary>
        /// <param name="hasDisplayManager">
        /// The has display manager.
        /// </param>
        /// <param name="coordinatePropertyDefinitions">
        /// The coordinate Property Definitions.
        /// </param>
        protected void RefreshOrdinateVisibility(
            IHaveCoordinateDisplayManager hasDisplayManager,
            CoordinatePropertyDefinitions coordinatePropertyDefinitions)
        {
            // Display kinds must be rebuilt and the active kinds reset first, so that the ordinate
            // refresh reads the newly selected kinds.
            this.RefreshPositionDisplayKind(hasDisplayManager, coordinatePropertyDefinitions);
            this.RefreshOrdinates(hasDisplayManager, coordinatePropertyDefinitions);
        }

        /// <summary>
        /// Refreshes the position display kind.
        /// </summary>
        /// <param name="hasDisplayManager">The has display manager.</param>
        /// <param name="coordinatePropertyDefinitions">The coordinate property definitions.</param>
        protected void RefreshPositionDisplayKind(IHaveCoordinateDisplayManager hasDisplayManager, CoordinatePropertyDefinitions coordinatePropertyDefinitions)
        {
            // Unlike the ordinate refreshes, this method does not check for null, so both
            // arguments and a document context must be present.
            var settings = this.DocumentContext.CoordinateSystemSettings.Current;

            // first let's set the display kinds
            using (var localKinds = new BindableCollectionAppender<EnumValue>(hasDisplayManager.CoordinateDisplayManager.LocalPositionDisplayKinds))
            using (var wgs84Kinds = new BindableCollectionAppender<EnumValue>(hasDisplayManager.CoordinateDisplayManager.WGS84PositionDisplayKinds))
            {
                localKinds.Clear();
                wgs84Kinds.Clear();

                // Grid is always offered and always first. Every other local kind, and every WGS84
                // kind, is added only when the coordinate display is LocalGridGeoid and its own
                // show flag is set. The WGS84 list can therefore end up empty.
                localKinds.Add(new EnumValue(CoordinateDisplayManager.LocalPositionDisplayKind.Grid));

                if (settings.CoordinateDisplay == CoordinateDisplay.LocalGridGeoid && settings.ShowLocalGeodetic)
                {
                    localKinds.Add(new EnumValue(CoordinateDisplayManager.LocalPositionDisplayKind.Geodetic));
                }

                if (settings.CoordinateDisplay == CoordinateDisplay.LocalGridGeoid && settings.ShowLocalCartesian)
                {
                    localKinds.Add(new EnumValue(CoordinateDisplayManager.LocalPositionDisplayKind.Cartesian));
                }

                if (settings.CoordinateDisplay == CoordinateDisplay.LocalGridGeoid && settings.ShowWGS84Geodetic)
                {
                    wgs84Kinds.Add(new EnumValue(CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic));
                }

                if (settings.CoordinateDisplay == CoordinateDisplay.LocalGridGeoid && settings.ShowWGS84Cartesian)
                {
                    wgs84Kinds.Add(new EnumValue(CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian));
                }
            }

            // refresh the visibility of the selector combos
            if (this.PropertyViewModel.PropertyGrid.PropertyDefinitions.Contains(
                coordinatePropertyDefinitions.LocalPositionSelector))
            {
                this.PropertyViewModel.SetVisibility(
                    coordinatePropertyDefinitions.LocalPositionSelector, hasDisplayManager.CoordinateDisplayManager.HasMultipleLocalDisplays);
            }
            else
            {
                this.PropertyViewModel.SetPropertyVisibility(
                    coordinatePropertyDefinitions.LocalPositionSelector, hasDisplayManager.CoordinateDisplayManager.HasMultipleLocalDisplays);
            }

            if (this.PropertyViewModel.PropertyGrid.PropertyDefinitions.Contains(
                coordinatePropertyDefinitions.WGS84PositionSelector))
            {
                this.PropertyViewModel.SetVisibility(
                    coordinatePropertyDefinitions.WGS84PositionSelector, hasDisplayManager.CoordinateDisplayManager.HasMultipleWGS84Displays);
            }
            else
            {
                this.PropertyViewModel.SetPropertyVisibility(
                    coordinatePropertyDefinitions.WGS84PositionSelector, hasDisplayManager.CoordinateDisplayManager.HasMultipleWGS84Displays);
            }

            // set the current kind, make sure it's valid
            hasDisplayManager.CoordinateDisplayManager.ActiveLocalPositionDisplayKind =
                hasDisplayManager.CoordinateDisplayManager.LocalPositionDisplayKinds.FirstOrDefault();

            hasDisplayManager.CoordinateDisplayManager.ActiveWGS84PositionDisplayKind =
                hasDisplayManager.CoordinateDisplayManager.WGS84PositionDisplayKinds.FirstOrDefault();
        }

        /// <summary>
        /// Refreshes the visibility of the quality properties.
        /// </summary>
        /// <param name="haveQualityDisplayManager">The quality display manager owner.</param>
        /// <param name="coordinateQualityLocalGridProperties">The coordinate quality local grid properties.</param>
        /// <param name="coordinateQualityLocalEllipsodialProperties">The coordinate quality local ellipsoidal properties.</param>
        /// <param name="coordinateQualityLocalCartesianProperties">The coordinate quality local cartesian properties.</param>
        /// <param name="coordinateQualityWgs84EllipsodialProperties">The coordinate quality WGS84 ellipsoidal properties.</param>
        /// <param name="coordinateQualityWgs84CartesianProperties">The coordinate quality WGS84 cartesian properties.</param>
        /// <param name="standardDeviationLocalGridPropertiesEastingNorthing">The standard deviation local grid properties in easting/northing order.</param>
        /// <param name="standardDeviationLocalGridPropertiesNorthingEasting">The standard deviation local grid properties in northing/easting order.</param>
        /// <param name="standardDeviationLocalEllipsoidalProperties">The standard deviation local ellipsoidal properties.</param>
        /// <param name="standardDeviationLocalCartesianProperties">The standard deviation local cartesian properties.</param>
        /// <param name="standardDeviationWgs84EllipsoidalProperties">The standard deviation WGS84 ellipsoidal properties.</param>
        /// <param name="standardDeviationWgs84CartesianProperties">The standard deviation WGS84 cartesian properties.</param>
        /// <param name="stochasticsLocalGridProperties">The stochastics local grid properties.</param>
        /// <param name="stochasticsLocalEllipsoidalProperties">The stochastics local ellipsoidal properties.</param>
        /// <param name="stochasticsLocalCartesianProperties">The stochastics local cartesian properties.</param>
        /// <param name="stochasticsWgs84EllipsoidalProperties">The stochastics WGS84 ellipsoidal properties.</param>
        /// <param name="stochasticsWgs84CartesianProperties">The stochastics WGS84 cartesian properties.</param>
        protected void RefreshQualityDisplay(
            IHaveQualityDisplayManager haveQualityDisplayManager,
            IList<PropertyDefinition> coordinateQualityLocalGridProperties,
            IList<PropertyDefinition> coordinateQualityLocalEllipsodialProperties,
            IList<PropertyDefinition> coordinateQualityLocalCartesianProperties,
            IList<PropertyDefinition> coordinateQualityWgs84EllipsodialProperties,
            IList<PropertyDefinition> coordinateQualityWgs84CartesianProperties,
            IList<PropertyDefinition> standardDeviationLocalGridPropertiesEastingNorthing,
            IList<PropertyDefinition> standardDeviationLocalGridPropertiesNorthingEasting,
            IList<PropertyDefinition> standardDeviationLocalEllipsoidalProperties,
            IList<PropertyDefinition> standardDeviationLocalCartesianProperties,
            IList<PropertyDefinition> standardDeviationWgs84EllipsoidalProperties,
            IList<PropertyDefinition> standardDeviationWgs84CartesianProperties,
            IList<PropertyDefinition> stochasticsLocalGridProperties,
            IList<PropertyDefinition> stochasticsLocalEllipsoidalProperties,
            IList<PropertyDefinition> stochasticsLocalCartesianProperties,
            IList<PropertyDefinition> stochasticsWgs84EllipsoidalProperties,
            IList<PropertyDefinition> stochasticsWgs84CartesianProperties)
        {
            // Only the manager is checked for null. The selected quality kind and coordinate kind
            // must both be set, because their values are cast without a check.
            if (haveQualityDisplayManager == null)
            {
                return;
            }

            var qualityKind = (QualityDisplayManager.QualityDisplayKind)haveQualityDisplayManager.QualityDisplayManager.SelectedQualityKind.Value;
            var coordinateKind = (QualityDisplayManager.CoordinateQualityDisplayKind)haveQualityDisplayManager.QualityDisplayManager.SelectedCoordinateQualityDisplayKind.Value;

            // For each known pair of quality kind and coordinate kind, exactly one of the sixteen
            // property lists is shown and all the others are hidden. The two grid
            // standard-deviation lists are chosen by the coordinate order setting. A kind that is
            // not listed leaves every visibility as it was.
            switch (qualityKind)
            {
                // Coordinate Quality
                case QualityDisplayManager.QualityDisplayKind.CoordinateQuality:

                    switch (coordinateKind)
                    {
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid:
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalEllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalEllipsoidalProperties, false);
                            // The easting/northing list is shown only for EastingNorthingUp. Every
                            // other coordinate order shows the northing/easting list.
                            if (this.DocumentContext.CoordinateSystemSettings.Current.CoordinateOrder == CoordinateOrder.EastingNorthing)
                            {
                                this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesEastingNorthing, true);
                                this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesNorthingEasting, false);
                            }
                            else
                            {
                                this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesEastingNorthing, false);
                                this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesNorthingEasting, true);
                            }

                            this.PropertyViewModel.SetVisibility(stochasticsLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84EllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84CartesianProperties, false);
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian:
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalEllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalCartesianProperties, true);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesEastingNorthing, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesNorthingEasting, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84EllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84CartesianProperties, false);
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic:
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalEllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalEllipsoidalProperties, true);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesEastingNorthing, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesNorthingEasting, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84EllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84CartesianProperties, false);
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic:
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalEllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesEastingNorthing, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesNorthingEasting, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84EllipsoidalProperties, true);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84EllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84CartesianProperties, false);
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian:
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalEllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesEastingNorthing, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesNorthingEasting, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84CartesianProperties, true);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84EllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84CartesianProperties, false);
                            break;
                    }

                    break;

                // Standard Deviation
                case QualityDisplayManager.QualityDisplayKind.StandardDeviation:
                    switch (coordinateKind)
                    {
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid:
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalEllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalGridProperties, true);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesEastingNorthing, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesNorthingEasting, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84EllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84CartesianProperties, false);
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian:
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalCartesianProperties, true);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalEllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesEastingNorthing, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesNorthingEasting, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84EllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84CartesianProperties, false);
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic:
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalEllipsodialProperties, true);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesEastingNorthing, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesNorthingEasting, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84EllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84CartesianProperties, false);
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic:
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalEllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesEastingNorthing, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesNorthingEasting, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84EllipsodialProperties, true);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84CartesianProperties, false);
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian:
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalEllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesEastingNorthing, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesNorthingEasting, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84EllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84CartesianProperties, true);
                            break;
                    }

                    break;

                // Stochastics
                case QualityDisplayManager.QualityDisplayKind.Quality:
                    switch (coordinateKind)
                    {
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid:
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalEllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesEastingNorthing, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesNorthingEasting, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalGridProperties, true);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84EllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84CartesianProperties, false);
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian:
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalEllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesEastingNorthing, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesNorthingEasting, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalCartesianProperties, true);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84EllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84CartesianProperties, false);
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic:
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalEllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesEastingNorthing, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesNorthingEasting, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalEllipsoidalProperties, true);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84EllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84CartesianProperties, false);
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic:
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalEllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesEastingNorthing, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesNorthingEasting, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84EllipsoidalProperties, true);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84EllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84CartesianProperties, false);
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian:
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalEllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesEastingNorthing, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationLocalGridPropertiesNorthingEasting, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalGridProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalEllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsLocalCartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(stochasticsWgs84CartesianProperties, true);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84EllipsoidalProperties, false);
                            this.PropertyViewModel.SetVisibility(standardDeviationWgs84CartesianProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84EllipsodialProperties, false);
                            this.PropertyViewModel.SetVisibility(coordinateQualityWgs84CartesianProperties, false);
                            break;
                    }

                    break;

                default:
                    return;
            }
        }

        /// <summary>
        /// Refreshes the ordinates.
        /// </summary>
        /// <param name="hasDisplayManager">The has display manager.</param>
        /// <param name="coordinatePropertyDefinitions">The coordinate property definitions.</param>
        protected void RefreshWgs84Ordinates(
            IHaveCoordinateDisplayManager hasDisplayManager,
            CoordinatePropertyDefinitions coordinatePropertyDefinitions)
        {
            if (coordinatePropertyDefinitions == null || hasDisplayManager == null)
            {
                return;
            }

            // refresh the WGS84 coordinates
            var value = hasDisplayManager.CoordinateDisplayManager.HasWGS84Display
                ? hasDisplayManager.CoordinateDisplayManager.ActiveWGS84PositionDisplayKind?.Value
                : null;

            if (value is CoordinateDisplayManager.WGS84PositionDisplayKind)
            {
                switch ((CoordinateDisplayManager.WGS84PositionDisplayKind)value)
                {
                    case CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian:
                        this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.WGS84GeodeticProperties, false);
                        this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.WGS84CartesianProperties, true);
                        break;
                    case CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic:
                    default:
                        this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.WGS84GeodeticProperties, true);
                        this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.WGS84CartesianProperties, false);
                        break;
                }
            }
            else
            {
                this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.WGS84GeodeticProperties, false);
                this.PropertyViewModel.SetVisibility(coordinatePropertyDefinitions.WGS84CartesianProperties, false);
            }
        }

        /// <summary>
        /// Registers a button to the category.
        /// </summary>
        /// <param name="command">The command to be executed when clicked.</param>
        /// <param name="commandParameter">The command parameter.</param>
        /// <param name="categoryId">The category identifier.</param>
        /// <param name="imageKey">The image key.</param>
        /// <param name="tooltip">The tooltip.</param>
        protected void RegisterCategoryButton(
            ICommand command, object commandParameter, int categoryId, string imageKey = null, string tooltip = null)
        {
            this.PropertyViewModel.RegisterCategoryButton(command, commandParameter, categoryId, imageKey, tooltip);
        }

        /// <summary>
        /// Registers the category flyout.
        /// </summary>
        /// <param name="key">
        /// The key to identify the flyout.
        /// </param>
        /// <param name="flyout">
        /// The flyout to be registered.
        /// </param>
        /// <param name="viewModel">
        /// The flyout view model.
        /// </param>
        /// <param name="categoryId">
        /// The category identifier.
        /// </param>
        /// <param name="imageKey">
        /// The image key.
        /// </param>
        /// <param name="tooltip">
        /// The tooltip.
        /// </param>
        protected void RegisterCategoryFlyout(
            string key,
            EnhancedFlyout flyout,
            PropertyChangedBase viewModel,
            int categoryId,
            string imageKey = null,
            string tooltip = null)
        {
            this.PropertyViewModel.RegisterCategoryFlyout(key, flyout, viewModel, categoryId, imageKey, tooltip);
        }

        /// <summary>
        /// Registers a flyout to the category.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="flyout">The flyout that will be opened when the button is clicked.</param>
        /// <param name="viewModel">The view model.</param>
        /// <param name="categoryId">The category identifier.</param>
        /// <param name="imageKey">The image key.</param>
        /// <param name="tooltip">The tooltip.</param>
        protected void RegisterCategoryFlyout(
            string key,
            EnhancedFlyout flyout,
            PropertyChangedBase viewModel,
            string categoryId,
            string imageKey = null,
            string tooltip = null)
        {
            this.PropertyViewModel.RegisterCategoryFlyout(key, flyout, viewModel, categoryId, imageKey, tooltip);
        }

        /// <summary>
        /// Registers the property flyout.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="flyout">The flyout.</param>
        /// <param name="viewModel">The view model.</param>
        /// <param name="propertyDefinition">The property definition.</param>
        protected void RegisterPropertyFlyout(
            string key, EnhancedFlyout flyout, PropertyChangedBase viewModel, PropertyDefinition propertyDefinition)
        {
            this.PropertyViewModel.RegisterPropertyFlyout(key, flyout, viewModel, propertyDefinition);
        }

        /// <summary>
        /// Sets the is read only on each property in a <see cref="PropertyDefinition"/> collection.
        /// </summary>
        /// <param name="propertyDefinitions">The property definition collection to update.</param>
        /// <param name="flag">if set to <c>true</c> the property will be read only.</param>
        protected void SetReadOnlyFlagValue(IList<PropertyDefinition> propertyDefinitions, bool flag)
        {
            // A null or empty list is ignored. Otherwise the flags are set asynchronously on the
            // UI thread, so they may not be applied yet when this method returns.
            if (propertyDefinitions == null || !propertyDefinitions.Any())
            {
                return;
            }

            Execute.OnUIThreadAsync(() =>
            {
                foreach (var propertyDefinition in propertyDefinitions)
                {
                    propertyDefinition.IsReadOnly = flag;
                }
            });
        }

        /// <summary>
        /// Tracks and refreshes all coordinate display changes.
        /// </summary>
        /// <param name="hasDisplayManager">The has display manager.</param>
        /// <param name="coordinateProperties">The coordinate properties.</param>
        protected void TrackCoordinateDisplayChanges(IHaveCoordinateDisplayManager hasDisplayManager, CoordinatePropertyDefinitions coordinateProperties)
        {
            // Both handlers capture this presenter and the given definitions. The presenter stays
            // reachable from the display manager for as long as the subscriptions exist, and each
            // call adds another pair of handlers.
            hasDisplayManager.CoordinateDisplayManager.LocalDisplayChanged += (s, a) => this.RefreshLocalOrdinates(hasDisplayManager, coordinateProperties);

            hasDisplayManager.CoordinateDisplayManager.WGS84DisplayChanged += (s, a) => this.RefreshWgs84Ordinates(hasDisplayManager, coordinateProperties);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Builds the property grid property collection for a single entity.
        /// </summary>
        /// <param name="result">The target collection of all finalized <see cref="PropertyDefinition"/>.</param>
        /// <param name="isCreateObjectMode">True, if the presenter is in create object mode; otherwise, false.</param>
        private static void FinalizePropertyDefinitions(
            List<PropertyDefinition> result,
            bool isCreateObjectMode)
        {
            // In create mode, definitions marked writable-in-create are made editable and those
            // visible only in normal mode are removed. Otherwise the same definitions are made
            // read-only and the create-only ones are removed. A definition therefore never shows
            // in a mode it is not meant for.
            if (isCreateObjectMode)
            {
                foreach (var propertyDefinition in
                    result.Where(PresenterProperties.GetWritableInCreateMode))
                {
                    propertyDefinition.IsReadOnly = false;
                }

                result.RemoveAll(p => PresenterProperties.GetVisibility(p) == PropertyVisibility.NormalOnly);
            }
            else
            {
                foreach (var propertyDefinition in
                    result.Where(PresenterProperties.GetWritableInCreateMode))
                {
                    propertyDefinition.IsReadOnly = true;
                }

                result.RemoveAll(p => PresenterProperties.GetVisibility(p) == PropertyVisibility.CreateOnly);
            }

            // Renumbers the definitions to match their position after filtering. For example, if
            // the second of four definitions is removed, the remaining three get 0, 1 and 2 with
            // no gap. EnsurePropertyOrder relies on these consecutive indices.
            for (var i = 0; i < result.Count; i++)
            {
                // this ensures the relative order in the menu matches the index
                result[i].OrderIndex = i;
            }
        }
        #endregion

        /// <summary>
        /// Collects the instance fields declared on the derived presenter types, walking up from
        /// the given type and stopping before EntityPresenter&lt;T&gt;, so this class's own fields
        /// are never included. Only non-public fields are taken, readonly fields are skipped, and
        /// compiler-generated fields such as auto-property backing fields are left alone.
        /// </summary>
        private static List<FieldInfo> CreateFieldList(Type type)
        {
            var fields = new List<FieldInfo>();

            // The loop ends at EntityPresenter<T>, or at null if the type does not derive from it,
            // so the walk cannot run past the top of the hierarchy.
            while (type != null && type != typeof(EntityPresenter<T>))
            {
                // DeclaredOnly keeps each field from being listed again at every level of the
                // hierarchy, because every base type is visited in its own pass.
                fields.AddRange(type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(fi => !fi.IsInitOnly && fi.CustomAttributes.All(attr => attr.AttributeType != typeof(CompilerGeneratedAttribute)))
                );
                type = type.BaseType;
            }

            return fields;
        }
    }
}
