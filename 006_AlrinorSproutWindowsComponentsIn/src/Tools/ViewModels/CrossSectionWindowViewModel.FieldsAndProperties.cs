namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Geomatics.Infrastructure;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Threading;
    using Telerik.Windows.Data;

    public sealed partial class CrossSectionWindowViewModel : InfrastructureWindowViewModel
    {
        // The backing fields of GenericGroupDescriptors, NextCrossSection and NextCrossSectionSelectedItems.
        private readonly IList<IGroupDescriptor> genericGroupDescriptors = new List<IGroupDescriptor>();
        private NodeViewModel<CrossSectionGridViewModel> nextCrossSection;
        private readonly BindableCollection<NodeViewModel> nextCrossSectionSelectedItems = new BindableCollection<NodeViewModel>();
#if OTHER_VERSION // another version of DistanceAlong, built from CrossSectionWindowViewModel.DistanceAlongAndDetails.cs (with the continuity-zone bounds)
        public double DistanceAlong
        {
            get
            {
                // Without a road there is no alignment to measure along, so NaN is returned
                // instead of a stale distance.
                return this.road == null ? double.NaN : this.distanceAlong;
            }
            set
            {
                var myValue = value;

                // Assignments are ignored until a road is loaded, which matches
                // IsDistanceAlongEnabled.
                if (this.road == null)
                {
                    return;
                }

                if (this.distanceAlong == myValue)
                {
                    return;
                }

                this.distanceAlong = myValue;

                this.NotifyOfPropertyChange("DistanceAlong");

                // Selection runs at ApplicationIdle with the captured value, so the setter returns
                // before the grid is rebuilt and bindings refresh first. Rapid changes queue one
                // selection each, applied in order.
                this.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() => this.SelectByDistanceAlong(myValue)));
            }
        }
