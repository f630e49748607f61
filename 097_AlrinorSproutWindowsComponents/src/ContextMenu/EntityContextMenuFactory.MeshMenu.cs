using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
#if WINDOWS
using System.Windows;
#endif
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.ViewModels;


namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    /// <summary>
    /// A factory for different types of context menu.
    /// </summary>
    public sealed partial class EntityContextMenuFactory
    {
        #region Mesh
        /// <summary>
        /// Creates the context menu for an <see cref="Alrinor.Sprout.Dom.Features.IUnconstrainedMesh"/>.
        /// </summary>
        /// <remarks>
        /// This item will add the context menu item for the surface which contains this mesh, otherwise, it will throw an
        /// <see cref="System.ArgumentException"/>.
        /// </remarks>
        /// <param name="mesh">The mesh.</param>
        /// <param name="ray3"></param>
        NodeViewModel<ContextMenuItemViewModel> GetMeshContextMenu(IUnconstrainedMesh mesh, Ray3? ray3)
        {
            var surface = documentContext.QueryCache.MeshToSurface[mesh];
            if (surface == null)
            {
                throw new ArgumentException(nameof(mesh));
            }

            Expression<Func<Surface, IUnconstrainedMesh>> unconstrainedMeshAccessor = s => s.UnconstrainedMesh;

            var surfaceReference = ObjectReference.Create(surface, unconstrainedMeshAccessor.Compile());

            NodeViewModel<ContextMenuItemViewModel> meshContextMenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("MeshContextMenu", ContextMenuItemViewModel.RootElementAutomationId));

            if (surface.IsLibraryObject() == false)
            {
                var copyMenuItem = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenuItem_CopyFromCad, KnownIcons.CopyIcon,
                    KnownIcons.CopyIcon));
                copyMenuItem.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenuItem_CopyToLibrary, CommandIds.CopyFeatureToLibrary, KnownIcons.LibraryIcon,
                    ApplicationCommand.Create(CommandIds.CopyFeatureToLibrary),
                    new CopyFeatureToLibraryParameters(documentContext, surface))));
                copyMenuItem.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenuItem_CopyPointsToLibrary, CommandIds.CopyPointsToLibrary,
                    KnownIcons.LibraryIcon,
                    ApplicationCommand.Create(CommandIds.CopyPointsToLibrary),
                    new CopyFeaturePointsToLibraryParameters(documentContext, surface))));
                copyMenuItem.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenuItem_CopyAllFromLayerToLibrary, CommandIds.CopyAllFromLayerToLibrary,
                    Icons.CopyAllCommand,
                    ApplicationCommand.Create(CommandIds.CopyAllFromLayerToLibrary),
                    new CopyAllFromLayerToLibraryParameters(documentContext, surface))));
                copyMenuItem.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenuItem_CopyAllPointsFromLayerToLibrary, CommandIds.CopyAllPointsFromLayerToLibrary,
                    Icons.CopyAllCommand,
                    ApplicationCommand.Create(CommandIds.CopyAllPointsFromLayerToLibrary),
                    new CopyAllPointsFromLayerToLibraryParameters(documentContext, surface))));
                
                meshContextMenu.Children.Add(copyMenuItem);
                AddSeparator(meshContextMenu.Children);
            }

            meshContextMenu.Children.AddRange(GetMetadataProviderContextMenu(surface).Children);
            AddSeparator(meshContextMenu.Children);

            if (LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.SurfaceVolumes))
            {
                if (surface.IsLibraryObject())
                {
                    meshContextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewContourMenuItem(documentContext, surfaceReference)));
                    meshContextMenu.Children.Add(NewCreateCutFillMapMenuItem(documentContext, surface, null));
                    meshContextMenu.Children.Add(NewCreateComparisonMapMenuItem(documentContext, surface, null));
                }
                
                if (ray3.HasValue)
                {
                    meshContextMenu.Children.Add(NewTrimTrianglesMenuItem(documentContext));
                    meshContextMenu.Children.Add(NewRemoveVerticesMenuItem(documentContext));
                }

                meshContextMenu.Children.AddIfNotNull(NewComputeVolumeMenuItem(documentContext));
                AddSeparator(meshContextMenu.Children);
            }
            meshContextMenu.Children.AddIfNotNull(NewSurfaceReportMenuItem(documentContext, new[] { surface }));
            meshContextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, surface)));
            AddSelectItemContextMenu(meshContextMenu, surfaceReference);
            return meshContextMenu;
        }

        NodeViewModel<ContextMenuItemViewModel> GetMeshContextMenu(IEnumerable<MenuItem> arg)
        {
            var gridChildNode = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("MeshContextMenu", ContextMenuItemViewModel.RootElementAutomationId));
            var meshes = arg.Select(it => it.Mesh).WhereNotNull().ToList();
            if (meshes.Count == 1)
            {
                return GetMeshContextMenu(meshes.First(), null);
            }

            var surfaces = new EntitySet<Surface>();
            foreach (var mesh in meshes)
            {
                var surface = documentContext.QueryCache.MeshToSurface[mesh];
                if (surface == null)
                {
                    continue;
                }
                surfaces.Add(surface);
            }

            if (surfaces.Count != 0)
            {
                var newSurfaces = surfaces.Where(it => it.IsLibraryObject()).ToList();
                if (newSurfaces.Count > 0)
                {
                    if (newSurfaces.Count == 2 && LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.SurfaceVolumes))
                    {
                        gridChildNode.Children.AddIfNotNull(NewCreateCutFillMapMenuItem(documentContext, newSurfaces.First(), newSurfaces.Last()));
                        gridChildNode.Children.AddIfNotNull(NewCreateComparisonMapMenuItem(documentContext, newSurfaces.First(), newSurfaces.Last()));

                        AddSeparator(gridChildNode.Children);
                    }
                }
                gridChildNode.Children.AddIfNotNull(NewSurfaceReportMenuItem(documentContext, surfaces));
                gridChildNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, surfaces)));
            }

            return gridChildNode;
        }
        #endregion

        #region MetadataProvider
        /// <summary>
        /// Creates the default context menu for an <see cref="Alrinor.Sprout.Model.IMetadataProvider"/>.
        /// </summary>
        /// <param name="metadataProvider">The metadata provider.</param>
        NodeViewModel<ContextMenuItemViewModel> GetMetadataProviderContextMenu(IMetadataProvider metadataProvider)
        {
            //append center and zoom to menu items
            var node = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("MetadataProviderContextMenu", ContextMenuItemViewModel.RootElementAutomationId));
            if (metadataProvider is IEntity entity)
            {
                node.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCenterToMenuItem(entity)));
                node.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewZoomToMenuItem(entity)));
                AddSeparator(node.Children);
            }
            return node;
        }

        NodeViewModel<ContextMenuItemViewModel> GetMetadataProviderContextMenu(IEnumerable<IMetadataProvider> metadataProviders)
        {
            var node = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("MetadataProviderContextMenu", ContextMenuItemViewModel.RootElementAutomationId));
            var entities = metadataProviders.OfType<IEntity>().ToList();

            if (entities.Any())
            {
                node.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entities)));
            }

            if (entities.Count == 1)
            {
                var entity = entities.FirstOrDefault();
                if (entity != null)
                {
                    AddSelectItemContextMenu(node, entity);
                }
            }
            return node;
        }
        #endregion

        #region MvsProcessingResult
        /// <summary>
        /// Creates the context menu for an <see cref="Alrinor.Sprout.Dom.Imaging.Applications.IMvsProcessingResult"/>.
        /// </summary>
        /// <param name="mvsProcessingResult">The processing result.</param>
        NodeViewModel<ContextMenuItemViewModel> GetMvsProcessingResultContextMenu(IMvsProcessingResult mvsProcessingResult)
        {
            var node = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("MvsProcessingResultContextMenu", ContextMenuItemViewModel.RootElementAutomationId));

            if (LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Imaging))
            {
                node.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory
                    .NewStoreMvsProcessingResultMenuItem(documentContext, new[] { mvsProcessingResult })));
                node.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory
                    .NewClearMvsProcessingResultMenuItem(documentContext, new[] { mvsProcessingResult })));
                AddSeparator(node.Children);
                node.Children.AddIfNotNull(NewMvsProcessingReportMenuItem(documentContext, new[] { mvsProcessingResult }));
                node.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                    ContextMenuItemFactory.NewDeleteMenuItem(documentContext, mvsProcessingResult.Entity())));
                AddSeparator(node.Children);
                node.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewOpenMvsProcessingResultContainingFolder(documentContext, mvsProcessingResult)));
                AddSelectItemContextMenu(node, mvsProcessingResult);
            }
            return node;
        }
        #endregion
    }
}
