/*
 * Builds the property-grid rows for a foresight target and keeps some of them in step with the
 * project's coordinate settings. GetPropertyDefinitions assembles the rows from the entity's own
 * definitions plus optional categories for its technical point, observations and reduced
 * measurement. It keeps the easting, northing, geoid separation and ellipsoidal height definitions
 * in fields. When the presenter is attached or project settings change, the stored settings show
 * or hide the two height rows and order the easting and northing rows.
 */
#region Using...

using System.Collections.Generic;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Controls;

#endregion

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Holds the coordinate-related definitions between GetPropertyDefinitions and the later attach
    /// and settings-change callbacks, which read them.
    /// </summary>
    internal sealed class ForesightTargetPresenter : EntityPresenter<ITPSMeasureForesightTarget>
    {
        #region Fields

        /// <summary>
        /// These four fields are assigned only when the view model has a TechnicalPoint; otherwise
        /// they keep their default null.
        /// </summary>
        private PropertyDefinition eastingProperty;
        private PropertyDefinition ellipsoidalHeightProperty;
        private PropertyDefinition geoidSeparationProperty;
        private PropertyDefinition northingProperty;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ForesightTargetPresenter" /> class.
        /// </summary>
        /// <param name="propertyViewModel">The property view model.</param>
        public ForesightTargetPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     Returns a list of property definitions which have to be shown by the PropertyGrid.
        /// </summary>
        /// <returns>A list of PropertyDefinition objects or null.</returns>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // A direct cast, so a ViewModel of any other type throws InvalidCastException instead
            // of yielding null.
            var tpsMeasureForesightTargetViewModel = (TPSMeasureForesightTargetViewModel) ViewModel;

            var list = GetPropertyDefinitions(nameof(ITPSMeasureForesightTarget));

            if (tpsMeasureForesightTargetViewModel.TechnicalPoint != null)
            {
                var coordinatesProperties =
                    GetPropertyDefinitions(nameof(tpsMeasureForesightTargetViewModel.TechnicalPoint));
                // Relies on the technical point's definitions listing easting first and northing
                // second, so that group needs at least two entries.
                this.eastingProperty = coordinatesProperties[0];
                this.northingProperty = coordinatesProperties[1];
                list.AddRange(coordinatesProperties);

                // Looked up by literal name rather than taken from the technical point group, so
                // both rows can be shown or hidden separately later.
                this.geoidSeparationProperty =
                    this.GetPropertyDefinition("GeoidSeparation");
                this.ellipsoidalHeightProperty =
                    this.GetPropertyDefinition("EllipsoidalHeight");
                list.Add(this.geoidSeparationProperty);
                list.Add(this.ellipsoidalHeightProperty);
            }

            // An empty observation collection adds no Observations category at all.
            if (tpsMeasureForesightTargetViewModel.Observations.Count > 0)
            {
                list.AddRange(GetPropertyDefinitions(nameof(tpsMeasureForesightTargetViewModel.Observations)));
            }

            if (tpsMeasureForesightTargetViewModel.Reduced != null)
            {
                list.AddRange(GetPropertyDefinitions(nameof(tpsMeasureForesightTargetViewModel.Reduced)));

                // Registers a flyout for the Reduced category, backed by a view model over the
                // same Reduced object and the presenter's document context.
                var flyoutHost = new EnhancedFlyout {Title = Properties.Resources.FlyoutTitle_ReducedMeasurement};
                this.RegisterCategoryFlyout(nameof(tpsMeasureForesightTargetViewModel.Reduced),
                    flyoutHost,
                    new ReducedMeasurementFlyoutViewModel(tpsMeasureForesightTargetViewModel.Reduced,
                        this.DocumentContext), 3, null,
                    null);
            }

            return list;
        }

        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();
            // Visibility runs before ordering. Both use the coordinate settings current at attach
            // time.
            this.RefreshCoordinateProperties(this.DocumentContext.CoordinateSystemSettings.Current);
            this.UpdateCoordinateOrder(this.DocumentContext.CoordinateSystemSettings.Current);
        }


        protected override void OnProjectSettingsChanged()
        {
            // The settings object is read once before the base call, and that same instance drives
            // both updates below.
            var settings = this.DocumentContext.CoordinateSystemSettings.Current;
            base.OnProjectSettingsChanged();
            this.RefreshCoordinateProperties(settings);
            this.UpdateCoordinateOrder(settings);
        }

        #endregion

        #region Methods

        private void RefreshCoordinateProperties(ICoordinateSystemSettings settings)
        {
            // Only the LocalHeight display shows geoid separation and ellipsoidal height. Every
            // other display mode hides both.
            if (settings.CoordinateDisplay == CoordinateDisplay.LocalHeight)
            {
                this.PropertyViewModel.SetPropertyVisibility(this, this.geoidSeparationProperty, true);
                this.PropertyViewModel.SetPropertyVisibility(this, this.ellipsoidalHeightProperty, true);
            }
            else
            {
                this.PropertyViewModel.SetPropertyVisibility(this, this.geoidSeparationProperty, false);
                this.PropertyViewModel.SetPropertyVisibility(this, this.ellipsoidalHeightProperty, false);
            }
        }

        private void UpdateCoordinateOrder(ICoordinateSystemSettings settings)
        {
            // EastingNorthing puts easting before northing. Any other CoordinateOrder value puts
            // northing first.
            if (settings.CoordinateOrder == CoordinateOrder.EastingNorthing)
            {
                EnsurePropertyOrder(this.eastingProperty, this.northingProperty);
            }
            else
            {
                EnsurePropertyOrder(this.northingProperty, this.eastingProperty);
            }
        }

        #endregion
    }
}
