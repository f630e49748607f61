using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Infrastructure;
using Alrinor.Sprout.Dom.Windows.Infrastructure.Road;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;

using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    internal sealed partial class CreateRoadViewModel : CreateObjectViewModel,
        Caliburn.Micro.IHandle<Alrinor.Sprout.Interactivity.ModelChangedEventArgs>
    {
        #region Fields

        private readonly string defaultRoadName;

        private bool isSelectAlignmentFlyoutOpen;

        private Workspace.Project.ProjectPerspective projectPerspective;

        private SelectAlignmentFlyoutViewModel selectedAlignmentFlyoutViewModel;

        private AlignmentViewModel selectedAlignmentViewModel;

        private RoadViewModel selectedRoadViewModel;

        private readonly Alrinor.Sprout.Windows.DelegateCommand acceptSelectAlignmentFlyoutCommand;

        private readonly Alrinor.Sprout.Windows.DelegateCommand cancelSelectAlignmentFlyoutCommand;

        private bool hasErrors;

        private string startStationOrChainageDisplayName;

        #endregion Fields

        #region Constructors

        internal CreateRoadViewModel(CreateObjectConductorViewModel conductor, string commandKey)
            : base(conductor, commandKey)
        {
            this.defaultRoadName = Resources.PropertyGrid_New_Road;
            this.DisplayName = Resources.PropertyGrid_Create_New_Road;
            this.acceptSelectAlignmentFlyoutCommand = new Alrinor.Sprout.Windows.DelegateCommand(this.OnAcceptSelectAlignmentsFlyout);
            this.cancelSelectAlignmentFlyoutCommand = new Alrinor.Sprout.Windows.DelegateCommand(this.OnCancelSelectAlignmentsFlyout);
        }

        #endregion Constructors

        #region Properties

        public DelegateCommand AcceptSelectAlignmentFlyoutCommand => acceptSelectAlignmentFlyoutCommand;

        public DelegateCommand CancelSelectAlignmentFlyoutCommand => cancelSelectAlignmentFlyoutCommand;

        public bool CanRemoveTargetSurface => selectedRoadViewModel?.Surfaces.Any() == true;

        /// <summary>
        /// Returns true if this object has any validation errors.
        /// </summary>
        public override bool HasErrors
        {
            get => hasErrors;
            protected set => hasErrors = value;
        }

        /// <summary>
        /// Gets or sets if the ObjectSelection flyout is open. Set this to true from a command.
        /// </summary>
        public bool IsSelectAlignmentFlyoutOpen
        {
            get => isSelectAlignmentFlyoutOpen;

            set
            {
                if (isSelectAlignmentFlyoutOpen.Equals(value))
                {
                    return;
                }

                isSelectAlignmentFlyoutOpen = value;

                NotifyOfPropertyChange(nameof(IsSelectAlignmentFlyoutOpen));
            }
        }

        public SelectAlignmentFlyoutViewModel SelectedAlignmentFlyoutViewModel
        {
            get => selectedAlignmentFlyoutViewModel;

            private set
            {
                if (Equals(selectedAlignmentFlyoutViewModel, value))
                {
                    return;
                }

                selectedAlignmentFlyoutViewModel = value;

                NotifyOfPropertyChange(nameof(SelectedAlignmentFlyoutViewModel));
            }
        }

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

                // Refresh raises change notification for every property, since properties derived
                // from the selection change with it.
                Refresh();
            }
        }

        public RoadViewModel SelectedRoadViewModel
        {
            get => selectedRoadViewModel;

            set
            {
                if (Equals(selectedRoadViewModel, value))
                {
                    return;
                }

                selectedRoadViewModel = value;

                Refresh();
            }
        }

        public string SelectedRoadViewModelName
        {
            get => SelectedRoadViewModel?.Name ?? string.Empty;
            set
            {
                if (SelectedRoadViewModel == null)
                {
                    return;
                }

                SelectedRoadViewModel.Name = value;

                // Notifies on the road view model rather than on the name, so bindings through
                // SelectedRoadViewModel pick up the change.
                NotifyOfPropertyChange(nameof(SelectedRoadViewModel));
            }
        }

        public ISurface SelectedSurface
        {
            get => selectedRoadViewModel?.SelectedSurface;

            set
            {
                if (selectedRoadViewModel == null)
                {
                    return;
                }

                SelectedRoadViewModel.SelectedSurface = value;

                NotifyOfPropertyChange(nameof(SelectedSurface));

                // Clearing or setting the surface changes whether the remove command is enabled.
                NotifyOfPropertyChange(nameof(CanRemoveTargetSurface));
            }
        }

        public string StartStationOrChainageDisplayName
        {
            get => startStationOrChainageDisplayName;
            private set => startStationOrChainageDisplayName = value;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Determines if an item can be picked using the Add command.
        /// </summary>
        /// <param name="item">The intersection result item to be checked.</param>
        /// <returns>True if the item can be picked, otherwise false.</returns>
        public override bool CanPickItem(Interactivity.IIntersectionResult item)
        {
            // Scan point hits are always pickable. Any other hit needs a 2D point as its
            // intersectable, and a null item is not pickable.
            if (item is Interactivity.IScanPointIntersectionResult)
            {
                return true;
            }

            IIntersectable intersectable = item?.Intersectable;

            return intersectable is IPoint2;
        }

        public override void Create()
        {
            using (BusyManager.Instance.GetTicket(this.GetType(), Resources.Busy_Busy_Creating))
            {
                base.Create();

                // Validate the data.
                this.HasErrors = ValidationContext.HasAnyErrors
                    || selectedRoadViewModel.BoxingContext.ValidationContext.HasAnyErrors;

                if (this.HasErrors)
                {
                    return;
                }

                // Create the road.
                if (selectedRoadViewModel.SelectedCenterline != null)
                {
#if OTHER_DOMAIN_VERSION
                    selectedRoadViewModel.SetCenterline(
                        selectedRoadViewModel.SelectedCenterline,
                        DocumentContext.Perspective);
#endif
                }

                // Commit writes the edited values into the boxed entity, so it must run before
                // BoxedObject is read and wrapped in the create operation.
                selectedRoadViewModel.Commit();

                IEntity objectCreated = (IEntity)selectedRoadViewModel.BoxedObject;

                List<Operations.Operation> operations = new List<Operations.Operation>
                {
                    Operations.Operation.Factory.NewCreateOperation(objectCreated)
                };

                // Running the creation through History makes it a single undoable step.
                // OnOperationExecuted is called back once it has run.
                DocumentContext.Catalog.History.Do(
                    Operations.Operation.Factory.NewSingleOrCompositeOperation(operations),
                    this.OnOperationExecuted,
                    Operations.Contracts.OperationNotificationOptions.Always);
            }
        }

        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            foreach (ValidationRuleContainer result in base.GetValidationRules())
            {
                yield return result;
            }

            yield return ValidationRuleContainer.Simple(
                this,
                () => SelectedRoadViewModelName,
                ValidateName);
        }

        /// <summary>
        /// Opens the SelectAlignment flyout into which alignments can be selected.
        /// </summary>
        public void OpenSelectAlignmentFlyout()
        {
            // The open flag follows whatever ActivateFlyout reports.
            this.IsSelectAlignmentFlyoutOpen = ActivateFlyout(SelectedAlignmentFlyoutViewModel);
        }

        public override void PickItem(Interactivity.IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            CanPickItem(item);
        }

        public void RemoveTargetSurface()
        {
            if (selectedRoadViewModel == null)
            {
                return;
            }

            SelectedSurface = null;
        }

        public override void Reset()
        {
            //do nothing
        }

        public override void UnInitialize()
        {
            base.UnInitialize();

            Cleanup();
        }

        /// <summary>
        /// Notifies the object that there have been changes made to the persistence context meaning the creation properties might need refreshing.
        /// </summary>
        /// <param name="message">The event args which contains information about the persistence scheme that was affected</param>
        void Caliburn.Micro.IHandle<Interactivity.ModelChangedEventArgs>.Handle(Interactivity.ModelChangedEventArgs message)
        {
            // Settings, code tables, lookup tables, layers or a full reload can change the station
            // label, so any of them triggers a refresh.
            if (message.AnyChangesOfType<GenericSettings>() ||
                message.AnyChangesOfType<CodeTable>() ||
                message.AnyChangesOfType<CodeLookupTable>() ||
                message.AnyChangesOfType<Layer>() ||
                message.Reload)
            {
                RefreshRoadProperties();
            }
        }

        /// <summary>
        /// Backing fields are cleared directly so that no Refresh is raised while the tool shuts
        /// down. The flyout's selection and filter are reset before it is dropped.
        /// </summary>
        private void Cleanup()
        {
            if (SelectedAlignmentViewModel != null)
            {
                selectedAlignmentViewModel = null;
            }

            if (SelectedAlignmentFlyoutViewModel != null)
            {
                SelectedAlignmentFlyoutViewModel.SelectedItem = null;

                SelectedAlignmentFlyoutViewModel.ClearFilter();
            }

            SelectedAlignmentFlyoutViewModel = null;

            if (SelectedRoadViewModel != null)
            {
                selectedRoadViewModel = null;
            }
        }

        private void CreateAndSelectRoad()
        {
            // The new road is marked as user entered and timestamped with local time. Its name is
            // made unique against the roads already in the query cache.
            var updatedRoad = new Road { Name = CreateNewRoadName(defaultRoadName), DataSource = DataSource.UserEntered, DateTime = DateTime.Now };

            SelectedRoadViewModel = SproutDomainViewModel.TryBox<RoadViewModel>(updatedRoad);

            // Only the first selected item is looked at, and it preselects the centerline only
            // when it is an alignment. Otherwise the road starts with no centerline.
            var firstSelectedItem = DocumentContext.SelectionManager.SelectedItems.FirstOrDefault();

            if (firstSelectedItem?.Value is IAlignment selectedAlignment)
            {
                AlignmentViewModel alignmentViewModel = SproutDomainViewModel.TryBox<AlignmentViewModel>(selectedAlignment);

                SelectedAlignmentViewModel = alignmentViewModel;

                SelectedRoadViewModel.SelectedCenterline = (IAlignment)alignmentViewModel;
            }

            // This runs whether or not a centerline was found, so the road is always prepared
            // against the current perspective.
            SelectedRoadViewModel.PrepareExtended(DocumentContext.Perspective);
        }

        private string CreateNewRoadName(string defaultId)
        {
            // Comparison is case-insensitive, so "Road 2" and "road 2" count as the same name,
            // which matches the rule applied in ValidateName.
            HashSet<string> existingNames = DocumentContext.QueryCache.Roads.Select(Road => Road.Name).ToHashSet(StringComparer.OrdinalIgnoreCase);

            // The next name is derived from the most recently modified road's name, with the
            // default id as the fallback when no roads exist, and any name already in the set is
            // skipped.
            return NumberedNameBuilder.GetNextName(DocumentContext.QueryCache.Roads.OrderByDescending(r => r.LastModifiedNoThrow()).FirstOrDefault()?.Name, existingNames, defaultId);
        }

        private void OnAcceptSelectAlignmentsFlyout(object obj)
        {
            if (SelectedAlignmentFlyoutViewModel == null)
            {
                return;
            }

            // The flyout handles its own OK first, so SelectedAlignment reflects the user's
            // choice. A null choice keeps the current centerline.
            SelectedAlignmentFlyoutViewModel.OnOk(obj);

            IAlignment selectedAlignment = SelectedAlignmentFlyoutViewModel.SelectedAlignment;

            if (selectedAlignment != null)
            {
                RoadViewModel roadViewModel = SelectedRoadViewModel;

                AlignmentViewModel alignmentViewModel = SproutDomainViewModel.TryBox<AlignmentViewModel>(selectedAlignment);

                SelectedAlignmentViewModel = alignmentViewModel;

                roadViewModel.SelectedCenterline = (IAlignment)alignmentViewModel;
            }

            // The open flag takes whatever DeactivateFlyout returns rather than a fixed false.
            IsSelectAlignmentFlyoutOpen = DeactivateFlyout(this.SelectedAlignmentFlyoutViewModel);
        }

        private void OnCancelSelectAlignmentsFlyout(object obj)
        {
            if (this.SelectedAlignmentFlyoutViewModel == null)
            {
                return;
            }

            this.SelectedAlignmentFlyoutViewModel.OnCancel(obj);

            this.IsSelectAlignmentFlyoutOpen = DeactivateFlyout(this.SelectedAlignmentFlyoutViewModel);
        }

        private void RefreshRoadProperties()
        {
            // This does nothing until a project perspective is available. The label is computed on
            // the UI thread because it raises a property change the view binds to.
            InfrastructureSettings infrastructureSettings = projectPerspective?.InfrastructureSettings.Current;

            if (infrastructureSettings == null)
            {
                return;
            }

            Caliburn.Micro.Execute.OnUIThreadAsync(() =>
            {
                // This is checked inside the UI-thread callback because the road may have been
                // cleared by Cleanup before the callback runs.
                if (SelectedRoadViewModel == null)
                {
                    return;
                }

                StartStationOrChainageDisplayName = infrastructureSettings.StationLabel(SelectedRoadViewModel, Resources.Settings_Infrastructure_Station_Label_Plural);

                NotifyOfPropertyChange(nameof(StartStationOrChainageDisplayName));
            });
        }

        /// <summary>
        /// Returns an empty string when the name is valid and the tooltip text otherwise. A blank
        /// name and a name matching any existing road case-insensitively both fail, with the same
        /// message.
        /// </summary>
        private string ValidateName()
        {
            if (string.IsNullOrEmpty(SelectedRoadViewModelName)
                || this.DocumentContext.QueryCache.Roads.Any(r => StringComparer.OrdinalIgnoreCase.Compare(r.Name, SelectedRoadViewModelName) == 0))
            {
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            return string.Empty;
        }

        #endregion Methods
    }
}
