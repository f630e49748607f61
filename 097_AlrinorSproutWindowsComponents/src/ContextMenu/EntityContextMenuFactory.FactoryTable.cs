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
#if OTHER_DOMAIN_VERSION
                { typeof(Alrinor.Sprout.Dom.Features.Feature), (menuItem, nearestPick) => this.GetFeatureContextMenu(menuItem, true, nearestPick) },
#endif
#if OTHER_DOMAIN_VERSION
                { typeof(Superelevation), (menuItem, nearestPick) => this.GetAlignmentElementSuperelevationContextMenu(menuItem, nearestPick) },
#endif
                { typeof(Surface), (menuItem, nearestPick) => this.GetSurfaceContextMenu(menuItem, nearestPick) },
#if OTHER_DOMAIN_VERSION
                { typeof(DigitalTerrainModel), (menuItem, nearestPick) => this.GetDigitalTerrainModelContextMenu(menuItem) },
                { typeof(GnssStatusDataEntity), (menuItem, nearestPick) => this.GetGnssStatusDataEntityContextMenu(menuItem) },
                { typeof(RecordingFeature), (menuItem, nearestPick) => this.GetRecordingFeatureContextMenu(menuItem, nearestPick, true) },
#endif
#if OTHER_DOMAIN_VERSION
                { typeof(Result), (menuItem, nearestPick) => this.GetResultContextMenu(menuItem, true) },
#endif
                { typeof(Alignment), (menuItem, nearestPick) => this.BuildAlignmentMenu(menuItem, nearestPick) },
#if OTHER_DOMAIN_VERSION
                { typeof(AlignmentElement), (menuItem, nearestPick) => this.GetAlignmentElementContextMenu(menuItem, nearestPick) },
#endif
                { typeof(Site), (menuItem, nearestPick) => this.GetSiteContextMenu(menuItem) },
                { typeof(CrossSection), (menuItem, nearestPick) => this.GetCrossSectionContextMenu(menuItem) },
                { typeof(CrossSectionConstructionPoint), (menuItem, nearestPick) => this.GetCrossSectionConstructionPointContextMenu(menuItem) },
#if OTHER_DOMAIN_VERSION
                { typeof(Point), (menuItem, nearestPick) => this.GetPointContextMenu(menuItem, Guid.Empty) },
                { typeof(RecordingPoint), (menuItem, nearestPick) => this.GetRecordingPointContextMenu(menuItem, nearestPick, true) },
#endif
#if OTHER_DOMAIN_VERSION
                { typeof(ControlPoint), (menuItem, nearestPick) => this.GetControlPointContextMenu(menuItem) },
#endif
                { typeof(Label), (menuItem, nearestPick) => this.GetLabelContextMenu(menuItem, nearestPick) },
#if OTHER_DOMAIN_VERSION
                { typeof(Frame), (menuItem, nearestPick) => this.GetFrameContextMenu(menuItem) },
                { typeof(GraphicsElement), (menuItem, nearestPick) => this.GetGraphicsElementContextMenu(menuItem) },
                { typeof(TerrainModelBackdrop), (menuItem, nearestPick) => this.GetTerrainModelBackdropContextMenu(menuItem) },
                { typeof(Narrator), (menuItem, nearestPick) => this.GetNarratorContextMenu(menuItem) },
                { typeof(NarratedTextStream), (menuItem, nearestPick) => this.GetNarratedTextStreamContextMenu(menuItem) },
                { typeof(NarratedMediaFolder), (menuItem, nearestPick) => this.GetNarratedMediaFolderContextMenu(menuItem) },
                { typeof(NarratedMediaRegistrationGroup), (menuItem, nearestPick) => this.GetNarratedMediaRegistrationGroupContextMenu(menuItem) },
                { typeof(Codelist), (menuItem, nearestPick) => this.GetFreeCodeContextMenu(menuItem) },
#endif
                { typeof(HorizontalAlignmentSegment), (menuItem, nearestPick) => this.GetHorizontalAlignmentSegmentContextMenu(menuItem) },
                { typeof(VerticalAlignmentSegment), (menuItem, nearestPick) => this.GetVerticalAlignmentSegmentContextMenu(menuItem) },
#if OTHER_DOMAIN_VERSION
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
#endif
                { typeof(Contour), (menuItem, nearestPick) => this.GetContourContextMenu(menuItem, nearestPick) },
                { typeof(CutFillMap), (menuItem, nearestPick) => this.GetCutFillMapContextMenu(menuItem) },
                { typeof(ComparisonMap), (menuItem, nearestPick) => this.GetComparisonMapContextMenu(menuItem) },
#if OTHER_DOMAIN_VERSION
                { typeof(ProjectLocalization), (menuItem, nearestPick) => this.GetProjectLocalizationContextMenu(menuItem) },
