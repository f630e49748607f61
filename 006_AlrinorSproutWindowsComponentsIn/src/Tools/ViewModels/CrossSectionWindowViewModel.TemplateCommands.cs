using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    /// <summary>
    /// Cross Section Window provider
    /// </summary>
    public sealed partial class CrossSectionWindowViewModel : InfrastructureWindowViewModel
    {
        #region Overrides

        /// <inheritdoc />
        internal override void ActivateWith(InfrastructureParametersKind kind)
        {
            // Template activation opens the connections editor before the base activation runs, so
            // the Can checks see it as shown.
            if (kind == InfrastructureParametersKind.CrossSectionTemplate)
            {
                ShowPointConnectionsEditor = true;
            }

            base.ActivateWith(kind);
        }


        /// <inheritdoc />
        protected internal override Boolean CanCopyCrossSectionTemplate(object o)
        {
            // And when selected
            if (!IsSelected) return false;
            // Copy, extract, add and mirror are all disabled while the point connections editor is
            // shown; only linking is enabled then.
            if (showPointConnectionsEditor) return false;

            // Just return as it contains the selected conditions
            return CanCopyToNewCrossSectionTemplate;
        }


        /// <inheritdoc />
        protected internal override Boolean CanEditInfrastructureAddAbove(object o)
        {
            if (showPointConnectionsEditor) return false;

            // first selected construction point
#if OTHER_DOMAIN_VERSION
            NodeViewModel<CrossSectionConstructionPointGridViewModel> selectedConstructionPoint = SelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().OrderBy(x => x.Value.WellKnownDistanceFromAlignmentBegin).FirstOrDefault();
#endif
            // The lowest-distance selected point decides; a point with no component template
            // cannot take an insert.
#if OTHER_DOMAIN_VERSION
            if (selectedConstructionPoint?.Value?.CrossSectionComponentTemplate == null) return false;
#endif

#if OTHER_DOMAIN_VERSION
            CrossSectionConstructionPointGridViewModel constructionPoint = selectedConstructionPoint.Value;
            if (constructionPoint.IsReadOnly) return false;
#endif
            // Side-dependent points are editable only from the right-hand component; a left-side
            // copy is refused.
#if OTHER_DOMAIN_VERSION
            if (constructionPoint.IsSideDependent && constructionPoint.CrossSectionComponent.Side != SideOfAlignment.Right) return false;
#endif

#if OTHER_DOMAIN_VERSION
            if (constructionPoint.ConstructionKind == CrossSectionPointConstructionKind.Between)
            {
                // Between-kind points accept an insert above only on the template's last point, so
                // a point set between others is never split from above.
                return constructionPoint.IndexCrossSectionConstructionPoint == constructionPoint.CrossSectionComponentTemplate.Points.Count - 1;
            }
#endif

            return true;
        }


        /// <inheritdoc />
        protected internal override Boolean CanEditInfrastructureAddBellow(object o)
        {
            if (showPointConnectionsEditor) return false;

            // last selected construction point
#if OTHER_DOMAIN_VERSION
            NodeViewModel<CrossSectionConstructionPointGridViewModel> selectedConstructionPoint = SelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().OrderBy(x => x.Value.WellKnownDistanceFromAlignmentBegin).LastOrDefault();
#endif
            // The highest-distance selected point decides, the opposite end from add above.
#if OTHER_DOMAIN_VERSION
            if (selectedConstructionPoint?.Value?.CrossSectionComponentTemplate == null) return false;
#endif

#if OTHER_DOMAIN_VERSION
            CrossSectionConstructionPointGridViewModel constructionPoint = selectedConstructionPoint.Value;
            if (constructionPoint.IsReadOnly) return false;
            if (constructionPoint.IsSideDependent && constructionPoint.CrossSectionComponent.Side != SideOfAlignment.Right) return false;
#endif

#if OTHER_DOMAIN_VERSION
            if (constructionPoint.ConstructionKind == CrossSectionPointConstructionKind.Between)
            {
                // Mirror of the add-above rule: a Between-kind point accepts an insert below only
                // at template index 0.
                return constructionPoint.IndexCrossSectionConstructionPoint == 0;
            }
#endif

            return true;
        }


        /// <inheritdoc />
        protected internal override bool CanEditInfrastructureAddNewItem()
        {
            if (road == null) return false;
            if (alignment == null) return false;

            //have a valid current crossection
            if (currentCrossSection == null) return false;

            if (showPointConnectionsEditor) return false;
            // Without component rows, SelectedIndex cannot address a row for ElementAt.
            if (currentCrossSectionNodeViewModel.Children.Count == 0) return false;

            //have a selected crossection component row
            if (SelectedIndex < 0 || SelectedIndex >= currentCrossSectionNodeViewModel.Children.Count) return false;

            //get the selected NodeViewModel
            NodeViewModel crossSectionComponentNodeViewModel = currentCrossSectionNodeViewModel.Children.ElementAt(SelectedIndex);
            if (crossSectionComponentNodeViewModel == null) return false;

            //access the latest child
            NodeViewModel<CrossSectionConstructionPointGridViewModel> currentSelectedConstructionPointGridViewModel = crossSectionComponentNodeViewModel.Children.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().OrderBy(x => x.Value.IndexCrossSectionConstructionPoint).LastOrDefault();
            if (currentSelectedConstructionPointGridViewModel == null) return false;

            //have a valid model for inserting position
            CrossSectionConstructionPointGridViewModel crossSectionConstructionPointGridViewModel = currentSelectedConstructionPointGridViewModel.Value;
            if (crossSectionConstructionPointGridViewModel == null) return false;
            if (crossSectionConstructionPointGridViewModel.CrossSectionComponentTemplate == null) return false;
#if OTHER_DOMAIN_VERSION
            if (crossSectionConstructionPointGridViewModel.IsReadOnly) return false;
#endif

            //if crossSectionConstructionPoint has different side, return false
            if (crossSectionConstructionPointGridViewModel.CrossSectionComponent.Side != SideOfAlignment.Right) return false;

            if (crossSectionConstructionPointGridViewModel.ConstructionKind == CrossSectionPointConstructionKind.Between)
            {
                return crossSectionConstructionPointGridViewModel.IndexCrossSectionConstructionPoint == 0;
            }

            return true;
        }


        /// <inheritdoc />
        protected internal override bool CanEditInfrastructureMirror(object o)
        {
            if (showPointConnectionsEditor) return false;
            // ElementAtOrDefault yields null for a negative or too large SelectedIndex, so no
            // range check is needed here.
            NodeViewModel selected = currentCrossSectionNodeViewModel?.Children.ElementAtOrDefault(SelectedIndex);
            if (selected == null) return false;
            if (!selected.HasItems) return false;
            // Points built from components are excluded, so they never count toward the Mid-link
            // check.
#if OTHER_DOMAIN_VERSION
            List<NodeViewModel<CrossSectionConstructionPointGridViewModel>> all = selected.Children.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().Where(x => x.Value.CrossSectionConstructionPoint.ConstructionKind != CrossSectionPointConstructionKind.Components).ToList();
#endif
            // A component with only component-built points has nothing to mirror.
#if OTHER_DOMAIN_VERSION
            if (all.Count == 0) return false;
            int midAssigned = all.Count(x => x.Value.ComponentSideOfAlignment == SideOfAlignment.Center && x.Value.LinkedCrossSectionPoints.Count > 0);
            if (midAssigned == 0) return true;
#endif
            // Mirror is allowed when no Mid point is linked, or when every Mid point is linked; a
            // partly linked Mid set blocks it. Example: 3 Mid points with 2 linked gives 2 != 3,
            // so false.
#if OTHER_DOMAIN_VERSION
            return midAssigned == all.Count(x => x.Value.ComponentSideOfAlignment == SideOfAlignment.Center);
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }


        /// <inheritdoc />
        protected internal override Boolean CanExtractCrossSectionTemplate(object o)
        {
            if (showPointConnectionsEditor) return false;
            return CanExtractToNewCrossSectionTemplate;
        }

        /// <inheritdoc />
        protected internal override bool CanLinkCrossSectionPointsConnections(object o)
        {
            // Linking is the one action that requires the connections editor, and needs selections
            // in both the current and the next cross section.
            if (!ShowPointConnectionsEditor) return false;
            return crossSectionConstructionPointConnector.CanAddConnections(
                SelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().Select(x => x.Value).ToList(),
                NextCrossSectionSelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().Select(x => x.Value).ToList());
        }

        #endregion Overrides

        #region Methods

        /// <summary>
        /// Create a EntityGrid for a new Cross Section Template.
        /// </summary>
        public void NewCrossSectionTemplate()
        {
            // Delegate the operation
#if OTHER_DOMAIN_VERSION
            crossSectionProducer.StartConstruction(null);
#endif
        }

        /// <summary>
        /// Open the selected cross section template
        /// </summary>
        public void OnCrossSectionTemplateItemOpen()
        {
            // Fallback
            SelectedCrossSectionTemplate = null;
        }

        /// <summary>
        /// Remove the Selected Cross Section
        /// </summary>
        public void RemoveCrossSection()
        {
            // Removal needs road, current cross section and alignment all present; any missing one
            // makes it a no-op.
            if (road == null) return;
            if (CurrentCrossSection == null) return;
            if (alignment == null) return;

            RemoveCrossSectionAssignment();
        }

        /// <summary>
        /// Save the selected cross section as a template.
        /// </summary>
        public void SaveAsCrossSectionTemplate()
        {
            // Model
            ICrossSection cs = currentCrossSection;
            // With no current cross section, the region's begin section is saved instead; its
            // value is cast to ICrossSection.
            if (cs == null && crossSectionRegionBegin != null)
                // Fallback: When connecting we default to current
                cs = crossSectionRegionBegin.Value.CrossSection;

            // Check
            if (cs == null) return;

            // Nothing is saved as a template inside a continuity zone, even when a cross section
            // was found.
            if (IsContinuityZone())
                return;

            // Delegate the operation
#if OTHER_DOMAIN_VERSION
            crossSectionProducer.StartConstruction(cs);
#endif
        }
        /// <summary>
        /// Update the selected cross-section template from selected grid's items
        /// </summary>
        public void UpdateCrossSectionTemplate()
        {
            // Passes the current cross section even when it is null; no region fallback is used
            // here as in saving.
            crossSectionProducer.ExecuteUpdateCrossSectionTemplate(currentCrossSection);
        }
        #endregion Methods
    }
}
