/*
 * Supplies property-grid definitions for IGNSSProcessingResult entities by passing a fixed string
 * key to the EntityPresenter base.
 */
using System.Collections.Generic;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    /// <summary>
    /// PropertyPresenter of GNSSProcessingResult
    /// </summary>
    internal sealed class GNSSProcessingResultPresenter : EntityPresenter<IGNSSProcessingResult>
    {
        public GNSSProcessingResultPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {

        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // The result comes wholly from the base overload; this constant is its only input, so
            // changing it changes which definitions are returned.
            return GetPropertyDefinitions("83626");
        }
    }
}
