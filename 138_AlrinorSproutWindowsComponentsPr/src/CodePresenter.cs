/*
 * Shows single codes in the property grid and chooses which properties appear from the code's
 * kind, its stringable state and whether the selected entity is a CodeTable. CanPresentItem,
 * GetEntityRepresentation and CreateViewModel use the same fallback as the code-group presenter:
 * defer to the base, then use the selected value. GetPropertyDefinitions works only when ViewModel
 * is a CodeViewModel; otherwise it returns null.
 */
using System.Collections.Generic;
using System.Windows;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extended.Coding;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Telerik.Windows.Controls.Data.PropertyGrid;
using PropertyDefinition = Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinition;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed class CodePresenter : EntityPresenter<ICode>
    {
        public CodePresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }

        public override bool CanPresentItem(PropertyGridItem item)
        {
            if (base.CanPresentItem(item))
                return true;
            if (item == null)
                return false;
            var selectionItem = item.SelectionItem;
            var selectedItemObject = selectionItem == null ? null : selectionItem.Value;
            // Reached only when the base declines; a null SelectionItem or a value that is not an
            // ICode gives false.
            return selectedItemObject is ICode;
        }

        public override EntityRepresentation GetEntityRepresentation(PropertyGridItem item,
            Workspace.IPerspective perspective)
        {
            var code = ((SelectedItem) item.SelectionItem).Value as ICode;
            if (item.Entity != null || code == null) return base.GetEntityRepresentation(item, perspective);
            
            var codeName = code.Name;
            var codeImageKey =
                Workspace.EntityRepresentationProvider.GetImageKeyForCode(code);
            return new EntityRepresentation(codeName, codeImageKey);
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            var codeViewModel = this.ViewModel as CodeViewModel;
            if (codeViewModel == null)
                return null;
            // The lambda reads SelectedItem and the perspective each time it runs, not when it is
            // assigned, so it uses the selection current at that time.
            codeViewModel.ExtendedDomainObjectFactory = () => new ExtendedCode(codeViewModel,
                this.PropertyViewModel.SelectedItem?.Entity as ICodeTable,
                this.DocumentContext.Perspective);
            var baseProperties = this.GetPropertyDefinitions("CodeViewModel-ICode");
            // The color properties below appear only when the selected entity is a CodeTable.
            bool isDefinition = this.PropertyViewModel.SelectedItem?.Entity is CodeTable;
            var additionalPropeties = new List<PropertyDefinition>();
            // Only a Permanent code that is Stringable skips the permanent set; Rule,
            // NonStringable Permanent and every other kind get it.
            if (codeViewModel.CodeKind != CodeKind.Permanent ||
                codeViewModel.StringableCode != StringableCode.Stringable)
            {
                additionalPropeties.AddRange(this.GetPropertyDefinitions("PermanentProperties"));
            }

            // Z is added for Rule codes and for NonStringable Permanent codes, e.g.
            // Permanent+NonStringable gets both PermanentProperties and Z.
            if (codeViewModel.CodeKind == CodeKind.Rule ||
                (codeViewModel.CodeKind == CodeKind.Permanent &&
                 codeViewModel.StringableCode == StringableCode.NonStringable))
            {
                additionalPropeties.Add(this.GetPropertyDefinition("Z"));
            }

            if (isDefinition)
            {
                // UseColorRules goes straight into the base list, so it comes before every extra
                // definition.
                baseProperties.Add(this.GetPropertyDefinition("UseColorRules"));
                additionalPropeties.Add(this.GetPropertyDefinition("CSS4Color"));
                additionalPropeties.Add(this.GetPropertyDefinition("CSSColor"));
            }

            // The final order is: base definitions, UseColorRules, PermanentProperties, Z,
            // CSS4Color, CSSColor, leaving out any that were not added.
            baseProperties.AddRange(additionalPropeties);
            return baseProperties;
        }

        /// <summary>
        /// Creates the view model based on the selected item.
        /// </summary>
        protected override ICode CreateViewModel(PropertyGridItem item)
        {
            var codeViewModel = base.CreateViewModel(item);
            if (codeViewModel == null)
            {
                codeViewModel = SproutDomainViewModel.TryBox<ICode>(((SelectedItem) item.SelectionItem).Value);
                this.PropertyViewModel.CurrentViewModel = (ISproutDomainViewModel) codeViewModel;
            }

            return codeViewModel;
        }
    }
}
