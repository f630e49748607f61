/*
 * Turns edits made in the property grid to the current root view model into a modify operation,
 * and supplies the grid's property definitions for a horizontal alignment from one key.
 */
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Operations;
using System.Collections.Generic;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal class HorizontalAlignmentPresenter : EntityPresenter<IHorizontalAlignment>
    {
        public HorizontalAlignmentPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }

        public override Operation CreateOperation()
        {
            if (PropertyViewModel.CurrentRootViewModel == null)
            {
                return null;
            }

            // With no root or a clean root the result is null, so no operation is produced; Commit
            // runs only on a dirty root, before the modify operation is created from it.
            if (!PropertyViewModel.CurrentRootViewModel.IsDirty)
            {
                return null;
            }

            PropertyViewModel.CurrentRootViewModel.Commit();

            return Operation.Factory.NewModifyOperation(PropertyViewModel.CurrentRootViewModel);
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            return GetPropertyDefinitions(PropertyDefinitionKeys.Presenter_Horizontal_Alignment);
        }
    }
}
