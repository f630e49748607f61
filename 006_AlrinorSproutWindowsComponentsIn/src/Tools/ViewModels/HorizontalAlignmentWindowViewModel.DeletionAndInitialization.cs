using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    /// <summary>
    /// Represents the Horizontal Alignment WindowViewModel.
    /// </summary>
    public sealed partial class HorizontalAlignmentWindowViewModel : InfrastructureWindowViewModel
    {
        private void DeleteHorizontalAlignmentSegment()
        {
            // Only transient rows among the selection are deleted; an empty selection or an
            // alignment without segments makes this a no-op.
#if OTHER_DOMAIN_VERSION
            List<NodeViewModel<HorizontalAlignmentSegmentGridViewModel>> segmentsToRemove =
                SelectedItems.OfType<NodeViewModel<HorizontalAlignmentSegmentGridViewModel>>()
                    .Where(n => n.Value.Transient)
                    .ToList();
#endif

#if OTHER_DOMAIN_VERSION
            if (segmentsToRemove.Count == 0)
            {
                return;
            }
#endif

            if (alignment?.Horizontal?.Segments == null || alignment.Horizontal.Segments.Count == 0)
            {
                return;
            }

            // Removing segments from last to first that way removing segments after modifications will keep the previous segments intact.
#if OTHER_DOMAIN_VERSION
            using (IEnumerator<NodeViewModel<HorizontalAlignmentSegmentGridViewModel>> noteViewModels =
                segmentsToRemove.OrderByDescending(data => data.Value.Index).GetEnumerator())
            {
                // Indexes are visited in descending order so each RemoveAt leaves the lower
                // indexes of segments still to be removed pointing at the same entries.
                while (noteViewModels.MoveNext())
                {
                    NodeViewModel<HorizontalAlignmentSegmentGridViewModel> noteViewModel = noteViewModels.Current;

                    // An index past the end of the model list is skipped rather than removed, so a
                    // stale grid row cannot throw.
                    if (noteViewModel.Value.Index >= alignment.Horizontal.Segments.Count)
                    {
                        continue;
                    }

                    // Model, mediator data and selection are changed only when the node was
                    // actually in the tree, which keeps the three lists in step.
                    if (GeometryBySegmentsNodeViewModel.Children.Remove(noteViewModel.Id))
                    {
                        noteViewModel.Value.GeometryChanged -= OnGeometryChanged;

                        alignment.Horizontal.Segments.RemoveAt(noteViewModel.Value.Index);
                        InfrastructureDataMediator.RemoveHorizontalAlignmentSegmentDataAt(noteViewModel.Value.Index);

                        this.InfrastructureManagerContext.Selection?.Remove(noteViewModel.Value);
                    }
                }
            }
#endif

            // Construction data is rebuilt once after all removals rather than per segment.
            InfrastructureDataMediator.UpdateHorizontalConstructionData();
            // Segment factories are recorded for every selected row, including ones skipped above.
#if OTHER_DOMAIN_VERSION
            modifiedHorizontalAlignmentSegments.AddRange(segmentsToRemove.Select(n => n.Value.SegmentFactory()));
#endif
            OnGeometryChanged(this, EventArgs.Empty);
        }

        private void DeleteStationEquations()
        {
#if OTHER_DOMAIN_VERSION
            List<NodeViewModel<StationEquationGridViewModel>> stationEquationsToRemove =
                SelectedItems.OfType<NodeViewModel<StationEquationGridViewModel>>()
                    .Where(n => n.Value.Transient)
                    .ToList();
#endif

#if OTHER_DOMAIN_VERSION
            if (stationEquationsToRemove.Count == 0)
            {
                return;
            }
#endif

            if (alignment?.StationEquations == null || alignment.StationEquations.Count == 0)
            {
                return;
            }

            // The collection handler is detached while rows are removed so it does not react to
            // each removal; it is reattached after the loop.
#if OTHER_DOMAIN_VERSION
            StationEquationsNodeViewModel.Children.AsObservable().CollectionChanged -= OnStationEquationCollectionChanged;
#endif

            // Removing segments from last to first that way removing segments after modifications will keep the previous segments intact.
#if OTHER_DOMAIN_VERSION
            using (IEnumerator<NodeViewModel<StationEquationGridViewModel>> stationEquationGridViewModel =
                stationEquationsToRemove.OrderByDescending(data => data.Value.Index).GetEnumerator())
            {
                while (stationEquationGridViewModel.MoveNext())
                {
                    NodeViewModel<StationEquationGridViewModel> equationViewModel = stationEquationGridViewModel.Current;

                    // As with segments, removal runs from the highest index down and out-of-range
                    // indexes are skipped.
                    if (equationViewModel.Value.Index >= alignment.StationEquations.Count)
                    {
                        continue;
                    }

                    if (StationEquationsNodeViewModel.Children.Remove(equationViewModel.Id))
                    {
                        equationViewModel.Value.StationEquationChanged -= OnStationEquationChanged;

                        alignment.StationEquations.RemoveAt(equationViewModel.Value.Index);
                        InfrastructureDataMediator.RemoveStationEquationDataAt(equationViewModel.Value.Index);

                        this.InfrastructureManagerContext.Selection?.Remove(equationViewModel.Value);
                    }
                }
            }
#endif

#if OTHER_DOMAIN_VERSION
            StationEquationsNodeViewModel.Children.AsObservable().CollectionChanged += OnStationEquationCollectionChanged;
#endif

            InfrastructureDataMediator.UpdateStationEquationData();

            // Segment rows are refreshed because their displayed stations depend on the remaining
            // station equations.
            using (IEnumerator<NodeViewModel<HorizontalAlignmentSegmentGridViewModel>> geometryViewModels =
                GeometryBySegmentsNodeViewModel.Children.OfType<NodeViewModel<HorizontalAlignmentSegmentGridViewModel>>().GetEnumerator())
            {
                while (geometryViewModels.MoveNext())
                {
                    geometryViewModels.Current.Value.Refresh();
                }
            }

            NotifyOfPropertyChange("<unreadable>");
            this.InfrastructureManagerContext.RaiseUpdatedEvent();
        }

        private void EnsureIsValidForEditing()
        {
            if (isCreated)
            {
                // Only a created alignment is patched here; when nothing was created yet,
                // Initialize fetches or creates it and sets the fields this method checks.
                if (horizontalAlignment != null)
                {
                    // A created alignment may lack its horizontal part; attaching it also
                    // re-points the vertical profile so it is measured along the same horizontal
                    // alignment.
                    if (alignment != null && alignment.Horizontal == null)
                    {
                        alignment.Horizontal = horizontalAlignment;

                        if (alignment.Vertical != null)
                        {
                            alignment.Vertical.MeasuredAlong = horizontalAlignment;
                        }
                    }

                    if (road != null && road.Centerline == null)
                    {
                        road.Centerline = alignment;

                        // Identity comparison keeps the same alignment instance from being added
                        // to the road twice when it becomes the centerline.
                        if (!road.Alignments.Contains(alignment, Utility.Comparer.IdentityComparer<IAlignment>.Instance))
                        {
                            road.Alignments.Add(alignment);
                        }
                    }
                }
                else
                {
                    Initialize();
                }
            }
        }

        private void Initialize()
        {
            horizontalAlignment = this.InfrastructureManagerContext.GetOrCreateHorizontalAlignment(out alignment, out road, out indexAlignment, out isCreated);

            if (horizontalAlignment != null && horizontalAlignment.Segments.Count > 0)
            {
                // Decompose is materialized by the caller only through AddRange after Clear, so it
                // must not read lazily from Segments; the start point is then recomputed from the
                // new parts.
                IEnumerable<IHorizontalAlignmentSegment> horizontalAlignmentSegments = HorizontalAlignmentSegmentBuilder.Decompose(horizontalAlignment);
                horizontalAlignment.Segments.Clear();
                horizontalAlignment.Segments.AddRange(horizontalAlignmentSegments);
#if OTHER_DOMAIN_VERSION
                horizontalAlignment.StartPoint = horizontalAlignment.GetStartPoint();
#endif
            }

            DisplayName = horizontalAlignment != null ? horizontalAlignment.Name : DefaultDisplayName;
        }
    }
}
