/*
 * Presents a vertical alignment in the property grid, taking its row definitions from a fixed name
 * list. Edits become a modify operation on the current root view model, but only when that root
 * exists and has pending changes; otherwise no operation is produced.
 */
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Workspace;
using System.Collections.Generic;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal class VerticalAlignmentPresenter : EntityPresenter<IVerticalAlignment>
    {
        private const string PropertyNames = "PropertyNamesPlaceholder";

        public VerticalAlignmentPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }

        public override Operation CreateOperation()
        {
            if (this.PropertyViewModel?.CurrentRootViewModel is null)
            {
                return null;
            }

            if (!this.PropertyViewModel.CurrentRootViewModel.IsDirty)
            {
                return null;
            }

            // Commit runs before the operation is built, so the operation is created only after
            // the root view model's pending edits are committed.
            this.PropertyViewModel.CurrentRootViewModel.Commit();

            return Operation.Factory.NewModifyOperation(this.PropertyViewModel.CurrentRootViewModel);
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            return this.GetPropertyDefinitions(PropertyNames);
        }
    }
}
