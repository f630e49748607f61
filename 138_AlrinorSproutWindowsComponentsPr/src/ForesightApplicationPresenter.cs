/*
 * Builds the property grid rows for a TPS measure-foresight application, in this order: general
 * fields, local grid easting, northing and height, ellipsoidal height, geoid separation, then
 * limits. While building them it caches the setup's technical point view model and the easting and
 * northing definitions. The attach and settings-change handlers use these cached values to refresh
 * ordinate visibility and to set the easting/northing order. Those handlers do nothing until
 * GetPropertyDefinitions has found a technical point. A "ReduceForesights" category button is
 * added only when a setup exists and the TPS processing feature checks out.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed class ForesightApplicationPresenter : EntityPresenter<ITPSMeasureForesightApplication>
    {

        /// <summary>
        /// Rebuilt on each GetPropertyDefinitions call, together with the easting and northing
        /// fields.
        /// </summary>
        private CoordinatePropertyDefinitions coordinateProperties;
        private PropertyDefinition eastingProperty;
        private PropertyDefinition northingProperty;
        /// <summary>
        /// Stays null when there is no setup or its technical point is another type, so coordinate
        /// refreshes are skipped.
        /// </summary>
        private TechnicalPointViewModel technicalPointViewModel;

        public ForesightApplicationPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel) { }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // A null view model yields null rather than an empty list.
            TPSMeasureForesightApplicationViewModel forsightApplicationViewModel = (TPSMeasureForesightApplicationViewModel)ViewModel;
            if (forsightApplicationViewModel == null)
            {
                return null;
            }

            technicalPointViewModel = ((ISetup)forsightApplicationViewModel.TPSInstrumentSetup)?.TechnicalPoint as TechnicalPointViewModel;

            List<PropertyDefinition> propertyDefinitions = new List<PropertyDefinition>();

            propertyDefinitions.AddRange(GetPropertyDefinitions("General"));

            coordinateProperties = new CoordinatePropertyDefinitions();

            eastingProperty = GetPropertyDefinition("LocalGrid.Easting");
            northingProperty = GetPropertyDefinition("LocalGrid.Northing");

            coordinateProperties.LocalGridGeoidSeparationProperty = GetPropertyDefinition("LocalGrid.GeoidSeparation");
            coordinateProperties.LocalGridEllipsoidalHeightProperty = GetPropertyDefinition("LocalGrid.EllipsoidalHeight");

            // This easting-then-northing order is only the starting order, because
            // UpdateCoordinateOrder may swap the two.
            coordinateProperties.LocalGridProperties = new List<PropertyDefinition>
            {
                eastingProperty,
                northingProperty,
                GetPropertyDefinition("LocalGrid.Height")

            };

            // Ellipsoidal height and geoid separation are added after the grid triple, so they
            // follow height in the grid.
            propertyDefinitions.AddRange(coordinateProperties.LocalGridProperties);
            propertyDefinitions.Add(coordinateProperties.LocalGridEllipsoidalHeightProperty);
            propertyDefinitions.Add(coordinateProperties.LocalGridGeoidSeparationProperty);

            propertyDefinitions.AddRange(GetPropertyDefinitions("Limits"));

            TPSInstrumentSetupViewModel instrumentSetup = (TPSInstrumentSetupViewModel)forsightApplicationViewModel.TPSInstrumentSetup;
            if (instrumentSetup != null && LicenseManager.Instance.TryCheckOut(Product.Features.Processing_TPS))
            {
                // Get the index now since it would be expensive to keep it updated all the time.
                int index = instrumentSetup.MeasureForesightApplications.IndexOf(forsightApplicationViewModel);

                var localInstrumentSetup = (TPSInstrumentSetup)instrumentSetup.BoxedObject;
                // The reference resolves by position. For example, index 2 always reads
                // MeasureForesightApplications[2], so reordering the list after this call changes
                // which application it reaches.
                var reference = ObjectReference.Create(
                    localInstrumentSetup,
                    setup => setup.MeasureForesightApplications[index]);

                RegisterCategoryButton(
                    ApplicationCommand.Create("ReduceForesights", false),
                    new TPSMeasureForesightApplicationParameters(DocumentContext, reference),
                    2, null, Resources.ReduceForesights);
            }

            return propertyDefinitions;
        }

        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();
            if (technicalPointViewModel != null)
            {
                // Runs after base attachment, so the grid already holds the definitions being
                // shown, hidden or moved.
                RefreshOrdinateVisibility(technicalPointViewModel, coordinateProperties);
                UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);
            }
        }

        protected override void OnProjectSettingsChanged()
        {
            base.OnProjectSettingsChanged();
            if (technicalPointViewModel != null)
            {
                RefreshOrdinateVisibility(technicalPointViewModel, coordinateProperties);
                // Settings changes repeat the attach-time refresh, so a new coordinate order takes
                // effect without rebuilding the definitions.
                UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);
            }
        }

        private void UpdateCoordinateOrder(ProjectSettings settings)
        {
            // Any order other than EastingNorthing puts northing first.
            if (settings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.EastingNorthing)
            {
                EnsurePropertyOrder(eastingProperty, northingProperty);
            }
            else
            {
                EnsurePropertyOrder(northingProperty, eastingProperty);
            }
        }
    }
}
