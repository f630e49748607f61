namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
#region Namespaces, Aliases

    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geomatics.Infrastructure;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;

    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    
#endregion

/// <summary>
/// Represents a ViewModel for a horizontal alignment window.
/// </summary>
public sealed partial class HorizontalAlignmentWindowViewModel : InfrastructureWindowViewModel
{
#region Methods

    /// <inheritdoc />
    protected override void CreateNodes()
    {
        // Without a current selection or an alignment there is nothing to list, so the tree stays
        // empty.
        if (
#if OTHER_DOMAIN_VERSION
            InfrastructureManagerContext.GetCurrentSelection() == null ||
            InfrastructureManagerContext.GetCurrentSelection().IsEmpty ||
#endif
            alignment == null)
        {
            return;
        }

        if (horizontalAlignment?.Segments != null)
        {
            // An alignment with an empty segment list still gets a start-point row, built from a
            // fresh segment with a two-dimensional line, so the user has a row to insert the first
            // segment from.
            if (horizontalAlignment.Segments.Count == 0)
            {
                // Without segments only the start point on a straight line is shown
                GeometryBySegmentsNodeViewModel.Children.Add(CreateGeometryBySegmentsNodeViewModel(
                                                                 new HorizontalAlignmentSegment
                                                                     {
                                                                         Geometry = new HorizontalCurveSegment
                                                                             {
                                                                                 Shape = new LineSegment(DimensionKind.XY)
                                                                             }
                                                                     },
                                                                 0,
                                                                 HorizontalAlignmentSegmentKind.PointOfInterest));
            }
            else
            {
                for (var i = 0; i < horizontalAlignment.Segments.Count; i++)
                {
                    var horizontalAlignmentSegment = horizontalAlignment.Segments[i];
                    // The first segment produces two rows: a point-of-interest row for the start
                    // point, followed by its own row, both with index 0.
                    if (i == 0)
                    {
                        GeometryBySegmentsNodeViewModel.Children.Add(CreateGeometryBySegmentsNodeViewModel(
                                                                         horizontalAlignmentSegment,
                                                                         i,
                                                                         HorizontalAlignmentSegmentKind.PointOfInterest));
                    }

                    // Every segment gets its normal row with the default start-tangent kind.
                    GeometryBySegmentsNodeViewModel.Children.Add(CreateGeometryBySegmentsNodeViewModel(horizontalAlignmentSegment, i));
                }
            }
        }

        if (alignment.StationEquations != null)
        {
            for (var i = 0; i < alignment.StationEquations.Count; i++)
            {
                var stationEquation = alignment.StationEquations[i];
                var stationEquationsNodeViewModel = CreateStationEquationsNodeViewModel(stationEquation, i);
                StationEquationsNodeViewModel.Children.Add(stationEquationsNodeViewModel);
            }
        }
    }

    /// <inheritdoc />
    protected override bool HasItems()
    {
        // The window counts as having items when any of its three sections has rows.
        return GeometryBySegmentsNodeViewModel.HasItems || GeometryByPointOfInterestNodeViewModel.HasItems || StationEquationsNodeViewModel.HasItems;
    }

    /// <inheritdoc />
    protected override bool IgnoreSelection(IBaseViewModel baseViewModel)
    {
        var horizontalAlignmentSegmentGridViewModel = baseViewModel as HorizontalAlignmentSegmentGridViewModel;
        // Point-of-interest and root rows are excluded from selection handling; only actual
        // segment rows and other rows handled by the base class take part.
#if OTHER_DOMAIN_VERSION
        return base.IgnoreSelection(baseViewModel) ||
               horizontalAlignmentSegmentGridViewModel != null &&
               horizontalAlignmentSegmentGridViewModel.HorizontalAlignmentSegmentKind ==
               HorizontalAlignmentSegmentKind.PointOfInterest ||
               horizontalAlignmentSegmentGridViewModel != null &&
               horizontalAlignmentSegmentGridViewModel.HorizontalAlignmentSegmentKind ==
               HorizontalAlignmentSegmentKind.Root;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
    }

