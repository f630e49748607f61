using System;
using System.Linq;

using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Infrastructure;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;

    public sealed partial class CrossSectionWindowViewModel
        : InfrastructureWindowViewModel
    {
        protected internal override bool CanUnlinkCrossSectionPointsConnections(object o)
        {
            return ShowPointConnectionsEditor && crossSectionConstructionPointConnector.CanRemoveConnections(SelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().Select(v => v.Value).ToList(), NextCrossSectionSelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().Select(v => v.Value).ToList());
        }

        protected internal override bool CanUpdateCrossSectionTemplate(object o)
        {
            return !showPointConnectionsEditor && CanUpdateTemplate;
        }

        protected internal override void CopyCrossSectionTemplate(object o)
        {
            CopyToNewCrossSectionTemplate();
        }

        /// <summary>
        /// Deletes the selected construction points of the section at SelectedIndex, re-links their
        /// neighbours, drops their geometries, selection entries and connections, and records their
        /// sections as modified.
        /// </summary>
        protected internal override void Delete()
        {
#if OTHER_DOMAIN_VERSION
            var selectedConstructionPoints = SelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().Where(v => v.HasValue).ToList();
#endif

#if OTHER_DOMAIN_VERSION
            if (selectedConstructionPoints.Count == 0)
            {
                return;
            }
#endif

            if (currentCrossSectionNodeViewModel == null || !currentCrossSectionNodeViewModel.HasItems)
            {
                return;
            }

            var crossSectionNodeViewModel = currentCrossSectionNodeViewModel.Children.ElementAtOrDefault(SelectedIndex);
            if (crossSectionNodeViewModel == null || !crossSectionNodeViewModel.HasItems)
            {
                return;
            }

            // Descending index order keeps the lower indices still valid after each RemoveAt; with
            // selected indices 2 and 5, removing 5 first leaves index 2 pointing at the same
            // point.
#if OTHER_DOMAIN_VERSION
            var sortedCrossSectionConstructionPoints = selectedConstructionPoints.OrderByDescending(v => v.Value.IndexCrossSectionConstructionPoint);
            InfrastructureManagerContext.BeginIgnoreTransactionBufferChanges();
            foreach (var crossSectionConstructionPointNodeViewModel in sortedCrossSectionConstructionPoints)
            {
                var crossSectionComponent = (ICrossSectionComponent)crossSectionConstructionPointNodeViewModel.Value.CrossSectionElement;
                if (crossSectionComponent.Template == null)
                {
                    continue;
                }

                var value = crossSectionConstructionPointNodeViewModel.Value;
                // Skips points whose stored index no longer fits the template, which would make
                // RemoveAt throw.
                if (value.IndexCrossSectionConstructionPoint >= crossSectionComponent.Template.Points.Count)
                {
                    continue;
                }

                if (!crossSectionNodeViewModel.Children.RemoveById(crossSectionConstructionPointNodeViewModel.Id))
                {
                    continue;
                }

                // Handlers are detached before the point is removed so the removal does not raise
                // per-point change notifications into this view model.
                value.GeometryChanged -= OnGeometryChanged;
                value.PropertyChanged -= OnPropertyChanged;

                // The point is removed from the template only after the node is gone from the
                // tree, so a node missing from the tree leaves the template unchanged.
                crossSectionComponent.Template.Points.RemoveAt(value.IndexCrossSectionConstructionPoint);

                // The successor inherits the deleted point's predecessor to close the gap in the
                // chain; when the deleted point was last, its predecessor becomes the new end.
                var successor = (ICrossSectionConstructionPointData)value.Successor;
                if (successor != null)
                {
                    successor.Predecessor = value.Predecessor;
                }
                else if (value.Predecessor != null)
                {
                    value.Predecessor.Successor = null;
                }

                InfrastructureDataMediator.DeleteGeometries(value);

                var selection = InfrastructureManagerContext.Selection;
                if (selection != null)
                {
                    selection.Remove(value);
                }

                crossSectionConstructionPointConnector.RemoveConnections(value);

                modifiedCrossSections.AddIfNotNull(value.CrossSection);
            }
#endif

            // One geometry refresh runs after the whole batch instead of once per deleted point.
            OnGeometryChanged(this, EventArgs.Empty);

            // Runs only when the method gets past the early returns, including when every selected
            // point was skipped.
#if OTHER_DOMAIN_VERSION
            InfrastructureManagerContext.EndIgnoreTransactionBufferChanges();
#endif
        }

        protected internal override void EditInfrastructureAddAbove(object o)
        {
            // Adds above the selected point with the lowest index; with nothing selected, null is
            // passed.
            var node = AddCrossSectionConstructionPoint(SelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().OrderBy(v => v.Value.IndexCrossSectionConstructionPoint).FirstOrDefault()?.Value, above: true);
            Select(node);
        }

        protected internal override void EditInfrastructureAddBelow(object o)
        {
            // Adds below the selected point with the highest index.
            var node = AddCrossSectionConstructionPoint(SelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().OrderBy(v => v.Value.IndexCrossSectionConstructionPoint).LastOrDefault()?.Value, above: false);
            Select(node);
        }

        protected internal override void EditInfrastructureAddNewItem()
        {
#if OTHER_DOMAIN_VERSION
            if (!HasSelectedCrossSection || showPointConnectionsEditor)
            {
                return;
            }
#endif

            var node = currentCrossSectionNodeViewModel.Children.ElementAt(SelectedIndex);

            // Picks the point with the highest index; among equal indices, nodes without a parent
            // sort last and win.
            var lastSelectedViewModel = node?.Children.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>()
                .OrderBy(v => v.Value.IndexCrossSectionConstructionPoint)
                .ThenBy(v => v.Parent == null)
                .LastOrDefault()?
                .Value;

            var viewModel = AddCrossSectionConstructionPoint(lastSelectedViewModel, above: false);
            Select(viewModel);
        }
    }
}
