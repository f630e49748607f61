/*
 * Resolves the cross-section construction point behind a property grid item, wraps it in a view
 * model, and supplies its highlight representation and property template. When the selection
 * carries construction-point data, a virtual point is shown under its point id, both in the
 * highlight and in the view model name. CreateViewModel also publishes the view model as the
 * grid's current view model, with validation disabled.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Windows.Infrastructure.Road;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.Contracts;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal class CrossSectionConstructionPointPresenter : EntityPresenter<ICrossSectionConstructionPoint>
    {
        public CrossSectionConstructionPointPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }

        public override EntityRepresentation GetEntityRepresentation(PropertyGridItem item, IPerspective perspective)
        {
            // Stays Undefined when the item has no reference, the leaf cannot be resolved, or the
            // leaf is not a construction point.
            var highlightRepresentation = EntityRepresentation.Undefined;
            // A null ERef makes the comparison null == true, which is false, so this test also
            // covers a missing reference.
            if (item.ERef?.TryGetLeaf(item.Entity, out IMetadataProvider metadataProvider) == true)
            {
                if (metadataProvider is ICrossSectionConstructionPoint)
                {
                    highlightRepresentation = (EntityRepresentation)metadataProvider.Representation(perspective);

                    // Either cast may fail, leaving null, which skips the virtual-point adjustment
                    // below.
                    var crossSectionConstructionPointData = (item.SelectionItem?.SelectionExtension as CrossSectionConstructionPointSelectionExtension)?.CrossSectionConstructionPointData;
                    if (crossSectionConstructionPointData != null)
                    {
                        if (crossSectionConstructionPointData.IsVirtual)
                        {
                            // A virtual point takes its point id as the label but keeps the image
                            // key from the resolved representation.
                            highlightRepresentation = new EntityRepresentation(crossSectionConstructionPointData.PointId, highlightRepresentation.ImageKey);
                        }
                    }
                }
            }

            return highlightRepresentation;
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            var crossSectionConstructionPointViewModel = ViewModel as CrossSectionConstructionPointViewModel;
            // Returns null rather than an empty list when the current view model is not this view
            // model type.
            if (crossSectionConstructionPointViewModel == null)
                return null;

            var crossSectionConstructionPointData = (PresentedItem.SelectionItem?.SelectionExtension as CrossSectionConstructionPointSelectionExtension)?.CrossSectionConstructionPointData;
            if (crossSectionConstructionPointData != null)
            {
                // The selection data is copied onto the view model before the template is built,
                // so the definitions see it.
                crossSectionConstructionPointViewModel.CrossSectionConstructionPointData = crossSectionConstructionPointData;
                if (crossSectionConstructionPointData.IsVirtual)
                {
                    // Overwrites the name, matching the label used for highlighting in
                    // GetEntityRepresentation.
                    crossSectionConstructionPointViewModel.Name = crossSectionConstructionPointData.PointId;
                }
            }

            return GetPropertyDefinitions(PropertyDefinitionKeys.CrossSectionConstructionPointTemplate);
        }

        protected override ICrossSectionConstructionPoint CreateViewModel(PropertyGridItem item)
        {
            ICrossSectionConstructionPoint viewModel = null;

            // item?. lets a null item fall through with viewModel still null.
            IObjectReference itemObjectReference = item?.ERef;
            if (itemObjectReference?.TryGetLeaf(item.Entity, out IMetadataProvider metadataProvider) == true)
            {
                viewModel = metadataProvider as ICrossSectionConstructionPoint;
            }

            CrossSectionConstructionPointViewModel crossSectionConstructionPointViewModel;
            // A plain domain point is boxed into a view model using a context built from the item.
            // Any other resolved value is assumed to already be the view model.
            if (viewModel is CrossSectionConstructionPoint crossSectionConstructionPoint)
            {
                crossSectionConstructionPointViewModel = SproutDomainViewModel.Box(crossSectionConstructionPoint, CreateBoxingContext(item))
                    as CrossSectionConstructionPointViewModel;
            }
            else
            {
                // Yields null if the resolved value is neither type.
                crossSectionConstructionPointViewModel = viewModel as CrossSectionConstructionPointViewModel;
            }

            // Set even when null, so a failed resolution clears the previously current view model.
            PropertyViewModel.CurrentViewModel = crossSectionConstructionPointViewModel;
            // Validation is disabled on the published view model; a null view model skips this
            // call.
            PropertyViewModel.CurrentViewModel?.ValidationContext.DisableValidation();

            return crossSectionConstructionPointViewModel;
        }
    }
}
