using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    public sealed partial class HorizontalAlignmentWindowViewModel : InfrastructureWindowViewModel
    {
        protected internal override void EditInfrastructureAddAbove(object o)
        {
            EnsureIsValidForEditing();

            NodeViewModel node = null;
            // Index 0 is the segments tab and 1 the station equations tab; any other index creates
            // nothing and selects null.
            var selectedIndex = SelectedIndex;
            if (selectedIndex == 0)
            {
                // Inserts above the earliest selected segment, ordered by start station and then
                // by kind; with nothing selected the builder gets null.
                node = CreateHorizontalAlignmentSegment(
                    SelectedItems.OfType<NodeViewModel<HorizontalAlignmentSegmentGridViewModel>>()
                        .OrderBy(sv => sv.Value.StartChainage)
                        .ThenBy(sv => sv.Value.HorizontalAlignmentSegmentKind)
                        .FirstOrDefault()?.Value, true);
            }
            else if (selectedIndex == 1)
            {
                // Inserts above the selected equation with the lowest back station.
                node = CreateStationEquation(
                    SelectedItems.OfType<NodeViewModel<StationEquationGridViewModel>>()
                        .OrderBy(sv => sv.Value.Distance)
                        .FirstOrDefault()?.Value, true);
            }

            Select(node);
        }

        protected internal override void EditInfrastructureAddBelow(object o)
        {
            EnsureIsValidForEditing();

            NodeViewModel node = null;
            var selectedIndex = SelectedIndex;
            if (selectedIndex == 0)
            {
                // Inserts below the selected segment with the highest start station.
                node = CreateHorizontalAlignmentSegment(
                    SelectedItems.OfType<NodeViewModel<HorizontalAlignmentSegmentGridViewModel>>()
                        .OrderBy(sv => sv.Value.StartChainage)
                        .LastOrDefault()?.Value, false);
            }
            else if (selectedIndex == 1)
            {
                node = CreateStationEquation(
                    SelectedItems.OfType<NodeViewModel<StationEquationGridViewModel>>()
                        .OrderBy(sv => sv.Value.Distance).LastOrDefault()?.Value, false);
            }

            Select(node);
        }

        protected internal override void EditInfrastructureAddNewItem()
        {
            // Returns quietly when editing is off, before the validity check runs.
#if OTHER_DOMAIN_VERSION
            if (!IsEditable)
            {
                return;
            }
#endif

            EnsureIsValidForEditing();

            NodeViewModel node = null;
            var selectedIndex = SelectedIndex;
            if (selectedIndex == 0)
            {
                // Appends after the last segment in the whole list, not the selection, ordered the
                // same way as adding above.
                node = CreateHorizontalAlignmentSegment(
                    GeometryBySegmentsNodeViewModel.Children.OfType<NodeViewModel<HorizontalAlignmentSegmentGridViewModel>>().
                        OrderBy(sv => sv.Value.StartChainage)
                        .ThenBy(sv => sv.Value.HorizontalAlignmentSegmentKind)
                        .LastOrDefault()?.Value, false);
            }
            else if (selectedIndex == 1)
            {
                // Appends after the equation with the highest back station in the whole list.
                node = CreateStationEquation(
                    StationEquationsNodeViewModel.Children.OfType<NodeViewModel<StationEquationGridViewModel>>()
                        .OrderBy(sv => sv.Value.Distance)
                        .LastOrDefault()?.Value, false);
            }

            Select(node);
        }

        protected internal override void Prepare()
        {
            if (horizontalAlignment != null)
            {
                // The context element is either an alignment itself or a road whose centerline is
                // used instead.
                var centerline = InfrastructureManagerContext.NewEntity as IAlignment;
                var scenario = InfrastructureManagerContext.NewEntity as IRoad;
                if (scenario != null)
                {
                    centerline = scenario.Centerline;
                }

                var assemble = true;

                if (isCreated)
                {
                    var isEmpty = modifiedHorizontalAlignmentSegments.Count == 0;

                    // Cross sections that point at this alignment keep it, even when no segment
                    // was edited.
                    if (road != null && road.CrossSections.Any(cs => cs.LocatedAlong == alignment))
                    {
                        isEmpty = false;
                    }

                    // A created alignment with no edited segments that no cross section refers to
                    // gets its horizontal part dropped instead of assembled.
                    if (isEmpty)
                    {
                        alignment.Horizontal = null;
                        assemble = false;
                    }

                    // A new, still-unused centerline is detached only when the context element is
                    // a road without its own centerline and both horizontal and vertical profiles
                    // hold no segments.
                    if (road != null && scenario != null && centerline == null && road.Centerline == alignment
                        && (alignment.Horizontal == null || alignment.Horizontal.Segments.Count == 0)
                        && (alignment.Vertical == null || alignment.Vertical.Segments.Count == 0))
                    {
                        // Alignment is completely empty
                        road.Centerline = null;

                        // Clearing the road's centerline is not enough; the alignment must also
                        // leave the road's alignment set and every road element, so nothing still
                        // points at it.
                        road.Alignments.RemoveWhere(item => item == alignment);

                        road.RoadElements.ForEach(re =>
                        {
#if OTHER_DOMAIN_VERSION
                            if (re.Alignment == alignment)
                            {
                                re.Alignment = null;
                            }
#endif
                        });

                        assemble = false;
                    }
                }

                if (assemble)
                {
                    // Segments are rebuilt from the horizontal alignment before its list is
                    // cleared, so the builder still reads the current segments.
                    var segments = HorizontalAlignmentSegmentBuilder.Assemble(horizontalAlignment);
                    horizontalAlignment.Segments.Clear();
                    horizontalAlignment.Segments.AddRange(segments);

                    // When nothing was edited, the start point is taken from the context
                    // centerline's horizontal part, if it has one.
#if OTHER_DOMAIN_VERSION
                    if (modifiedHorizontalAlignmentSegments.Count == 0
                        && centerline?.Horizontal?.StartPoint != null)
                    {
                        horizontalAlignment.StartPoint = centerline.Horizontal.StartPoint;
                    }
#endif
                }
            }

            // Runs whether or not anything was assembled, so edits are never carried over to the
            // next apply.
            modifiedHorizontalAlignmentSegments.Clear();
        }

        protected internal override void Reset()
        {
            // Edits are forgotten before rebuilding from the model, so initialization starts with
            // an empty set.
            modifiedHorizontalAlignmentSegments.Clear();

            Initialize();

            var controlHost = ControlHost;
            if (controlHost != null)
            {
#if OTHER_DOMAIN_VERSION
                controlHost.IsMouseCaptured = true;
#endif
            }

            // The base reset runs after initialization and mouse capture, and the position display
            // is refreshed last.
            base.Reset();

            UpdateCurrentPositionDisplay();
        }

        /// <summary>
        /// Clears all three node groups with the same destroy and sync flags.
        /// </summary>
        protected override void Clear(bool destroy, bool syncUpdate)
        {
            GeometryByPointOfInterestNodeViewModel.Children.Clear(destroy, syncUpdate);
            GeometryBySegmentsNodeViewModel.Children.Clear(destroy, syncUpdate);
            StationEquationsNodeViewModel.Children.Clear(destroy, syncUpdate);
        }
    }
}
