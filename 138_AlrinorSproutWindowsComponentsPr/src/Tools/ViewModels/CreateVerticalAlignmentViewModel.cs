/*
 * Drives creation of a new vertical alignment and its attachment to an existing alignment that has
 * none. Initialize builds an alignment-picker flyout limited to alignments without a vertical,
 * snapshots the existing vertical names, creates a vertical alignment with a numbered default
 * name, and preselects the current selection when it qualifies. The flyout commands can replace
 * that choice. Create validates, assigns the vertical to the chosen alignment, commits it and
 * records a modify operation in the document history. Once that runs, the edit-infrastructure
 * command opens on the UI thread for the new vertical.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Windows.Infrastructure;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Utility;
using NLog;
using DelegateCommand = Alrinor.Sprout.Windows.DelegateCommand;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    /// <summary>
    /// Listens for model-change messages and takes part in the create-object conductor's
    /// validate-and-create flow.
    /// </summary>
    internal sealed class CreateVerticalAlignmentViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>
    {
        #region constructor/destructor

        internal CreateVerticalAlignmentViewModel(CreateObjectConductorViewModel conductor, string commandKey)
            : base(conductor, commandKey)
        {
            this.DisplayName = Resources.PropertyGrid_Create_New_Vertical_Alignment;
        }

        /// <summary>
        /// Order matters here: the name set must be filled before CreateAndSelectVerticalAlignment,
        /// because the default name is numbered against it.
        /// </summary>
        public override void Initialize(object o)
        {
            Cleanup();

            SelectedAlignmentFlyoutViewModel = new SelectAlignmentFlyoutViewModel(DocumentContext, alignment => alignment.Vertical == null);

            // Alignments without a vertical yield a null name, so the set can hold one null entry
            // alongside the real names; it is a snapshot and does not track later changes.
            existingVerticalAlignmentNames = DocumentContext.QueryCache.Alignments.Select(s => s.Vertical?.Name)
                                                      .ToHashSet();

            CreateAndSelectVerticalAlignment();
        }

        public override void UnInitialize()
        {
            // Clearing VerticalAlignmentViewModel through its property also detaches the
            // PropertyChanged handler from the old instance.
            base.UnInitialize();

            VerticalAlignmentViewModel = null;
            SelectedAlignmentViewModel = null;
        }

        #endregion

        #region fields

        /// <summary>
        /// Read once per instance; CreateNewVerticalALignmentName numbers it against existing
        /// names.
        /// </summary>
        private readonly string defaultVerticalAlignmentName = Resources.PropertyGrid_New_VerticalAlignment;

        private DelegateCommand acceptSelectAlignmentFlyoutCommand;
        private DelegateCommand cancelSelectAlignmentFlyoutCommand;
        private bool canSelectAlignmentFlyout;
        private HashSet<string> existingVerticalAlignmentNames;
        private bool hasErrors;
        private bool isSelectAlignmentFlyoutOpen;
        private AlignmentViewModel selectedAlignmentViewModel;
        private VerticalAlignmentViewModel verticalAlignmentViewModel;

        #endregion

        #region properties

        /// <summary>
        /// Both commands are created lazily on first access and then reused for the life of the
        /// view model.
        /// </summary>
        public DelegateCommand AcceptSelectAlignmentFlyoutCommand => acceptSelectAlignmentFlyoutCommand ??= new DelegateCommand(OnAcceptSelectAlignmentsFlyout);
        public DelegateCommand CancelSelectAlignmentFlyoutCommand => cancelSelectAlignmentFlyoutCommand ??= new DelegateCommand(OnCancelSelectAlignmentsFlyout);

        public bool CanSelectAlignmentFlyout
        {
            get => canSelectAlignmentFlyout;
            set
            {
                if (value == canSelectAlignmentFlyout)
                {
                    return;
                }

                canSelectAlignmentFlyout = value;
                NotifyOfPropertyChange(nameof(CanSelectAlignmentFlyout));
            }
        }

        /// <summary>
        /// Written by Create from the validation context; the setter raises no change notification.
        /// </summary>
        public override bool HasErrors
        {
            get => hasErrors;
            protected set
            {
                hasErrors = value;
            }
        }

        public bool IsSelectAlignmentFlyoutOpen
        {
            get => isSelectAlignmentFlyoutOpen;
            set
            {
                if (value == isSelectAlignmentFlyoutOpen)
                {
                    return;
                }

                isSelectAlignmentFlyoutOpen = value;
                NotifyOfPropertyChange(nameof(IsSelectAlignmentFlyoutOpen));
            }
        }

        public SelectAlignmentFlyoutViewModel SelectedAlignmentFlyoutViewModel { get; private set; }

        /// <summary>
        /// The setter skips equal values, syncs the feature id, then calls Refresh so every bound
        /// property is re-read.
        /// </summary>
        public AlignmentViewModel SelectedAlignmentViewModel
        {
            get => selectedAlignmentViewModel;
            set
            {
                if (Equals(selectedAlignmentViewModel, value))
                {
                    return;
                }

                selectedAlignmentViewModel = value;
                SelectedAlignmentViewModelFeatureId = SelectedAlignmentViewModel?.FeatureId;
                Refresh();
            }
        }

        /// <summary>
        /// Reads and writes through to the selected alignment; writes are ignored while no
        /// alignment is selected, and a null result fails the NotNull validation rule.
        /// </summary>
        public string SelectedAlignmentViewModelFeatureId
        {
            get => SelectedAlignmentViewModel?.FeatureId;
            set
            {
                if (SelectedAlignmentViewModel == null)
                {
                    return;
                }

                if (string.Equals(SelectedAlignmentViewModel.FeatureId, value))
                {
                    return;
                }

                SelectedAlignmentViewModel.FeatureId = value;
                NotifyOfPropertyChange(nameof(SelectedAlignmentViewModelFeatureId));
            }
        }

        /// <summary>
        /// Swapping the instance moves the PropertyChanged subscription from the old view model to
        /// the new one before Refresh, so at most one instance is subscribed at a time.
        /// </summary>
        public VerticalAlignmentViewModel VerticalAlignmentViewModel
        {
            get => verticalAlignmentViewModel;
            set
            {
                if (Equals(verticalAlignmentViewModel, value))
                {
                    return;
                }

                if (verticalAlignmentViewModel != null)
                {
                    UnInitializeVerticalAlignmentViewModel(verticalAlignmentViewModel);
                }

                verticalAlignmentViewModel = value;

                if (verticalAlignmentViewModel != null)
                {
                    InitializeVerticalAlignmentViewModel(verticalAlignmentViewModel);
                }

                Refresh();
            }
        }

        /// <summary>
        /// Yields an empty string rather than null when nothing is loaded, which ValidateName then
        /// reports as an error.
        /// </summary>
        public string VerticalAlignmentViewModelName
        {
            get => VerticalAlignmentViewModel?.Name ?? string.Empty;
            set
            {
                if (VerticalAlignmentViewModel == null)
                {
                    return;
                }

                VerticalAlignmentViewModel.Name = value;
                NotifyOfPropertyChange(nameof(VerticalAlignmentViewModelName));
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Steps run in order and stop early: base creation, global validation, a selected
        /// alignment must exist, and its own boxed validation must pass; the busy ticket is
        /// released when the method exits by any path.
        /// </summary>
        public override void Create()
        {
            using var busyTicket = BusyManager.Instance.GetTicket(GetType(), Resources.Busy_Create_Object);

            base.Create();

            HasErrors = ValidationContext.HasAnyErrors;
            if (HasErrors)
            {
                return;
            }

            if (selectedAlignmentViewModel == null)
            {
                return;
            }

            if (selectedAlignmentViewModel.BoxingContext.ValidationContext.HasAnyErrors)
            {
                return;
            }

            // The view model is cast to the domain interface, so the boxed vertical itself is
            // stored on the alignment before Commit pushes the change down.
            SelectedAlignmentViewModel.Vertical = (IVerticalAlignment)verticalAlignmentViewModel;
            selectedAlignmentViewModel.Commit();

            var operations = new List<Operation>
            {
                Operation.Factory.NewModifyOperation(SelectedAlignmentViewModel)
            };

            // A single modify operation is wrapped as single-or-composite and run through history,
            // so it can be undone; OnOperationExecuted receives the result.
            DocumentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations),
                                               OnOperationExecuted,
                                               OperationNotificationOptions.Committed);
        }

        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // Base rules are yielded first, then the name rule and the rule requiring a selected
            // alignment feature id.
            var validationRules = base.GetValidationRules();
            foreach (var validationRule in validationRules)
            {
                yield return validationRule;
            }

            yield return ValidationRuleContainer.Simple(this, () => VerticalAlignmentViewModelName, ValidateName);
            yield return ValidationRuleContainer.NotNull(this, () => SelectedAlignmentViewModelFeatureId);
        }

        public void OpenSelectAlignmentFlyout()
        {
            // The open flag mirrors whatever ActivateFlyout reports, so a failed activation leaves
            // the flyout marked closed.
            IsSelectAlignmentFlyoutOpen = ActivateFlyout(SelectedAlignmentFlyoutViewModel);
        }

        /// <summary>
        /// Scan-point hits are always pickable; otherwise only hits whose intersectable node is an
        /// IPoint2 are, and a null item gives false.
        /// </summary>
        public override bool CanPickItem(IIntersectionResult item)
        {
            if (item is IScanPointIntersectionResult)
            {
                return true;
            }

            var node = item?.Intersectable;
            return node is IPoint2;
        }

        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            CanPickItem(item);
        }

        public override void Reset()
        {
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (message.Reload)
            {
                return;
            }

            if (message.AnyChangesOfType<Alignment>())
            {
                return;
            }

            if (message.AnyChangesOfType<CodeLookupTable>())
            {
                return;
            }

            if (message.AnyChangesOfType<CodeTable>())
            {
                return;
            }

            message.AnyChangesOfType<GenericSettings>();
        }

        /// <summary>
        /// A null operation means execution failed and is only logged; otherwise only an operation
        /// whose context entity is an Alignment goes on to open the editor.
        /// </summary>
        protected override void OnOperationExecuted(IOperation operation)
        {
            switch (operation)
            {
                case null:
                    Logger.Error("The operation could not be executed.");
                    return;
                 
                default:
                    var alignment = operation.Context?.Entity as Alignment;
                    var projectDocumentContext = DocumentContext as ProjectDocumentContext;
                    if (alignment == null)
                    {
                        return;
                    }

                    // The command is created and run on the UI thread; if no executor exists for
                    // the key, nothing happens.
                    Execute.OnUIThread(() =>
                    {
                        var commandExecutor = ApplicationCommand.Create(Constants.EditInfrastructureCommand, true);
                        if (commandExecutor == null)
                        {
                            return;
                        }

                        // The vertical is passed as a reference through its alignment's Vertical
                        // property, not as a direct object.
                        commandExecutor.Execute(new InfrastructureParameters(projectDocumentContext,
                                                                             ObjectProvider<IVerticalAlignment>.TryCreate(
                                                                                 ObjectReference.Create<Alignment, IVerticalAlignment>(
                                                                                     alignment,
                                                                                     a => a.Vertical))));
                    });
                    break;
            }
        }

        /// <summary>
        /// Clears the backing field directly, so no setter logic or notification runs.
        /// </summary>
        private void Cleanup()
        {
            if (SelectedAlignmentViewModel != null)
            {
                selectedAlignmentViewModel = null;
            }
        }

        /// <summary>
        /// Always creates a fresh vertical alignment stamped with the current time. Preselection
        /// happens only when the first selected item is an alignment without a vertical, which
        /// matches the flyout's filter. Otherwise the alignment choice is left for the user.
        /// </summary>
        private void CreateAndSelectVerticalAlignment()
        {
            var verticalAlignment = new VerticalAlignment {DateTime = DateTime.Now, Name = CreateNewVerticalALignmentName(defaultVerticalAlignmentName)};
            // Assigning through the property subscribes to the new view model and refreshes
            // bindings.
            VerticalAlignmentViewModel = SproutDomainViewModel.TryBox<VerticalAlignmentViewModel>(verticalAlignment);

            var item = DocumentContext.SelectionManager.SelectedItems.FirstOrDefault();
            if (item?.Value is not IAlignment alignment)
            {
                return;
            }

            if (alignment.Vertical != null)
            {
                return;
            }

            SelectedAlignmentViewModel = SproutDomainViewModel.TryBox<AlignmentViewModel>(alignment);
        }

        private string CreateNewVerticalALignmentName(string defaultName)
        {
            // Keeps the default name when it is unused and otherwise appends a number, so the new
            // name starts out passing ValidateName.
            return NumberedNameBuilder.AppendNumberIfNameExits(defaultName, existingVerticalAlignmentNames);
        }

        /// <summary>
        /// Null is ignored here; the setter already guards it, but this keeps the helper usable on
        /// its own.
        /// </summary>
        private void InitializeVerticalAlignmentViewModel(VerticalAlignmentViewModel verticalAlignmentViewModel)
        {
            if (verticalAlignmentViewModel == null)
            {
                return;
            }

            verticalAlignmentViewModel.PropertyChanged += OnVerticalAlignmentPropertyChanged;
        }

        /// <summary>
        /// Lets the flyout finalize its choice first, then boxes the picked alignment. A null pick
        /// keeps the previous selection. The flyout is closed in every case where its view model
        /// exists.
        /// </summary>
        private void OnAcceptSelectAlignmentsFlyout(object obj)
        {
            if (SelectedAlignmentFlyoutViewModel == null)
            {
                return;
            }

            SelectedAlignmentFlyoutViewModel.OnOk(obj);

            var selectedAlignment = (IAlignment)SelectedAlignmentFlyoutViewModel.SelectedAlignment;
            if (selectedAlignment != null)
            {
                SelectedAlignmentViewModel = SproutDomainViewModel.TryBox<AlignmentViewModel>(selectedAlignment);
            }

            IsSelectAlignmentFlyoutOpen = DeactivateFlyout(SelectedAlignmentFlyoutViewModel);
        }

        /// <summary>
        /// Closes the flyout without touching SelectedAlignmentViewModel, so the earlier choice
        /// stays in place.
        /// </summary>
        private void OnCancelSelectAlignmentsFlyout(object obj)
        {
            if (SelectedAlignmentFlyoutViewModel == null)
            {
                return;
            }

            SelectedAlignmentFlyoutViewModel.OnOk(obj);
            IsSelectAlignmentFlyoutOpen = DeactivateFlyout(SelectedAlignmentFlyoutViewModel);
        }

        private void OnVerticalAlignmentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Mirrors InitializeVerticalAlignmentViewModel; called from the setter before the old
        /// instance is replaced, so handlers do not pile up.
        /// </summary>
        private void UnInitializeVerticalAlignmentViewModel(VerticalAlignmentViewModel verticalAlignmentViewModel)
        {
            switch (verticalAlignmentViewModel)
            {
                case null:
                    return;

                default:
                    verticalAlignmentViewModel.PropertyChanged -= OnVerticalAlignmentPropertyChanged;
                    break;
            }
        }

        /// <summary>
        /// Returns the error text for an empty name or one already in the snapshot taken at
        /// Initialize, for example the default name typed back when a vertical with that name
        /// exists. An empty string means the name is valid.
        /// </summary>
        private string ValidateName()
        {
            if (string.IsNullOrEmpty(VerticalAlignmentViewModelName) || existingVerticalAlignmentNames.Contains(VerticalAlignmentViewModelName))
            {
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            return string.Empty;
        }
        #endregion
    }
}
