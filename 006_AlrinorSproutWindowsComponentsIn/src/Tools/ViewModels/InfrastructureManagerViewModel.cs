#pragma warning disable 108   // XX hides inherited member XX.

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows;

    using Caliburn.Micro;

    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Geomatics.Infrastructure;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.Components.DocumentContext;
    using Alrinor.Sprout.Windows.Components.Infrastructure.Properties;
    using Alrinor.Sprout.Windows.Components.Notifications;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Windows.UserControls.TaskDialog;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;

    using NLog;
    #endregion

    /// <summary>Represents the view model of the infrastructure manager tool.</summary>
    public sealed class InfrastructureManagerViewModel : Conductor<InfrastructureWindowViewModel>.Collection.OneActive, IHandle<ProjectDeactivatingEventArgs>, IHandle<ModelChangedEventArgs>
    {
        #region Local Commands

        private DelegateCommand copyCrossSectionTemplateCommand;
        private DelegateCommand deleteCommand;
        private DelegateCommand editInfrastructureAddAboveCommand;
        private DelegateCommand editInfrastructureAddBelowCommand;
        private DelegateCommand editInfrastructureMirrorCommand;
        private DelegateCommand extractCrossSectionTemplateCommand;
        private DelegateCommand linkCrossSectionPointConnectionsCommand;
        private DelegateCommand unlinkCrossSectionPointConnectionsCommand;
        private DelegateCommand updateCrossSectionTemplateCommand;
        #endregion

        #region Commandpredicates

        /// <summary>
        /// Parameterised commands run only with a GenericCommandParameters argument; any other
        /// argument, including null, disables them before the license is checked.
        /// </summary>
        private static bool CanExecuteInfrastructureCommand(object o)
        {
            if (o is GenericCommandParameters)
            {
                return CanExecuteInfrastructureCommand();
            }

            return false;
        }

        /// <summary>
        /// Checks out the infrastructure license feature on every call. Every can-execute and every
        /// handler calls this, so commands turn off as soon as the feature is unavailable.
        /// </summary>
        private static bool CanExecuteInfrastructureCommand()
        {
            return LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Infrastructure);
        }

        private bool areGlobalCommandsRegistered;

        private static void UnregisterLocalCommands()
        {
            CommandProvider.Instance.UnregisterCommand(Commands.CopyCrossSectionTemplate);
            CommandProvider.Instance.UnregisterCommand(Commands.EditInfrastructureAddAbove);
            CommandProvider.Instance.UnregisterCommand(Commands.EditInfrastructureAddBelow);
            CommandProvider.Instance.UnregisterCommand(Commands.EditInfrastructureMirror);
            CommandProvider.Instance.UnregisterCommand(Commands.ExtractCrossSectionTemplate);
            CommandProvider.Instance.UnregisterCommand(Commands.LinkCrossSectionPointsConnections);
            CommandProvider.Instance.UnregisterCommand(Commands.UnlinkCrossSectionPointsConnections);
            CommandProvider.Instance.UnregisterCommand(Commands.UpdateCrossSectionTemplate);
        }


        /// <summary>
        /// The flag keeps a repeated deactivation from unregistering commands that another instance
        /// may have registered since.
        /// </summary>
        private void UnregisterGlobalCommands()
        {
            if (!this.areGlobalCommandsRegistered)
            {
                return;
            }
            CommandProvider.Instance.UnregisterCommand(Commands.DeleteInfrastructure);
            CommandProvider.Instance.UnregisterCommand(Commands.Delete);
            CommandProvider.Instance.UnregisterCommand(Commands.ZoomTo);
            CommandProvider.Instance.UnregisterCommand(Commands.CenterTo);
            CommandProvider.Instance.UnregisterCommand(Commands.Undo);
            CommandProvider.Instance.UnregisterCommand(Commands.Redo);
            CommandProvider.Instance.UnregisterCommand(Commands.Reload);
            this.areGlobalCommandsRegistered = false;
        }

        private bool CanUndo()
        {
            if (CanExecuteInfrastructureCommand())
            {
                return this.ActiveItem != null && this.ActiveItem.CanUndo;
            }

            return false;
        }

        private bool CanRedo()
        {
            if (CanExecuteInfrastructureCommand())
            {
                return this.ActiveItem != null && this.ActiveItem.CanRedo;
            }

            return false;
        }

        private bool CanReload() =>
            CanExecuteInfrastructureCommand() && this.ActiveItem != null && this.ActiveItem.CanReload;

        private bool CanDelete() =>
            CanExecuteInfrastructureCommand() && this.ActiveItem != null && this.ActiveItem.CanDelete;

        private bool CanCopyCrossSectiontemplate(object obj)
        {
            if (CanExecuteInfrastructureCommand(obj))
            {
                return this.ActiveItem != null && this.ActiveItem.CanCopyCrossSectionTemplate(obj);
            }

            return false;
        }

        private bool CanEditInfrastructureAddAbove(object obj)
        {
            if (CanExecuteInfrastructureCommand(obj))
            {
                return this.ActiveItem != null && this.ActiveItem.CanEditInfrastructureAddAbove(obj);
            }

            return false;
        }

        private bool CanEditInfrastructureAddBellow(object obj)
        {
            if (CanExecuteInfrastructureCommand(obj))
            {
                return this.ActiveItem != null && this.ActiveItem.CanEditInfrastructureAddBellow(obj);
            }

            return false;
        }

        private bool CanEditInfrastructureMirror(object obj)
        {
            if (CanExecuteInfrastructureCommand(obj))
            {
                return this.ActiveItem != null && this.ActiveItem.CanEditInfrastructureMirror(obj);
            }

            return false;
        }

        private bool CanExtractCrossSectiontemplate(object obj)
        {
            if (CanExecuteInfrastructureCommand(obj))
            {
                return this.ActiveItem != null && this.ActiveItem.CanExtractCrossSectionTemplate(obj);
            }

            return false;
        }

        private bool CanLinkCrossSectionPointsConnections(object obj)
        {
            if (CanExecuteInfrastructureCommand(obj))
            {
                return this.ActiveItem != null && this.ActiveItem.CanLinkCrossSectionPointsConnections(obj);
            }

            return false;
        }

        private bool CanUnlinkCrossSectionPointsConnections(object obj)
        {
            if (CanExecuteInfrastructureCommand(obj))
            {
                return this.ActiveItem != null && this.ActiveItem.CanUnlinkCrossSectionPointsConnections(obj);
            }

            return false;
        }

        private bool CanUpdateCrossSectiontemplate(object obj)
        {
            if (CanExecuteInfrastructureCommand(obj))
            {
                return this.ActiveItem != null && this.ActiveItem.CanUpdateCrossSectionTemplate(obj);
            }

            return false;
        }

        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly IEventAggregator eventAggregator;

        private readonly IFeedbackSource feedbackSource;
        #endregion

        #region Register Commands

        private void CreateAndRegisterGlobalCommands()
        {
            // Only the Delete command created here is kept for refresh; the other global commands
            // are registered without a field and never raise CanExecuteChanged from this class.
            this.deleteCommand = DelegateCommand.CreateAndRegister(Commands.DeleteInfrastructure, o => this.Delete(), o => this.CanDelete());
            DelegateCommand.CreateAndRegister(Commands.Delete, o => this.Delete(), o => this.CanDelete());
            DelegateCommand.CreateAndRegister(Commands.Undo, o => this.Undo(), o => this.CanUndo());
            DelegateCommand.CreateAndRegister(Commands.Redo, o => this.Redo(), o => this.CanRedo());
            DelegateCommand.CreateAndRegister(Commands.Reload, o => this.Reload(), o => this.CanReload());
            // ZoomTo and CenterTo have no can-execute check, and expect an active item and an
            // IObjectReference parameter.
            CommandProvider.Instance.RegisterCommand(Commands.ZoomTo, new DelegateCommand(o => this.ActiveItem.ControlHost.ZoomTo((IObjectReference)o)));
            CommandProvider.Instance.RegisterCommand(Commands.CenterTo, new DelegateCommand(o => this.ActiveItem.ControlHost.CenterTo((IObjectReference)o)));
            this.areGlobalCommandsRegistered = true;
        }

        /// <summary>
        /// Local commands are created once per instance in the constructor and are only removed
        /// when the tool closes. Each one is refreshed when the selection changes, since its
        /// can-execute depends on the selection.
        /// </summary>
        private void CreateAndRegisterLocalCommands()
        {
            this.copyCrossSectionTemplateCommand = ProjectCommandEnforcer.CreateAndRegister(
             Commands.CopyCrossSectionTemplate,
             this.CopyCrossSectionTemplate,
             this.CanCopyCrossSectiontemplate);
            SelectionCommandEnforcer.RefreshOnSelectionChanged(this.copyCrossSectionTemplateCommand);
            this.updateCrossSectionTemplateCommand = ProjectCommandEnforcer.CreateAndRegister(
             Commands.UpdateCrossSectionTemplate,
             this.UpdateCrossSectionTemplate,
             this.CanUpdateCrossSectiontemplate);
            SelectionCommandEnforcer.RefreshOnSelectionChanged(this.updateCrossSectionTemplateCommand);
            this.extractCrossSectionTemplateCommand = ProjectCommandEnforcer.CreateAndRegister(
             Commands.ExtractCrossSectionTemplate,
             this.ExtractCrossSectionTemplate,
             this.CanExtractCrossSectiontemplate);
            SelectionCommandEnforcer.RefreshOnSelectionChanged(this.extractCrossSectionTemplateCommand);
            this.editInfrastructureMirrorCommand = ProjectCommandEnforcer.CreateAndRegister(
             Commands.EditInfrastructureMirror,
             this.EditInfrastructureMirror,
             this.CanEditInfrastructureMirror);
            SelectionCommandEnforcer.RefreshOnSelectionChanged(this.editInfrastructureMirrorCommand);
            this.editInfrastructureAddBelowCommand = ProjectCommandEnforcer.CreateAndRegister(
             Commands.EditInfrastructureAddBelow,
             this.EditInfrastructureAddBellow,
             this.CanEditInfrastructureAddBellow);
            SelectionCommandEnforcer.RefreshOnSelectionChanged(this.editInfrastructureAddBelowCommand);
            this.editInfrastructureAddAboveCommand = ProjectCommandEnforcer.CreateAndRegister(
             Commands.EditInfrastructureAddAbove,
             this.EditInfrastructureAddAbove,
             this.CanEditInfrastructureAddAbove);
            SelectionCommandEnforcer.RefreshOnSelectionChanged(this.editInfrastructureAddAboveCommand);
            this.linkCrossSectionPointConnectionsCommand = ProjectCommandEnforcer.CreateAndRegister(
             Commands.LinkCrossSectionPointsConnections,
             this.LinkCrossSectionPointsConnections,
             this.CanLinkCrossSectionPointsConnections);
            SelectionCommandEnforcer.RefreshOnSelectionChanged(this.linkCrossSectionPointConnectionsCommand);
            this.unlinkCrossSectionPointConnectionsCommand = ProjectCommandEnforcer.CreateAndRegister(
             Commands.UnlinkCrossSectionPointsConnections,
             this.UnlinkCrossSectionPointsConnections,
             this.CanUnlinkCrossSectionPointsConnections);
            SelectionCommandEnforcer.RefreshOnSelectionChanged(this.unlinkCrossSectionPointConnectionsCommand);
        }
        #endregion

        #region Local Commandhandlers

        /// <summary>
        /// The handlers check the license and the active window again, because a command can be
        /// invoked after its last can-execute evaluation.
        /// </summary>
        private void Delete()
        {
            if (!CanExecuteInfrastructureCommand())
            {
                return;
            }

            var window = this.ActiveItem;

            if (window == null)
            {
                return;
            }

            window.Delete();
        }

        private void Undo()
        {
            if (!CanExecuteInfrastructureCommand())
            {
                return;
            }

            var window = this.ActiveItem;

            if (window == null)
            {
                return;
            }

            window.Undo();
        }

        private void Redo()
        {
            if (!CanExecuteInfrastructureCommand())
            {
                return;
            }

            var window = this.ActiveItem;

            if (window == null)
            {
                return;
            }

            window.Redo();
        }

        private void Reload()
        {
            if (!CanExecuteInfrastructureCommand())
            {
                return;
            }

            var window = this.ActiveItem;

            if (window == null)
            {
                return;
            }

            window.Reload();
        }

        private void CopyCrossSectionTemplate(object obj)
        {
            if (!CanExecuteInfrastructureCommand(obj))
            {
                return;
            }

            var window = this.ActiveItem;

            if (window == null)
            {
                return;
            }

            window.CopyCrossSectionTemplate(obj);
        }

        private void EditInfrastructureAddAbove(object obj)
        {
            if (!CanExecuteInfrastructureCommand(obj))
            {
                return;
            }

            var window = this.ActiveItem;

            if (window == null)
            {
                return;
            }

            window.EditInfrastructureAddAbove(obj);
        }

        private void EditInfrastructureAddBellow(object obj)
        {
            if (!CanExecuteInfrastructureCommand(obj))
            {
                return;
            }

            var window = this.ActiveItem;

            if (window == null)
            {
                return;
            }

            window.EditInfrastructureAddBelow(obj);
        }

        private void EditInfrastructureMirror(object obj)
        {
            if (!CanExecuteInfrastructureCommand(obj))
            {
                return;
            }

            var window = this.ActiveItem;

            if (window == null)
            {
                return;
            }

            window.EditInfrastructureMirror(obj);
        }

        private void ExtractCrossSectionTemplate(object obj)
        {
            if (!CanExecuteInfrastructureCommand(obj))
            {
                return;
            }

            var window = this.ActiveItem;

            if (window == null)
            {
                return;
            }

            window.ExtractCrossSectionTemplate(obj);
        }

        private void LinkCrossSectionPointsConnections(object obj)
        {
            if (!CanExecuteInfrastructureCommand(obj))
            {
                return;
            }

            var window = this.ActiveItem;

            if (window == null)
            {
                return;
            }

            window.LinkCrossSectionPointsConnections(obj);
        }

        private void UnlinkCrossSectionPointsConnections(object obj)
        {
            if (!CanExecuteInfrastructureCommand(obj))
            {
                return;
            }

            var window = this.ActiveItem;

            if (window == null)
            {
                return;
            }

            window.UnlinkCrossSectionPointsConnections(obj);
        }

        private void UpdateCrossSectionTemplate(object obj)
        {
            if (!CanExecuteInfrastructureCommand(obj))
            {
                return;
            }

            var window = this.ActiveItem;

            if (window == null)
            {
                return;
            }

            window.UpdateCrossSectionTemplate(obj);
        }
        #endregion

        #region CommandsEnforcer

        /// <summary>
        /// Commands are null-checked, since a notification can arrive before the commands are
        /// created.
        /// </summary>
        private void AllRaiseCanExecuteChanged()
        {
            this.editInfrastructureAddAboveCommand?.RaiseCanExecuteChanged();
            this.editInfrastructureAddBelowCommand?.RaiseCanExecuteChanged();
            this.editInfrastructureMirrorCommand?.RaiseCanExecuteChanged();
            this.deleteCommand?.RaiseCanExecuteChanged();
            this.copyCrossSectionTemplateCommand?.RaiseCanExecuteChanged();
            this.extractCrossSectionTemplateCommand?.RaiseCanExecuteChanged();
            this.updateCrossSectionTemplateCommand?.RaiseCanExecuteChanged();
            this.linkCrossSectionPointConnectionsCommand?.RaiseCanExecuteChanged();
            this.unlinkCrossSectionPointConnectionsCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Maps a changed Can property of the window to the matching command. A null or empty
        /// property name means every property may have changed, so all commands are refreshed.
        /// </summary>
        private void RaiseCanExecuteChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                this.AllRaiseCanExecuteChanged();
            }
            else if (string.Equals(e.PropertyName, nameof(InfrastructureWindowViewModel.CanEditInfrastructureAddAbove)))
            {
                this.editInfrastructureAddAboveCommand?.RaiseCanExecuteChanged();
            }
            else if (string.Equals(e.PropertyName, nameof(InfrastructureWindowViewModel.CanEditInfrastructureAddBellow)))
            {
                this.editInfrastructureAddBelowCommand?.RaiseCanExecuteChanged();
            }
            else if (string.Equals(e.PropertyName, nameof(InfrastructureWindowViewModel.CanEditInfrastructureMirror)))
            {
                this.editInfrastructureMirrorCommand?.RaiseCanExecuteChanged();
            }
            else if (string.Equals(e.PropertyName, nameof(InfrastructureWindowViewModel.CanDelete)))
            {
                this.deleteCommand?.RaiseCanExecuteChanged();
            }
            else if (string.Equals(e.PropertyName, nameof(InfrastructureWindowViewModel.CanLinkCrossSectionPointsConnections)))
            {
                this.linkCrossSectionPointConnectionsCommand?.RaiseCanExecuteChanged();
            }
            else if (string.Equals(e.PropertyName, nameof(InfrastructureWindowViewModel.CanUnlinkCrossSectionPointsConnections)))
            {
                this.unlinkCrossSectionPointConnectionsCommand?.RaiseCanExecuteChanged();
            }
            else if (string.Equals(e.PropertyName, nameof(InfrastructureWindowViewModel.CanCopyCrossSectionTemplate)))
            {
                this.copyCrossSectionTemplateCommand?.RaiseCanExecuteChanged();
            }
            else if (string.Equals(e.PropertyName, nameof(InfrastructureWindowViewModel.CanExtractCrossSectionTemplate)))
            {
                this.extractCrossSectionTemplateCommand?.RaiseCanExecuteChanged();
            }
            else if (string.Equals(e.PropertyName, nameof(InfrastructureWindowViewModel.CanUpdateCrossSectionTemplate)))
            {
                this.updateCrossSectionTemplateCommand?.RaiseCanExecuteChanged();
            }
        }
        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="InfrastructureManagerViewModel" /> class.
        /// </summary>
        /// <param name="documentContext">The document context which contains the required perspective and model.</param>
        /// <param name="infrastructureParameters">The Command parameters</param>
        public InfrastructureManagerViewModel(IDocumentContext documentContext, InfrastructureParameters infrastructureParameters)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (infrastructureParameters == null)
            {
                throw new ArgumentNullException(nameof(infrastructureParameters));
            }

            // Only project document contexts are supported; the manager context needs the
            // project's selection manager and perspective.
            var projectDocumentContext = documentContext as ProjectDocumentContext;
            if (projectDocumentContext == null)
            {
                throw new ArgumentException(
                    "The document context is not supported.",
                    nameof(documentContext));
            }

            this.InfrastructureManagerContext = new InfrastructureManagerContext(projectDocumentContext, infrastructureParameters);

            var elementName = this.InfrastructureManagerContext.GetEntityName();

            // The entity name is used as the title when it has one; otherwise the default tool
            // title is shown.
            this.DisplayName = string.IsNullOrEmpty(elementName) ? Resources.Infrastructure_Manager_Title : elementName;

            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;

            this.CreateAndRegisterLocalCommands();

            this.feedbackSource = new InfrastructureManagerFeedbackSource(this);
        }
        #endregion

        #region Properties

        /// <summary>Gets the CrossSectionTemplatewindow (details view) of this tool.</summary>
        public InfrastructureWindowViewModel CrossSectionTemplateWindow { get; private set; }

        /// <summary>Gets the CrossSectionwindow (details view) of this tool.</summary>
        public InfrastructureWindowViewModel CrossSectionWindow { get; private set; }

        /// <summary>Gets a value indicating whether the current manager is in an active perspective.</summary>
        public bool HasActivePerspective
        {
            get => this.InfrastructureManagerContext?.Perspective != null && !this.InfrastructureManagerContext.Perspective.IsDisposed;
        }

        /// <summary>Gets the horizontal alignmentwindow (details view) of this tool.</summary>
        public InfrastructureWindowViewModel HorizontalAlignmentWindow { get; private set; }

        /// <summary>Gets the <see cref="InfrastructureManagerContext" />.</summary>
        public InfrastructureManagerContext InfrastructureManagerContext { get; }

        /// <summary>Gets a value indicating whether crosssectiontemplatewindow (details view) is visible.</summary>
        public bool IsCrossSectionTemplateWindowVisible
        {
            get => this.InfrastructureManagerContext.ParametersKind == InfrastructureParametersKind.CrossSectionTemplate;
        }

        /// <summary>Gets a value indicating whether crossSectionwindow (details view) is visible.</summary>
        public bool IsCrossSectionWindowVisible
        {
            get => this.InfrastructureManagerContext.ParametersKind != InfrastructureParametersKind.CrossSectionTemplate;
        }

        /// <summary>Gets a value indicating whether horizontal alignmentwindow (details view) is visible.</summary>
        public bool IsHorizontalAlignmentWindowVisible
        {
            get => this.InfrastructureManagerContext.ParametersKind != InfrastructureParametersKind.CrossSectionTemplate;
        }

        /// <summary>Gets a value indicating whether vertical alignmentwindow (details view) is visible.</summary>
        public bool IsVerticalAlignmentWindowVisible
        {
            get => this.InfrastructureManagerContext.ParametersKind != InfrastructureParametersKind.CrossSectionTemplate;
        }

        /// <summary>Gets the VerticalAlignmentwindow (details view) of this tool.</summary>
        public InfrastructureWindowViewModel VerticalAlignmentWindow { get; private set; }
        #endregion

        #region Apply and Cancel Infrastructure

        /// <summary>Applies any changes.</summary>
        public void Apply()
        {
            // Apply does nothing without an active, undisposed perspective or without both
            // entities, because the modify operation needs the old and the new entity.
            if (!this.HasActivePerspective)
            {
                return;
            }

            if (this.InfrastructureManagerContext.NewEntity == null)
            {
                return;
            }

            if (this.InfrastructureManagerContext.OldEntity == null)
            {
                return;
            }

            // Validation errors stop the apply before anything is prepared. Duplicate rules are
            // removed by reference identity so that each one is listed and logged only once.
            if (this.InfrastructureManagerContext.DomainItemViewModelContext != null && this.InfrastructureManagerContext.ValidationContext.HasAnyErrors)
            {
                var violatedRules = this.InfrastructureManagerContext.ValidationContext.GetViolatedRules().Distinct(IdentityComparer.Instance).ToList();

#if OTHER_DOMAIN_VERSION
                var feedBack = this.CreateFeedback(violatedRules);
#endif

#if OTHER_DOMAIN_VERSION
                TaskDialog.ShowError(null, Resources.Feedback_Title, Resources.Feedback_Message, feedBack, null);
#endif

                Logger.Log(LogLevel.Info, $"{nameof(this.InfrastructureManagerContext)} could not be applied.", this.InfrastructureManagerContext.ValidationContext.HasValidationErrors(), this.InfrastructureManagerContext.ValidationContext.HasViewErrors, string.Join(" + ", violatedRules));

                return;
            }

            // Every window is prepared before any is checked, so that CanApply is asked of fully
            // prepared windows; one window that cannot apply stops the whole apply.
            foreach (var window in this.Items)
            {
                window.Prepare();
            }

            foreach (var window in this.Items)
            {
                if (!window.CanApply())
                {
                    TaskDialog.ShowError(null, Resources.Feedback_Title, Resources.Feedback_Message, null, null);

                    Logger.Log(LogLevel.Info, "{0} could not be applied.", window.DisplayName);

                    return;
                }
            }

            List<TreeNode<DomainObjectDifference>> differences = null;

            // When the old and new entity are equal there is nothing to record, and the edit is
            // reset with Cancel instead of adding an empty step to the history.
#if OTHER_DOMAIN_VERSION
            if (Alrinor.Sprout.Model.DomainObject.AreEqual(this.InfrastructureManagerContext.OldEntity, this.InfrastructureManagerContext.NewEntity, null, ref differences))
            {
                Logger.Log(LogLevel.Info, "Nothing to apply for {0} in {1}.", this.InfrastructureManagerContext.OldEntity, this.DisplayName);

                this.Cancel();

                return;
            }
#endif

            // This tool's own feedback source is removed before its own apply runs; left in place,
            // IsAffected would match the edited entity and warn the user that their own changes
            // will be lost.
            Operation.Scheduler.UnregisterFeedbackSource(this.feedbackSource);

            // Runs the change as one modify operation from the old entity to the new one, so it is
            // recorded in the catalog history and can be undone in one step. The callback
            // registers the feedback source again whatever the outcome, and only refreshes the
            // context and every window when the operation completed.
#if OTHER_DOMAIN_VERSION
            this.InfrastructureManagerContext.Perspective.Catalog.History.Do(Operation.Factory.NewModifyOperation(this.InfrastructureManagerContext.OldEntity, this.InfrastructureManagerContext.NewEntity), o =>
            {
                Operation.Scheduler.RegisterFeedbackSource(this.feedbackSource);

                if (((Operation)o).State != OperationState.Completed)
                {
                    return;
                }

                this.InfrastructureManagerContext.RaiseUpdatedEvent();

                this.Refresh();

                foreach (var window in this.Items)
                {
                    window.Refresh();
                }
            }, OperationNotificationOptions.ApplyCommonWorkflow);
#endif
        }


        /// <summary>Cancels any changes.</summary>
        public void Cancel()
        {
            // The same guards as Apply; Reset is only reached when both entities exist.
            if (!this.HasActivePerspective)
            {
                return;
            }

            if (this.InfrastructureManagerContext.NewEntity == null)
            {
                return;
            }

            if (this.InfrastructureManagerContext.OldEntity == null)
            {
                return;
            }

            this.InfrastructureManagerContext.Reset();

            foreach (var window in this.Items)
            {
                window.Reset();
            }
        }
        #endregion

        #region IHandle

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Another change to the entity being edited makes the local copy stale, so the edit is
            // discarded and the title refreshed from the entity name. This is deferred to the UI
            // thread because the event may arrive from another thread and the windows are reset.
            if (message.ChangedEntities.Any(c => EntityIdComparer.Instance.Equals(c, this.InfrastructureManagerContext.OldEntity)))
            {
                Execute.DeferOnUIThread(() =>
                {
                    this.Cancel();

                    var name = this.InfrastructureManagerContext.GetEntityName();

                    this.DisplayName = !string.IsNullOrEmpty(name) ? name : Resources.Infrastructure_Manager_Title;
                });
            }
        }

        /// <summary>
        /// The title falls back to the default before the tool is deactivated. Deactivate(true)
        /// closes the tool, which unsubscribes it and unregisters its commands and feedback source
        /// in OnDeactivate.
        /// </summary>
        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            this.DisplayName = Resources.Infrastructure_Manager_Title;

            Execute.OnUIThreadAsync(() =>
            {
                ((IDeactivate)this).Deactivate(true);

                ((Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager)DockPaneManagerProvider.Instance).SetPaneVisibility("PropertiesWindow", false, true);
            });
        }

        #endregion IHandle

        #region OverridesLifecycle

        /// <summary>
        ///     Called when activating.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Global commands such as Undo, Redo, Delete and ZoomTo are registered while this tool
            // is active, so they then act on the active window of this tool.
            this.CreateAndRegisterGlobalCommands();

            InfrastructureToolGovernor.Instance.IsInfrastructureToolActive = true;
        }

        /// <summary>
        ///     Called when deactivating.
        /// </summary>
        /// <param name="close">
        ///     Inidicates whether or not this instance is being closed.
        /// </param>
        protected override void OnDeactivate(bool close)
        {
            // Global commands are removed on every deactivation, since they are bound to this
            // instance and re-registered in OnActivate. Handlers, subscriptions, layout and local
            // commands are only released when closing.
            base.OnDeactivate(close);

            this.UnregisterGlobalCommands();

            if (close)
            {
                if (this.HorizontalAlignmentWindow != null)
                {
                    this.HorizontalAlignmentWindow.PropertyChanged -= this.OnPropertyChanged;
                }

                if (this.VerticalAlignmentWindow != null)
                {
                    this.VerticalAlignmentWindow.PropertyChanged -= this.OnPropertyChanged;
                }

                if (this.CrossSectionWindow != null)
                {
                    this.CrossSectionWindow.PropertyChanged -= this.OnPropertyChanged;
                }

                if (this.CrossSectionTemplateWindow != null)
                {
                    this.CrossSectionTemplateWindow.PropertyChanged -= this.OnPropertyChanged;
                }

                // Unsubscribing here mirrors the subscription in OnInitialize, and the handler
                // removal above mirrors the handlers added there.
                this.eventAggregator.Unsubscribe(this);

                this.Items.Clear();

                Infrastructure.Assembly.WindowPersistence.SaveDockingLayout("InfrastructureLayout");

                UnregisterLocalCommands();

                Operation.Scheduler.UnregisterFeedbackSource(this.feedbackSource);
            }

            InfrastructureToolGovernor.Instance.IsInfrastructureToolActive = false;
        }

        /// <summary>
        ///     Called when initializing.
        /// </summary>
        protected override void OnInitialize()
        {
            // The docking layout is loaded before the windows are created and saved under the same
            // name when the tool closes.
            base.OnInitialize();

            Infrastructure.Assembly.WindowPersistence.LoadDockingLayout("InfrastructureLayout");

            this.eventAggregator.Subscribe(this);

            // A cross-section template edit shows only the template window; every other kind shows
            // the horizontal, vertical and cross-section windows. The IsXWindowVisible properties
            // follow the same rule.
            if (this.InfrastructureManagerContext.ParametersKind == InfrastructureParametersKind.CrossSectionTemplate)
            {
                this.CrossSectionTemplateWindow = this.CrossSectionTemplateWindow ?? new CrossSectionTemplateWindowViewModel(this.InfrastructureManagerContext);

                this.CrossSectionTemplateWindow.PropertyChanged += this.OnPropertyChanged;

                this.Items.Add(this.CrossSectionTemplateWindow);
            }
            else
            {
                this.HorizontalAlignmentWindow = this.HorizontalAlignmentWindow ?? new HorizontalAlignmentWindowViewModel(this.InfrastructureManagerContext);
                this.VerticalAlignmentWindow = this.VerticalAlignmentWindow ?? new VerticalAlignmentWindowViewModel(this.InfrastructureManagerContext);
                this.CrossSectionWindow = this.CrossSectionWindow ?? new CrossSectionWindowViewModel(this.InfrastructureManagerContext);

                this.HorizontalAlignmentWindow.PropertyChanged += this.OnPropertyChanged;
                this.VerticalAlignmentWindow.PropertyChanged += this.OnPropertyChanged;
                this.CrossSectionWindow.PropertyChanged += this.OnPropertyChanged;

                this.Items.AddRange(new List<InfrastructureWindowViewModel> { this.HorizontalAlignmentWindow, this.VerticalAlignmentWindow, this.CrossSectionWindow });
            }

#if OTHER_DOMAIN_VERSION
            var roadType = typeof(Road);
#endif
            var alignmentType = typeof(Alignment);

            var selectionManager = this.InfrastructureManagerContext.ProjectDocumentContext.SelectionManager;

            // Selected roads and alignments are removed from the shared selection, so they are not
            // acted on from outside while this tool edits them.
#if OTHER_DOMAIN_VERSION
            var viewsAndSelectedItems = selectionManager.SelectedItems
             .Where(item =>
             {
                 var objectReference = (IObjectReference)item.ObjectReference;

                 return objectReference != null && (roadType.IsAssignableFrom(objectReference.RootType) || alignmentType.IsAssignableFrom(objectReference.RootType));
             })
             .ToList();
#endif

#if OTHER_DOMAIN_VERSION
            selectionManager.AppendAndRemoveSelection(this, new SelectedItem[] { }, viewsAndSelectedItems);
#endif

            // Falls back to the first window when the kind maps to no window created above, for
            // example a template window in non-template mode. Items is never empty at this point.
            this.ActiveItem = this.GetWindowByParameters(this.InfrastructureManagerContext.ParametersKind) ?? this.Items.First();

            this.ActiveItem.IsSelected = true;

            this.ActiveItem.ActivateWith(this.InfrastructureManagerContext.ParametersKind);

            // The feedback source is registered last, once the windows exist, so operations from
            // outside can be checked against the edited entity.
            Operation.Scheduler.RegisterFeedbackSource(this.feedbackSource);
        }

        #endregion OverridesLifecycle

        #region Private Methods

        /// <summary>
        /// Groups the violated rules by the kind of grid row they belong to, one entry per row, and
        /// lists them under a heading per group. Rules with no validation root or with a root of
        /// another type are skipped. Returns an empty string for null or empty input.
        /// </summary>
        private string CreateFeedback(IReadOnlyCollection<ValidationRuleContainer> violatedRules)
        {
            if (violatedRules == null ||
                (violatedRules.Count == 0))
            {
                return string.Empty;
            }

            var horizontalAlignmentSegments = new IdentitySet<HorizontalAlignmentSegmentGridViewModel>();

            var verticalAlignmentSegments = new IdentitySet<VerticalAlignmentSegmentGridViewModel>();

            var crossSectionPoints = new IdentitySet<CrossSectionConstructionPointGridViewModel>();

            var crossSectionComponents = new IdentitySet<CrossSectionComponentTemplateGridViewModel>();

            foreach (var violatedRule in violatedRules)
            {
                if ((violatedRule?.ValidationRoot == null))
                {
                    continue;
                }

                if (violatedRule.ValidationRoot is HorizontalAlignmentSegmentGridViewModel segmentViewModel)
                {
                    horizontalAlignmentSegments.Add(segmentViewModel);

                    continue;
                }

                if (violatedRule.ValidationRoot is VerticalAlignmentSegmentGridViewModel breakLineViewModel)
                {
                    verticalAlignmentSegments.Add(breakLineViewModel);

                    continue;
                }

                if (violatedRule.ValidationRoot is CrossSectionConstructionPointGridViewModel crossSectionViewModel)
                {
                    crossSectionPoints.Add(crossSectionViewModel);

                    continue;
                }

                if (!(violatedRule.ValidationRoot is CrossSectionComponentTemplateGridViewModel crossSectionComponentViewModel))
                {
                    continue;
                }

                crossSectionComponents.Add(crossSectionComponentViewModel);
            }

            var feedback = new StringBuilder();

            if (horizontalAlignmentSegments.Count > 0)
            {
                feedback.AppendLine(Resources.Feedback_Title_HorizontalAlignment);

                foreach (var horizontalAlignmentSegmentGridViewModel in horizontalAlignmentSegments)
                {
                    // Chainages are formatted as station labels with the project's infrastructure
                    // settings and distance unit.
                    feedback.AppendLine(string.Format(
                     CultureInfo.InvariantCulture,
                     Resources.Feedback_Message_SegmentType_Chainage,
                     EnumTranslationProvider.GetTranslation(horizontalAlignmentSegmentGridViewModel.HorizontalAlignmentSegmentKind),
                     horizontalAlignmentSegmentGridViewModel.StartChainage.ToStationLabelString(
                      this.InfrastructureManagerContext.InfrastructureSettings,
                      this.InfrastructureManagerContext.UnitSettings.DistanceUnit)));
                }

                feedback.AppendLine();
            }

            if (verticalAlignmentSegments.Count > 0)
            {
                feedback.AppendLine(Resources.Feedback_Title_VerticalAlignment);

                foreach (var verticalAlignmentSegmentGridViewModel in verticalAlignmentSegments)
                {
                    feedback.AppendLine(string.Format(
                     CultureInfo.InvariantCulture,
                     Resources.Feedback_Message_SegmentType_Chainage,
                     EnumTranslationProvider.GetTranslation(verticalAlignmentSegmentGridViewModel.VerticalAlignmentSegmentKind),
                     verticalAlignmentSegmentGridViewModel.StartChainage.ToStationLabelString(
                      this.InfrastructureManagerContext.InfrastructureSettings,
                      this.InfrastructureManagerContext.UnitSettings.DistanceUnit)));
                }

                feedback.AppendLine();
            }

            if (crossSectionComponents.Count > 0)
            {
                feedback.AppendLine(Resources.Feedback_Title_CrossSectionTemplate);

                foreach (var crossSectionComponent in crossSectionComponents)
                {
                    feedback.AppendLine(string.Format(
                     CultureInfo.InvariantCulture,
                     Resources.Feedback_Message_CrossSectionTemplate_Node,
                     crossSectionComponent.Material));
                }

                feedback.AppendLine();
            }

            if (crossSectionPoints.Count > 0)
            {
                feedback.AppendLine(Resources.Feedback_Title_CrossSections);

                foreach (var crossSectionPoint in crossSectionPoints)
                {
                    feedback.AppendLine(string.Format(
                     CultureInfo.InvariantCulture,
                     Resources.Feedback_Message_CrossSection_Node,
                     crossSectionPoint.CrossSection.DistanceAlong.ToStationLabelString(this.InfrastructureManagerContext.InfrastructureSettings, this.InfrastructureManagerContext.UnitSettings.DistanceUnit),
                     crossSectionPoint.CrossSectionComponent.RoadElement?.Name,
                     crossSectionPoint.PointId));
                }

                feedback.AppendLine();
            }

            return feedback.ToString();
        }

        /// <summary>
        /// Horizontal alignment nodes, vertical alignment nodes and the overlay tool all open on
        /// the horizontal alignment window. Kinds not listed return null.
        /// </summary>
        private InfrastructureWindowViewModel GetWindowByParameters(InfrastructureParametersKind kind)
        {
            switch (kind)
            {
                case InfrastructureParametersKind.HorAlignmentSegment:
                case InfrastructureParametersKind.HorAlignmentNode:
                case InfrastructureParametersKind.VertAlignmentNode:
                case InfrastructureParametersKind.OverlayTool:
                    return this.HorizontalAlignmentWindow;
                case InfrastructureParametersKind.CrossSectionTemplate:
                    return this.CrossSectionTemplateWindow;
                case InfrastructureParametersKind.CrossSection:
                case InfrastructureParametersKind.CrossSectionNode:
                    return this.CrossSectionWindow;
                case InfrastructureParametersKind.VertAlignmentSegment:
                    return this.VerticalAlignmentWindow;
            }

            return null;
        }

        /// <summary>
        /// A window that reports error messages while selected but not active is brought forward so
        /// its errors are visible; that event then raises no CanExecuteChanged. All other property
        /// changes go on to the command refresh.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is InfrastructureWindowViewModel window))
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            if (string.Equals(e.PropertyName, nameof(InfrastructureWindowViewModel.DisplayErrorMessages)))
            {
                if (window.IsSelected && !window.IsActive)
                {
                    this.ActiveItem = window;

                    return;
                }
            }
