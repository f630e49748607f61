/*
 * Builds the property-grid definitions for a sets-of-angles observation entity. The common group
 * always comes first, and the face one and face two groups are added only when the view model has
 * that face.
 */
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls;
using System.Collections.Generic;
using Alrinor.Sprout.Windows.Components.Contracts;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed class TPSSetsOfAnglesObservationPresenter : EntityPresenter<ITPSSetsOfAnglesObservation>
    {
        public TPSSetsOfAnglesObservationPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // This is a direct cast, so any other view model type throws InvalidCastException
            // instead of giving null.
            var observationViewModel = (TPSSetsOfAnglesObservationViewModel)ViewModel;
            var propertyDefinitions = new List<PropertyDefinition>();
            propertyDefinitions.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.TPSSetsOfAnglesObservation_Common));
            // The order is fixed: common, then face one, then face two. With neither face present,
            // only the common group is returned, so the list is never empty unless that group is.
            if (observationViewModel.FaceOne != null)
                propertyDefinitions.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.TPSSetsOfAnglesObservation_FaceOne));
            if (observationViewModel.FaceTwo != null)
                propertyDefinitions.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.TPSSetsOfAnglesObservation_FaceTwo));

            return propertyDefinitions;
        }
    }
}
