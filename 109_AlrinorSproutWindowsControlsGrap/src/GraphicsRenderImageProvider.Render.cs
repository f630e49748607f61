/*
 * Renders a set of entities off screen to an encoded image. It first copies shape, layer and
 * perspective state from the current project document into the provider's fields. It then gives a
 * clone of the document camera the requested position and look-at, and builds a render host
 * through GraphicsControlFactory. Finally it blocks until both the shapes-loaded and the
 * point-cloud-loaded events are set, and saves the image. The fields set here, including the cloud
 * count and the two events, are replaced on every call and are read by OnShapesLoaded and
 * OnPointCloudLoaded.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Media.Imaging;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Workspace.Project;

    public sealed partial class GraphicsRenderImageProvider
    {
        /// <summary>
        /// Renders the entities, seen from the camera model, off screen into the target, once their shapes and point clouds have loaded.
        /// </summary>
        public void CreateRenderImage(IEnumerable<IEntity> entities, int width, int height, DataCameraModel cameraModel, Alrinor.Sprout.Media.Color backgroundColor, BitmapEncoder encoder, Stream target)
        {
            var projectDocument = ServiceProvider.Current.GetExport<IProjectDocumentProvider>().Value;
            var shapes = (ShapeManager)projectDocument.ShapeManager;
            documentContext = shapes.Context.DocumentContext;
            perspective = (ProjectPerspective)documentContext.Perspective;
            // The context takes getters rather than values, so it reads each provider property
            // when the context needs it, not at this point.
            shapeManagerContext = new ShapeManagerContext(() => DocumentContext, () => QueryCache, () => ShapeStyleFactory, () => CodeInfoFactory,
                () => LayerFactory, () => Layers, () => Ordinates, () => TransformationSets, () => PredefinedLayers, () => PredefinedOverlays,
                () => UnitSettings, () => InfrastructureSettings, () => AdjustmentSettings, () => ImagingSettings, () => ReverseEastAxis, () => ReverseNorthAxis);
            layerProvider = shapes.Context.LayerProvider;
            predefinedLayers = shapes.Context.PredefinedLayers;
            predefinedOverlays = shapes.Context.PredefinedOverlays;

            // The entities are turned into a list once, so the point-cloud count and the host's
            // item getter see the same items even if the sequence is lazy or can be read only
            // once.
            var items = entities.ToList();
            // Only IFeature items are passed to ContainsPointCloud. Other entities never add to
            // the count.
            clouds = items.OfType<IFeature>().Count(ContainsPointCloud);
            // Both events are new for each call and start unset. WaitAll below has no timeout, so
            // it waits for as long as either event stays unset.
            completed = new ManualResetEvent(false);
            cloudLoaded = new ManualResetEvent(false);

            // The clone, not the document's camera, gets the requested position and look-at.
            var camera = (ICamera)projectDocument.Camera.Clone();
            camera.Position = cameraModel.Position;
            camera.LookAt = cameraModel.LookAt;

            var factory = new GraphicsControlFactory();
            using (var host = factory.CreateRenderImage(shapeManagerContext, () => items, width, height, camera, backgroundColor, CreateStyledShapeFactory))
            {
                var shapeManager = (ShapeManager)host.ShapeManager;
                shapeManager.ShapesLoaded += OnShapesLoaded;
                shapeManager.PointCloudLoaded += OnPointCloudLoaded;
                // Blocks the calling thread until both the shapes and the point clouds have
                // signalled.
                WaitHandle.WaitAll(new WaitHandle[] { completed, cloudLoaded });
                // Saving happens only after the wait and inside the using block, while the host
                // still exists. Leaving the block disposes the host.
                host.SaveAs(encoder, target);
            }
        }
    }
}
