/*
 * Builds the property-grid definitions for a foresight observation from its view model. The
 * General group always comes first, followed by the FaceOne and FaceTwo groups in that order, each
 * only when that face is set.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed class ForesightObservationPresenter : EntityPresenter<ITPSMeasureForesightObservation>
    {
        public ForesightObservationPresenter(ProjectPropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // The cast throws InvalidCastException if the base ViewModel is any other type.
            TPSMeasureForesightObservationViewModel observationVM = (TPSMeasureForesightObservationViewModel)ViewModel;
            List<PropertyDefinition> properties = new List<PropertyDefinition>();

            properties.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.PropertyGrid_General));

            // A null face skips its group. For example, an observation with only FaceOne set
            // yields General then FaceOne definitions.
            if (observationVM.FaceOne != null)
            {
                properties.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.PropertyGrid_FaceOne));
            }

            if (observationVM.FaceTwo != null)
            {
                properties.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.PropertyGrid_FaceTwo));
            }

            return properties;
        }
    }
}
