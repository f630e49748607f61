using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;

using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using static Alrinor.Sprout.Windows.Components.Extensions;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// Creates a context menu for images.
        /// </summary>
        /// <param name="commands">The selected menu items.</param>
        /// <returns>The new context menu.</returns>
        private NodeViewModel<ContextMenuItemViewModel> GetImageContextMenu(IEnumerable<MenuItem>  commands)
        {
            var topLevelNode = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Image, ContextMenuItemViewModel.RootElementAutomationId, command: null));

            // Only entity nodes count as selected. If none remain, the menu is just the header
            // with no entries.
            var selectedNodes = commands.Where(m => m.MetadataProvider is IEntity).ToList();
            if (selectedNodes.Count == 0)
            {
                return topLevelNode;
            }

            // A single selection uses the single-image overload, so that menu stays the same
            // however it is opened.
            if (selectedNodes.Count == 1)
            {
                return GetImageContextMenu(selectedNodes[0]);
            }

            // Transient images are left out of every editing action below. They can still be
            // viewed only when nothing else is selected.
            var images = new List<Image>();
            foreach (var node in selectedNodes)
            {
                var image = (Image)node.MetadataProvider;
                if (!image.IsTransientNoThrow())
                {
                    images.Add(image);
                }
            }

            // Every selected image is transient, so only the viewer is offered. It is built from
            // all selected nodes, because the filtered list is empty.
            if (images.Count == 0)
            {
                topLevelNode.Children.Add(NewShowImageViewerNodeViewModel(documentContext, selectedNodes.Select(c => (Image)c.MetadataProvider)));
                return topLevelNode;
            }            

            topLevelNode.Children.AddIfNotNull(NewLinkImageMenuItem(documentContext, images));

            // Unlink images
            topLevelNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewUnlinkImageMenuItem(documentContext, images)));

            // Grouping and camera calibration need the imaging licence. Rename, view and delete
            // are offered without it.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Imaging))
            {
                // Only images valid for an image group are offered for adding or removing. The
                // separator is added only when at least one such image exists.
                var validImages = images.Where(ImageExtensions.IsValidForImageGroup).ToList();
                if (0 != validImages.Count)
                {
                    AddSeparator(topLevelNode.Children);

                    // add images to image groups
                    var imageGroupAddMenu = GetAddToImageGroupContextMenu(validImages);
                    // The add submenu is shown only when it has entries, so an empty submenu never
                    // appears.
                    if (imageGroupAddMenu.Children.Any())
                    {
                        topLevelNode.Children.Add(imageGroupAddMenu);
                    }

                    // remove images from image groups
                    var imageGroupRemoveImages = GetRemoveFromImageGroupNode(validImages);
                    if (imageGroupRemoveImages.Children.Any())
                    {
                        topLevelNode.Children.Add(imageGroupRemoveImages);
                    }
                }

                // Calibration editing is offered only for images that have internal parameters.
                // This list is captured when the menu is built, so images that change afterwards
                // do not affect the command.
                var imagesWithInternalParameters = images.Where(c => c.InteriorOrientation != null).ToList();
                if (imagesWithInternalParameters.Count > 0)
                {
                    topLevelNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.EditCameraCalibration_DisplayName, Icons.Edit,
                        command: new DelegateCommand(c => MultiEdits.MultiEditProvider.Instance.EditInteriorOrientation(documentContext, imagesWithInternalParameters)))));
                }

                // This separator closes the licensed block, so it is added only when the licence
                // check succeeds.
                AddSeparator(topLevelNode.Children);
            }

            // Rename images
            topLevelNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Ribbon_Rename, KnownIcons.RenameIcon,
                command: ApplicationCommand.Create(ApplicationCommands.RenameTool, false),
                commandParameter: new RenameToolParameters(documentContext, images.Select(c => new SelectedItem(c))))));

            topLevelNode.Children.Add(NewShowImageViewerNodeViewModel(documentContext, images));

            // Delete images
            topLevelNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, images)));

            return topLevelNode;
        }

        /// <summary>
        /// Creates a context menu for cameras (teams).
        /// </summary>
        /// <param name="imageGroup">The selected image group/team.</param>
        /// <returns>The new context menu.</returns>
        private NodeViewModel<ContextMenuItemViewModel> GetImageGroupContextMenu(IImageGroup imageGroup)
        {
            var topLevelNode = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(nameof(ImageGroup), ContextMenuItemViewModel.RootElementAutomationId, command: null));

            // Without the imaging licence, the group menu holds only delete and the select entry.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Imaging))
            {
                // open image viewer
                topLevelNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_ImageGroup_OpenViewer, ApplicationCommands.ImageGroupViewer,
                    command: ApplicationCommand.Create(ApplicationCommands.ImageGroupViewer, false),
                    commandParameter: new ImageGroupViewerParameters(documentContext, ObjectProvider<IImageGroup>.TryCreate(imageGroup), false))));

                // create new point
                topLevelNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_ImageGroup_Create_New_Point, ApplicationCommands.ImageGroupViewer,
                    command: ApplicationCommand.Create(ApplicationCommands.ImageGroupViewer, false),
                    commandParameter: new ImageGroupViewerParameters(documentContext, ObjectProvider<IImageGroup>.TryCreate(imageGroup), true))));

                AddSeparator(topLevelNode.Children);

                // Merge this with existing image groups