#endif

            this.RaiseCanExecuteChanged(sender, e);
        }
        #endregion

        #region Feedback Source

        internal sealed class InfrastructureManagerFeedbackSource : IFeedbackSource
        {
            private readonly InfrastructureManagerViewModel infrastructureManagerViewModel;

            public InfrastructureManagerFeedbackSource(InfrastructureManagerViewModel infrastructureManagerViewModel)
            {
                this.infrastructureManagerViewModel = infrastructureManagerViewModel;
            }

            /// <summary>
            /// Blocks the calling thread until the user closes the warning, so it must not run on
            /// the UI thread itself: Execute.OnUIThread would run the dialog, but Wait would then
            /// hold the dispatcher. Returns true only when the user picks Ok; any other result,
            /// including closing the dialog, lets the operation be refused.
            /// </summary>
            public static bool ShowRefreshWarning()
            {
                var messageBoxClosed = new ManualResetEventSlim(false);
                var result = default(TaskDialogResult);

                Execute.OnUIThread(() =>
                {
                    var parameters = new TaskDialogParameters
                    {
                        Title = Resources.InfrastructureManagerFeedbackSource_Warning_ChangesLost,
                        Message = Resources.InfrastructureManagerFeedbackSource_Warning_ChangesLost_OkToContinue,
                        Owner = WindowUtils.ActiveWindow,
                        DialogStartupLocation = WindowStartupLocation.CenterOwner,
                        Kind = TaskDialogKind.Warning
                    };

                    // The result is taken from the Closed event as well as from the return value
                    // of Show, and the event also releases the waiting thread. If Closed never
                    // fired, Wait below would not return.
                    parameters.Closed += (s, args) =>
                    {
                        result = args.Result;
                        messageBoxClosed.Set();
                    };

                    // Showing the dialog can throw NullReferenceException; it is retried once with
                    // the active window read again. A second failure is not caught and leaves Wait
                    // below unreleased.
                    try
                    {
                        result = TaskDialog.Show(parameters);
                    }
                    catch (NullReferenceException)
                    {
                        parameters.Owner = WindowUtils.ActiveWindow;
                        result = TaskDialog.Show(parameters);
                    }
                });

                // Waits with no timeout; this method only returns after the Closed handler has
                // run.
                messageBoxClosed.Wait();

                return result == TaskDialogResult.Ok;
            }

            /// <summary>
            /// Called by the operation scheduler before an operation runs. Operations that touch
            /// the entity being edited need the user to accept losing the unsaved edits; all others
            /// pass without a prompt.
            /// </summary>
            public bool ContinueExecution(Operation operation)
            {
                if (this.IsAffected(operation))
                {
                    return ShowRefreshWarning();
                }

                return true;
            }

            /// <summary>
            /// An operation counts as affecting this tool when it targets the edited entity by id,
            /// or targets an alignment that belongs to it through the perspective's query cache.
            /// Composite operations are searched depth first and the first affected child decides.
            /// </summary>
            private bool IsAffected(Operation operation)
            {
                if (operation is CompositeOperation compositeOperation)
                {
                    foreach (var childOperation in compositeOperation.Operations)
                    {
                        if (this.IsAffected(childOperation))
                        {
                            return true;
                        }
                    }

                    return false;
                }

                var entity = operation.Context.Entity;

                // Transient entities have no stored identity, so they cannot match the edited
                // entity.
                if (entity == null || entity.IsTransient())
                {
                    return false;
                }

                var context = this.infrastructureManagerViewModel.InfrastructureManagerContext;

                if (EntityIdComparer.Instance.Equals(entity, context.OldEntity))
                {
                    return true;
                }

                // Only alignments are looked up further, because a change to an alignment can
                // reach the edited entity through the facility parts it belongs to.
                if (!(entity is Alignment alignment))
                {
                    return false;
                }

                foreach (var facilityPart in context.Perspective.QueryCache.AlignmentToFacilityPart[alignment])
                {
                    if (EntityIdComparer.Instance.Equals(facilityPart, context.OldEntity))
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        #endregion
    }
}
