using System.Collections.Generic;
using Alrinor.Sprout.Workspace;
using System.Windows;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Property-grid presenter for a sets-of-angles application: general properties, station
    /// coordinates of the technical point, then angle-set properties, with an editor button when
    /// the processing feature is licensed.
    /// </summary>
    internal sealed class SetsOfAnglesPresenter : EntityPresenter<ITPSSetsOfAnglesApplication>
    {
        CoordinatePropertyDefinitions coordinateProperties;
        PropertyDefinition eastingProperty;
        PropertyDefinition northingProperty;
        TechnicalPointViewModel technicalPointViewModel;

        public SetsOfAnglesPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            var appViewModel = ViewModel as TPSSetsOfAnglesApplicationViewModel;

            if (appViewModel == null)
            {
                // Null rather than an empty list when the view model is not a sets-of-angles
                // application view model.
                return null;
            }

            // Cached so the attach and settings-change handlers can refresh visibility; null when
            // the technical point is not a TechnicalPointViewModel, and those refreshes are then
            // skipped.
            technicalPointViewModel = appViewModel.TPSInstrumentSetup.TechnicalPoint as TechnicalPointViewModel;

            var result = new List<PropertyDefinition>();

            result.AddRange(GetPropertyDefinitions(nameof(Properties.Resources.Heading_General)));

            // Rebuilt on every call so visibility and order updates act on the definitions most
            // recently returned.
            coordinateProperties = new CoordinatePropertyDefinitions();
            eastingProperty = GetPropertyDefinition("Easting");
            northingProperty = GetPropertyDefinition("Northing");
            coordinateProperties.LocalGridGeoidSeparationProperty = GetPropertyDefinition("LocalGridGeoidSeparation");
            coordinateProperties.LocalGridEllipsoidalHeightProperty = GetPropertyDefinition("LocalGridEllipsoidalHeight");
            // Easting and northing are also kept in fields so UpdateCoordinateOrder can swap them
            // without searching this list.
            coordinateProperties.LocalGridProperties = new List<PropertyDefinition>() {
                eastingProperty,
                northingProperty,
                GetPropertyDefinition("Height")
            };

            // Order of adding sets the initial grid order: general, local grid coordinates,
            // ellipsoidal height, geoid separation, then angle sets.
            result.AddRange(coordinateProperties.LocalGridProperties);
            result.Add(coordinateProperties.LocalGridEllipsoidalHeightProperty);
            result.Add(coordinateProperties.LocalGridGeoidSeparationProperty);

            result.AddRange(GetPropertyDefinitions(nameof(Properties.Resources.Heading_SetOfAngles)));

            // The wizard button is registered only when the feature checks out; otherwise the
            // category has no button.
            if (Licensing.LicenseManager.Instance.TryCheckOut(Branding.Product.Features.Processing_TPS))
            {
                var setup = (TPSInstrumentSetupViewModel)appViewModel.TPSInstrumentSetup;
#if OTHER_DOMAIN_VERSION
                RegisterCategoryButton(
                    ApplicationCommand.Create("SetsOfAnglesDataEditor", false),
                    new TPSInstrumentSetupParameters(DocumentContext, new[] { ObjectProvider<Dom.Tps.TPSInstrumentSetup>.TryCreate(setup.BoxedObject) }),
                    WizardWindow.FirstStep,
                    tooltip: Properties.Resources.Tooltip_OpenSetsOfAnglesWizard);
#endif
            }

            return result;
        }

        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            // Both refreshes depend on fields set in GetPropertyDefinitions, so they run only
            // after it has found a technical point.
            if (technicalPointViewModel != null)
            {
                RefreshOrdinateVisibility(technicalPointViewModel, coordinateProperties);
                UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);
            }
        }

        /// <summary>
        /// Coordinate order and shown values follow project settings, so both are reapplied
        /// whenever settings change.
        /// </summary>
        protected override void OnProjectSettingsChanged()
        {
            base.OnProjectSettingsChanged();

            if (technicalPointViewModel != null)
            {
                RefreshOrdinateVisibility(technicalPointViewModel, coordinateProperties);
                UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);
            }
        }

        /// <summary>
        /// EastingNorthing puts easting first; any other setting puts northing first.
        /// </summary>
        private void UpdateCoordinateOrder(Dom.Persistence.Settings.IProjectSettings settings)
        {
            if (settings.CoordinateSystemSettings.CoordinateOrder == Dom.Persistence.Settings.CoordinateOrder.EastingNorthing)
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
