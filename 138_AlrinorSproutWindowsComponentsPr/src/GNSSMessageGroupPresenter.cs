/*
 * Builds property-grid rows for a GNSS message group from the kinds of data it contains, and keeps
 * an iono-model coefficient flyout matched to the selected model. GetPropertyDefinitions stores
 * the view model in a field and creates the flyout view model only when global or regional iono
 * models exist. OnPresenterAttached and OnPresenterDetached add and remove a PropertyChanged
 * handler that passes a new selection to that flyout. Because the attach step reads the stored
 * field, no handler is added unless GetPropertyDefinitions has run with a matching view model
 * first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using static Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Presenter for GNSSMessageGroup.
    /// </summary>
    internal sealed class GNSSMessageGroupPresenter : EntityPresenter<IGNSSMessageGroup>
    {
        /// <summary>
        /// Assigned only by a GetPropertyDefinitions call that finds iono models. OnPropertyChanged
        /// reads it to update the flyout.
        /// </summary>
        private GNSSGlobalRegionalIonoModelFlyoutViewModel gnssGlobalRegionalIonoModelFlyoutViewModel;

        /// <summary>
        /// Set on each GetPropertyDefinitions call, so the attach, detach and change handlers all
        /// use the instance that was cast there.
        /// </summary>
        private GNSSMessageGroupViewModel gnssMessageGroupViewModel;

        #region Constructors and Destructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyViewModel">
        /// The property View Model.
        /// </param>
        public GNSSMessageGroupPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The GetPropertyDefinitions.
        /// </summary>
        /// <returns>
        /// Returns IEnumerable{PropertyDefinition}.
        /// </returns>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            gnssMessageGroupViewModel = ViewModel as GNSSMessageGroupViewModel;

            if (gnssMessageGroupViewModel == null)
            {
                return null;
            }

            // Sections are added in a fixed order: almanacs, precise ephemeris, then iono models.
            // A group with none of them gets an empty list, not null.
            List<PropertyDefinition> propertyDefinitions = new List<PropertyDefinition>();

            if (gnssMessageGroupViewModel.HasAlmanacs())
            {
                propertyDefinitions.AddRange(this.GetPropertyDefinitions("IGNSSAlmanacGroup"));
            }

            // A null collection counts as empty: null?.Count is null, and null > 0 is false.
            if (gnssMessageGroupViewModel.PreciseEphemeris?.Count > 0)
            {
                propertyDefinitions.AddRange(this.GetPropertyDefinitions(typeof(IGNSSPreciseEphemeris).Name));
            }

            if (gnssMessageGroupViewModel.GlobalRegionalIonoModels?.Count > 0)
            {
                propertyDefinitions.AddRange(this.GetPropertyDefinitions(typeof(IGNSSGlobalRegionalIonoModel).Name));

                // The flyout and its view model are created again on each call that finds iono
                // models, and they start from the currently selected model.
                var gnssGlobalRegionalIonoModelFlyout = new EnhancedFlyout { Title = FlyoutTitle_IonoModelCoefficients };

                gnssGlobalRegionalIonoModelFlyoutViewModel =
                    new GNSSGlobalRegionalIonoModelFlyoutViewModel(gnssMessageGroupViewModel.SelectedGNSSGlobalRegionalIonoModel);

                // Finds the iono-model selector row by its localized display name among the rows
                // gathered so far. If it is missing, FirstOrDefault passes null on unchanged.
                var ionoModelSelectPropertyDefinition = propertyDefinitions.FirstOrDefault(p => (string)p.DisplayName == PropertyDefinitionName_IonoModel);
                RegisterPropertyFlyout(typeof(IGNSSGlobalRegionalIonoModel).Name, gnssGlobalRegionalIonoModelFlyout, gnssGlobalRegionalIonoModelFlyoutViewModel, ionoModelSelectPropertyDefinition);
            }

            return propertyDefinitions;
        }

        protected override BoxingContext CreateBoxingContext(PropertyGridItem item)
        {
            var context = base.CreateBoxingContext(item);
            // Every merged property of IGNSSMessageGroup is added to the ignored set on top of
            // what the base context already holds.
            context.IgnoredProperties.AddRange(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IGNSSMessageGroup)).Values);
            return context;
        }

        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            if (gnssMessageGroupViewModel != null)
            {
                // Without this handler, changing the selected iono model would leave the flyout
                // showing the old coefficients.
                gnssMessageGroupViewModel.PropertyChanged += OnPropertyChanged;
            }
        }

        protected override void OnPresenterDetached()
        {
            base.OnPresenterDetached();

            if (gnssMessageGroupViewModel != null)
            {
                // Removes the same handler that attach added, so a detached presenter no longer
                // reacts to the view model.
                gnssMessageGroupViewModel.PropertyChanged -= OnPropertyChanged;
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (gnssMessageGroupViewModel != null)
            {
                // Only a change to the selected iono model matters here, and the names are
                // compared exactly.
                if (String.Equals(e.PropertyName, nameof(gnssMessageGroupViewModel.SelectedGNSSGlobalRegionalIonoModel)))
                {
                    // The field is copied to a local and checked for null, because it stays null
                    // for groups without iono models.
                    var flyout = gnssGlobalRegionalIonoModelFlyoutViewModel;
                    if (flyout != null)
                    {
                        flyout.Update(gnssMessageGroupViewModel.SelectedGNSSGlobalRegionalIonoModel);
                    }
                }
            }
        }

        #endregion
    }
}
