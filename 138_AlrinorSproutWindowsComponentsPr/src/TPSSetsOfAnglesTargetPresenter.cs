using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed class TPSSetsOfAnglesTargetPresenter : EntityPresenter<ITPSSetsOfAnglesTarget>
    {
        /// <summary>
        /// Filled only when the target has a technical point; otherwise these stay null and are
        /// still passed to SetVisibility and EnsurePropertyOrder.
        /// </summary>
        PropertyDefinition eastingProperty;
        PropertyDefinition ellipsoidalHeightProperty;
        PropertyDefinition geoidSeparationProperty;
        PropertyDefinition northingProperty;

        public TPSSetsOfAnglesTargetPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            TPSSetsOfAnglesTargetViewModel model = (TPSSetsOfAnglesTargetViewModel)ViewModel;
            var result = GetPropertyDefinitions(
                PropertyDefinitionKeys.TPSSetsOfAnglesTarget_Common);
            if(model.TechnicalPoint != null)
            {
                List<PropertyDefinition> propertyDefinitions = GetPropertyDefinitions(
                                            PropertyDefinitionKeys.TPSSetsOfAnglesTarget_Easting,
                                            PropertyDefinitionKeys.TPSSetsOfAnglesTarget_Northing);

                // Relies on the returned list following the order of the names asked for: easting
                // first, northing second.
                eastingProperty = propertyDefinitions[0];
                northingProperty = propertyDefinitions[1];
                // Easting and northing are added in this fixed order here; UpdateCoordinateOrder
                // may swap them later.
                result.AddRange(propertyDefinitions);

                geoidSeparationProperty = GetPropertyDefinition(
                                              PropertyDefinitionKeys.TPSSetsOfAnglesTarget_GeoidSeparation);
                ellipsoidalHeightProperty = GetPropertyDefinition(
                                                PropertyDefinitionKeys.TPSSetsOfAnglesTarget_EllipsoidalHeight);
                // Height fields are always added and start visible; RefreshCoordinateProperties
                // hides them outside ellipsoidal display.
                result.Add(geoidSeparationProperty);
                result.Add(ellipsoidalHeightProperty);
            }

            // The count property appears only when at least one observation exists.
            if (model.Observations.Count > 0)
            {
                result.AddRange(GetPropertyDefinitions(
                                    PropertyDefinitionKeys.TPSSetsOfAnglesTarget_Count));
            }
            if (model.Reduced != null)
            {
                var definitions = GetPropertyDefinitions(
                                       PropertyDefinitionKeys.TPSSetsOfAnglesTarget_ReducedHelp);
                result.AddRange(definitions);
                // The flyout is registered under the same category name as the help definitions
                // added just above.
#if OTHER_DOMAIN_VERSION
                RegisterCategoryFlyout(
                    PropertyDefinitionKeys.TPSSetsOfAnglesTarget_ReducedHelp, 
                    new EnhancedFlyout() {Title = Resources.FlyoutTitle_ReducedMeasurement},
                    new ReducedMeasurementFlyoutViewModel(model.Reduced, DocumentContext), 
                    ResourceKinds.VisualizeKind,
                    ResourcesExporting.Dom_ReducedMeasurementModule,
                    null);
#endif
            }
            return result;
        }

        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();
            // Visibility and order are applied on attach because the definitions are built with
            // their default state.
            RefreshCoordinateProperties(DocumentContext.CoordinateSystemSettings.Current);
            UpdateCoordinateOrder(DocumentContext.CoordinateSystemSettings.Current);
        }

        protected override void OnProjectSettingsChanged()
        {
            // Settings are read before the base handler runs, and that same instance is used for
            // both updates below.
            var changedSettings = DocumentContext.CoordinateSystemSettings.Current;

            base.OnProjectSettingsChanged();
            RefreshCoordinateProperties(changedSettings);
            UpdateCoordinateOrder(changedSettings);
        }

        private void RefreshCoordinateProperties(ICoordinateSystemSettings settings)
        {
            // Geoid separation and ellipsoidal height are shown only in ellipsoidal display mode
            // and hidden in every other mode.
            if (settings.CoordinateDisplay == CoordinateDisplay.Ellipsoidal)
            {
                PropertyViewModel.SetVisibility(geoidSeparationProperty, true);
                PropertyViewModel.SetVisibility(ellipsoidalHeightProperty, true);
            }
            else
            {
                PropertyViewModel.SetVisibility(geoidSeparationProperty, false);
                PropertyViewModel.SetVisibility(ellipsoidalHeightProperty, false);
            }
        }

        private void UpdateCoordinateOrder(ICoordinateSystemSettings settings)
        {
            // Any order other than EastNorth places northing before easting.
            if (settings.CoordinateOrder != CoordinateOrder.EastingNorthing)
                EnsurePropertyOrder(northingProperty, eastingProperty);
            else
                EnsurePropertyOrder(eastingProperty, northingProperty);
        }
    }
}
