using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows.Gnss;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.Data.PropertyGrid;
using System.Windows;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    /// <summary>
    /// Presenter class responsible for presenting IGNSSPlanning object in PropertyGrid.
    /// </summary>
    internal class GNSSPlanningPresenter : EntityPresenter<IGNSSPlanning>
    {
        /// <summary>
        /// Initializes a new instance of the presenter.
        /// </summary>
        public GNSSPlanningPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel) { }      

        /// <summary>
        /// Returns Planning object property definition collection.
        /// </summary>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            GNSSPlanningViewModel planningviewmodel = ViewModel as GNSSPlanningViewModel;
            // A view model of another type yields null, not an empty list.
            if (planningviewmodel == null)
                return null;

            // Definitions are appended in display order: base, islands, coordinates, output, then
            // secondary sites.
            List<PropertyDefinition> properties = GetPropertyDefinitions(PropertyDefinitionKeys.BaseFullName);
            properties.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.IslandsFullName));
            IPosition siteCenter = planningviewmodel.Parameters?.Site?.Shape as IPosition;
            // The coordinate section is added only when the site shape is a position with a CRS
            // that is WGS84; otherwise the list goes straight from islands to output.
            if (siteCenter != null && siteCenter?.CRS != null && siteCenter.IsWGS84())
            {
                // The section added shows the coordinate system the centre is not stored in: a
                // Cartesian centre gets the geographic section, a geographic one the Cartesian
                // section. Any other kind adds no coordinate section.
                switch (siteCenter.CRS.CoordinateSystem)
                {
                    case CoordinateSystemKind.Cartesian:
                        {
                            properties.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.GeographicFullName));
                        }
                        break;
                    case CoordinateSystemKind.Geographic:
                        {
                            properties.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.CartesianFullName));
                        }
                        break;
                }
            }

            properties.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.OutputFullName));

            if (planningviewmodel.HasSecondarySites)
            {
                // The first secondary site is selected before its section is listed, so that
                // section opens on a site. An empty collection leaves the selection null.
                planningviewmodel.SelectedSecondarySite= planningviewmodel.SecondarySites.FirstOrDefault();
                properties.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.SecondarySiteFullName));
            }

            // Old errors on the planning area, plan duration and ephemeris cutoff angle are
            // cleared each time the definitions are rebuilt.
            var validationContext = planningviewmodel.BoxingContext.ValidationContext;
#if OTHER_DOMAIN_VERSION
            validationContext.ClearValidationsOnTarget(planningviewmodel, PropertyPath.PathToString(BaseFullName, GNSSPlanningViewModel.PlanningAreaPropertyName));
            validationContext.ClearValidationsOnTarget(planningviewmodel, PropertyPath.PathToString(BaseFullName, GNSSPlanningViewModel.PlanDaysDurationPropertyName));
            validationContext.ClearValidationsOnTarget(planningviewmodel, PropertyPath.PathToString(OutputFullName, GNSSPlanningViewModel.EphCutoffAngle));
#endif

            return properties;
        }
    }
}
