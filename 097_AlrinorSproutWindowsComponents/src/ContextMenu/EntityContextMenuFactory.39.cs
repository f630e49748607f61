namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    using System;
    using System.Collections.Generic;
    using Caliburn.Micro;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations.Mvs;
    using Alrinor.Sprout.Telemetry.Contracts;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;
    using Telerik.Windows.Controls;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Analysis;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Dom.Properties;

    /// <summary>
    /// Entity context menu factory.
    /// </summary>
    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// Inintializes the factories.
        /// </summary>
        private void IntializeFactories()
        {
            this.contextMenuFactories = new Dictionary<Type, Func<MenuItem, Ray3?, NodeViewModel<ContextMenuItemViewModel>>>
            {
                { typeof(Alrinor.Sprout.Dom.Features.Feature), (menuItem, nearestPick) => this.GetFeatureContextMenu(menuItem, true, nearestPick) },
                { typeof(Superelevation), (menuItem, nearestPick) => this.GetAlignmentElementSuperelevationContextMenu(menuItem, nearestPick) },
                { typeof(Surface), (menuItem, nearestPick) => this.GetSurfaceContextMenu(menuItem, nearestPick) },
                { typeof(DigitalTerrainModel), (menuItem, nearestPick) => this.GetDigitalTerrainModelContextMenu(menuItem) },
                { typeof(GnssStatusDataEntity), (menuItem, nearestPick) => this.GetGnssStatusDataEntityContextMenu(menuItem) },
                { typeof(RecordingFeature), (menuItem, nearestPick) => this.GetRecordingFeatureContextMenu(menuItem, nearestPick, true) },
                { typeof(Result), (menuItem, nearestPick) => this.GetResultContextMenu(menuItem, true) },
                { typeof(Alignment), (menuItem, nearestPick) => this.GetAlignmentContextMenu(menuItem, nearestPick) },
                { typeof(AlignmentElement), (menuItem, nearestPick) => this.GetAlignmentElementContextMenu(menuItem, nearestPick) },
                { typeof(Site), (menuItem, nearestPick) => this.GetSiteContextMenu(menuItem) },
                { typeof(CrossSection), (menuItem, nearestPick) => this.GetCrossSectionContextMenu(menuItem) },
                { typeof(CrossSectionConstructionPoint), (menuItem, nearestPick) => this.GetCrossSectionConstructionPointContextMenu(menuItem) },
                { typeof(Point), (menuItem, nearestPick) => this.GetPointContextMenu(menuItem, Guid.Empty) },
                { typeof(RecordingPoint), (menuItem, nearestPick) => this.GetRecordingPointContextMenu(menuItem, nearestPick, true) },
                { typeof(ControlPoint), (menuItem, nearestPick) => this.GetControlPointContextMenu(menuItem) },
                { typeof(Label), (menuItem, nearestPick) => this.GetLabelContextMenu(menuItem) },
                { typeof(Frame), (menuItem, nearestPick) => this.GetFrameContextMenu(menuItem) },
                { typeof(GraphicsElement), (menuItem, nearestPick) => this.GetGraphicsElementContextMenu(menuItem) },
                { typeof(TerrainModelBackdrop), (menuItem, nearestPick) => this.GetTerrainModelBackdropContextMenu(menuItem) },
                { typeof(Narrator), (menuItem, nearestPick) => this.GetNarratorContextMenu(menuItem) },
                { typeof(NarratedTextStream), (menuItem, nearestPick) => this.GetNarratedTextStreamContextMenu(menuItem) },
                { typeof(NarratedMediaFolder), (menuItem, nearestPick) => this.GetNarratedMediaFolderContextMenu(menuItem) },
                { typeof(NarratedMediaRegistrationGroup), (menuItem, nearestPick) => this.GetNarratedMediaRegistrationGroupContextMenu(menuItem) },
                { typeof(Codelist), (menuItem, nearestPick) => this.GetFreeCodeContextMenu(menuItem) },
                { typeof(HorizontalAlignmentSegment), (menuItem, nearestPick) => this.GetHorizontalAlignmentSegmentContextMenu(menuItem) },
                { typeof(VerticalAlignmentSegment), (menuItem, nearestPick) => this.GetVerticalAlignmentSegmentContextMenu(menuItem) },
                { typeof(Alignments), (menuItem, nearestPick) => this.GetAlignmentsContextMenu(menuItem) },
                { typeof(StationEquations), (menuItem, nearestPick) => this.GetStationEquationContextMenu(menuItem) },
                { typeof(RoadElementLabel), (menuItem, nearestPick) => this.GetRoadElementContextMenu(menuItem) },
                { typeof(TiledScene), (menuItem, nearestPick) => this.GetTiledSceneContextMenu(menuItem) },
                { typeof(RecordingLine), (menuItem, nearestPick) => this.GetGnssRecordingLineContextMenu(menuItem) },
                { typeof(RecordingLines), (menuItem, nearestPick) => this.GetGnssRecordingLinesContextMenu(menuItem) },
                { typeof(GnssPlanningLine), (menuItem, nearestPick) => this.GetGnssPlanningLineContextMenu(menuItem) },
                { typeof(GnssPlanningPoint), (menuItem, nearestPick) => this.GetGnssPlanningPointContextMenu(menuItem) },
                { typeof(GnssObject), (menuItem, nearestPick) => this.GetGnssObjectContextMenu(menuItem) },
                { typeof(GnssObstruction), (menuItem, nearestPick) => this.GetGnssObstructionContextMenu(menuItem) },
                { typeof(SurfaceMap), (menuItem, nearestPick) => this.GetSurfaceMapContextMenu(menuItem) },
                { typeof(Mesh), (menuItem, nearestPick) => this.GetMeshContextMenu(menuItem) },
                { typeof(Contour), (menuItem, nearestPick) => this.GetContourContextMenu(menuItem) },
                { typeof(CutFillMap), (menuItem, nearestPick) => this.GetCutFillMapContextMenu(menuItem) },
                { typeof(ComparisonMap), (menuItem, nearestPick) => this.GetComparisonMapContextMenu(menuItem) },
                { typeof(ProjectLocalization), (menuItem, nearestPick) => this.GetProjectLocalizationContextMenu(menuItem) },
                { typeof(MvsProcessingResult), (menuItem, nearestPick) => this.GetMvsProcessingResultContextMenu(menuItem) },
                { typeof(OperationAuditLogEntry), (menuItem, nearestPick) => this.GetOperationAuditLogEntryContextMenu(menuItem) },
                { typeof(GnssKernelResult), (menuItem, nearestPick) => this.GetGNSSKernelResultContextMenu(menuItem) },
                { typeof(TimeSeriesPointResult), (menuItem, nearestPick) => this.GetTimeSeriesPointResultContextMenu(menuItem) },
                { typeof(PanelRecorderSettings), (menuItem, nearestPick) => this.GetPanelRecorderSettingsContextMenu(menuItem) }
            };

            this.contextMenuMultiFactories = new Dictionary<Type, Func<IEnumerable<MenuItem>, NodeViewModel<ContextMenuItemViewModel>>>
            {
                { typeof(Alrinor.Sprout.Dom.Features.Feature), this.GetFeatureContextMenu },
                { typeof(Superelevation), this.GetAlignmentElementSuperelevationContextMenu },
                { typeof(TechnicalPoint), this.GetTechnicalPointsContextMenu },
                { typeof(RecordingFeature), this.GetRecordingFeaturesContextMenu },
                { typeof(Point), this.GetPointsContextMenu },
                { typeof(Result), this.GetResultsContextMenu },
                { typeof(RecordingPoint), this.GetRecordingPointsContextMenu },
                { typeof(GraphicsElement), this.GetGraphicsElementsContextMenu },
                { typeof(Alignment), this.GetAlignmentsContextMenu },
                { typeof(Alignments), this.GetAlignmentsContextMenu },
                { typeof(AlignmentElement), this.GetAlignmentElementsContextMenu },
                { typeof(Narrator), this.GetNarratorsContextMenu },
                { typeof(NarratedTextStream), this.GetNarratedTextStreamsContextMenu },
                { typeof(NarratedMediaFolder), this.GetNarratedMediaFoldersContextMenu },
                { typeof(NarratedMediaRegistrationGroup), this.GetNarratedMediaRegistrationGroupsContextMenu },
                { typeof(LocalCoordinateSystem), this.GetLocalCoordinateSystemContextMenu },
                { typeof(ControlPoint), this.GetControlPointsContextMenu },
                { typeof(CrossSection), this.GetCrossSectionContextMenu },
                { typeof(CrossSectionConstructionPoint), this.GetCrossSectionConstructionPointContextMenu },
                { typeof(Site), this.GetSiteContextMenu },
                { typeof(Codelist), this.GetFreeCodeContextMenu },
                { typeof(HorizontalAlignmentSegment), this.GetHorizontalAlignmentSegmentContextMenu },
                { typeof(VerticalAlignmentSegment), this.GetVerticalAlignmentSegmentContextMenu },
                { typeof(StationEquations), this.GetStationEquationContextMenu },
                { typeof(RoadElementLabel), this.GetRoadElementContextMenu },
                { typeof(RecordingLine), this.GetGnssRecordingLinesContextMenu },
                { typeof(RecordingLines), this.GetGnssRecordingLinesContextMenu },
                { typeof(GnssChain), this.GetGNSSChainContextMenu },
                { typeof(GnssPlanningLine), this.GetGNSSPlanningContextMenu },
                { typeof(GnssPlanningPoint), this.GetGnssPlanningPointsContextMenu },
                { typeof(GnssObject), this.GetGnssObjectsContextMenu },
                { typeof(GnssObstruction), this.GetGNSSObstructionContextMenu },
                { typeof(TiledScene), this.GetGnssTiledScenesContextMenu },
                { typeof(TerrainModelBackdrop), this.GetTerrainModelBackdropsContextMenu },
                { typeof(Surface), this.GetSurfaceContextMenu },
                { typeof(Mesh), this.GetMeshContextMenu },
                { typeof(Contour), this.GetContourContextMenu },
                { typeof(SurfaceMap), this.GetSurfaceMapsContextMenu },
                { typeof(CutFillMap), this.GetCutFillMapContextMenu },
                { typeof(ComparisonMap), this.GetComparisonMapContextMenu },
                { typeof(MvsProcessingResult), this.GetMvsProcessingResultContextMenu },
                { typeof(OperationAuditLogEntry), this.GetOperationAuditLogEntryContextMenu },
                { typeof(GnssKernelResult), this.GetGNSSKernelResultContextMenu },
                { typeof(TimeSeriesPointResult), this.GetTimeSeriesPointResultContextMenu },
                { typeof(PanelRecorderSettings), this.GetPanelRecorderSettingsMultiContextMenu }
            };
        }
    }
}