    /// <inheritdoc />
    protected override void OnActivate()
    {
        base.OnActivate();
        UpdateCurrentPositionDisplay();
    }

    /// <inheritdoc />
    protected override void OnDeactivate(bool close)
    {
        base.OnDeactivate(close);

        // The graphics control is deactivated on every deactivation, while it is disposed only
        // when the window closes.
#if OTHER_DOMAIN_VERSION
        ControlHost?.GraphicsControl.Deactivate();
#endif

        if (close)
        {
            // The handler is detached on close so the context does not keep this closed window
            // alive or call into it.
            InfrastructureManagerContext.PositionOnBarChanged -= OnPositionOnBarChanged;

            if (ControlHost != null)
            {
                // The size handler is removed before disposing so no event reaches a disposed
                // host, and the reference is cleared so the null-conditional calls above become
                // no-ops afterwards.
                ControlHost.EventSource.SizeChanged -= OnSizeChanged;
                ControlHost.Dispose();
                ControlHost = null;
            }
        }
    }

    /// <inheritdoc />
    protected override void OnInitialize()
    {
        this.Initialize();

        // The handler receives a delegate rather than the host itself because ControlHost is only
        // assigned further down.
        this.viewModeHandler = new HorizontalAlignmentViewModeHandler(this, () => ControlHost);
        var graphicalViewModeManager = new GraphicalViewModeManager(this.viewModeHandler);

        // A road alignment is shown together with its road in the document context; a standalone
        // alignment is shown on its own in the project document context.
        if (road != null)
        {
#if OTHER_DOMAIN_VERSION
            ControlHost =
                this.InfrastructureManagerContext.GraphicsControlFactory.Create(this.InfrastructureManagerContext.ProjectDocumentContext,
                                                                                () =>
                                                                                new IEntity[]
                                                                                {
                                                                                    road,
                                                                                    alignment
                                                                                },
                                                                                graphicalViewModeManager,
                                                                                infrastructureManager =>
                                                                                infrastructureManager.CreateDecorationForHorizontalAlignment());
#endif
        }
        else
        {
#if OTHER_DOMAIN_VERSION
            ControlHost =
                this.InfrastructureManagerContext.GraphicsControlFactory.Create(this.InfrastructureManagerContext.ProjectDocumentContext,
                                                                                () =>
                                                                                new IEntity[]
                                                                                {
                                                                                    alignment
                                                                                },
                                                                                graphicalViewModeManager,
                                                                                infrastructureManager =>
                                                                                infrastructureManager.CreateDecorationForHorizontalAlignment());
#endif
        }

#if OTHER_DOMAIN_VERSION
        this.DisplayName = Texts.TOOLS_WINDOW_HORIZONTALALIGNMENT_TITLE;
#endif

        // Both subscriptions are paired with the removals in OnDeactivate when the window closes.
        ControlHost.EventSource.SizeChanged += OnSizeChanged;

        InfrastructureManagerContext.PositionOnBarChanged += OnPositionOnBarChanged;
    }

    /// <inheritdoc cref="InfrastructureWindowViewModel.OnSelectedItemsCollectionChanged" />
    protected override void OnSelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        base.OnSelectedItemsCollectionChanged(sender, e);

