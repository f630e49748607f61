#pragma warning disable 1591

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

using Telerik.Windows.Controls;

using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Service.Clients;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.ViewModels;

using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    /// <summary>
    /// A factory class for creating context menus for specific types of Entity
    /// </summary>
    public sealed partial class EntityContextMenuFactory
    {
        #region Construction

        /// <summary>
        /// Initializes static members of the <see cref="EntityContextMenuFactory"/> class.
        /// </summary>
        static EntityContextMenuFactory()
        {
            // A command whose CanExecute always returns false, shared by every menu built here so
            // an entry can be shown greyed out without a handler of its own.
            DisabledCommand = new DelegateCommand(it => { }, it => false);
            // Types that always get the multi-selection menu, even when only one item of that type
            // is selected.
#if OTHER_DOMAIN_VERSION
            ForceMultiContextMenuTypes = new HashSet<Type>() { typeof(AreaEdge), typeof(BlockReferenceEntity) };
#else
            ForceMultiContextMenuTypes = new HashSet<Type>() { typeof(BlockReferenceEntity) };
#endif
        }

        #endregion Construction

        #region Private methods

        /// <summary>
        /// Decides whether a GNSS data provider counts as a SmartNet service for this menu. Each
        /// check returns false at its first failure: an empty name, no client context for the
        /// provider, or a failed login. Only then is the connection manager asked to decide.
        /// </summary>
        internal static bool IsSmartNet(string gnssDataProvider)
        {
            if (string.IsNullOrEmpty(gnssDataProvider)) return false;
            // The concrete SmartNetConnectionManager cast is needed because
            // TryGetSmartNetClientContext is called on that type rather than through Instance as
            // it is typed.
            if (!((SmartNetConnectionManager)SmartNetConnectionManager.Instance).TryGetSmartNetClientContext(gnssDataProvider, out SmartNetConnectionManager.SmartNetClientContext smartNetClientContext)) return false;
            var result = smartNetClientContext.LoginResult;
            // Compared with false rather than negated, so this check fails only on an explicit
            // false result.
            if (result == false) return false;
            return SmartNetConnectionManager.Instance.CheckIsSmartNet(gnssDataProvider);
        }

        /// <summary>
        /// True only when the model is not held by the global CscsModelManager and no
        /// transformation set in this document refers to it. The name reads the other way round:
        /// true means nothing is associated, so the model may be removed.
        /// </summary>
        private bool AreAssociatedTransformationSets(ICscsModel cscsModel)
        {
            // Order matters: a model held by the manager short-circuits before the cache lookup,
            // so the cache is only indexed for models local to the document.
            return (!CscsModelManager.Instance.IsPredefinedCscsModel(cscsModel.Name) &&
                    documentContext.QueryCache.CscsModelToTransformationSets[cscsModel].Count == 0);
        }

        /// <summary>
        /// Same rule as for CSCS models: true means the ellipsoid is local to the document and no
        /// transformation set uses it.
        /// </summary>
        private bool AreAssociatedTransformationSets(IEllipsoid ellipsoid)
        {
            return (!EllipsoidManager.Instance.IsPredefined(ellipsoid) &&
                    documentContext.QueryCache.EllipsoidToTransformationSets[ellipsoid].Count == 0);
        }

        /// <summary>
        /// True means the geoid model is not held by GeoidModelManager and no transformation set in
        /// the document refers to it.
        /// </summary>
        private bool AreAssociatedTransformationSets(IGeoidModel geoidModel)
        {
            return (!GeoidModelManager.Instance.IsPredefinedGeoidModel(geoidModel.Name) &&
                    documentContext.QueryCache.GeoidModelToTransformationSets[geoidModel].Count == 0);
        }

        /// <summary>
        /// True means the projection is not held by ProjectionManager and no transformation set in
        /// the document refers to it.
        /// </summary>
        private bool AreAssociatedTransformationSets(IProjection projection)
        {
            return (!ProjectionManager.Instance.IsPredefined(projection) &&
                    documentContext.QueryCache.ProjectionToTransformationSets[projection].Count == 0);
        }

        /// <summary>
        /// The surfaces among the features that the query cache links to this technical point. The
        /// result is empty when the point belongs to no surface.
        /// </summary>
        private IEnumerable<Surface> FilterForSurfaceGetTechnicalGroup(TechnicalPoint tp)
        {
            return documentContext.QueryCache.TechnicalPointToFeature[tp].OfType<Surface>();
        }
        /// <summary>
        /// True when at least one stereo-pair image group in the query cache refers to this point.
        /// </summary>
        private bool IsMeasuredImage(TechnicalPoint tp)
        {
            return documentContext.QueryCache.TechnicalPointToStereoPairApplicationImageGroup[tp].Any();
        }

        /// <summary>
        /// Builds the chart parameters of one result, without a kernel result.
        /// </summary>
        private TimeSeriesPointChartParameters GetTimeSeriesPointChartParameters(ITimeSeriesPointResult timeSeriesPointResult) => CommandParametersFactory.NewTimeSeriesPointChartParameters(documentContext, timeSeriesPointResult, null);

        /// <summary>
        /// True means the transformation is not held by TransformationManager and no transformation
        /// set in the document refers to it.
        /// </summary>
        private bool AreAssociatedTransformationSets(ITransformation transformation)
        {
            return (!TransformationManager.Instance.IsPredefined(transformation) &&
                    documentContext.QueryCache.TransformationToTransformationSets[transformation].Count == 0);
        }
        #endregion Private methods

        #region Additional context menus

        /// <summary>
        /// The adapters below share one signature (MenuItem, Ray3?) so they can be dispatched
        /// uniformly. Each one casts MetadataProvider to the type its builder expects. An invalid
        /// cast is thrown if a menu item is routed to the wrong adapter. The ray is passed on only
        /// to builders that take it; the others drop it.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetGNSSReferenceStationContextMenu(MenuItem menuItem, Ray3? p) => GetGNSSReferenceStationContextMenu((GNSSReferenceStation)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetGNSSTrackContextMenu(MenuItem menuItem, Ray3? p) => GetGNSSTrackContextMenu((GNSSTrack)menuItem.MetadataProvider);
      
        private NodeViewModel<ContextMenuItemViewModel> GetGNSSIntervalContextMenu(MenuItem menuItem, Ray3? p) => GetGNSSIntervalContextMenu((GNSSInterval)menuItem.MetadataProvider);
    
        /// <summary>
        /// Line, area, scan, contour, mesh and surface builders receive the ray, which lets their
        /// menus depend on where the item was picked.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetLineContextMenu(MenuItem menuItem, Ray3? p) =>
            GetLineContextMenu((Line)menuItem.MetadataProvider, p);

        private NodeViewModel<ContextMenuItemViewModel> GetBlockReferenceContextMenu(MenuItem menuItem, Ray3? p) =>
            GetBlockReferenceContextMenu((BlockReferenceEntity)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetAreaContextMenu(MenuItem menuItem, Ray3? p) =>
            GetAreaContextMenu((Area)menuItem.MetadataProvider, p);

        private NodeViewModel<ContextMenuItemViewModel> GetFigureContextMenu(MenuItem menuItem, Ray3? p) =>
            GetFigureContextMenu((IFigure)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetScanContextMenu(MenuItem menuItem, Ray3? p) =>
            GetScanContextMenu((Scan)menuItem.MetadataProvider, p);

        private NodeViewModel<ContextMenuItemViewModel> GetContourContextMenu(MenuItem menuItem, Ray3? p) =>
            GetContourContextMenu((IContour)menuItem.MetadataProvider, p);

        private NodeViewModel<ContextMenuItemViewModel> GetMeshContextMenu(MenuItem menuItem, Ray3? p) =>
            GetMeshContextMenu((IUnconstrainedMesh)menuItem.MetadataProvider, p);

        private NodeViewModel<ContextMenuItemViewModel> GetScanGroupContextMenu(MenuItem menuItem, Ray3? p) =>
            GetScanGroupContextMenu((ScanGroup)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetStereoPairContextMenu(MenuItem menuItem, Ray3? p) =>
            GetStereoPairContextMenu((IStereoPair)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetImageGroupContextMenu(MenuItem menuItem, Ray3? p) =>
            GetImageGroupContextMenu((IImageGroup)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetDataSourceContextMenu(MenuItem menuItem, Ray3? p) =>
            GetDataSourceContextMenu((IDataSource)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetArchiveAuditLogEntryContextMenu(MenuItem menuItem, Ray3? p) =>
            GetArchiveAuditLogEntryContextMenu((IArchiveAuditLogEntry)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetSurfaceContextMenu(MenuItem menuItem, Ray3? p) =>
            GetSurfaceContextMenu((Surface)menuItem.MetadataProvider, p);

        private NodeViewModel<ContextMenuItemViewModel> GetTraverseApplicationContextMenu(MenuItem menuItem, Ray3? p) =>
            GetTraverseApplicationContextMenu((ITPSTraverseApplication)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetSetsOfAnglesApplicationContextMenu(MenuItem menuItem, Ray3? p) =>
            GetSetsOfAnglesApplicationContextMenu((ITPSSetsOfAnglesApplication)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetForesightApplicationContextMenu(MenuItem menuItem, Ray3? p) =>
            GetForesightApplicationContextMenu((ITPSMeasureForesightApplication)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetTpsInstrumentSetupContextMenu(MenuItem menuItem, Ray3? p) =>
            GetTpsInstrumentSetupContextMenu((ITPSInstrumentSetup)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetGNSSInstrumentSetupContextMenu(MenuItem menuItem, Ray3? p) =>
            GetGNSSInstrumentSetupContextMenu((IGNSSInstrumentSetup)menuItem.MetadataProvider);

        /// <summary>
        /// Baseline, TPS measurement, measurement, technical point, image, antenna calibration, IFC
        /// object, chain and free code builders take the whole MenuItem rather than a cast
        /// MetadataProvider.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetGNSSBaselineContextMenu(MenuItem menuItem, Ray3? p) => GetGNSSBaselineContextMenu(menuItem);

        private NodeViewModel<ContextMenuItemViewModel>
            GetLevelMeasurementContextMenu(
            MenuItem menuItem, Ray3? p) =>
            GetLevelMeasurementContextMenu((LevelMeasurement)menuItem.MetadataProvider);


        private NodeViewModel<ContextMenuItemViewModel> GetLevelLineApplicationContextMenu(MenuItem menuItem, Ray3? p) =>
            GetLevelLineApplicationContextMenu(new[] { menuItem.MetadataProvider });

        private NodeViewModel<ContextMenuItemViewModel> GetLevelMeasureApplicationContextMenu(MenuItem menuItem, Ray3? p) =>
            GetLevelMeasureApplicationContextMenu((ILevelMeasureApplication)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetTPSMeasurementContextMenu(MenuItem menuItem, Ray3? p) => GetTPSMeasurementContextMenu(menuItem);

        /// <summary>
        /// Passes the whole MenuItem on, not a cast MetadataProvider.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetMeasurementContextMenu(MenuItem menuItem, Ray3? p) => GetMeasurementContextMenu(menuItem);

        /// <summary>
        /// Passes the whole MenuItem on; the technical point builder works from the item, not from
        /// a cast MetadataProvider.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetTechnicalPointContextMenu(MenuItem menuItem, Ray3? p) =>
            GetTechnicalPointContextMenu(menuItem);

        private NodeViewModel<ContextMenuItemViewModel> GetTransformationSetContextMenu(MenuItem menuItem, Ray3? p) =>
            GetTransformationSetContextMenu((ITransformationSet)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetEllipsoidContextMenu(MenuItem menuItem, Ray3? p) =>
            GetEllipsoidContextMenu((IEllipsoid)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetProjectionContextMenu(MenuItem menuItem, Ray3? p) =>
            GetProjectionContextMenu((IProjection)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetGeoidModelContextMenu(MenuItem menuItem, Ray3? p) =>
            GetGeoidModelContextMenu((IGeoidModel)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetCscsModelContextMenu(MenuItem menuItem, Ray3? p) =>
            GetCscsModelContextMenu((ICscsModel)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetTransformationContextMenu(MenuItem menuItem, Ray3? p) =>
            GetTransformationContextMenu((ITransformation)menuItem.MetadataProvider);

        /// <summary>
        /// Passes the whole MenuItem on; the image builder works from the item itself.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetImageContextMenu(MenuItem menuItem, Ray3? p) => GetImageContextMenu(menuItem);

        private NodeViewModel<ContextMenuItemViewModel> GetAdjustmentResultContextMenu(MenuItem menuItem, Ray3? p) =>
            GetAdjustmentResultContextMenu((IAdjustmentResult)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetLevelTargetContextMenu(MenuItem menuItem, Ray3? p) =>
            GetLevelTargetContextMenu((LevelTarget)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetGNSSProcessingResultContextMenu(MenuItem menuItem, Ray3? p) =>
            GetGNSSProcessingResultContextMenu((GNSSProcessingResult)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetGNSSAntennaCalibrationContextMenu(MenuItem menuItem, Ray3? p) => GetGNSSAntennaCalibrationContextMenu(menuItem);

        private NodeViewModel<ContextMenuItemViewModel> GetGNSSMessageGroupContextMenu(MenuItem menuItem, Ray3? p) =>
            GetGNSSMessageGroupContextMenu((GNSSMessageGroup)menuItem.MetadataProvider);

        /// <summary>
        /// Passes the whole MenuItem on; IFC objects are not cast here.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetIfcObjectContextMenu(MenuItem menuItem, Ray3? p) => GetIfcObjectContextMenu(menuItem);

        private NodeViewModel<ContextMenuItemViewModel> GetLabelContextMenu(MenuItem menuItem, Ray3? p) =>
            GetLabelContextMenu((ILabel)menuItem.MetadataProvider);

        private NodeViewModel<ContextMenuItemViewModel> GetGNSSChainContextMenu(MenuItem menuItem, Ray3? p) => GetGNSSChainContextMenu(menuItem);

        /// <summary>
        /// Passes the whole MenuItem on, so free code entries are not cast here.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetFreeCodeContextMenu(MenuItem menuItem, Ray3? p) => GetFreeCodeContextMenu(menuItem);
        #endregion
    }
}

#pragma warning restore 1591