#if OTHER_DOMAIN_VERSION
                if (imageGroup.ImageStations.All(istIsValidForImageGroup))
                {
                    // The group's own entry is removed so it is never offered as a merge target
                    // for itself. The remove call casts to ImageGroup, so the given group must be
                    // that concrete type.
                    var imageGroups = documentContext.QueryCache.ImageGroups.ToEntitySet();
                    imageGroups.Remove((ImageGroup)imageGroup);
                    // If this group is the only one, neither the merge submenu nor its separator
                    // is added.
                    if (imageGroups.Count > 0)
                    {
                        var mergeImageGroupsWithThis = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_ImageGroup_Merge, Application.Images.Resources.groupImage.png,
                            command: null));
                        foreach (var ig in imageGroups.OrderBy(c => c.Name, NaturalStringComparer.DefaultInstance))
                        {
                            // Both groups must have only valid image stations before a merge is
                            // offered.
                            if (ig.ImageStations.All(istIsValidForImageGroup))
                            {
                                mergeImageGroupsWithThis.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewMergeImageGroupsMenuItem(documentContext, ig, imageGroup)));
                            }
                        }
                        topLevelNode.Children.Add(mergeImageGroupsWithThis);
                        AddSeparator(topLevelNode.Children);
                    }
                }
#endif

                if (imageGroup.ImageStations.Count > 0)
                {
                    // Stations without a setup are skipped. With no setups at all, All returns
                    // true, so the processing entries still appear.
#if OTHER_DOMAIN_VERSION
                    if (imageGroup.ImageStations.Select(c => c.Setup as ISetup).WhereNotNull().All(setup => setup.HasMinPhotos()))
                    {
                        // MVS processing structure from motion (SfM)
                        topLevelNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewMvsProcessingSfMMenuItem(documentContext, new[] { imageGroup })));
                        // Ground Control Points for SfM
                        topLevelNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewMvsProcessingMarkGroundControlPointsMenuItem(documentContext, new[] { imageGroup })));
                        // Bundle adjustment for SfM
                        topLevelNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewMvsProcessingBundleAdjustmentMenuItem(documentContext, new[] { imageGroup })));
                        // Remove camera and image orientation parameters.
                        topLevelNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewMvsProcessingRemoveOrientationMenuItem(documentContext, new[] { imageGroup })));
                        AddSeparator(topLevelNode.Children);

                        // MVS dense reconstruction
                        topLevelNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewMvsProcessingDenseReconstructionMenuItem(documentContext, new[] { imageGroup })));
                        // filter dense point cloud
                        topLevelNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewMvsProcessingFilterDensePointCloudMenuItem(documentContext, new[] { imageGroup })));
                        AddSeparator(topLevelNode.Children);

                        topLevelNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewMvsProcessingCreateOrthophotoMenuItem(documentContext, new[] { imageGroup })));
                        AddSeparator(topLevelNode.Children);

                        // report menu item
                        if (imageGroup.HasOrientationResult())
                        {
                            // The report entry appears only once an orientation result exists. The
                            // factory may still return null, so AddIfNotNull is used.
                            topLevelNode.Children.AddIfNotNull(
                                    NewMvsProcessingReportMenuItem(documentContext, new[] { imageGroup }));
                        }

                        // flight report
                        topLevelNode.Children.AddIfNotNull(
                            NewFlightReportMenuItem(documentContext, imageGroup));

                        AddSeparator(topLevelNode.Children);
                    }
#endif
                }
            }

            // Delete the image group
            topLevelNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                ContextMenuItemFactory.NewDeleteMenuItem(documentContext, imageGroup.Entity())));

            // ImageGroup isn't itself selected after opening camera as image group context menu
            AddSelectItemContextMenu(topLevelNode, imageGroup);
            return topLevelNode;
        }
    }
}