#endif

        public IList<IGroupDescriptor> GenericGroupDescriptors
        {
            get { return this.genericGroupDescriptors; }
        }

        public override string ImageKey
        {
            get
            {
                return "Infrastructure:Images:CrossSectionWindow16.png";
            }
        }

        public bool IsCurrentCrossSectionGroupingEnabled
        {
            get
            {
                // The index must fall inside the current cross section's children. Outside that
                // range, the value from the last in-range evaluation is returned.
                if (this.SelectedIndex >= 0 && this.currentCrossSectionNodeViewModel != null && this.SelectedIndex <= this.currentCrossSectionNodeViewModel.Children.Count - 1)
                {
                    var selectedSubNode = this.currentCrossSectionNodeViewModel.Children.ElementAt(this.SelectedIndex) as NodeViewModel<CrossSectionComponentGridViewModel>;
#if OTHER_DOMAIN_VERSION
                    this.isCurrentCrossSectionGroupingEnabled = selectedSubNode != null && selectedSubNode.Value.CrossSectionComponent != CrossSectionComponent.Undefined; 
#endif
                }
                return this.isCurrentCrossSectionGroupingEnabled;
            }
        }

        public bool IsDistanceAlongEnabled
        {
            get
            {
                return this.road != null;
            }
        }

        public bool IsNextCrossSectionGroupingEnabled
        {
            get
            {
                // This mirrors IsCurrentCrossSectionGroupingEnabled for the next cross section,
                // with the same fallback to the last computed value.
                if (this.SelectedIndex >= 0 && this.NextCrossSection != null && this.SelectedIndex <= this.NextCrossSection.Children.Count - 1)
                {
                    var selectedSubNode = this.NextCrossSection.Children.ElementAt(this.SelectedIndex) as NodeViewModel<CrossSectionComponentGridViewModel>;
#if OTHER_DOMAIN_VERSION
                    this.isNextCrossSectionGroupingEnabled = selectedSubNode != null && selectedSubNode.Value.CrossSectionComponent != CrossSectionComponent.Undefined;
#endif
                }
                return this.isNextCrossSectionGroupingEnabled;
            }
        }

        public NodeViewModel<CrossSectionGridViewModel> NextCrossSection
        {
            get
            {
                return this.nextCrossSection;
            }

            private set
            {
                this.nextCrossSection = value;
            }
        }

        public BindableCollection<NodeViewModel> NextCrossSectionSelectedItems
        {
            get { return this.nextCrossSectionSelectedItems; }
        }

        public GridLength PointConnectionsWidth
        {
            // A stored width of exactly 100 is treated as the default and becomes one star,
            // filling the rest of the space. Any other value is fixed pixels, and the width is
            // zero while the editor is hidden.
            get { return this.ShowPointConnectionsEditor ? this.pointConnectionsWidth == 100 ? new GridLength(1, GridUnitType.Star) : new GridLength(this.pointConnectionsWidth) : new GridLength(0); }
            set
            {
                // Only the numeric value is stored, so the GridUnitType of the assigned GridLength
                // is dropped.
                if (this.pointConnectionsWidth == value.Value)
                {
                    return;
                }

                this.pointConnectionsWidth = value.Value;

                this.NotifyOfPropertyChange("PointConnectionsWidth");
            }
        }

        public override string SearchTextKey
        {
            get
            {
                return this.ShowPointConnectionsEditor ? "PointConnectionsEditorSearchText" : "SearchText";
            }
        }

        public ICrossSectionTemplate SelectedCrossSectionTemplate
        {
            get
            {
                return this.selectedCrossSectionTemplate;
            }
            set
            {
                if (this.selectedCrossSectionTemplate == value)
                {
                    return;
                }

                this.selectedCrossSectionTemplate = value;

                // Clearing the selection to null keeps the current cross section and its name.
                // Only the dependent properties are re-notified.
                if (this.selectedCrossSectionTemplate != null)
                {
                    this.CurrentCrossSectionName = this.selectedCrossSectionTemplate.Name;

                    this.AssignCrossSectionTemplate(selectedCrossSectionTemplate);
                }

                this.NotifyOfPropertyChange("SelectedCrossSectionTemplate");

                this.NotifyOfPropertyChange("IsCrossSectionInterpolationAvailable");

                this.NotifyOfPropertyChange("CanSaveAsCrossSectionTemplate");

                this.NotifyOfPropertyChange("CurrentCrossSectionName");
            }
        }
        public bool ShowPointConnectionsEditor
        {
            get
            {
                return this.showPointConnectionsEditor;
            }
            set
            {
                if (this.CanShowPointConnectionsEditor)
                {
                    if (this.showPointConnectionsEditor != value)
                    {
                        this.showPointConnectionsEditor = value;

                        if (value)
                        {
                            // Opening the editor with unsaved modifications or ghost cross
                            // sections needs confirmation. If the user declines, the flag is
                            // restored and nothing else changes.
#if OTHER_DOMAIN_VERSION
                            if (this.modifiedCrossSections.Count > 0 || this.road.CrossSections.Any(c => c.State == CrossSectionState.Ghost))
                            {
                                if (!Alrinor.Sprout.Windows.Components.Infrastructure.Assembly.ConfirmDiscardChanges())
                                {
                                    this.showPointConnectionsEditor = !value;
                                    return;
                                }

                                // After discarding, the manager rebuilds the roads and the method
                                // returns early. The next cross section, the handler and the
                                // control host are then left untouched on this path.
                                var manager = this.Parent as InfrastructureManagerViewModel;
                                if (manager != null)
                                {
                                    manager.EnsureRoads();
                                    return;
                                }
                            }
#endif

                            if (this.CurrentCrossSection == null)
                            {
                                this.CurrentCrossSection = this.SelectByDistanceAlong(this.distanceAlong);
                            }

                            // The editor pairs the current cross section with its neighbour, so
                            // the current one must be resolved before the next is set.
                            this.SetNextCrossSection(this.currentCrossSectionNodeViewModel);

                            // The handler is attached only on opening and detached on closing, and
                            // the state flag guards both. This keeps one subscription at a time.
                            this.NextCrossSectionSelectedItems.CollectionChanged += this.OnNextCrossSectionSelectedItemsCollectionChanged;
                        }
                        else
                        {
                            this.NextCrossSectionSelectedItems.CollectionChanged -= this.OnNextCrossSectionSelectedItemsCollectionChanged;
                        }

                        // The editor indexes component rows by SelectedIndex, so a negative index
                        // is raised to 0 to give both sides a valid row.
                        if (this.SelectedIndex < 0)
                        {
                            this.SelectedIndex = 0;
                        }

                        this.UpdateControlHost();

#if OTHER_DOMAIN_VERSION
                        OnPointConnectionsEditorCloseRequest(this);
#endif
                    }
                }
            }
        }

        public bool ShowPointConnectionsEditorAdditional
        {
            get
            {
                return this.showPointConnectionsEditor;
            }
            set
            {
                if (this.CanShowPointConnectionsEditor)
                {
                    if (this.showPointConnectionsEditor != value)
                    {
                        // Closing from the secondary pane makes the next cross section current and
                        // leaves the primary pane on it. Every other case goes through
                        // ShowPointConnectionsEditor, including its discard confirmation.
                        if (!value && this.NextCrossSection != null)
                        {
                            this.showPointConnectionsEditor = false;

                            this.NextCrossSectionSelectedItems.CollectionChanged -= this.OnNextCrossSectionSelectedItemsCollectionChanged;

                            this.CurrentCrossSection = this.NextCrossSection;

                            this.UpdateControlHost();
                        }
                        else
                        {
                            this.ShowPointConnectionsEditor = value;
                        }
                    }
                }
            }
        }

        public string ShowPointConnectionsEditorTooltip
        {
            get
            {
                return this.ShowPointConnectionsEditor ? Properties.Resources.CrossSectionWindow_HidePointConnectionsEditor : Properties.Resources.CrossSectionWindow_ShowPointConnectionsEditor;
            }
        }

        public override ViewSettingsCache ViewSettingsCache
        {
            get { return CrossSectionWindowViewModel.InstanceField.Value; }
        }

        protected internal override bool CanDelete
        {
            get
            {
                // Deletion is blocked while the point connection editor is open. Otherwise it
                // needs at least one selected construction point that is not read-only.
#if OTHER_DOMAIN_VERSION
                return !this.showPointConnectionsEditor && this.SelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().Where(x => x.Value.IsReadOnly == false).Count() > 0;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
            }
        }

        private string SelectedRoadElementName
        {
            get
            {
                if (this.SelectedIndex >= 0 && this.currentCrossSectionNodeViewModel != null && this.SelectedIndex <= this.currentCrossSectionNodeViewModel.Children.Count - 1)
                {
                    var selectedSubNode = this.currentCrossSectionNodeViewModel.Children.ElementAt(this.SelectedIndex) as NodeViewModel<CrossSectionComponentGridViewModel>;

                    if(selectedSubNode == null)
                        return null;

                    // A component row with no road element name yields an empty string. Null means
                    // nothing suitable is selected.
                    return selectedSubNode.Value.RoadElementName ?? string.Empty;
                }

                return null;
            }
        }

        public void CopyToNewCrossSectionTemplate()
        {
            this.SaveAsCrossSectionTemplate();
        }

        public void CreateNewMateriaLayer()
        {
            // Material layers belong to a road, so the command runs only when the manager context
            // is an IRoad and the command is available.
#if OTHER_DOMAIN_VERSION
            var road = this.InfrastructureManagerContext as IRoad;
#endif

            if (road == null)
            {
                return;
            }

            var command = ApplicationCommand.Create("Infrastructure.MaterialLayerSetCommand", false);
            
            if (command == null)
            {
                return;
            }

            command.Execute(new InfrastructureParameters(this.ProjectDocumentContext, ObjectProvider<IRoad>.TryCreate(road)));
        }

        public void ExtractToNewCrossSectionTemplate()
        {
            // Extraction uses a cross section interpolated at the current distance, so it also
            // works between stored cross sections. It needs a road and an alignment.
            var crossSection = InfrastructureBuilder.CreateCrossSectionInterpolation(this.distanceAlong, this.road.CrossSections, this.alignment);

#if OTHER_DOMAIN_VERSION
            this.crossSectionProducer.ExtractCrossSectionTemplate(crossSection);
#endif
        }

        public void GoToFirstCrossSection()
        {
            this.CurrentCrossSection = this.NodeViewModel.Children.ChildrenView.GetItemsSorted().OfType<NodeViewModel<CrossSectionGridViewModel>>().FirstOrDefault();
        }

        public void GoToLastCrossSection()
        {
            this.CurrentCrossSection = this.NodeViewModel.Children.ChildrenView.GetItemsSorted().OfType<NodeViewModel<CrossSectionGridViewModel>>().LastOrDefault();
        }

        public void GoToNextCrossSection()
        {
            var sortedChildViewModels = this.NodeViewModel.Children.ChildrenView.GetItemsSorted().ToList();
            // Without a current cross section, the search starts from the typed distance. For
            // example, at 120 with sections at 100 and 150, the next one is found relative to 120.
            this.CurrentCrossSection = GetNextCrossSection(sortedChildViewModels, this.currentCrossSectionNodeViewModel != null ? this.currentCrossSectionNodeViewModel.Value.DistanceAlong : this.distanceAlong);
        }

        public void GoToPreviousCrossSection()
        {
            var sortedChildViewModels = this.NodeViewModel.Children.ChildrenView.GetItemsSorted().ToList();
            this.CurrentCrossSection = GetPreviousCrossSection(sortedChildViewModels, this.currentCrossSectionNodeViewModel != null ? this.currentCrossSectionNodeViewModel.Value.DistanceAlong : this.distanceAlong);
        }
    }
}
