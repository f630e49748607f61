/*
 * Coordinates loading for rendered image export through two wait handles. The completed handle is
 * signalled when shapes finish loading. The cloudLoaded handle is signalled once every pending
 * point cloud has reported in, tracked by a countdown in clouds. The shortcut properties read
 * factories and settings live from the project perspective, so each access reflects its current
 * state rather than a snapshot.
 */
using System.Threading;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    public sealed partial class GraphicsRenderImageProvider : IGraphicsRenderImageExport
    {
        #region Listeners

        /// <summary>
        /// OnShapesLoaded signals this handle, and as a manual-reset event it stays signalled for
        /// every waiter until it is reset.
        /// </summary>
        private ManualResetEvent completed;
        private ManualResetEvent cloudLoaded;
        /// <summary>
        /// Number of point clouds still expected: OnPointCloudLoaded counts it down, and
        /// cloudLoaded is signalled when it reaches zero.
        /// </summary>
        private int clouds;

        private void OnShapesLoaded(object o, ShapesLoadedEventArgs args)
        {
            completed.Set();
            // With no clouds pending, no event will count down to zero, so the cloud handle is
            // released here as well.
            if (clouds == 0)
            {
                cloudLoaded.Set();
            }
        }

        private void OnPointCloudLoaded(object o, PointCloudLoadedEventArgs args)
        {
            // Example: with clouds at 2, the first event leaves 1 and the second leaves 0, which
            // signals cloudLoaded, while any other result leaves the handle unsignalled.
            var next = clouds - 1;
            clouds = next;
            if (next == 0)
            {
                cloudLoaded.Set();
            }
        }

        #endregion
        #region Shapes

        private ShapeManagerContext shapeManagerContext;

        private StyledShapeFactory CreateStyledShapeFactory(ShapeManager shapeManager)
        {
            // The lambda reads DrawTransformation each time the factory invokes it, so later
            // changes to the shape manager's transformation are picked up.
            return new StyledShapeFactory(shapeManagerContext, () => shapeManager.DrawTransformation);
        }

        private static bool ContainsPointCloud(IFeature feature)
        {
            // True only when the feature's shape implements IContainsPointCloud.
            return feature.Shape is IContainsPointCloud;
        }

        #endregion
        #region Shortcuts

        private IDocumentContext documentContext;
        private ProjectPerspective perspective;

        private IDocumentContext DocumentContext
        {
            get { return documentContext; }
        }

        private QueryCache QueryCache
        {
            get { return perspective.QueryCache; }
        }

        private ShapeStyleFactory ShapeStyleFactory
        {
            get { return perspective.ShapeStyleFactory; }
        }

        private CodeInfoFactory CodeInfoFactory
        {
            get { return perspective.CodeInfoFactory; }
        }

        private ILayerFactory LayerFactory
        {
            get { return perspective.LayerFactory; }
        }

        private LayerProvider layerProvider;
        private LayerProvider Layers
        {
            get { return layerProvider; }
        }

        private OrdinateProvider Ordinates
        {
            get { return perspective.OrdinateProvider; }
        }

        private ITransformationSetProvider TransformationSets
        {
            get { return perspective.TransformationSetProvider; }
        }

        private PredefinedLayers predefinedLayers;
        private PredefinedLayers PredefinedLayers
        {
            get { return predefinedLayers; }
        }

        private PredefinedOverlays predefinedOverlays;
        private PredefinedOverlays PredefinedOverlays
        {
            get { return predefinedOverlays; }
        }


        /// <summary>
        /// Each settings property goes through Current on every access, so it returns whatever
        /// settings are active at that moment.
        /// </summary>
        private IUnitSettings UnitSettings
        {
            get { return perspective.ProjectSettings.Current.UnitSettings; }
        }
        private IInfrastructureSettings InfrastructureSettings
        {
            get { return perspective.InfrastructureSettings.Current; }
        }
        private IAdjustmentSettings AdjustmentSettings
        {
            get { return perspective.AdjustmentSettings.Current; }
        }
        private IImagingSettings ImagingSettings
        {
            get { return perspective.ImagingSettings.Current; }
        }
        private bool ReverseEastAxis
        {
            get { return perspective.ProjectSettings.Current.ReverseEastAxis; }
        }
        private bool ReverseNorthAxis
        {
            get { return perspective.ProjectSettings.Current.ReverseNorthAxis; }
        }
        #endregion

        /// <summary>
        /// The constructor assigns nothing, so perspective and the other fields start null, and
        /// every shortcut property that goes through perspective needs it set first.
        /// </summary>
        public GraphicsRenderImageProvider()
        {
        }
    }
}
