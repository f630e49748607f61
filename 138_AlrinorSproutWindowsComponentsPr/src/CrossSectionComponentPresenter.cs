/*
 * Supplies the property grid with the definitions registered under the cross-section component
 * template key.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal class CrossSectionComponentPresenter : EntityPresenter<ICrossSectionComponent>
    {
        public CrossSectionComponentPresenter(ProjectPropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // Uses the shared template lookup of the base presenter, with no per-item adjustment.
            return GetPropertyDefinitions(PropertyDefinitionKeys.CrossSectionComponentTemplate);
        }
    }
}
