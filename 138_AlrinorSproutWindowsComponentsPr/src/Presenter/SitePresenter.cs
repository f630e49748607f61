/*
 * Builds the property-grid definitions for a site and keeps its WGS84 position fields in line with
 * the chosen display kind. GetPropertyDefinitions fetches the basic-info definitions. When the
 * site's shape is a PositionViewModel, it also adds an output selector plus ellipsoidal and
 * Cartesian field groups, keeps them in fields and subscribes to PropertyChanged. Attaching the
 * presenter and each Shape change call RefreshWGS84PositionOutput, which shows one group and hides
 * the other, and detaching removes the subscription.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using ISite = Alrinor.Sprout.Dom.Features.ISite;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    internal class SitePresenter : EntityPresenter<ISite>
    {
        private SiteViewModel siteViewModel;
        /// <summary>
        /// These two lists stay null until GetPropertyDefinitions finds a PositionViewModel shape,
        /// and the refresh relies on that to do nothing for sites without a position.
        /// </summary>
        private List<PropertyDefinition> wgs84CartesianPositionProperties;
        private List<PropertyDefinition> wgs84EllipsoidalPositionProperties;
        private PropertyDefinition wgs84PositionOutput;

        public SitePresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        public override ICollection<Operation> ApplyModifications()
        {
            // Position edits are applied to the view model first, then a shape that is an
            // IPosition is replaced with the stored PositionViewModel; no operations are returned.
            siteViewModel?.UpdatePosition();
            if (siteViewModel?.Shape is IPosition)
            {
                siteViewModel.Shape = siteViewModel.PositionViewModel;
            }
            return null;
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // get property definitions for the basic (non position related) info
            siteViewModel = ViewModel as SiteViewModel;
            if (siteViewModel == null) return null;
            var propertyDefinitions = GetPropertyDefinitions(Properties.Resources.REF_BASICINFO);

            // now get position related properties
            var positionViewModel = siteViewModel.Shape as PositionViewModel;
            // A site whose shape is not a PositionViewModel gets only the basic-info definitions,
            // with no subscription and no position groups.
            if (positionViewModel == null) return propertyDefinitions;
            siteViewModel.PositionViewModel = positionViewModel;
            siteViewModel.PropertyChanged += OnPropertyChanged;

            wgs84PositionOutput = GetPropertyDefinition(Properties.Resources.REF_WGS84POSITIONOUTPUT);
            wgs84EllipsoidalPositionProperties = GetPropertyDefinitions(Properties.Resources.REF_WGS84ELLIPSOIDALPOSITION);
            wgs84CartesianPositionProperties = GetPropertyDefinitions(Properties.Resources.REF_WGS84CARTESIANPOSITION);

            // The grid receives basic info first, then the output selector, then the ellipsoidal
            // group and then the Cartesian group.
            propertyDefinitions.Add(wgs84PositionOutput);
            propertyDefinitions.AddRange(wgs84EllipsoidalPositionProperties);
            propertyDefinitions.AddRange(wgs84CartesianPositionProperties);

            return propertyDefinitions;
        }

        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            // This runs on attach so that the initial visibility matches the active display kind
            // before any Shape change happens.
            RefreshWGS84PositionOutput();
        }

        protected override void OnPresenterDetached()
        {
            base.OnPresenterDetached();
            if (siteViewModel == null) return;
            siteViewModel.PropertyChanged -= OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to the Shape property trigger a refresh, and every other property name
            // is ignored.
            if (!string.Equals(e.PropertyName, Properties.Resources.REF_SHAPE))
            {
                return;
            }
            RefreshWGS84PositionOutput();
        }

        private void RefreshWGS84PositionOutput()
        {
            if (siteViewModel == null) return;
            if (wgs84CartesianPositionProperties == null) return;
            if (wgs84EllipsoidalPositionProperties == null) return;

            bool showCartesian;
            bool showEllipsoidal;

            var positionDisplayKind = siteViewModel.ActiveWGS84PositionDisplayKind;

            // Geodetic shows the ellipsoidal fields and hides the Cartesian ones, Cartesian does
            // the reverse, and any other kind throws.
            switch (positionDisplayKind)
            {
                case CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic:
                    showCartesian = false;
                    showEllipsoidal = true;
                    break;
                case CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian:
                    showCartesian = true;
                    showEllipsoidal = false;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            foreach (var propertyDefinition in wgs84CartesianPositionProperties)
            {
                ((PropertyGridViewModel)this.PropertyViewModel).SetPropertyVisibility(this, propertyDefinition,
                    showCartesian);
            }

            foreach (var propertyDefinition in wgs84EllipsoidalPositionProperties)
            {
                ((PropertyGridViewModel)this.PropertyViewModel).SetPropertyVisibility(this, propertyDefinition,
                    showEllipsoidal);
            }
        }
    }
}
