/*
 * Builds the "add to image group" and "add to material surface" submenus of an entity context
 * menu. For images or instrument setups, it walks the cached image groups in natural name order
 * and collects the ids of the images already held by each group's stations. A group is offered
 * only when at least one candidate image is missing from it. A trailing item runs the New command
 * with ImageGroupParameters seeded from the selection. The material surface submenus put a fixed
 * header over the items returned by the overload that takes the document context.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Utility.Comparer;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>#MODULE=UI.Context#</summary>
        private NodeViewModel<ContextMenuItemViewModel> GetAddToImageGroupContextMenu(IImage image)
        {
            // The image group set comes from the document's query cache, so the menu reflects
            // whatever groups that cache currently holds.
            ICollectionCacheRule<ImageGroup> imageGroupCache = documentContext.QueryCache.ImageGroups;

            var contextMenu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetContextMenu_Add_To_ImageGroup, "GroupDocument"));

            // The natural comparer sorts embedded numbers by value, so "Group 2" is listed before
            // "Group 10".
            foreach (var imageGroup in imageGroupCache.OrderBy(ig => ig.Name, NaturalStringComparer.DefaultInstance))
            {
                // This set is rebuilt for each group, and membership is tested by the string from
                // Id(), not by object reference.
                var existingImages = new HashSet<string>();
                foreach (var imagestationimage in imageGroup.ImageStations.SelectMany(imageStation => imageStation.Images))
                {
                    existingImages.Add(imagestationimage.Id());
                }

                // A group that already holds this image is left out. If the image is in every
                // group, the submenu holds only the new-group item.
                if (!existingImages.Contains(image.Id()))
                {
                    contextMenu.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            ContextMenuItemFactory.NewAddToImageGroupMenuItem(documentContext, imageGroup, image)));
                }
            }

            // The new-group item is always appended. Its parameters carry the image provider in
            // the second slot and leave the setup slot null.
            contextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                Properties.Resources.EntityContextMenuFactory_GetContextMenu_New_ImageGroup, null, "AddNew", ApplicationCommand.Create(WindowsCommandConstants.New, false),
                new ImageGroupParameters(null, new[] { ObjectProvider<Image>.TryCreate(image) }, null, documentContext))));

            return contextMenu;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetAddToImageGroupContextMenu(IEnumerable<IImage> images)
        {
            ICollectionCacheRule<ImageGroup> imageGroupCache = documentContext.QueryCache.ImageGroups;

            var contextMenu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetContextMenu_Add_To_ImageGroup, "GroupDocument"));

            // The selection is materialised once because it is enumerated for every group and
            // again for the new-group item.
            var imagesList = images.ToList();

            foreach (var imageGroup in imageGroupCache.OrderBy(ig => ig.Name, NaturalStringComparer.DefaultInstance))
            {
                var existingImages = new HashSet<string>();
                foreach (var imagestationimage in imageGroup.ImageStations.SelectMany(imageStation => imageStation.Images))
                {
                    existingImages.Add(imagestationimage.Id());
                }

                // A group is offered if any selected image is missing from it. For a selection of
                // A and B, a group holding only A is listed, while a group holding both is
                // skipped. With an empty selection no group is listed.
                if (imagesList.Any(image => !existingImages.Contains(image.Id())))
                {
                    contextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewAddToImageGroupMenuItem(documentContext, imageGroup, imagesList)));
                }
            }

            contextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                Properties.Resources.EntityContextMenuFactory_GetContextMenu_New_ImageGroup, null, "AddNew", ApplicationCommand.Create(WindowsCommandConstants.New, false),
                new ImageGroupParameters(null, imagesList.Select(ObjectProvider<Image>.TryCreate), null, documentContext))));

            return contextMenu;
        }

        /// <summary>#MODULE=UI.Context#</summary>
        private NodeViewModel<ContextMenuItemViewModel> GetAddToImageGroupContextMenu(ITPSInstrumentSetup tpsInstrumentSetup)
        {
            // This is a direct cast, so it throws InvalidCastException when the perspective is not
            // a ProjectPerspective.
            var projectPerspective = (ProjectPerspective)documentContext.Perspective;

            ICollectionCacheRule<ImageGroup> imageGroupCache = documentContext.QueryCache.ImageGroups;

            var contextMenu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetContextMenu_Add_To_ImageGroup, "GroupDocument"));

            // Only images that pass IsValidForImageGroup are counted. They are looked up through
            // the perspective's query cache.
            var setupImages = projectPerspective.QueryCache.SetupToImage[tpsInstrumentSetup].Where(image => image.IsValidForImageGroup()).ToList();

            foreach (var imageGroup in imageGroupCache.OrderBy(ig => ig.Name, NaturalStringComparer.DefaultInstance))
            {
                var existingImages = new HashSet<string>();
                foreach (var imagestationimage in imageGroup.ImageStations.SelectMany(imageStation => imageStation.Images))
                {
                    existingImages.Add(imagestationimage.Id());
                }

                // If the setup has no valid images, no group is listed, but the new-group item
                // below is still added.
                if (setupImages.Any(image => !existingImages.Contains(image.Id())))
                {
                    // The menu item receives the setup itself rather than its image list.
                    contextMenu.Children.Add(
                            new NodeViewModel<ContextMenuItemViewModel>(
                            ContextMenuItemFactory.NewAddToImageGroupMenuItem(documentContext, tpsInstrumentSetup, imageGroup)));
                }
            }

            // The setup provider goes in the third slot of the parameters, and the image slot is
            // null.
            contextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                Properties.Resources.EntityContextMenuFactory_GetContextMenu_New_ImageGroup, null, "AddNew", ApplicationCommand.Create(WindowsCommandConstants.New, false),
                new ImageGroupParameters(null, null, new[] { ObjectProvider<TPSInstrumentSetup>.TryCreate(tpsInstrumentSetup) }, documentContext))));

            return contextMenu;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetAddToImageGroupContextMenu(IEnumerable<ITPSInstrumentSetup> tpsInstrumentSetups)
        {
            ICollectionCacheRule<ImageGroup> imageGroupCache = documentContext.QueryCache.ImageGroups;

            var contextMenu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetContextMenu_Add_To_ImageGroup, "GroupDocument"));

            // The setups are materialised so the per-setup lookup, the menu items and the
            // new-group parameters all use the same list.
            var setups = tpsInstrumentSetups.ToList();

            // Valid images from every setup are pooled into one list. Duplicates do not change the
            // Any test below.
            var setupImages = new List<IImage>();
            foreach (var setup in setups)
            {
                setupImages.AddRange(
                    documentContext.QueryCache.SetupToImage[setup].Where(image => image.IsValidForImageGroup()));
            }

            // When no setup yields a valid image, the submenu is returned with only its header: no
            // groups and no new-group item.
            if (setupImages.Count == 0)
            {
                return contextMenu;
            }

            foreach (var imageGroup in imageGroupCache.OrderBy(ig => ig.Name, NaturalStringComparer.DefaultInstance))
            {
                var existingImages = new HashSet<string>();
                foreach (var imagestationimage in imageGroup.ImageStations.SelectMany(imageStation => imageStation.Images))
                {
                    existingImages.Add(imagestationimage.Id());
                }

                // For example, with setups whose valid images are X and Y, a group already holding
                // both X and Y is skipped, while a group holding only X is listed.
                if (setupImages.Any(image => !existingImages.Contains(image.Id())))
                {
                    contextMenu.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            ContextMenuItemFactory.NewAddToImageGroupMenuItem(documentContext, imageGroup, setups)));
                }
            }

            contextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                Properties.Resources.EntityContextMenuFactory_GetContextMenu_New_ImageGroup, null, "AddNew", ApplicationCommand.Create(WindowsCommandConstants.New, false),
                new ImageGroupParameters(null, null, setups.Select(ObjectProvider<TPSInstrumentSetup>.TryCreate), documentContext))));

            return contextMenu;
        }

        #region MaterialSurface
        /// <summary>
        /// Wraps the single feature in an array so it shares the multi-feature item list.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetAddToMaterialSurfaceContextMenu(IFeature feature)
        {
            var contextMenu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(Properties.Resources.ContextMenu_AddToMaterialSurface, "MaterialSurface"));

            // The child items come from the overload that takes the document context. This method
            // only supplies the header.
            contextMenu.Children.AddRange(GetAddToMaterialSurfaceContextMenu(documentContext, new[] { feature }));

            return contextMenu;
        }

        /// <summary>
        /// Same header as the single-feature form, so both entry points produce the same menu
        /// shape.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetAddToMaterialSurfaceContextMenu(IEnumerable<IFeature> features)
        {
            var contextMenu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(Properties.Resources.ContextMenu_AddToMaterialSurface, "MaterialSurface"));

            contextMenu.Children.AddRange(GetAddToMaterialSurfaceContextMenu(documentContext, features));

            return contextMenu;
        }
        #endregion MaterialSurface
    }
}
