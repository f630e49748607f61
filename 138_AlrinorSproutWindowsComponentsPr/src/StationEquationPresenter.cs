/*
 * Supplies the property grid's row definitions for a station equation by handing a fixed property
 * name list to the inherited lookup, with no behaviour beyond its base presenter.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Workspace;
using System.Collections.Generic;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal class StationEquationPresenter : EntityPresenter<IStationEquation>
    {
        private const string PropertyNames = "PropertyNamesPlaceholder";

        public StationEquationPresenter(ProjectPropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            return this.GetPropertyDefinitions(PropertyNames);
        }
    }
}