#endif
                { typeof(MvsProcessingResult), (menuItem, nearestPick) => this.GetMvsProcessingResultContextMenu((IMvsProcessingResult)menuItem.MetadataProvider) },
                { typeof(OperationAuditLogEntry), (menuItem, nearestPick) => this.GetOperationAuditLogEntryContextMenu(menuItem) },
#if OTHER_DOMAIN_VERSION
                { typeof(GnssKernelResult), (menuItem, nearestPick) => this.GetGNSSKernelResultContextMenu(menuItem) },
#endif
                { typeof(TimeSeriesPointResult), (menuItem, nearestPick) => this.GetTimeSeriesPointResultContextMenu(menuItem) },
#if OTHER_DOMAIN_VERSION
                { typeof(PanelRecorderSettings), (menuItem, nearestPick) => this.GetPanelRecorderSettingsContextMenu(menuItem) }
#endif
            };

            this.contextMenuMultiFactories = new Dictionary<Type, Func<IEnumerable<MenuItem>, NodeViewModel<ContextMenuItemViewModel>>>
            {
#if OTHER_DOMAIN_VERSION
                { typeof(Alrinor.Sprout.Dom.Features.Feature), this.GetFeatureContextMenu },
#endif
#if OTHER_DOMAIN_VERSION
                { typeof(Superelevation), this.GetAlignmentElementSuperelevationContextMenu },
#endif
                { typeof(TechnicalPoint), this.GetTechnicalPointsContextMenu },
#if OTHER_DOMAIN_VERSION
                { typeof(RecordingFeature), this.GetRecordingFeaturesContextMenu },
                { typeof(Point), this.GetPointsContextMenu },
#endif
#if OTHER_DOMAIN_VERSION
                { typeof(Result), this.GetResultsContextMenu },
#endif
#if OTHER_DOMAIN_VERSION
                { typeof(RecordingPoint), this.GetRecordingPointsContextMenu },
                { typeof(GraphicsElement), this.GetGraphicsElementsContextMenu },
#endif
                { typeof(Alignment), this.GetAlignmentsContextMenu },
#if OTHER_DOMAIN_VERSION
                { typeof(Alignments), this.GetAlignmentsContextMenu },
                { typeof(AlignmentElement), this.GetAlignmentElementsContextMenu },
                { typeof(Narrator), this.GetNarratorsContextMenu },
                { typeof(NarratedTextStream), this.GetNarratedTextStreamsContextMenu },
                { typeof(NarratedMediaFolder), this.GetNarratedMediaFoldersContextMenu },
                { typeof(NarratedMediaRegistrationGroup), this.GetNarratedMediaRegistrationGroupsContextMenu },
                { typeof(LocalCoordinateSystem), this.GetLocalCoordinateSystemContextMenu },
#endif
#if OTHER_DOMAIN_VERSION
                { typeof(ControlPoint), this.GetControlPointsContextMenu },
#endif
                { typeof(CrossSection), this.GetCrossSectionContextMenu },
                { typeof(CrossSectionConstructionPoint), this.GetCrossSectionConstructionPointContextMenu },
                { typeof(Site), this.GetSiteContextMenu },
#if OTHER_DOMAIN_VERSION
                { typeof(Codelist), this.GetFreeCodeContextMenu },
#endif
                { typeof(HorizontalAlignmentSegment), this.GetHorizontalAlignmentSegmentContextMenu },
                { typeof(VerticalAlignmentSegment), this.GetVerticalAlignmentSegmentContextMenu },
#if OTHER_DOMAIN_VERSION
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
#endif
                { typeof(Surface), this.GetSurfaceContextMenu },
#if OTHER_DOMAIN_VERSION
                { typeof(Mesh), this.GetMeshContextMenu },
#endif
                { typeof(Contour), this.GetContourContextMenu },
#if OTHER_DOMAIN_VERSION
                { typeof(SurfaceMap), this.GetSurfaceMapsContextMenu },
#endif
                { typeof(CutFillMap), this.GetCutFillMapContextMenu },
                { typeof(ComparisonMap), this.GetComparisonMapContextMenu },
                { typeof(MvsProcessingResult), this.GetMvsProcessingResultContextMenu },
                { typeof(OperationAuditLogEntry), this.GetOperationAuditLogEntryContextMenu },
#if OTHER_DOMAIN_VERSION
                { typeof(GnssKernelResult), this.GetGNSSKernelResultContextMenu },
#endif
                { typeof(TimeSeriesPointResult), this.GetTimeSeriesPointResultContextMenu },
#if OTHER_DOMAIN_VERSION
                { typeof(PanelRecorderSettings), this.GetPanelRecorderSettingsMultiContextMenu }
#endif
            };
        }
    }
}
