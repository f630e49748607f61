/*
 * Shows a GNSS kernel result in a property grid and controls which of its reference-solution
 * statistics appear. CreateViewModel boxes the selected domain object into a
 * GNSSKernelResultViewModel, leaving out a fixed set of heavy properties. It makes that view model
 * both root and current in PropertyViewModel and turns off its validation. For a selection flagged
 * as static-as-kinematic, GetPropertyDefinitions returns time-period rows plus three groups of
 * nine statistic definitions, keeps them in fields, and subscribes to the view model. When the
 * reference solution kind changes, only the matching group is shown and its Easting/Northing pairs
 * are ordered by the project's coordinate order. Detaching removes the subscription and clears the
 * fields.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Dom.Features;

#endregion

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    /// <summary>
    /// Presenter for IGNSSKernelResult entities. Besides the boxed view model it holds 27
    /// definition fields in three groups of nine: static, first and previous reference solutions.
    /// These fields are null until GetPropertyDefinitions runs for a static-as-kinematic selection.
    /// They are null again after OnPresenterDetached, so the update methods must tolerate groups
    /// that were never looked up.
    /// </summary>
    internal sealed class GNSSKernelResultPresenter : EntityPresenter<IGNSSKernelResult>
    {
        #region Private Fields

        /// <summary>
        /// Taken from ViewModel in GetPropertyDefinitions. UpdateCoordinateOrder and
        /// UpdateStaticAsKinematicStatisticsDisplay do nothing while it is null.
        /// OnPresenterDetached uses it to remove the PropertyChanged handler, but never resets the
        /// field itself.
        /// </summary>
        private GNSSKernelResultViewModel gnssKernelResultViewModel;

        /// <summary>
        /// Static reference group: average, root mean square error and standard deviation, each for
        /// Easting, Height and Northing. GetPropertyDefinitions fills these nine fields.
        /// UpdateStaticAsKinematicStatisticsDisplay shows them only when the reference solution
        /// kind is Static.
        /// </summary>
        private PropertyDefinition staticAsKinematicStaticSolutionAverageEastingProperty;
        private PropertyDefinition staticAsKinematicStaticSolutionAverageHeightProperty;
        private PropertyDefinition staticAsKinematicStaticSolutionAverageNorthingProperty;
        private PropertyDefinition staticAsKinematicStaticSolutionRootMeanSquareErrorEastingProperty;
        private PropertyDefinition staticAsKinematicStaticSolutionRootMeanSquareErrorHeightProperty;
        private PropertyDefinition staticAsKinematicStaticSolutionRootMeanSquareErrorNorthingProperty;
        private PropertyDefinition staticAsKinematicStaticSolutionStandardDeviationEastingProperty;
        private PropertyDefinition staticAsKinematicStaticSolutionStandardDeviationHeightProperty;
        private PropertyDefinition staticAsKinematicStaticSolutionStandardDeviationNorthingProperty;


        /// <summary>
        /// First reference group, with the same nine statistics. These rows are visible only when
        /// the reference solution kind is First.
        /// </summary>
        private PropertyDefinition staticAsKinematicFirstSolutionAverageEastingProperty;
        private PropertyDefinition staticAsKinematicFirstSolutionAverageHeightProperty;
        private PropertyDefinition staticAsKinematicFirstSolutionAverageNorthingProperty;
        private PropertyDefinition staticAsKinematicFirstSolutionRootMeanSquareErrorEastingProperty;
        private PropertyDefinition staticAsKinematicFirstSolutionRootMeanSquareErrorHeightProperty;
        private PropertyDefinition staticAsKinematicFirstSolutionRootMeanSquareErrorNorthingProperty;
        private PropertyDefinition staticAsKinematicFirstSolutionStandardDeviationEastingProperty;
        private PropertyDefinition staticAsKinematicFirstSolutionStandardDeviationHeightProperty;
        private PropertyDefinition staticAsKinematicFirstSolutionStandardDeviationNorthingProperty;


        /// <summary>
        /// Previous reference group, with the same nine statistics. These rows are visible only
        /// when the reference solution kind is Previous.
        /// </summary>
        private PropertyDefinition staticAsKinematicPreviousSolutionAverageEastingProperty;
        private PropertyDefinition staticAsKinematicPreviousSolutionAverageHeightProperty;
        private PropertyDefinition staticAsKinematicPreviousSolutionAverageNorthingProperty;
        private PropertyDefinition staticAsKinematicPreviousSolutionRootMeanSquareErrorEastingProperty;
        private PropertyDefinition staticAsKinematicPreviousSolutionRootMeanSquareErrorHeightProperty;
        private PropertyDefinition staticAsKinematicPreviousSolutionRootMeanSquareErrorNorthingProperty;
        private PropertyDefinition staticAsKinematicPreviousSolutionStandardDeviationEastingProperty;
        private PropertyDefinition staticAsKinematicPreviousSolutionStandardDeviationHeightProperty;
        private PropertyDefinition staticAsKinematicPreviousSolutionStandardDeviationNorthingProperty;
        #endregion

        #region Constructors and Destructors

        #region GNSSKernelResultPresenter

        /// <summary>
        /// Passes the grid view model to the base presenter. No presenter state is set here: the
        /// view model and definition fields are filled later by CreateViewModel and
        /// GetPropertyDefinitions.
        /// </summary>
        public GNSSKernelResultPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }
        #endregion

        #endregion

        #region Overrides

        #region CanPresentItem

        /// <summary>
        /// Accepts an item when its selected value is an instance of the presenter's Type. A null
        /// value yields false, because Type.IsInstanceOfType returns false for null.
        /// </summary>
        public override Boolean CanPresentItem(PropertyGridItem item)
        {
            return Type.IsInstanceOfType(item.SelectionItem.Value);
        }
        #endregion

        #region GetEntityRepresentation

        public override EntityRepresentation GetEntityRepresentation(PropertyGridItem item, IPerspective perspective)
        {
            // Stays null only until one of the two branches below assigns it.
            EntityRepresentation entityRepresentation = null;

            // A selection carrying a GNSSKernelResultSelectionExtension is drawn from the first
            // entry of its kernel result's Positions, using the given perspective. Any other
            // selection falls back to the base representation.
            var selectionExtension = item.SelectionItem.SelectionExtension as GNSSKernelResultSelectionExtension;
            if(selectionExtension == null)
                entityRepresentation = base.GetEntityRepresentation(item, perspective);
            else
                entityRepresentation = selectionExtension.GNSSKernelResult.Positions[0].Representation(perspective);

            // Returns whichever representation the branch produced. The base call decides what
            // happens for non-extension selections.
            return entityRepresentation;
        }

        #endregion

        #region GetPropertyDefinitions

        /// <summary>
        /// Builds the definitions for the grid and wires the presenter to the boxed view model.
        /// Visibility and ordering depend on the definition fields, so those fields must be filled
        /// before the visibility update and before the handler can fire.
        /// </summary>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // Final order when statistics are included: time-period rows, then the static, first
            // and previous groups. Each group lists standard deviation, average, then root mean
            // square error, with Easting, Northing, Height inside each triple.
            List<PropertyDefinition> definitons = new List<PropertyDefinition>();

            // Stored in the field as well as checked, because the event handler and both update
            // methods read the field later.
            gnssKernelResultViewModel = ViewModel as GNSSKernelResultViewModel;

            // If the current view model is not a GNSSKernelResultViewModel, an empty list is
            // returned. In that case no visibility update and no subscription take place.
            if (gnssKernelResultViewModel == null)
            {
                return definitons;
            }

            // The selection extension alone decides whether statistic rows exist. If it is
            // missing, or StaticAsKinematic is false, the list stays empty, yet the visibility
            // update and subscription below still run.
            GNSSKernelResultSelectionExtension selectionExtension = PresentedItem.SelectionItem.SelectionExtension as GNSSKernelResultSelectionExtension;
            if(selectionExtension != null && selectionExtension.StaticAsKinematic)
            {


                // Time-period definitions go first, so they come before every statistic group in
                // the returned list.
                definitons.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.TimePeriod));


                // Each definition is looked up by its property name string. The fields keep these
                // same instances, so later SetVisibility and EnsurePropertyOrder calls target the
                // exact rows returned in this list.
                staticAsKinematicStaticSolutionStandardDeviationEastingProperty = GetPropertyDefinition("StaticAsKinematicStaticSolutionStandardDeviationEasting");
                staticAsKinematicStaticSolutionStandardDeviationNorthingProperty = GetPropertyDefinition("StaticAsKinematicStaticSolutionStandardDeviationNorthing");
                staticAsKinematicStaticSolutionStandardDeviationHeightProperty = GetPropertyDefinition("StaticAsKinematicStaticSolutionStandardDeviationHeight");
                staticAsKinematicStaticSolutionAverageEastingProperty = GetPropertyDefinition("StaticAsKinematicStaticSolutionAverageEasting");
                staticAsKinematicStaticSolutionAverageNorthingProperty = GetPropertyDefinition("StaticAsKinematicStaticSolutionAverageNorthing");
                staticAsKinematicStaticSolutionAverageHeightProperty = GetPropertyDefinition("StaticAsKinematicStaticSolutionAverageHeight");
                staticAsKinematicStaticSolutionRootMeanSquareErrorEastingProperty = GetPropertyDefinition("StaticAsKinematicStaticSolutionRootMeanSquareErrorEasting");
                staticAsKinematicStaticSolutionRootMeanSquareErrorNorthingProperty = GetPropertyDefinition("StaticAsKinematicStaticSolutionRootMeanSquareErrorNorthing");
                staticAsKinematicStaticSolutionRootMeanSquareErrorHeightProperty = GetPropertyDefinition("StaticAsKinematicStaticSolutionRootMeanSquareErrorHeight");

                // Adds the static group in standard deviation, average, RMS error order, with
                // Easting before Northing. UpdateCoordinateOrder may later pass these pairs in the
                // reverse order.
                definitons.AddRange(new List<PropertyDefinition>
                {
                    staticAsKinematicStaticSolutionStandardDeviationEastingProperty,
                    staticAsKinematicStaticSolutionStandardDeviationNorthingProperty,
                    staticAsKinematicStaticSolutionStandardDeviationHeightProperty,


                    staticAsKinematicStaticSolutionAverageEastingProperty,
                    staticAsKinematicStaticSolutionAverageNorthingProperty,
                    staticAsKinematicStaticSolutionAverageHeightProperty,

                    staticAsKinematicStaticSolutionRootMeanSquareErrorEastingProperty,
                    staticAsKinematicStaticSolutionRootMeanSquareErrorNorthingProperty,
                    staticAsKinematicStaticSolutionRootMeanSquareErrorHeightProperty
                });


                // First-solution group, looked up and added with the same layout as the static
                // group.
                staticAsKinematicFirstSolutionStandardDeviationEastingProperty = GetPropertyDefinition("StaticAsKinematicFirstSolutionStandardDeviationEasting");
                staticAsKinematicFirstSolutionStandardDeviationNorthingProperty = GetPropertyDefinition("StaticAsKinematicFirstSolutionStandardDeviationNorthing");
                staticAsKinematicFirstSolutionStandardDeviationHeightProperty = GetPropertyDefinition("StaticAsKinematicFirstSolutionStandardDeviationHeight");
                staticAsKinematicFirstSolutionAverageEastingProperty = GetPropertyDefinition("StaticAsKinematicFirstSolutionAverageEasting");
                staticAsKinematicFirstSolutionAverageNorthingProperty = GetPropertyDefinition("StaticAsKinematicFirstSolutionAverageNorthing");
                staticAsKinematicFirstSolutionAverageHeightProperty = GetPropertyDefinition("StaticAsKinematicFirstSolutionAverageHeight");
                staticAsKinematicFirstSolutionRootMeanSquareErrorEastingProperty = GetPropertyDefinition("StaticAsKinematicFirstSolutionRootMeanSquareErrorEasting");
                staticAsKinematicFirstSolutionRootMeanSquareErrorNorthingProperty = GetPropertyDefinition("StaticAsKinematicFirstSolutionRootMeanSquareErrorNorthing");
                staticAsKinematicFirstSolutionRootMeanSquareErrorHeightProperty = GetPropertyDefinition("StaticAsKinematicFirstSolutionRootMeanSquareErrorHeight");

                // Adds the first-solution triples in the same sequence used for the static group.
                definitons.AddRange(new List<PropertyDefinition>
                {
                    staticAsKinematicFirstSolutionStandardDeviationEastingProperty,
                    staticAsKinematicFirstSolutionStandardDeviationNorthingProperty,
                    staticAsKinematicFirstSolutionStandardDeviationHeightProperty,


                    staticAsKinematicFirstSolutionAverageEastingProperty,
                    staticAsKinematicFirstSolutionAverageNorthingProperty,
                    staticAsKinematicFirstSolutionAverageHeightProperty,

                    staticAsKinematicFirstSolutionRootMeanSquareErrorEastingProperty,
                    staticAsKinematicFirstSolutionRootMeanSquareErrorNorthingProperty,
                    staticAsKinematicFirstSolutionRootMeanSquareErrorHeightProperty
                });



                // Previous-solution group, again with the same nine names and the same layout.
                staticAsKinematicPreviousSolutionStandardDeviationEastingProperty = GetPropertyDefinition("StaticAsKinematicPreviousSolutionStandardDeviationEasting");
                staticAsKinematicPreviousSolutionStandardDeviationNorthingProperty = GetPropertyDefinition("StaticAsKinematicPreviousSolutionStandardDeviationNorthing");
                staticAsKinematicPreviousSolutionStandardDeviationHeightProperty = GetPropertyDefinition("StaticAsKinematicPreviousSolutionStandardDeviationHeight");

                staticAsKinematicPreviousSolutionAverageEastingProperty = GetPropertyDefinition("StaticAsKinematicPreviousSolutionAverageEasting");
                staticAsKinematicPreviousSolutionAverageNorthingProperty = GetPropertyDefinition("StaticAsKinematicPreviousSolutionAverageNorthing");
                staticAsKinematicPreviousSolutionAverageHeightProperty = GetPropertyDefinition("StaticAsKinematicPreviousSolutionAverageHeight");

                staticAsKinematicPreviousSolutionRootMeanSquareErrorEastingProperty = GetPropertyDefinition("StaticAsKinematicPreviousSolutionRootMeanSquareErrorEasting");
                staticAsKinematicPreviousSolutionRootMeanSquareErrorNorthingProperty = GetPropertyDefinition("StaticAsKinematicPreviousSolutionRootMeanSquareErrorNorthing");
                staticAsKinematicPreviousSolutionRootMeanSquareErrorHeightProperty = GetPropertyDefinition("StaticAsKinematicPreviousSolutionRootMeanSquareErrorHeight");

                // Adds the previous-solution triples last, completing the 27 statistic rows.
                definitons.AddRange(new List<PropertyDefinition>
                {
                    staticAsKinematicPreviousSolutionStandardDeviationEastingProperty,
                    staticAsKinematicPreviousSolutionStandardDeviationNorthingProperty,
                    staticAsKinematicPreviousSolutionStandardDeviationHeightProperty,


                    staticAsKinematicPreviousSolutionAverageEastingProperty,
                    staticAsKinematicPreviousSolutionAverageNorthingProperty,
                    staticAsKinematicPreviousSolutionAverageHeightProperty,

                    staticAsKinematicPreviousSolutionRootMeanSquareErrorEastingProperty,
                    staticAsKinematicPreviousSolutionRootMeanSquareErrorNorthingProperty,
                    staticAsKinematicPreviousSolutionRootMeanSquareErrorHeightProperty
                });
            }

            // Applies visibility for the view model's current reference kind straight away. This
            // way the initial grid shows at most one group before any PropertyChanged event
            // arrives.
            UpdateStaticAsKinematicStatisticsDisplay();

            // The handler reacts only to StaticAsKinematicReferenceSolutionKind changes.
            // OnPresenterDetached removes it.
            gnssKernelResultViewModel.PropertyChanged += OnPropertyChanged;

            // The list returned here may be empty either when the view model has the wrong type or
            // when the selection is not static-as-kinematic.
            return definitons;
        }
        #endregion

        #region OnPresenterAttached

        /// <summary>
        /// On attach, the base runs first. Then the current project's coordinate order is applied
        /// to whichever group is active.
        /// </summary>
        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            // If GetPropertyDefinitions has not yet captured the view model, UpdateCoordinateOrder
            // returns without effect. OnPropertyChanged applies the order again once the kind
            // changes.
            UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);
        }

        #endregion

        #region OnPresenterDetached

        // PERFORM RELEASE
        protected override void OnPresenterDetached()
        {
            // The base detach runs before this presenter's own cleanup.
            base.OnPresenterDetached();

            // Unsubscribes only when a view model was captured. The field keeps its reference
            // afterwards.
            if (gnssKernelResultViewModel != null)
                gnssKernelResultViewModel.PropertyChanged -= OnPropertyChanged;

            // Clears all 27 definition fields group by group. They stay null until the next
            // static-as-kinematic GetPropertyDefinitions call refills them.
            staticAsKinematicFirstSolutionAverageEastingProperty = null;
            staticAsKinematicFirstSolutionAverageHeightProperty = null;
            staticAsKinematicFirstSolutionAverageNorthingProperty = null;
            staticAsKinematicFirstSolutionRootMeanSquareErrorEastingProperty = null;
            staticAsKinematicFirstSolutionRootMeanSquareErrorHeightProperty = null;
            staticAsKinematicFirstSolutionRootMeanSquareErrorNorthingProperty = null;
            staticAsKinematicFirstSolutionStandardDeviationEastingProperty = null;
            staticAsKinematicFirstSolutionStandardDeviationHeightProperty = null;
            staticAsKinematicFirstSolutionStandardDeviationNorthingProperty = null;

            // Static group, in a different sequence from the declarations but still covering all
            // nine fields.
            staticAsKinematicStaticSolutionStandardDeviationEastingProperty = null;
            staticAsKinematicStaticSolutionAverageNorthingProperty = null;
            staticAsKinematicStaticSolutionAverageHeightProperty = null;
            staticAsKinematicStaticSolutionRootMeanSquareErrorEastingProperty = null;
            staticAsKinematicStaticSolutionRootMeanSquareErrorHeightProperty = null;
            staticAsKinematicStaticSolutionRootMeanSquareErrorNorthingProperty = null;
            staticAsKinematicStaticSolutionStandardDeviationHeightProperty = null;

            staticAsKinematicStaticSolutionStandardDeviationNorthingProperty = null;
            staticAsKinematicStaticSolutionAverageEastingProperty = null;

            // Previous group: all nine fields are cleared here as well.
            staticAsKinematicPreviousSolutionStandardDeviationEastingProperty = null;
            staticAsKinematicPreviousSolutionStandardDeviationHeightProperty = null;
            staticAsKinematicPreviousSolutionAverageNorthingProperty = null;
            staticAsKinematicPreviousSolutionAverageHeightProperty = null;
            staticAsKinematicPreviousSolutionRootMeanSquareErrorNorthingProperty = null;
            staticAsKinematicPreviousSolutionRootMeanSquareErrorEastingProperty = null;
            staticAsKinematicPreviousSolutionRootMeanSquareErrorHeightProperty = null;
            staticAsKinematicPreviousSolutionStandardDeviationNorthingProperty = null;
            staticAsKinematicPreviousSolutionAverageEastingProperty = null;
        }
        #endregion

        #region OnProjectSettingsChanged

        /// <summary>
        /// After the base handling, re-applies the coordinate order from the now-current project
        /// settings. For example, switching to EastingNorthing puts Easting first for the active
        /// group.
        /// </summary>
        protected override void OnProjectSettingsChanged()
        {
            base.OnProjectSettingsChanged();

            UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);
        }
        #endregion

        #endregion

        #region Private Methods

        #region CreateBoxingContext

        /// <summary>
        /// Starts from the base boxing context and adds 15 IGNSSKernelResult properties to
        /// IgnoredProperties, so the boxed view model is built without them. Each property is
        /// resolved through TypeMetadataProvider by a selector lambda. The second generic argument
        /// must match the property's declared type.
        /// </summary>
        protected override BoxingContext CreateBoxingContext(PropertyGridItem item)
        {
            BoxingContext context = base.CreateBoxingContext(item);

            // Positions is excluded here, although GetEntityRepresentation still reads it from the
            // extension's kernel result.
            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IGNSSKernelResult, List<IGNSSPosition>>(kernelResult => kernelResult.Positions));

            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IGNSSKernelResult, Dictionary<GNSSObservable, Dictionary<GNSSSatelliteId, List<GNSSResidual>>>>(kernelResult => kernelResult.Residuals));

            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IGNSSKernelResult, Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSCycleSlip>>>>(kernelResult => kernelResult.CycleSlips));

            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IGNSSKernelResult, Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>>>(kernelResult => kernelResult.ElevationAzimuth));

            // The property names CompoutedIonoModels and CompoutedIonoModelErrors are used exactly
            // as the interface declares them.
            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IGNSSKernelResult, List<IGNSSComputedIonoModel>>(kernelResult => kernelResult.CompoutedIonoModels));

            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IGNSSKernelResult, List<IGNSSProcessingError>>(kernelResult => kernelResult.CompoutedIonoModelErrors));

            // The lambda parameter is named item1, unlike the others, but it still selects
            // TrackingStatus.
            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IGNSSKernelResult, Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSTrackingStatus>>>>(item1 => item1.TrackingStatus));

            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IGNSSKernelResult, List<IGNSSDOP>>(kernelResult => kernelResult.DOPs));

            // Statistic objects are excluded as single values, not collections, so their nested
            // members are left out along with them.
            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IGNSSKernelResult, IGNSSKernelStatistic>(kernelResult => kernelResult.KernelStatistic));

            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IGNSSKernelResult, IGNSSAmbiguityStatistic>(kernelResult => kernelResult.AmbiguityStatistic));

            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IGNSSKernelResult, Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>>>(kernelResult => kernelResult.ObservationStatistic));

            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IGNSSKernelResult, IGNSSProcessingParameters>(kernelResult => kernelResult.UsedProcessingParameters));

            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IGNSSKernelResult, List<IGNSSProcessingError>>(kernelResult => kernelResult.Errors));

            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IGNSSKernelResult, List<IGNSSAntenna>>(kernelResult => kernelResult.Antennas));

            // StaticAsKinematic is a nested IGNSSKernelResult. Excluding it keeps boxing from
            // processing a second result under this one.
            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IGNSSKernelResult, IGNSSKernelResult>(kernelResult => kernelResult.StaticAsKinematic));

            // The caller receives the base context with all 15 exclusions added.
            return context;
        }
        #endregion

        #region CreateViewModel

        /// <summary>
        /// Boxes the selection, installs it as both root and current view model, and disables its
        /// validation. The returned object becomes the ViewModel that GetPropertyDefinitions later
        /// reads.
        /// </summary>
        protected override IGNSSKernelResult CreateViewModel(PropertyGridItem item)
        {
            // A selected value that is not an IDomainObject is passed as null. The result is null
            // whenever Box returns something other than a GNSSKernelResultViewModel.
            GNSSKernelResultViewModel selectedGNSSKernelResult = SproutDomainViewModel.Box(item.SelectionItem.Value as IDomainObject, CreateBoxingContext(item)) as GNSSKernelResultViewModel;

            if(selectedGNSSKernelResult != null )
            {
                // The extension, when present, may carry an extended kernel result that the view
                // model can expose.
                var selectionExtension = item.SelectionItem.SelectionExtension as GNSSKernelResultSelectionExtension;

                if (selectionExtension != null && selectionExtension.ExtendedGNSSKernelResult != null)
                {
                    // The closure captures the extension object and returns its
                    // ExtendedGNSSKernelResult each time it is invoked. It is set only when both
                    // the view model and that extended result are non-null.
                    selectedGNSSKernelResult.ExtendedDomainObjectFactory = () => selectionExtension.ExtendedGNSSKernelResult;
                }
            }

            // Root and current are set to the same object, even when it is null.
            PropertyViewModel.CurrentRootViewModel = selectedGNSSKernelResult;

            // The current view model is assigned here and read straight back below.
            PropertyViewModel.CurrentViewModel = selectedGNSSKernelResult;

            // Reads back whatever PropertyViewModel now reports as current before touching
            // validation.
            Object currentViewModel = PropertyViewModel.CurrentViewModel;

            // Validation is disabled only for a non-null current view model, which is cast to
            // IValidationAggregator.
            if (currentViewModel != null)
            {
                ((IValidationAggregator)currentViewModel).ValidationContext.DisableValidation();
            }

            // May return null. GetPropertyDefinitions then receives no GNSSKernelResultViewModel
            // and returns an empty list.
            return selectedGNSSKernelResult;
        }
        #endregion

        #region OnPropertyChanged

        // EVENT HANDLER
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every other property change is ignored. Only a change of reference solution kind
            // affects which rows are shown or how they are ordered.
            if (string.Equals(e.PropertyName, nameof(GNSSKernelResultViewModel.StaticAsKinematicReferenceSolutionKind)))
            {
                // Switches visibility first, so the newly chosen group is shown before its pairs
                // are reordered below.
                UpdateStaticAsKinematicStatisticsDisplay();

                // Reorders the newly selected group's Easting/Northing pairs using the project's
                // current coordinate order.
                UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);
            }
        }
        #endregion

        #region UpdateCoordinateOrder

        /// <summary>
        /// Reorders the pairs of the active group only. Height rows are never passed. Example: with
        /// NorthingEasting and kind First, it makes three calls with Northing first: average, RMS
        /// error, and standard deviation. If the kind is Undefined, no inner case matches and
        /// nothing is reordered.
        /// </summary>
        private void UpdateCoordinateOrder(IProjectSettings settings)
        {
            // Returns until a view model has been captured, which covers an attach that happens
            // before GetPropertyDefinitions.
            if (gnssKernelResultViewModel == null)
                return;

            // The kind is read once, so both branches below act on the same value.
            StaticAsKinematicReferenceSolutionKind staticAsKinematicReferenceSolutionKind = gnssKernelResultViewModel.StaticAsKinematicReferenceSolutionKind;

            // The outer switch picks the argument order, and the inner switch picks which group's
            // fields are passed.
            switch (settings.CoordinateSystemSettings.CoordinateOrder)
            {
                // EastingNorthing passes each Easting definition as the first argument.
                case CoordinateOrder.EastingNorthing:
                    // Only the group for the current kind is touched. The other two groups keep
                    // their last order.
                    switch (staticAsKinematicReferenceSolutionKind)
                    {
                        // Static: average, RMS error and standard deviation pairs, each passed
                        // with Easting first.
                        case StaticAsKinematicReferenceSolutionKind.Static:
                            EnsurePropertyOrder(staticAsKinematicStaticSolutionAverageEastingProperty, staticAsKinematicStaticSolutionAverageNorthingProperty);
                            EnsurePropertyOrder(staticAsKinematicStaticSolutionRootMeanSquareErrorEastingProperty, staticAsKinematicStaticSolutionRootMeanSquareErrorNorthingProperty);
                            EnsurePropertyOrder(staticAsKinematicStaticSolutionStandardDeviationEastingProperty, staticAsKinematicStaticSolutionStandardDeviationNorthingProperty);
                            break;
                        // First: the same three pairs, taken from the first-solution fields.
                        case StaticAsKinematicReferenceSolutionKind.First:
                            EnsurePropertyOrder(staticAsKinematicFirstSolutionAverageEastingProperty, staticAsKinematicFirstSolutionAverageNorthingProperty);
                            EnsurePropertyOrder(staticAsKinematicFirstSolutionRootMeanSquareErrorEastingProperty, staticAsKinematicFirstSolutionRootMeanSquareErrorNorthingProperty);
                            EnsurePropertyOrder(staticAsKinematicFirstSolutionStandardDeviationEastingProperty, staticAsKinematicFirstSolutionStandardDeviationNorthingProperty);
                            break;
                        // Previous: the same three pairs, taken from the previous-solution fields.
                        case StaticAsKinematicReferenceSolutionKind.Previous:
                            EnsurePropertyOrder(staticAsKinematicPreviousSolutionAverageEastingProperty, staticAsKinematicPreviousSolutionAverageNorthingProperty);
                            EnsurePropertyOrder(staticAsKinematicPreviousSolutionRootMeanSquareErrorEastingProperty, staticAsKinematicPreviousSolutionRootMeanSquareErrorNorthingProperty);
                            EnsurePropertyOrder(staticAsKinematicPreviousSolutionStandardDeviationEastingProperty, staticAsKinematicPreviousSolutionStandardDeviationNorthingProperty);
                            break;
                    }
                    break;

                // NorthingEasting and any other setting value share this branch, so an
                // unrecognised order puts Northing first.
                case CoordinateOrder.NorthingEasting:
                default:
                    // Mirrors the inner switch above with the arguments swapped. For example,
                    // Static passes the average Northing definition before the average Easting
                    // one.
                    switch (staticAsKinematicReferenceSolutionKind)
                    {
                        case StaticAsKinematicReferenceSolutionKind.Static:
                            EnsurePropertyOrder(staticAsKinematicStaticSolutionAverageNorthingProperty, staticAsKinematicStaticSolutionAverageEastingProperty);
                            EnsurePropertyOrder(staticAsKinematicStaticSolutionRootMeanSquareErrorNorthingProperty, staticAsKinematicStaticSolutionRootMeanSquareErrorEastingProperty);
                            EnsurePropertyOrder(staticAsKinematicStaticSolutionStandardDeviationNorthingProperty, staticAsKinematicStaticSolutionStandardDeviationEastingProperty);
                            break;
                        case StaticAsKinematicReferenceSolutionKind.First:
                            EnsurePropertyOrder(staticAsKinematicFirstSolutionAverageNorthingProperty, staticAsKinematicFirstSolutionAverageEastingProperty);
                            EnsurePropertyOrder(staticAsKinematicFirstSolutionRootMeanSquareErrorNorthingProperty, staticAsKinematicFirstSolutionRootMeanSquareErrorEastingProperty);
                            EnsurePropertyOrder(staticAsKinematicFirstSolutionStandardDeviationNorthingProperty, staticAsKinematicFirstSolutionStandardDeviationEastingProperty);
                            break;
                        case StaticAsKinematicReferenceSolutionKind.Previous:
                            EnsurePropertyOrder(staticAsKinematicPreviousSolutionAverageNorthingProperty, staticAsKinematicPreviousSolutionAverageEastingProperty);
                            EnsurePropertyOrder(staticAsKinematicPreviousSolutionRootMeanSquareErrorNorthingProperty, staticAsKinematicPreviousSolutionRootMeanSquareErrorEastingProperty);
                            EnsurePropertyOrder(staticAsKinematicPreviousSolutionStandardDeviationNorthingProperty, staticAsKinematicPreviousSolutionStandardDeviationEastingProperty);
                            break;
                    }
                    break;
            }
        }
        #endregion

        #region UpdateStaticAsKinematicStatisticsDisplay

        /// <summary>
        /// Shows at most one statistic group, chosen by the view model's reference solution kind,
        /// and hides the other two. Each case makes three SetVisibility calls with the nine fields
        /// of one group.
        /// </summary>
        private void UpdateStaticAsKinematicStatisticsDisplay()
        {
            // Without a captured view model there is no kind to read, so visibility stays as it
            // is.
            if (gnssKernelResultViewModel == null)
            {
                return;
            }

            // The kind is read once and decides every SetVisibility call below.
            StaticAsKinematicReferenceSolutionKind staticAsKinematicReferenceSolutionKind = gnssKernelResultViewModel.StaticAsKinematicReferenceSolutionKind;

            // Example: for Previous, the static and first groups are set to false and the previous
            // group to true.
            switch (staticAsKinematicReferenceSolutionKind)
            {
                // Undefined hides all three groups, so no reference statistics are visible.
                case StaticAsKinematicReferenceSolutionKind.Undefined:
                    PropertyViewModel.SetVisibility(new[]
                    {
                        staticAsKinematicStaticSolutionAverageEastingProperty, staticAsKinematicStaticSolutionAverageNorthingProperty, staticAsKinematicStaticSolutionAverageHeightProperty,
                        staticAsKinematicStaticSolutionRootMeanSquareErrorEastingProperty, staticAsKinematicStaticSolutionRootMeanSquareErrorNorthingProperty, staticAsKinematicStaticSolutionRootMeanSquareErrorHeightProperty,
                        staticAsKinematicStaticSolutionStandardDeviationEastingProperty, staticAsKinematicStaticSolutionStandardDeviationNorthingProperty, staticAsKinematicStaticSolutionStandardDeviationHeightProperty
                    }, false);

                    PropertyViewModel.SetVisibility(new[]
                    {
                        staticAsKinematicFirstSolutionAverageEastingProperty, staticAsKinematicFirstSolutionAverageNorthingProperty, staticAsKinematicFirstSolutionAverageHeightProperty,
                        staticAsKinematicFirstSolutionRootMeanSquareErrorEastingProperty, staticAsKinematicFirstSolutionRootMeanSquareErrorNorthingProperty, staticAsKinematicFirstSolutionRootMeanSquareErrorHeightProperty,
                        staticAsKinematicFirstSolutionStandardDeviationEastingProperty, staticAsKinematicFirstSolutionStandardDeviationNorthingProperty, staticAsKinematicFirstSolutionStandardDeviationHeightProperty
                    }, false);

                    PropertyViewModel.SetVisibility(new[]
                    {
                        staticAsKinematicPreviousSolutionAverageEastingProperty, staticAsKinematicPreviousSolutionAverageNorthingProperty, staticAsKinematicPreviousSolutionAverageHeightProperty,
                        staticAsKinematicPreviousSolutionRootMeanSquareErrorEastingProperty, staticAsKinematicPreviousSolutionRootMeanSquareErrorNorthingProperty, staticAsKinematicPreviousSolutionRootMeanSquareErrorHeightProperty,
                        staticAsKinematicPreviousSolutionStandardDeviationEastingProperty, staticAsKinematicPreviousSolutionStandardDeviationNorthingProperty, staticAsKinematicPreviousSolutionStandardDeviationHeightProperty
                    }, false);

                    return;
                // Static shows its own nine rows and hides the first and previous groups.
                case StaticAsKinematicReferenceSolutionKind.Static:
                    PropertyViewModel.SetVisibility(new[]
                    {
                        staticAsKinematicStaticSolutionAverageEastingProperty, staticAsKinematicStaticSolutionAverageNorthingProperty, staticAsKinematicStaticSolutionAverageHeightProperty,
                        staticAsKinematicStaticSolutionRootMeanSquareErrorEastingProperty, staticAsKinematicStaticSolutionRootMeanSquareErrorNorthingProperty, staticAsKinematicStaticSolutionRootMeanSquareErrorHeightProperty,
                        staticAsKinematicStaticSolutionStandardDeviationEastingProperty, staticAsKinematicStaticSolutionStandardDeviationNorthingProperty, staticAsKinematicStaticSolutionStandardDeviationHeightProperty
                    }, true);

                    PropertyViewModel.SetVisibility(new[]
                    {
                        staticAsKinematicFirstSolutionAverageEastingProperty, staticAsKinematicFirstSolutionAverageNorthingProperty, staticAsKinematicFirstSolutionAverageHeightProperty,
                        staticAsKinematicFirstSolutionRootMeanSquareErrorEastingProperty, staticAsKinematicFirstSolutionRootMeanSquareErrorNorthingProperty, staticAsKinematicFirstSolutionRootMeanSquareErrorHeightProperty,
                        staticAsKinematicFirstSolutionStandardDeviationEastingProperty, staticAsKinematicFirstSolutionStandardDeviationNorthingProperty, staticAsKinematicFirstSolutionStandardDeviationHeightProperty
                    }, false);

                    PropertyViewModel.SetVisibility(new[]
                    {
                        staticAsKinematicPreviousSolutionAverageEastingProperty, staticAsKinematicPreviousSolutionAverageNorthingProperty, staticAsKinematicPreviousSolutionAverageHeightProperty,
                        staticAsKinematicPreviousSolutionRootMeanSquareErrorEastingProperty, staticAsKinematicPreviousSolutionRootMeanSquareErrorNorthingProperty, staticAsKinematicPreviousSolutionRootMeanSquareErrorHeightProperty,
                        staticAsKinematicPreviousSolutionStandardDeviationEastingProperty, staticAsKinematicPreviousSolutionStandardDeviationNorthingProperty, staticAsKinematicPreviousSolutionStandardDeviationHeightProperty
                    }, false);


                    return;
                // First shows its own nine rows and hides the static and previous groups.
                case StaticAsKinematicReferenceSolutionKind.First:
                    PropertyViewModel.SetVisibility(new[]
                    {
                        staticAsKinematicStaticSolutionAverageEastingProperty, staticAsKinematicStaticSolutionAverageNorthingProperty, staticAsKinematicStaticSolutionAverageHeightProperty,
                        staticAsKinematicStaticSolutionRootMeanSquareErrorEastingProperty, staticAsKinematicStaticSolutionRootMeanSquareErrorNorthingProperty, staticAsKinematicStaticSolutionRootMeanSquareErrorHeightProperty,
                        staticAsKinematicStaticSolutionStandardDeviationEastingProperty, staticAsKinematicStaticSolutionStandardDeviationNorthingProperty, staticAsKinematicStaticSolutionStandardDeviationHeightProperty
                    }, false);

                    PropertyViewModel.SetVisibility(new[]
                    {
                        staticAsKinematicFirstSolutionAverageEastingProperty, staticAsKinematicFirstSolutionAverageNorthingProperty, staticAsKinematicFirstSolutionAverageHeightProperty,
                        staticAsKinematicFirstSolutionRootMeanSquareErrorEastingProperty, staticAsKinematicFirstSolutionRootMeanSquareErrorNorthingProperty, staticAsKinematicFirstSolutionRootMeanSquareErrorHeightProperty,
                        staticAsKinematicFirstSolutionStandardDeviationEastingProperty, staticAsKinematicFirstSolutionStandardDeviationNorthingProperty, staticAsKinematicFirstSolutionStandardDeviationHeightProperty
                    }, true);

                    PropertyViewModel.SetVisibility(new[]
                    {
                        staticAsKinematicPreviousSolutionAverageEastingProperty, staticAsKinematicPreviousSolutionAverageNorthingProperty, staticAsKinematicPreviousSolutionAverageHeightProperty,
                        staticAsKinematicPreviousSolutionRootMeanSquareErrorEastingProperty, staticAsKinematicPreviousSolutionRootMeanSquareErrorNorthingProperty, staticAsKinematicPreviousSolutionRootMeanSquareErrorHeightProperty,
                        staticAsKinematicPreviousSolutionStandardDeviationEastingProperty, staticAsKinematicPreviousSolutionStandardDeviationNorthingProperty, staticAsKinematicPreviousSolutionStandardDeviationHeightProperty
                    }, false);
                    
                    return;
                // Previous shows its own nine rows and hides the static and first groups.
                case StaticAsKinematicReferenceSolutionKind.Previous:
                    PropertyViewModel.SetVisibility(new[]
                    {
                        staticAsKinematicStaticSolutionAverageEastingProperty, staticAsKinematicStaticSolutionAverageNorthingProperty, staticAsKinematicStaticSolutionAverageHeightProperty,
                        staticAsKinematicStaticSolutionRootMeanSquareErrorEastingProperty, staticAsKinematicStaticSolutionRootMeanSquareErrorNorthingProperty, staticAsKinematicStaticSolutionRootMeanSquareErrorHeightProperty,
                        staticAsKinematicStaticSolutionStandardDeviationEastingProperty, staticAsKinematicStaticSolutionStandardDeviationNorthingProperty, staticAsKinematicStaticSolutionStandardDeviationHeightProperty
                    }, false);

                    PropertyViewModel.SetVisibility(new[]
                    {
                        staticAsKinematicFirstSolutionAverageEastingProperty, staticAsKinematicFirstSolutionAverageNorthingProperty, staticAsKinematicFirstSolutionAverageHeightProperty,
                        staticAsKinematicFirstSolutionRootMeanSquareErrorEastingProperty, staticAsKinematicFirstSolutionRootMeanSquareErrorNorthingProperty, staticAsKinematicFirstSolutionRootMeanSquareErrorHeightProperty,
                        staticAsKinematicFirstSolutionStandardDeviationEastingProperty, staticAsKinematicFirstSolutionStandardDeviationNorthingProperty, staticAsKinematicFirstSolutionStandardDeviationHeightProperty
                    }, false);

                    PropertyViewModel.SetVisibility(new[]
                    {
                        staticAsKinematicPreviousSolutionAverageEastingProperty, staticAsKinematicPreviousSolutionAverageNorthingProperty, staticAsKinematicPreviousSolutionAverageHeightProperty,
                        staticAsKinematicPreviousSolutionRootMeanSquareErrorEastingProperty, staticAsKinematicPreviousSolutionRootMeanSquareErrorNorthingProperty, staticAsKinematicPreviousSolutionRootMeanSquareErrorHeightProperty,
                        staticAsKinematicPreviousSolutionStandardDeviationEastingProperty, staticAsKinematicPreviousSolutionStandardDeviationNorthingProperty, staticAsKinematicPreviousSolutionStandardDeviationHeightProperty
                    }, true);
                    
                    return;
                // Any other kind value returns without calling SetVisibility, so the earlier
                // visibility stays in place.
                default:
                    return;
            }
        }
        #endregion

        #endregion
    }
}
