/*
 * Builds the property-grid rows for one horizontal alignment segment and keeps some of them in
 * step with project settings. GetPropertyDefinitions picks rows by the segment kind found on the
 * selection extension, and stores the chainage and coordinate definitions in fields. When the
 * presenter is attached, it relabels the chainage rows and orders each coordinate pair.
 * Model-change messages about GenericSettings relabel the chainage rows again. The refresh and the
 * ordering act only on definitions that GetPropertyDefinitions has already stored, and detaching
 * clears the four chainage fields.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extended.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Infrastructure;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using System.Collections.Generic;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal class HorizontalAlignmentSegmentPresenter : EntityPresenter<IHorizontalAlignmentSegment>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// The easting and northing definitions for the center, start and end points are kept so
        /// UpdateCoordinateOrder can reorder each pair. The center pair is set only for spiral
        /// segments and the end pair only for non-approach kinds.
        /// </summary>
        PropertyDefinition centerPointEastingProperty;

        PropertyDefinition centerPointNorthingProperty;

        /// <summary>
        /// The four chainage definitions are kept so their display names can be relabeled later.
        /// All four are nulled on detach, and the two modified ones stay null unless the alignment
        /// has station equations.
        /// </summary>
        PropertyDefinition endModifiedPointChainageOrStationProperty;

        PropertyDefinition endPointChainageOrStationProperty;

        PropertyDefinition endPointEastingProperty;

        PropertyDefinition endPointNorthingProperty;

        /// <summary>
        /// Reassigned from ViewModel on each GetPropertyDefinitions call; the factory lambda reads
        /// this field when it is invoked, not when it is created.
        /// </summary>
        HorizontalAlignmentSegmentViewModel horizontalAlignmentSegmentViewModel;

        PropertyDefinition startModifiedPointChainageOrStationProperty;

        PropertyDefinition startPointChainageOrStationProperty;

        PropertyDefinition startPointEastingProperty;

        PropertyDefinition startPointNorthingProperty;

        public HorizontalAlignmentSegmentPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // A view model of another type gives null, meaning no rows at all rather than an empty
            // list.
            horizontalAlignmentSegmentViewModel = ViewModel as HorizontalAlignmentSegmentViewModel;

            if (horizontalAlignmentSegmentViewModel == null)
            {
                return null;
            }

            // The segment header row comes first and the start chainage row second; every later
            // row is appended in the order built below.
            List<PropertyDefinition> propertyDefinitions = new List<PropertyDefinition>
            {
                GetPropertyDefinition(PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment)
            };

            startPointChainageOrStationProperty = GetPropertyDefinition(PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment_start_point_chainage);
            propertyDefinitions.Add(startPointChainageOrStationProperty);

            // With neither a road nor an alignment as the root, no extended factory is set and
            // both modified-chainage rows are skipped.
            IAlignment alignment = GetAlignment();

            if (alignment != null)
            {
                // The factory builds the extended segment on demand from the segment view model,
                // its alignment and the document's perspective.
                horizontalAlignmentSegmentViewModel.ExtendedDomainObjectFactory = () => new ExtendedHorizontalAlignmentSegment(horizontalAlignmentSegmentViewModel, alignment, DocumentContext.Perspective);

                // A null StationEquations makes the comparison null > 0, which is false, so a
                // missing list acts like an empty one.
                if (alignment.StationEquations?.Count > 0)
                {
                    // The end modified row is created here but added only later, after the end
                    // chainage row, and only for non-approach segments.
                    startModifiedPointChainageOrStationProperty = GetPropertyDefinition(PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment_start_point_modified_chainage);
                    endModifiedPointChainageOrStationProperty = GetPropertyDefinition(PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment_end_point_modified_chainage);
                    propertyDefinitions.Add(startModifiedPointChainageOrStationProperty);
                }
            }

            // Indexes 0 and 1 are stored as easting and northing, so this key must yield at least
            // two definitions.
            List<PropertyDefinition> startPointCoordinates = GetPropertyDefinitions(PropertyDefinitionKeys.Startpoint);

            startPointEastingProperty = startPointCoordinates[0];
            startPointNorthingProperty = startPointCoordinates[1];

            propertyDefinitions.AddRange(startPointCoordinates);

            // Without an AlignmentSegmentSelectionExtension only the header, chainage and start
            // coordinate rows are shown.
            if (PresentedItem.SelectionItem.SelectionExtension is AlignmentSegmentSelectionExtension segmentItem)
            {
                HorizontalAlignmentSegmentKind segmentKind = segmentItem.HorizontalAlignmentSegmentKind;

                // An approach segment gets no end, azimuth, radius, length, center, delta or speed
                // rows.
                if (segmentKind != HorizontalAlignmentSegmentKind.Approach)
                {
                    endPointChainageOrStationProperty = GetPropertyDefinition(PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment_end_point_chainage);
                    propertyDefinitions.Add(endPointChainageOrStationProperty);

                    if (endModifiedPointChainageOrStationProperty != null)
                    {
                        propertyDefinitions.Add(endModifiedPointChainageOrStationProperty);
                    }

                    List<PropertyDefinition> endPointCoordinates = GetPropertyDefinitions(PropertyDefinitionKeys.Endpoint);

                    endPointEastingProperty = endPointCoordinates[0];
                    endPointNorthingProperty = endPointCoordinates[1];

                    propertyDefinitions.AddRange(endPointCoordinates);

                    propertyDefinitions.Add(
                        GetPropertyDefinition(PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment_start_azimuth));

                    propertyDefinitions.Add(
                        GetPropertyDefinition(PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment_end_azimuth));

                    // Rows by kind are as follows. A cusp gets only the chainages, end coordinates
                    // and azimuths. A spiral adds radii, spiral length, center coordinates and
                    // design speed. Parabola and curve-using-delta-and-distances add radii,
                    // lengths, delta angle and speed. Any other kind gets radii, lengths and
                    // speed.
                    if (segmentKind != HorizontalAlignmentSegmentKind.Cusp)
                    {
                        propertyDefinitions.Add(
                            GetPropertyDefinition(PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment_start_radius));

                        propertyDefinitions.Add(
                            GetPropertyDefinition(PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment_end_radius));
                    }

                    if (segmentKind != HorizontalAlignmentSegmentKind.Cusp && segmentKind != HorizontalAlignmentSegmentKind.Spiral)
                    {
                        propertyDefinitions.Add(
                            GetPropertyDefinition(PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment_start_length));

                        propertyDefinitions.Add(
                            GetPropertyDefinition(PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment_end_length));
                    }

                    if (segmentKind == HorizontalAlignmentSegmentKind.Spiral)
                    {
                        propertyDefinitions.Add(
                            GetPropertyDefinition(PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment_spiral_length));
                    }

                    if (segmentKind == HorizontalAlignmentSegmentKind.Spiral)
                    {
                        // Indexes 0 and 1 become the center easting and northing that
                        // UpdateCoordinateOrder reorders.
                        List<PropertyDefinition> centerPointCoordinates = GetPropertyDefinitions(PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment_center_coordinates);
                        centerPointEastingProperty = centerPointCoordinates[0];
                        centerPointNorthingProperty = centerPointCoordinates[1];

                        propertyDefinitions.AddRange(centerPointCoordinates);
                    }

                    if (segmentKind == HorizontalAlignmentSegmentKind.Parabola ||
                        segmentKind == HorizontalAlignmentSegmentKind.CurveUsingDeltaAndDistances)
                    {
                        propertyDefinitions.Add(
                            GetPropertyDefinition(PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment_curve_delta_angle));
                    }

                    if (segmentKind != HorizontalAlignmentSegmentKind.Cusp)
                    {
                        propertyDefinitions.Add(
                            GetPropertyDefinition(PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment_design_speed));
                    }
                }
            }

            return propertyDefinitions;
        }

        /// <summary>
        /// Only an approach segment is relabeled, using the translated Approach enum name and
        /// keeping the base image key. Every other item, including one without the segment
        /// extension, gets the base representation unchanged.
        /// </summary>
        public override EntityRepresentation GetEntityRepresentation(PropertyGridItem item, IPerspective perspective)
        {
            EntityRepresentation entityRepresentation = base.GetEntityRepresentation(item, perspective);

            if (!(item.SelectionItem.SelectionExtension is AlignmentSegmentSelectionExtension segmentItem)
                || segmentItem.HorizontalAlignmentSegmentKind != HorizontalAlignmentSegmentKind.Approach)
            {
                return entityRepresentation;
            }

            return new EntityRepresentation(EnumTranslationProvider.GetTranslation(HorizontalAlignmentSegmentKind.Approach),
                entityRepresentation.ImageKey);
        }

        /// <summary>
        /// Full reloads and changes that do not touch GenericSettings are ignored; otherwise the
        /// chainage rows are relabeled from the infrastructure settings.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (message.Reload)
            {
                return;
            }

            if (!message.AnyChangesOfType<GenericSettings>())
            {
                return;
            }

            RefreshHorizontalAlignmentSegmentProperties();
        }

        /// <summary>
        /// Runs after the base attach, on the definitions from the last GetPropertyDefinitions
        /// call. Coordinate order is read from the project settings only here, so a later settings
        /// message relabels the rows but does not reorder them.
        /// </summary>
        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            RefreshHorizontalAlignmentSegmentProperties();

            UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);
        }

        /// <summary>
        /// Only the chainage fields are cleared, so a later refresh returns early until the
        /// definitions are built again; the coordinate fields keep their values.
        /// </summary>
        protected override void OnPresenterDetached()
        {
            base.OnPresenterDetached();

            startPointChainageOrStationProperty = null;
            startModifiedPointChainageOrStationProperty = null;
            endModifiedPointChainageOrStationProperty = null;
            endPointChainageOrStationProperty = null;
        }

        /// <summary>
        /// A road root yields its Centerline, an alignment root yields itself, and any other root
        /// yields null.
        /// </summary>
        private IAlignment GetAlignment()
        {
            if (PropertyViewModel.CurrentRootViewModel is IRoad road)
            {
                return road.Centerline;
            }

            if (PropertyViewModel.CurrentRootViewModel is IAlignment alignment)
            {
                return alignment;
            }

            return null;
        }

        private void RefreshHorizontalAlignmentSegmentProperties()
        {
            // Nothing to relabel before the definitions are built or after detach.
            if (startPointChainageOrStationProperty == null
                && startModifiedPointChainageOrStationProperty == null
                && endPointChainageOrStationProperty == null
                && endModifiedPointChainageOrStationProperty == null)
            {
                return;
            }

            // Relabeling is posted to the UI thread with Execute.OnUIThreadAsync, so it runs
            // later. Each field is checked again inside because detach can null it in between.
            Execute.OnUIThreadAsync(() =>
            {
                InfrastructureSettings settings = ActiveProject.InfrastructureSettings.Current;

                if (startPointChainageOrStationProperty != null)
                {
                    // Plain chainage rows take the label with no arguments, while the modified
                    // rows pass this presenter and a definition key.
                    startPointChainageOrStationProperty.DisplayName = settings.StationLabel();
                }

                if (startModifiedPointChainageOrStationProperty != null)
                {
                    startModifiedPointChainageOrStationProperty.DisplayName = settings.StationLabel(this, PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment_start_point_modified_chainage);
                }

                if (endPointChainageOrStationProperty != null)
                {
                    endPointChainageOrStationProperty.DisplayName = settings.StationLabel();
                }

                if (endModifiedPointChainageOrStationProperty != null)
                {
                    endModifiedPointChainageOrStationProperty.DisplayName = settings.StationLabel(this, PropertyDefinitionKeys.Presenter_Horizontal_Alignment_Segment_start_point_modified_chainage);
                }
            });
        }

        /// <summary>
        /// Each pair is passed in display order: easting first for EastingNorthing, northing first
        /// for any other setting. Pairs that were never built are passed as null.
        /// </summary>
        private void UpdateCoordinateOrder(IProjectSettings settings)
        {
            if (settings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.EastingNorthing)
            {
                EnsurePropertyOrder(startPointEastingProperty, startPointNorthingProperty);
                EnsurePropertyOrder(endPointEastingProperty, endPointNorthingProperty);
                EnsurePropertyOrder(centerPointEastingProperty, centerPointNorthingProperty);
            }
            else
            {
                EnsurePropertyOrder(startPointNorthingProperty, startPointEastingProperty);
                EnsurePropertyOrder(endPointNorthingProperty, endPointEastingProperty);
                EnsurePropertyOrder(centerPointNorthingProperty, centerPointEastingProperty);
            }
        }
    }
}