        // Selection is forced again after the base handling, so the graphics follow the rows
        // picked in the grid.
#if OTHER_DOMAIN_VERSION
        ForceSelection();
#endif
    }

    /// <inheritdoc />
    protected override void Update(ISettingsChangedEventArgs<InfrastructureSettings> message)
    {
        // A change to the point-of-interest abbreviation only renames the single start-point row,
        // so the other refreshes are skipped.
#if OTHER_DOMAIN_VERSION
        if (message.ModifiedProperties.Contains(InfrastructureSettings.AddPointOfInterestAsPrefixOrSuffix))
        {
            GeometryBySegmentsNodeViewModel.Children
                                           .OfType<NodeViewModel<HorizontalAlignmentSegmentGridViewModel>>()
                                           .FirstOrDefault(nodeViewModel => nodeViewModel.Value.HorizontalAlignmentSegmentKind ==
                                                                            HorizontalAlignmentSegmentKind.PointOfInterest)
                                           ?.Value.UpdateName(
                                               ProjectDocumentContext.InfrastructureSettings.Current.GetHorizontalPointOfInterestAbbreviation(PointOfInterest.Start));
            return;
        }
#endif

        // Chainage-at-start settings affect only station equation rows, whereas decimal places
        // affect only segment rows; the checks form an else-if chain, so a message matching both
        // refreshes only the equations.
#if OTHER_DOMAIN_VERSION
        if (message.ModifiedProperties.Contains(InfrastructureSettings.ChainageAtStart) ||
            message.ModifiedProperties.Contains(InfrastructureSettings.ChainageAtStartPrefix) ||
            message.ModifiedProperties.Contains(InfrastructureSettings.ChainageAtStartSuffix) ||
            message.ModifiedProperties.Contains(InfrastructureSettings.ChainageAtStartUnit))
        {
            foreach (var stationEquationGridViewModel in StationEquationsNodeViewModel.Children
                                                                                      .OfType
                                                                                      <NodeViewModel<StationEquationGridViewModel>>())
            {
                stationEquationGridViewModel.Value.UpdateNotifications(false);
            }
        }
        else if (message.ModifiedProperties.Contains(InfrastructureSettings.DecimalPlaces))
        {
            foreach (var horizontalAlignmentSegmentGridViewModel in GeometryBySegmentsNodeViewModel.Children
                                                                                                   .OfType
                                                                                                   <NodeViewModel<HorizontalAlignmentSegmentGridViewModel>>())
            {
                horizontalAlignmentSegmentGridViewModel.Value.UpdateNotifications();
            }
        }
#endif
    }

    /// <inheritdoc />
    protected override void Update(ISettingsChangedEventArgs<UnitSettings> message)
    {
        // Length units affect the station equation rows and angle units affect the segment rows;
        // as with the checks above, only the first matching branch runs.
#if OTHER_DOMAIN_VERSION
        if (message.ModifiedProperties.Contains(UnitSettings.LengthUnit) ||
            message.ModifiedProperties.Contains(UnitSettings.LengthUnitMicroScale))
        {
            foreach (var stationEquationGridViewModel in StationEquationsNodeViewModel.Children
                                                                                      .OfType
                                                                                      <NodeViewModel<StationEquationGridViewModel>>())
            {
                stationEquationGridViewModel.Value.UpdateNotifications(false);
            }
        }
        else if (message.ModifiedProperties.Contains(UnitSettings.AngleUnit) ||
                 message.ModifiedProperties.Contains(UnitSettings.AngleUnitMicroScale))
        {
            foreach (var horizontalAlignmentSegmentGridViewModel in GeometryBySegmentsNodeViewModel.Children
                                                                                                   .OfType
                                                                                                   <NodeViewModel<HorizontalAlignmentSegmentGridViewModel>>())
            {
                horizontalAlignmentSegmentGridViewModel.Value.UpdateNotifications();
            }
        }
#endif
    }

    /// <summary>
    /// Creates the <see cref="NodeViewModel"/> of an <see cref="IHorizontalAlignmentSegment"/>.
    /// </summary>
    /// <param name="horizontalAlignmentSegment">The horizontal alignment segment.</param>
    /// <param name="index">The index of the segment.</param>
    /// <param name="horizontalAlignmentSegmentKind">The kind of the row.</param>
    /// <returns>The <see cref="NodeViewModel"/>.</returns>
    private NodeViewModel<HorizontalAlignmentSegmentGridViewModel> CreateGeometryBySegmentsNodeViewModel(IHorizontalAlignmentSegment horizontalAlignmentSegment,
                                                                                                         int index,
                                                                                                         HorizontalAlignmentSegmentKind horizontalAlignmentSegmentKind
                                                                                                             = HorizontalAlignmentSegmentKind.Start)
    {
        var horizontalAlignmentSegmentGridViewModel = road != null
                                                          ? InfrastructureDataProducer.CreateHorizontalAlignmentSegmentGridViewModel(road,
                                                              alignment,
                                                              horizontalAlignmentSegment,
                                                              index,
                                                              indexAlignment,
                                                              horizontalAlignmentSegmentKind)
                                                          : InfrastructureDataProducer.CreateHorizontalAlignmentSegmentGridViewModel(alignment,
                                                                                                                                           horizontalAlignmentSegment,
                                                                                                                                           index,
                                                                                                                                           horizontalAlignmentSegmentKind);

        // A start-point row takes its name from the abbreviation in the current settings instead
        // of a segment name.
        if (horizontalAlignmentSegmentGridViewModel.HorizontalAlignmentSegmentKind ==
            HorizontalAlignmentSegmentKind.PointOfInterest)
        {
#if OTHER_DOMAIN_VERSION
            horizontalAlignmentSegmentGridViewModel.UpdateName(
                ProjectDocumentContext.InfrastructureSettings.Current.GetHorizontalPointOfInterestAbbreviation(PointOfInterest.Start));
#endif
        }

        // Each row reports geometry edits back to this window so that the graphics can be updated.
        horizontalAlignmentSegmentGridViewModel.GeometryChanged += OnGeometryChanged;

        return new NodeViewModelWithErrorInfo<HorizontalAlignmentSegmentGridViewModel>(horizontalAlignmentSegmentGridViewModel, new string[0]);
    }

    /// <summary>
    /// Create a new <see cref="HorizontalAlignmentSegment"/> above of below a <see cref="HorizontalAlignmentSegmentGridViewModel"/>.
    /// </summary>
    /// <param name="horizontalAlignmentSegmentGridViewModel">The <see cref="HorizontalAlignmentSegmentGridViewModel"/>.</param>
    /// <param name="above">if set to <c>true</c> above; otherwise, below.</param>
    /// <returns>The <see cref="NodeViewModel"/>.</returns>
    private NodeViewModel CreateHorizontalAlignmentSegment(IHorizontalInfrastructureData horizontalAlignmentSegmentGridViewModel,
                                                           bool above)
    {
        // The insert position is an index into horizontalAlignment.Segments, not into the grid
        // rows; the extra point-of-interest row shares index 0 with the first segment, so both
        // rows map to the same list position.
        int insertIndex;
        if (above)
        {
            insertIndex = horizontalAlignmentSegmentGridViewModel.Index;
        }
        else
        {
            if (horizontalAlignmentSegmentGridViewModel.HorizontalAlignmentSegmentKind ==
                HorizontalAlignmentSegmentKind.PointOfInterest)
            {
                // The point-of-interest row stands before every segment, so inserting below it
                // puts the new segment at the front of the list rather than after the first
                // segment. For example, with three segments, "below" on the start point gives
                // index 0, while "below" on the segment at index 0 gives index 1.
                insertIndex = 0;
            }
            else
            {
                insertIndex = horizontalAlignmentSegmentGridViewModel.Index + 1;
            }
        }

        // Insert accepts an index equal to Count (append), so the valid range is 0 to Count
        // inclusive. A row index that no longer fits the list is logged and the insertion is
        // abandoned, leaving the model and the grid unchanged.
        if (insertIndex < 0 || insertIndex > horizontalAlignment.Segments.Count)
        {
            InfrastructureWindowViewModel.Logger.Log(
                NLog.LogLevel.Info,
                "Invalid index of {0} while InfrastructureElementList.Count = {1}!",
                insertIndex,
                horizontalAlignment.Segments.Count);
            return null;
        }

        // The builder may decline to produce a segment; in that case nothing has been inserted
        // yet, so returning null leaves the alignment untouched.
        var horizontalAlignmentSegment = HorizontalAlignmentSegmentBuilder.CreateHorizontalAlignmentSegment(horizontalAlignmentSegmentGridViewModel, above);
        if (horizontalAlignmentSegment == null)
        {
            return null;
        }

        // The model list is changed first so that the row created next refers to a segment that is
        // already part of the alignment at insertIndex.
        horizontalAlignment.Segments.Insert(insertIndex, horizontalAlignmentSegment);

        var nodeViewModel = CreateGeometryBySegmentsNodeViewModel(horizontalAlignmentSegment, insertIndex);
        // The row is appended to the children rather than inserted at a position; the Refresh call
        // below is what brings the displayed order into line with the model.
        GeometryBySegmentsNodeViewModel.Children.Add(nodeViewModel);

        // Other listeners are told about the change before the grid is refreshed, so rows that
        // depend on neighbouring segments read the updated alignment.
#if OTHER_DOMAIN_VERSION
        InfrastructureDataMediator.NotifyHorizontalAlignmentChanged();
#endif
        GeometryBySegmentsNodeViewModel.Refresh();

        // The new segment is recorded as modified so that it is treated like a segment the user
        // has edited.
        modifiedHorizontalAlignmentSegments.Add(horizontalAlignmentSegment);

        // Raised directly because inserting does not go through a row's GeometryChanged event, yet
        // the graphics still have to show the new segment.
        OnGeometryChanged(this, EventArgs.Empty);

        return nodeViewModel;
    }

    /// <summary>
    /// Create a new <see cref="StationEquation"/> above of below a <see cref="StationEquationGridViewModel"/>.
    /// </summary>
    /// <param name="stationEquationGridViewModel">The <see cref="StationEquationGridViewModel"/>.</param>
    /// <param name="above">if set to <c>true</c> above; otherwise, below.</param>
    /// <returns>The <see cref="NodeViewModel"/>.</returns>
    private NodeViewModel CreateStationEquation(StationEquationGridViewModel stationEquationGridViewModel, bool above)
    {
        var stationEquation = new StationEquation();

        // Created on demand so the first equation can be added to an alignment that has none.
        if (alignment.StationEquations == null)
        {
            alignment.StationEquations = new List<IStationEquation>();
        }

        int insertIndex;
        if (above)
        {
            insertIndex = stationEquationGridViewModel.Index;
        }
        else
        {
            // With no reference row the "below" case appends after all existing equations; for
            // example, with two equations the new one goes to index 2. In the "above" branch the
            // reference row is dereferenced directly, so it must not be null there.
            insertIndex = stationEquationGridViewModel?.Index + 1 ?? StationEquationsNodeViewModel.Children.Count;
        }

        // Only the lower bound is checked here; an index beyond the end of StationEquations is
        // left to List.Insert, which throws for it.
        if (insertIndex < 0)
        {
            InfrastructureWindowViewModel.Logger.Log(
                NLog.LogLevel.Info,
                "Invalid index of {0}!",
                insertIndex);
            return null;
        }

        alignment.StationEquations.Insert(insertIndex, stationEquation);

        var nodeViewModel = CreateStationEquationsNodeViewModel(stationEquation, insertIndex);
        StationEquationsNodeViewModel.Children.Add(nodeViewModel);

#if OTHER_DOMAIN_VERSION
        InfrastructureDataMediator.NotifyStationEquationsChanged();
#endif
        StationEquationsNodeViewModel.Refresh();

        return nodeViewModel;
    }

    /// <summary>
    /// Creates the <see cref="NodeViewModel"/> of an <see cref="IStationEquation"/>.
    /// </summary>
    /// <param name="stationEquation">The station equation.</param>
    /// <param name="index">The index of the station equation.</param>
    /// <returns>The <see cref="NodeViewModel"/>.</returns>
    private NodeViewModel<StationEquationGridViewModel> CreateStationEquationsNodeViewModel(
        IStationEquation stationEquation,
        int index)
    {
        var stationEquationGridViewModel =
            road != null
                ? InfrastructureDataProducer.CreateStationEquationGridViewModel(road, alignment, stationEquation, index, indexAlignment)
                : InfrastructureDataProducer.CreateStationEquationGridViewModel(alignment, stationEquation, index);

        // Changes to an equation are routed back to this window through this handler.
        stationEquationGridViewModel.StationEquationChanged += OnStationEquationChanged;

        return new NodeViewModelWithErrorInfo<StationEquationGridViewModel>(
            stationEquationGridViewModel,
            new string[0]);
    }
#endregion
}
}
