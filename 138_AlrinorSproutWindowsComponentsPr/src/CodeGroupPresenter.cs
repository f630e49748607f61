/*
 * Shows code groups in the property grid, both as entities and as bare selected values.
 * CanPresentItem and GetEntityRepresentation first defer to the base presenter, then look at the
 * value of the item's SelectionItem. CreateViewModel wraps that value when the base returns
 * nothing and stores it as the grid's CurrentViewModel; GetPropertyDefinitions picks its
 * definitions from the metadata of the ViewModel.
 */
using System.Collections.Generic;
using System.Windows;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Telerik.Windows.Controls.Data.PropertyGrid;
using PropertyDefinition = Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinition;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed class CodeGroupPresenter : EntityPresenter<ICodeGroup>
    {
        public CodeGroupPresenter(ProjectPropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }

        public override bool CanPresentItem(PropertyGridItem item)
        {
            // The base check runs first, so an item the base presenter accepts is taken even when
            // its selected value is not a code group.
            if (base.CanPresentItem(item))
                return true;
            if (item == null)
                return false;
            SelectedItem selectedItem = item.SelectionItem;
            object selectionValue = selectedItem == null ? null : selectedItem.Value;
            return selectionValue is ICodeGroup;
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            var viewModel = this.ViewModel;
            // The definition set key depends on the metadata DOM type, e.g. a DomType named
            // "ICodeGroup" gives "CodeGroupViewModel-ICodeGroup".
            string baseTypeName = "CodeGroupViewModel-" + ((IMetadataProvider) viewModel).Metadata.DomType.Name;
            return this.GetPropertyDefinitions(baseTypeName);
        }

        public override EntityRepresentation GetEntityRepresentation(PropertyGridItem item,
            Workspace.IPerspective perspective)
        {
            var codeGroup = ((SelectedItem) item.SelectionItem).Value as ICodeGroup;
            // Items that carry an entity, or whose selected value is not a code group, keep the
            // base representation.
            if (item.Entity != null || codeGroup == null)
                return base.GetEntityRepresentation(item, perspective);

            var codeGroupName = codeGroup.Name;
            var codeGroupImageKey =
                Workspace.EntityRepresentationProvider.GetImageKeyForCodeGroup(codeGroup);
            return new EntityRepresentation(codeGroupName,
                codeGroupImageKey);
        }

        protected override ICodeGroup CreateViewModel(PropertyGridItem item)
        {
            ICodeGroup codeGroupViewModel = base.CreateViewModel(item);
            if (codeGroupViewModel == null)
            {
                // With no view model from the base, the raw selected value is boxed and published
                // as CurrentViewModel so later calls see it.
                codeGroupViewModel = SproutDomainViewModel.TryBox<ICodeGroup>(((SelectedItem) item.SelectionItem).Value);
                this.PropertyViewModel.CurrentViewModel = (ISproutDomainViewModel) codeGroupViewModel;
            }

            return codeGroupViewModel;
        }
    }
}
