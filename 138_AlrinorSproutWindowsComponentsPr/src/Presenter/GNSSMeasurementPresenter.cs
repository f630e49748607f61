/*
 * Drives the property grid for a GNSS measurement. GetPropertyDefinitions builds every property
 * definition and caches groups of them in fields. FilterProperties, OnPresenterAttached and
 * OnProjectSettingsChanged then use those fields to set coordinate row visibility,
 * easting/northing order and the quality section. In the quality section, each update shows at
 * most one group of rows. That group is picked from two selections on the view model's
 * QualityDisplayManager: a quality kind and a coordinate system kind. Handlers subscribed on
 * attach and removed on detach repeat that pick whenever either selection changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.GNSS;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Windows.Components.Contracts;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using static Alrinor.Sprout.Dom.Windows.QualityDisplayManager;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    /// <summary>
    /// UpdateCoordinateQualityDisplayKinds and UpdatePositionQualityDisplay cast ViewModel directly
    /// to GNSSMeasurementViewModel, so they require that type. The attach and detach hooks only
    /// test for it with a pattern match.
    /// </summary>
    internal sealed class GNSSMeasurementPresenter : EntityPresenter<IGNSSMeasurement>
    {
        public GNSSMeasurementPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        /// <summary>
        /// Runs the base filtering first and then reapplies ordinate visibility. The coordinate
        /// rows' final visibility therefore comes from the coordinate display manager.
        /// </summary>
        public override void FilterProperties()
        {
            base.FilterProperties();

            // The as-cast yields null when the view model does not implement
            // IHaveCoordinateDisplayManager.
            RefreshOrdinateVisibility(ViewModel as IHaveCoordinateDisplayManager, coordinateProperties);
        }

        /// <summary>
        /// Builds the full definition list in a fixed order: coordinates, the ordered coordinate
        /// groups, the quality output selector and precision kind, and then the coordinate quality,
        /// standard deviation and stochastics groups. Each group is also stored in a field so later
        /// updates can toggle its visibility. This method must run before the update methods, which
        /// read those fields.
        /// </summary>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            var result = new List<PropertyDefinition>();

            coordinateProperties = new CoordinatePropertyDefinitions();
            result.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.Coordinates));

            coordinateProperties = new CoordinatePropertyDefinitions()
            {
                LocalPositionSelector = GetPropertyDefinition(PropertyDefinitionKeys.LocalPosition),
            };

            // Easting and northing are kept in fields so UpdateCoordinateOrder can swap them. They
            // also open the LocalGridProperties list below, in easting-then-northing order.
            eastingProperty = GetPropertyDefinition(PropertyDefinitionKeys.Easting);
            northingProperty = GetPropertyDefinition(PropertyDefinitionKeys.Northing);
            
            coordinateProperties.LocalGridGeoidSeparationProperty = GetPropertyDefinition(PropertyDefinitionKeys.LocalGridGeoidSeparation);
            coordinateProperties.LocalGridEllipsoidalHeightProperty = GetPropertyDefinition(PropertyDefinitionKeys.LocalGridEllipsoidalHeight);

            coordinateProperties.LocalGridProperties = new List<PropertyDefinition>
                {
                    eastingProperty,
                    northingProperty,
                    GetPropertyDefinition(PropertyDefinitionKeys.LocalGridElevation),
                };
            coordinateProperties.LocalGeodeticProperties = GetPropertyDefinitions(PropertyDefinitionKeys.LocalEllipsoidal);
            coordinateProperties.LocalCartesianProperties = GetPropertyDefinitions(PropertyDefinitionKeys.LocalCartesian);
            coordinateProperties.WGS84PositionSelector = GetPropertyDefinition(PropertyDefinitionKeys.WGS84Position);
            coordinateProperties.WGS84GeodeticProperties = GetPropertyDefinitions(PropertyDefinitionKeys.WGS84Ellipsoidal);
            coordinateProperties.WGS84CartesianProperties = GetPropertyDefinitions(PropertyDefinitionKeys.WGS84Cartesian);

            coordinateProperties.SetAllReadOnly();

            // The read-only flag is applied before the ordered coordinate definitions are appended
            // to the result.
            result.AddRange(coordinateProperties.AllOrderedProperties);

            // Kept in a field because UpdateCoordinateQualityDisplayKinds hides this selector when
            // only one coordinate system is offered.
            positionQualityOutputSelector = GetPropertyDefinition(PropertyDefinitionKeys.PositionQualityOutputSelector);
            result.Add(positionQualityOutputSelector);
            result.Add(GetPropertyDefinition(PropertyDefinitionKeys.PrecisionKind));
            // Five coordinate quality groups, one for each CoordinateQualityDisplayKind handled in
            // UpdatePositionQualityDisplay. They are shown when the quality kind is
            // CoordinateQuality.
            coordinateQualityLocalGridProperties = GetPropertyDefinitions(PropertyDefinitionKeys.CoordinateQualityLocalGrid);
            coordinateQualityLocalCartesianProperties = GetPropertyDefinitions(PropertyDefinitionKeys.CoordinateQualityLocalCartesian);
            coordinateQualityLocalEllipsodialProperties = GetPropertyDefinitions(PropertyDefinitionKeys.CoordinateQualityLocalEllipsodial);
            coordinateQualityWgs84EllipsodialProperties = GetPropertyDefinitions(PropertyDefinitionKeys.CoordinateQualityWGS84Ellipsodial);
            coordinateQualityWgs84CartesianProperties = GetPropertyDefinitions(PropertyDefinitionKeys.CoordinateQualityWGS84Cartesian);
            result.AddRange(coordinateQualityLocalGridProperties);
            result.AddRange(coordinateQualityLocalCartesianProperties);
            result.AddRange(coordinateQualityLocalEllipsodialProperties);
            result.AddRange(coordinateQualityWgs84EllipsodialProperties);
            result.AddRange(coordinateQualityWgs84CartesianProperties);
            // The local grid standard deviation comes in two lists, one per axis order.
            // UpdatePositionQualityDisplay picks between them by CoordinateOrder. The order in
            // which groups are appended to the result differs from the order of the fields.
            standardDeviationLocalGridPropertiesNorthingEasting = GetPropertyDefinitions(PropertyDefinitionKeys.StandardDeviationLocalGridNorthingEasting);
            standardDeviationLocalGridPropertiesEastingNorthing = GetPropertyDefinitions(PropertyDefinitionKeys.StandardDeviationLocalGridEastingNorthing);
            standardDeviationLocalCartesianProperties = GetPropertyDefinitions(PropertyDefinitionKeys.StandardDeviationLocalCartesian);
            standardDeviationLocalEllipsoidalProperties = GetPropertyDefinitions(PropertyDefinitionKeys.StandardDeviationLocalEllipsodial);
            result.AddRange(standardDeviationLocalGridPropertiesNorthingEasting);
            result.AddRange(standardDeviationLocalGridPropertiesEastingNorthing);
            result.AddRange(standardDeviationLocalEllipsoidalProperties);
            result.AddRange(standardDeviationLocalCartesianProperties);

            // The WGS84 standard deviation groups complete the six groups shown when the quality
            // kind is StandardDeviation.
            standardDeviationWgs84EllipsoidalProperties = GetPropertyDefinitions(PropertyDefinitionKeys.StandardDeviationWGS84Ellipsodial);
            standardDeviationWgs84CartesianProperties = GetPropertyDefinitions(PropertyDefinitionKeys.StandardDeviationWGS84Cartesian);
            result.AddRange(standardDeviationWgs84EllipsoidalProperties);
            result.AddRange(standardDeviationWgs84CartesianProperties);
            // Five stochastics groups, shown when the quality kind is Quality.
            stochasticsLocalGridProperties = GetPropertyDefinitions(PropertyDefinitionKeys.StochasticsLocalGrid);
            stochasticsWgs84EllipsoidalProperties = GetPropertyDefinitions(PropertyDefinitionKeys.StochasticsWGS84Ellipsodial);
            stochasticsWgs84CartesianProperties = GetPropertyDefinitions(PropertyDefinitionKeys.StochasticsWGS84Cartesian);
            stochasticsLocalEllipsoidalProperties = GetPropertyDefinitions(PropertyDefinitionKeys.StochasticsLocalEllipsodial);
            stochasticsLocalCartesianProperties = GetPropertyDefinitions(PropertyDefinitionKeys.StochasticsLocalCartesian);
            result.AddRange(stochasticsLocalGridProperties);
            result.AddRange(stochasticsWgs84EllipsoidalProperties);
            result.AddRange(stochasticsWgs84CartesianProperties);
            result.AddRange(stochasticsLocalEllipsoidalProperties);
            result.AddRange(stochasticsLocalCartesianProperties);

            // Tracking starts only after coordinateProperties holds every group assigned above.
            TrackCoordinateDisplayChanges(ViewModel as IHaveCoordinateDisplayManager, coordinateProperties);

            // The coordinate system list must be rebuilt first, because that also sets
            // SelectedCoordinateQualityDisplayKind. The next call reads that selection.
            UpdateCoordinateQualityDisplayKinds();

            UpdatePositionQualityDisplay();

            return result;
        }

        /// <summary>
        /// Builds the base view model, then resolves the measurement leaf from the chain entity
        /// through the item's ERef. It computes that measurement's position through an
        /// ExtendedGNSSChain in the document's perspective. The item's entity must be a GNSSChain,
        /// and the base result must be a GNSSMeasurementViewModel, or the casts throw.
        /// </summary>
        protected override IGNSSMeasurement CreateViewModel(PropertyGridItem item)
        {
            var result = (GNSSMeasurementViewModel)base.CreateViewModel(item);
            var chain = (GNSSChain)item.Entity;
            var measurement = item.ERef.GetLeaf<GNSSMeasurement>(chain);

            var extendedChain = new ExtendedGNSSChain(chain, DocumentContext.Perspective);
            var position = extendedChain.ComputePosition(measurement);
            // When no position can be computed, Extended is not assigned and keeps whatever value
            // the base view model gave it.
            if (position != null)
            {
                // The backsight flag is true only when the chain kind is Backsight. The data
                // source and the perspective come from the same extended chain and context used to
                // compute the position.
                result.Extended = new ExtendedGNSSMeasurement(measurement, position, chain.ChainKind == GNSSChainKind.Backsight, extendedChain.DataSource, DocumentContext.Perspective);
            }
            return result;
        }

        /// <summary>
        /// After base attachment, this applies ordinate visibility and the easting/northing order
        /// from the current project settings. Only then does it subscribe to both quality selection
        /// events so later changes re-run UpdatePositionQualityDisplay.
        /// </summary>
        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            RefreshOrdinateVisibility(ViewModel as IHaveCoordinateDisplayManager, coordinateProperties);

            UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);

            // The subscriptions are skipped when the view model is another type.
            // OnPresenterDetached applies the same test when removing them.
            if (ViewModel is GNSSMeasurementViewModel viewModel)
            {
                viewModel.QualityDisplayManager.CoordinateQualityKindChanged += OnCoordinateQualityKindChanged;
                viewModel.QualityDisplayManager.QualityKindChanged += OnQualityKindChanged;
            }
        }

        /// <summary>
        /// Unsubscribes before the base detach, the mirror image of the attach order. The same
        /// handlers must be removed so the quality display manager keeps no references to this
        /// presenter.
        /// </summary>
        protected override void OnPresenterDetached()
        {
            if (ViewModel is GNSSMeasurementViewModel viewModel)
            {
                viewModel.QualityDisplayManager.CoordinateQualityKindChanged -= OnCoordinateQualityKindChanged;
                viewModel.QualityDisplayManager.QualityKindChanged -= OnQualityKindChanged;
            }

            base.OnPresenterDetached();
        }

        /// <summary>
        /// Project settings can change the Show flags and CoordinateOrder. So this repeats the
        /// attach refresh, rebuilds the offered coordinate systems, and reselects the visible
        /// quality group.
        /// </summary>
        protected override void OnProjectSettingsChanged()
        {
            base.OnProjectSettingsChanged();

            RefreshOrdinateVisibility(ViewModel as IHaveCoordinateDisplayManager, coordinateProperties);

            UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);

            UpdateCoordinateQualityDisplayKinds();

            UpdatePositionQualityDisplay();
        }

        /// <summary>
        /// A change of coordinate system selection only affects which quality group is visible, so
        /// the handler recomputes that.
        /// </summary>
        private void OnCoordinateQualityKindChanged(object sender, EventArgs args)
        {
            UpdatePositionQualityDisplay();
        }

        /// <summary>
        /// A change of quality kind likewise only needs the visible group recomputed.
        /// </summary>
        private void OnQualityKindChanged(object sender, EventArgs args)
        {
            UpdatePositionQualityDisplay();
        }

        /// <summary>
        /// EastingNorthing puts easting first. Every other CoordinateOrder value puts northing
        /// first.
        /// </summary>
        private void UpdateCoordinateOrder(IProjectSettings settings)
        {
            if (settings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.EastingNorthing)
            {
                EnsurePropertyOrder(eastingProperty, northingProperty);
            }
            else
            {
                EnsurePropertyOrder(northingProperty, eastingProperty);
            }
        }

        /// <summary>
        /// Rebuilds the coordinate systems offered by the quality output selector. LocalGrid is
        /// always added first, and the others follow in a fixed order when their Show flag is set.
        /// For example, with only ShowLocalGeodetic and ShowWGS84Cartesian set, the list is
        /// LocalGrid, LocalGeodetic, WGS84Cartesian. The selection is then reset to the first
        /// entry, so every rebuild discards the previous choice and selects LocalGrid.
        /// </summary>
        private void UpdateCoordinateQualityDisplayKinds()
        {
            var viewModel = (GNSSMeasurementViewModel)ViewModel;
            var qualityManager = viewModel.QualityDisplayManager;
            var currentSettings = ActiveProject.ProjectSettings.Current;

            // The appender is disposed at the end of this block, before Count and First are read
            // below.
            using (var coordinateQualityDisplayItems = new BindableCollectionAppender<EnumValue>(qualityManager.CoordinateQualityDisplayKinds))
            {
                // Clearing first means the list never grows across repeated calls; each call
                // starts from an empty list.
                coordinateQualityDisplayItems.Clear();

                coordinateQualityDisplayItems.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid));
                if (currentSettings.CoordinateSystemSettings.ShowLocalGeodetic)
                {
                    coordinateQualityDisplayItems.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic));
                }
                if (currentSettings.CoordinateSystemSettings.ShowLocalCartesian)
                {
                    coordinateQualityDisplayItems.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian));
                }
                if (currentSettings.CoordinateSystemSettings.ShowWGS84Geodetic)
                {
                    coordinateQualityDisplayItems.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic));
                }
                if (currentSettings.CoordinateSystemSettings.ShowWGS84Cartesian)
                {
                    coordinateQualityDisplayItems.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian));
                }
            }

            // LocalGrid is always added, so a count of one means no other system is enabled. A
            // selector with a single choice is hidden.
            if (qualityManager.CoordinateQualityDisplayKinds.Count == 1)
            {
                PropertyViewModel.SetPropertyVisibility(positionQualityOutputSelector, false);
            }
            else
            {
                PropertyViewModel.SetPropertyVisibility(positionQualityOutputSelector, true);
            }

            // This assignment goes through the manager's setter, which may raise
            // CoordinateQualityKindChanged while the presenter is attached.
            qualityManager.SelectedCoordinateQualityDisplayKind = qualityManager.CoordinateQualityDisplayKinds.First();
        }

        /// <summary>
        /// Picks one group with a two-level switch: the quality kind picks the family and the
        /// coordinate system picks the group within it. For example, StandardDeviation with
        /// LocalGrid and EastingNorthing order picks
        /// standardDeviationLocalGridPropertiesEastingNorthing. Any unmatched kind at either level
        /// returns early and leaves all visibility unchanged.
        /// </summary>
        private void UpdatePositionQualityDisplay()
        {
            var qualityDisplayManager = ((GNSSMeasurementViewModel)ViewModel).QualityDisplayManager;
            // Both selections must be non-null, because their Value is cast straight to the enum
            // types.
            var actualQuality = (QualityDisplayManager.QualityDisplayKind)qualityDisplayManager.SelectedQualityKind.Value;
            var coordinateQuality = (QualityDisplayManager.CoordinateQualityDisplayKind)qualityDisplayManager.SelectedCoordinateQualityDisplayKind.Value;

            List<PropertyDefinition> visibleProperties;

            switch (actualQuality)
            {
                case QualityDisplayManager.QualityDisplayKind.CoordinateQuality:
                {
                    switch (coordinateQuality)
                    {
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid:
                            visibleProperties = coordinateQualityLocalGridProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic:
                            visibleProperties = coordinateQualityWgs84EllipsodialProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian:
                            visibleProperties = coordinateQualityWgs84CartesianProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic:
                            visibleProperties = coordinateQualityLocalEllipsodialProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian:
                            visibleProperties = coordinateQualityLocalCartesianProperties;
                            break;
                        default:
                            return;
                    }
                    break;
                }
                    
                case QualityDisplayManager.QualityDisplayKind.StandardDeviation:
                {
                    switch (coordinateQuality)
                    {
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid:
                            // The axis order here is read from DocumentContext's coordinate system
                            // settings.
                            if (DocumentContext.CoordinateSystemSettings.Current.CoordinateOrder == CoordinateOrder.EastingNorthing)
                            {
                                visibleProperties = standardDeviationLocalGridPropertiesEastingNorthing;
                            }
                            else
                            {
                                visibleProperties = standardDeviationLocalGridPropertiesNorthingEasting;
                            }
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic:
                            visibleProperties = standardDeviationWgs84EllipsoidalProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian:
                            visibleProperties = standardDeviationWgs84CartesianProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic:
                            visibleProperties = standardDeviationLocalEllipsoidalProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian:
                            visibleProperties = standardDeviationLocalCartesianProperties;
                            break;
                        default:
                            return;
                    }
                    break;
                }
                    
                case QualityDisplayManager.QualityDisplayKind.Quality:
                {
                    switch (coordinateQuality)
                    {
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid:
                            visibleProperties = stochasticsLocalGridProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic:
                            visibleProperties = stochasticsWgs84EllipsoidalProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian:
                            visibleProperties = stochasticsWgs84CartesianProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic:
                            visibleProperties = stochasticsLocalEllipsoidalProperties;
                            break;
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian:
                            visibleProperties = stochasticsLocalCartesianProperties;
                            break;
                        default:
                            return;
                    }
                    break;
                }
                    
                // An unknown quality kind returns before anything is hidden.
                default:
                    return;
            }

            // All sixteen groups are hidden before the chosen one is shown, so the previously
            // shown group disappears. The chosen group is hidden and then shown again in the same
            // pass.
            PropertyViewModel.SetPropertyVisibility(coordinateQualityLocalGridProperties, false);
            PropertyViewModel.SetPropertyVisibility(coordinateQualityLocalCartesianProperties, false);
            PropertyViewModel.SetPropertyVisibility(coordinateQualityLocalEllipsodialProperties, false);
            PropertyViewModel.SetPropertyVisibility(coordinateQualityWgs84EllipsodialProperties, false);
            PropertyViewModel.SetPropertyVisibility(coordinateQualityWgs84CartesianProperties, false);
            PropertyViewModel.SetPropertyVisibility(standardDeviationWgs84CartesianProperties, false);
            PropertyViewModel.SetPropertyVisibility(standardDeviationWgs84EllipsoidalProperties, false);
            PropertyViewModel.SetPropertyVisibility(standardDeviationLocalEllipsoidalProperties, false);
            PropertyViewModel.SetPropertyVisibility(standardDeviationLocalCartesianProperties, false);
            PropertyViewModel.SetPropertyVisibility(standardDeviationLocalGridPropertiesEastingNorthing, false);
            PropertyViewModel.SetPropertyVisibility(standardDeviationLocalGridPropertiesNorthingEasting, false);
            PropertyViewModel.SetPropertyVisibility(stochasticsWgs84CartesianProperties, false);
            PropertyViewModel.SetPropertyVisibility(stochasticsWgs84EllipsoidalProperties, false);
            PropertyViewModel.SetPropertyVisibility(stochasticsLocalEllipsoidalProperties, false);
            PropertyViewModel.SetPropertyVisibility(stochasticsLocalCartesianProperties, false);
            PropertyViewModel.SetPropertyVisibility(stochasticsLocalGridProperties, false);

            // Only the one chosen group ends up visible.
            PropertyViewModel.SetPropertyVisibility(visibleProperties, true);
        }

        /// <summary>
        /// Holds the coordinate groups built in GetPropertyDefinitions. FilterProperties, the
        /// attach hook and the settings hook all pass it to RefreshOrdinateVisibility.
        /// </summary>
        private CoordinatePropertyDefinitions coordinateProperties;
        private PropertyDefinition eastingProperty;
        private PropertyDefinition northingProperty;
        /// <summary>
        /// These group fields stay null until GetPropertyDefinitions assigns them.
        /// </summary>
        private List<PropertyDefinition> coordinateQualityLocalGridProperties;
        private List<PropertyDefinition> coordinateQualityLocalCartesianProperties;
        private List<PropertyDefinition> coordinateQualityLocalEllipsodialProperties;
        private List<PropertyDefinition> coordinateQualityWgs84EllipsodialProperties;
        private List<PropertyDefinition> coordinateQualityWgs84CartesianProperties;
        /// <summary>
        /// Two local grid standard deviation variants; only the one matching the current
        /// CoordinateOrder is ever made visible.
        /// </summary>
        private List<PropertyDefinition> standardDeviationLocalGridPropertiesNorthingEasting;
        private List<PropertyDefinition> standardDeviationLocalGridPropertiesEastingNorthing;
        private List<PropertyDefinition> standardDeviationLocalCartesianProperties;
        private List<PropertyDefinition> standardDeviationLocalEllipsoidalProperties;
        private List<PropertyDefinition> standardDeviationWgs84EllipsoidalProperties;
        private List<PropertyDefinition> standardDeviationWgs84CartesianProperties;
        private List<PropertyDefinition> stochasticsLocalGridProperties;
        private List<PropertyDefinition> stochasticsWgs84EllipsoidalProperties;
        private List<PropertyDefinition> stochasticsWgs84CartesianProperties;
        private List<PropertyDefinition> stochasticsLocalEllipsoidalProperties;
        private List<PropertyDefinition> stochasticsLocalCartesianProperties;
        /// <summary>
        /// Hidden when LocalGrid is the only offered coordinate system, and shown otherwise.
        /// </summary>
        private PropertyDefinition positionQualityOutputSelector;
        }
}
