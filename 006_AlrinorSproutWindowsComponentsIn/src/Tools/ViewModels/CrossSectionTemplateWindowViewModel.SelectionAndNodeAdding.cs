using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    public sealed partial class CrossSectionTemplateWindowViewModel : InfrastructureWindowViewModel
    {
        #region event handling

        protected override void OnSelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A Reset carries no item lists, so only the selection-ignore flag is set. Other
            // actions go through the base handler first and stop if the window is not initialised
            // yet.
            if (e == null || e.Action != NotifyCollectionChangedAction.Reset)
            {
                base.OnSelectedItemsCollectionChanged(sender, e);
                if (!IsInitialized)
                {
                    return;
                }
            }
            else
            {
                IsSelectionIgnored = true;
            }

            var selectionManager = ProjectDocumentContext.SelectionManager;

            // With a Reset, or a null e, both lists are null. The manager is then given no items
            // to add or remove.
            selectionManager.AppendAndRemoveSelection(sender, e?.NewItems?.OfType<NodeViewModel>(), e?.OldItems?.OfType<NodeViewModel>());
        }

        protected override void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectedItem selectedItem = e.SelectedItems?.FirstOrDefault();

            switch (SelectedIndex)
            {
                case -1:
                    SelectedItem = null;
                    break;
                default:
#if OTHER_DOMAIN_VERSION
                    NodeViewModel<CrossSectionComponentTemplateGridViewModel> crossSectionComponentTemplateGridViewModel = crossSectionTemplateNodeViewModel.ElementAt(SelectedIndex) as NodeViewModel<CrossSectionComponentTemplateGridViewModel>;
#endif

#if OTHER_DOMAIN_VERSION
                    if (crossSectionComponentTemplateGridViewModel != null)
                    {
                        foreach (NodeViewModel<CrossSectionConstructionPointGridViewModel> nodeViewModel in crossSectionComponentTemplateGridViewModel.Children.Where(n => n is NodeViewModel<CrossSectionConstructionPointGridViewModel>))
                        {
                            // For construction-point data there is no break, so the last matching
                            // node wins. For any other value, the first match wins.
                            if (selectedItem is { Value: ICrossSectionConstructionPointData crossSectionConstructionPointData })
                            {
                                if (nodeViewModel.Value == crossSectionConstructionPointData)
                                {
                                    SelectedItem = nodeViewModel;
                                }
                            }
                            else if (nodeViewModel.Value == selectedItem?.Value)
                            {
                                SelectedItem = nodeViewModel;
                                break;
                            }
                        }
                    }
#endif

                    break;
            }
        }

        protected override void OnShowDetailChanged()
        {
            if (!ShowDetail)
            {
                return;
            }

            if (CrossSectionTemplate == null)
            {
                return;
            }

            // Opening the detail view with nothing selected selects the first row. This happens
            // only when a template is loaded.
            if (SelectedIndex < 0)
            {
                SelectedIndex = 0;
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Finds where the centreline falls among construction points given in order of offset. It
        /// returns the position within the component group where the offset sign first rises, and
        /// outputs that point and its predecessor. If the sign never rises, or the list is empty,
        /// both outputs are the last point or null.
        /// </summary>
        private static int GetIndexCenterline(IReadOnlyList<CrossSectionConstructionPointGridViewModel> crossSectionConstructionPointGridViewModels, out CrossSectionConstructionPointGridViewModel crossSectionConstructionPointGridViewModel,
            out CrossSectionConstructionPointGridViewModel predecessor)
        {
            crossSectionConstructionPointGridViewModel = null;
            predecessor = null;

            ICrossSectionComponentTemplate oldComponentTemplate = null;

            int indexCenterline = 0, standOffIndex = 0;

            // Starting at -1 means a first point with offset zero or positive already counts as a
            // rise. For example, the signs 0, 1 stop at the first point.
            int oldOffsetSign = -1;
            for (int index = 0; index < crossSectionConstructionPointGridViewModels.Count; index++)
            {
                // Points whose offset is NaN cannot be placed either side of the centreline. They
                // are skipped and do not reset the sign that is being tracked.
                if (double.IsNaN(crossSectionConstructionPointGridViewModels[index].AbsoluteHorizontalOffset))
                {
                    continue;
                }

                // When the component changes, the current index is remembered. This lets the
                // result be made relative to the start of that component's points.
                if (oldComponentTemplate != crossSectionConstructionPointGridViewModels[index].CrossSectionComponentTemplate)
                {
                    standOffIndex = index;
                    oldComponentTemplate = crossSectionConstructionPointGridViewModels[index].CrossSectionComponentTemplate;
                }
                    
                int offsetSign = System.Math.Sign(crossSectionConstructionPointGridViewModels[index].AbsoluteHorizontalOffset);

                if (offsetSign > oldOffsetSign)
                {
                    crossSectionConstructionPointGridViewModel = crossSectionConstructionPointGridViewModels[index];
                    // The point's own Predecessor takes priority over the list neighbour. At index
                    // 0 with no Predecessor, predecessor stays null.
                    predecessor = crossSectionConstructionPointGridViewModel.Predecessor as CrossSectionConstructionPointGridViewModel ??
                                                                             (index > 0 ? crossSectionConstructionPointGridViewModels[index - 1] : null);
                    // Makes the index relative to the component start, clamped at 0. For example,
                    // a previous index of 7 with a component start of 5 gives 2.
                    indexCenterline = indexCenterline < standOffIndex ? 0 : indexCenterline - standOffIndex;
                    break;
                }
                // This holds the last index that did not cross. At a break it is the position just
                // before the crossing point.
                indexCenterline = index;
                oldOffsetSign = offsetSign;
            }

            if (crossSectionConstructionPointGridViewModel == null)
            {
                crossSectionConstructionPointGridViewModel = crossSectionConstructionPointGridViewModels.LastOrDefault();
                // When no crossing is found, the last point is both the anchor and its
                // predecessor.
                predecessor = crossSectionConstructionPointGridViewModel;
            }

            return indexCenterline;
        }

        private void AddCrossSectionComponentTemplateGridViewModels(NodeViewModel<CrossSectionTemplateGridViewModel> nodeViewModel)
        {
            var templatesByPosition = CrossSectionProducer.IdentifyPosition(nodeViewModel.Value.CrossSectionTemplate.Components);

            // Components are ordered by name using natural comparison, so "P2" comes before "P10".
            // Grouping is case-insensitive, which means names differing only in case share one
            // node.
#if OTHER_DOMAIN_VERSION
            var groups = new List<CrossSectionComponentTemplateGridViewModel>(nodeViewModel.Value.CrossSectionTemplate.Components.Select((c, i) => new CrossSectionComponentTemplateGridViewModel(c, () => ProjectDocumentContext, i, templatesByPosition))).OrderBy(vm => vm.Name,
                    NaturalStringComparer.DefaultInstance);
            nodeViewModel.Children.AddRange(groups.GroupBy(vm => vm.Name, StringComparer.InvariantCultureIgnoreCase).Select(CreateCrossSectionComponentTemplateNodeViewModel).WhereNotNull());
#endif
        }

        /// <summary>
        /// Inserts a new point next to the given one, below it unless above is true. A virtual
        /// point always inserts at its own index. It returns null when there is no selected node,
        /// no anchor point or no component.
        /// </summary>
        private NodeViewModel AddCrossSectionConstructionPoint(CrossSectionConstructionPointGridViewModel crossSectionConstructionPointGridViewModel, bool above)
        {
#if OTHER_DOMAIN_VERSION
            NodeViewModel nodeViewModel = crossSectionTemplateNodeViewModel.ElementAt(SelectedIndex);
            if (nodeViewModel == null) return null;
#endif

            int index;
            if (crossSectionConstructionPointGridViewModel == null) return null;
            if (crossSectionConstructionPointGridViewModel.IsVirtual || !above)
            {
                index = crossSectionConstructionPointGridViewModel.IndexCrossSectionConstructionPoint;
            }
            else
            {
                index = crossSectionConstructionPointGridViewModel.IndexCrossSectionConstructionPoint + 1;
            }

            ICrossSectionComponentTemplate crossSectionComponentTemplate = crossSectionConstructionPointGridViewModel.CrossSectionComponentTemplate;

            if (crossSectionComponentTemplate == null) return null;

            // The vertical offset of ±0.1 keeps the new point apart from its anchor. The
            // horizontal offset is copied from the anchor.
            CrossSectionConstructionPoint crosssectionConstructionPoint = new CrossSectionConstructionPoint { Name = CreateNewPointId(crossSectionComponentTemplate), Position = new Vector2D(crossSectionConstructionPointGridViewModel.HorizontalOffset, above? 0.1: -0.1) };

            // This must be read before the Insert below. It is true when the component had no
            // points, and in that case references are initialised instead of added.
            var crossSectionPointWasAddedBefore = crossSectionComponentTemplate.Points.Count == 0;

            crossSectionComponentTemplate.Points.Insert(index, crosssectionConstructionPoint);

#if OTHER_DOMAIN_VERSION
            CrossSectionConstructionPointGridViewModel crossSectionConstructionPointGridViewModelAdded = CreateCrossSectionConstructionPointGridViewModel(crossSectionConstructionPointGridViewModel.CrossSectionTemplate, crossSectionConstructionPointGridViewModel.CrossSectionComponentTemplate,
                crosssectionConstructionPoint, crossSectionConstructionPointGridViewModel.ConstructionKind, index, false, crossSectionConstructionPointGridViewModel.ComponentSideOfAlignment, crossSectionConstructionPointGridViewModel.CrossSectionComponentTemplateIndex);
#endif
            
            if (crossSectionPointWasAddedBefore)
            {
#if OTHER_DOMAIN_VERSION
                InfrastructureDataMediator.InitializeReferences(new[] { crossSectionConstructionPointGridViewModelAdded }, crossSectionConstructionPointGridViewModel);
#endif
            }
            else
            {
#if OTHER_DOMAIN_VERSION
                InfrastructureDataMediator.AddPointReference(new[] { crossSectionConstructionPointGridViewModelAdded }, crossSectionConstructionPointGridViewModel, above: above);
#endif
            }

            // Only points that are not of the Component kind get all dynamic properties updated.
#if OTHER_DOMAIN_VERSION
            InfrastructureDataMediator.UpdateNewConstructionPoint(crossSectionConstructionPointGridViewModelAdded, allDynamicProperties: crossSectionConstructionPointGridViewModelAdded.ConstructionKind != CrossSectionPointConstructionKind.Component);
#endif

#if OTHER_DOMAIN_VERSION
            InfrastructureDataMediator.UpdateReferences(crossSectionConstructionPointGridViewModelAdded);
#endif

#if OTHER_DOMAIN_VERSION
            NodeViewModel<CrossSectionConstructionPointGridViewModel> addedNodeViewModel = new NodeViewModelWithErrorInfo<CrossSectionConstructionPointGridViewModel>(crossSectionConstructionPointGridViewModelAdded);
#endif

#if OTHER_DOMAIN_VERSION
            ((NodeViewModelList)nodeViewModel).Add(addedNodeViewModel);
#endif

            // Geometry is refreshed before the undo point is created, so the undo step includes
            // the new point and its references.
            OnGeometryChanged(this, EventArgs.Empty);

            InfrastructureManagerContext.RaiseUpdatedEvent();

#if OTHER_DOMAIN_VERSION
            return addedNodeViewModel;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        private void AddOrUpdateCrossSectionComponents(NodeViewModel<CrossSectionTemplateGridViewModel> nodeViewModel)
        {
            // The first call builds the component nodes. Later calls only refresh the existing
            // nodes and their construction-point children. A null template with no items just
            // falls through and refreshes nothing.
            if (!nodeViewModel.HasItems && nodeViewModel.Value.CrossSectionTemplate != null)
            {
                AddCrossSectionComponentTemplateGridViewModels(nodeViewModel);
                return;
            }

            foreach (NodeViewModel crossSectionComponent in nodeViewModel.Children)
            {
                crossSectionComponent.Refresh();
                crossSectionComponent.Children.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().ForEach(crossSectionConstructionPointNodeViewModel => crossSectionConstructionPointNodeViewModel.Refresh());
            }
        }
        #endregion
    }
}
