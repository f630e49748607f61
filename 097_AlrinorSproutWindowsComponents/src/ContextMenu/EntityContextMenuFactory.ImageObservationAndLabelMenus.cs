/*
 * Builds the right-click menus for image groups, image observations and labels as trees of
 * EntityContextMenu nodes, each under a titled root item. The multi-selection overloads filter the
 * selection by type and hand off to the single-item overloads when exactly one item matches.
 * Otherwise they build one combined menu whose actions take the whole selection. Image-group
 * processing entries depend on checking out the imaging feature licence, and every method reads
 * the shared documentContext.
 */
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ContextMenuItem = Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel;
using EntityContextMenu = Alrinor.Sprout.Windows.ViewModels.NodeViewModel<Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel>;

namespace Alrinor.Sprout.Windows.Components.ContextMenu {
    public sealed partial class EntityContextMenuFactory {
        private EntityContextMenu GetImageGroupContextMenu(IEnumerable<MenuItem> arg) {
            var contextMenu = new EntityContextMenu(
                new ContextMenuItem("Image Group"));

            // With no image groups in the selection, the caller gets a menu holding only the
            // "Image Group" header.
            var imageGroupMenuItems = arg.Where(static x => x.MetadataProvider is ImageGroup).ToList();
            if (imageGroupMenuItems.Count == 0) {
                return contextMenu;
            }

            // A selection of exactly one group uses the single-group overload, so its menu can
            // differ from the multi-selection menu built below.
            if (imageGroupMenuItems.Count == 1) {
                return GetImageGroupContextMenu(imageGroupMenuItems[0].MetadataProvider as ImageGroup);
            }

            // This is a deferred query over the list, so it is evaluated again each time a menu
            // item enumerates it.
            var imageGroups = imageGroupMenuItems.Where(static x => x.MetadataProvider is ImageGroup).Select(static x => (ImageGroup)x.MetadataProvider);

            // Merge and MVS entries appear only with the imaging licence, but the Delete entry at
            // the end is added either way.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Imaging)) {
                // Merge targets are groups without stereo pairs: a null application or null pair
                // list makes the lifted comparison false, so the group still qualifies. A group
                // with 3 pairs is excluded.
                var mergeImageGroups = Alrinor.Sprout.Dom.DomExtensions.ToEntitySet(documentContext.QueryCache.ImageGroups.Where(static x => !(x.StereoPairApplication?.StereoPairs?.Count > 0)));

                // Removing the selected groups keeps any of them from being offered as a target to
                // merge into itself.
                mergeImageGroups.RemoveRange(imageGroups);

                if (mergeImageGroups.Count > 0) {
                    var mergeImageGroupContextMenu = new EntityContextMenu(
                        new ContextMenuItem(Properties.Resources.ContextMenuItem_ImageGroup_Merge,
                            ImageResourcesPack.MergeSmall, ImageResourcesPack.MergeLarge));

                    // Natural ordering lists "Group 2" before "Group 10", where plain string
                    // ordering would not.
                    foreach (var imageGroup in mergeImageGroups.OrderBy(static x => x.Name, Alrinor.Sprout.Utility.Comparer.NaturalStringComparer.DefaultInstance)) {
                        // Each child item merges the whole selection into that one target group.
                        mergeImageGroupContextMenu.Children.Add(
                            new EntityContextMenu(
                                ContextMenuItemFactory.NewMergeImageGroupsMenuItem(documentContext, imageGroup, imageGroups)));
                    }

                    contextMenu.Children.Add(
                        mergeImageGroupContextMenu);

                    AddSeparator(contextMenu.Children);
                }

                // Only groups that carry an MvsApplication get the processing entries, and they
                // act on this subset rather than on the full selection.
                var mvsApplicationMenuItems = imageGroups.Where(static x => x.MvsApplication != null).ToList();
                if (mvsApplicationMenuItems.Count > 0) {
                    contextMenu.Children.Add(
                        new EntityContextMenu(
                            ContextMenuItemFactory.NewMvsProcessingSfMMenuItem(documentContext, mvsApplicationMenuItems)));
                    contextMenu.Children.Add(
                        new EntityContextMenu(
                            ContextMenuItemFactory.NewMvsProcessingBundleAdjustmentMenuItem(documentContext, mvsApplicationMenuItems)));
                    contextMenu.Children.Add(
                        new EntityContextMenu(
                            ContextMenuItemFactory.NewMvsProcessingRemoveOrientationMenuItem(documentContext, mvsApplicationMenuItems)));

                    AddSeparator(contextMenu.Children);

                    contextMenu.Children.Add(
                        new EntityContextMenu(
                            ContextMenuItemFactory.NewMvsProcessingDenseReconstructionMenuItem(documentContext, mvsApplicationMenuItems)));
                    contextMenu.Children.Add(
                        new EntityContextMenu(
                            ContextMenuItemFactory.NewMvsProcessingFilterDensePointCloudMenuItem(documentContext, mvsApplicationMenuItems)));

                    AddSeparator(contextMenu.Children);

                    contextMenu.Children.Add(
                        new EntityContextMenu(
                            ContextMenuItemFactory.NewMvsProcessingCreateOrthophotoMenuItem(documentContext, mvsApplicationMenuItems)));

                    AddSeparator(contextMenu.Children);

                    // A report is offered only for groups that already have a processing result.
                    // AddIfNotNull covers the factory returning no item.
                    var mvsApplicationFinishedMenuItems = mvsApplicationMenuItems.Where(static x => x.MvsApplication.HasMvsProcessingResult()).ToList();
                    if (mvsApplicationFinishedMenuItems.Count > 0) {
                        contextMenu.Children.AddIfNotNull(
                            NewMvsProcessingReportMenuItem(documentContext, mvsApplicationFinishedMenuItems));
                    }

                    // This separator sets the Delete entry apart from the processing block.
                    AddSeparator(contextMenu.Children);
                }
            }

            contextMenu.Children.Add(
                new EntityContextMenu(
                    ContextMenuItemFactory.NewDeleteMenuItem(documentContext, imageGroups)));

            return contextMenu;
        }

        /// <summary>
        /// Finds where the observation sits inside any stereo pair of the document's image groups,
        /// because the remove and select actions need a path from an owning ImageGroup rather than
        /// the observation itself.
        /// </summary>
        private EntityContextMenu GetImageObservationContextMenu(IImageObservation imageObservation) {
            var contextMenu = new EntityContextMenu(
                new ContextMenuItem("Image Observation"));

            IObjectReference objectReference = null;
            foreach (var imageGroup in documentContext.QueryCache.ImageGroups) {
                if (imageGroup.StereoPairApplication != null) {
                    if (imageGroup.StereoPairApplication.StereoPairs.Count > 0) {
                        var stereoPairs = imageGroup.StereoPairApplication.StereoPairs.ToList();
                        if (stereoPairs.Count > 0) {
                            for (var i = 0; i < stereoPairs.Count; i++) {
                                var stereoPair = stereoPairs[i];
                                // Only complete pairs with exactly two observations are searched.
                                if (stereoPair.ImageObservations.Count != 2) {
                                    continue;
                                }

                                for (var j = 0; j < stereoPair.ImageObservations.Count; j++) {
                                    // The match is by deep value equality, so an equal copy of the
                                    // observation also counts as found.
                                    if (DomainObject.AreDomainObjectsDeepEqual(stereoPair.ImageObservations[j], imageObservation)) {
                                        // The path lambda captures i and j. The breaks that follow
                                        // stop both loops at once, so the captured values stay at
                                        // the matching indexes.
                                        objectReference = ObjectReference.Create<ImageGroup, IImageObservation>(imageGroup,
                                            x => x.StereoPairApplication.StereoPairs[i].ImageObservations[j]);
                                        break;
                                    }
                                }

                                // These checks carry the first match out through every loop, so
                                // later groups cannot replace it.
                                if (objectReference != null) {
                                    break;
                                }
                            }

                            if (objectReference != null) {
                                break;
                            }
                        }
                    }
                }
            }

            // If no stereo pair contains the observation, the menu stays as the bare header.
            if (objectReference != null) {
                contextMenu.Children.Add(
                    new EntityContextMenu(
                        new ContextMenuItem(Properties.Resources.ContextMenuItem_Remove, ImageResourcesPack.DeleteSmall, ImageResourcesPack.DeleteLarge,
                            ApplicationCommand.Create(ApplicationCommandKeys.RemoveImageObservation, false), new Pair<IObjectReference, IDocumentContext>(objectReference, documentContext))));

                AddSelectItemContextMenu(contextMenu, objectReference);
            }

            return contextMenu;
        }

        private EntityContextMenu GetLabelContextMenu(ILabel label) {
            var contextMenu = new EntityContextMenu(
                new ContextMenuItem("Label"));

            // The generic metadata entries are copied under this menu's own "Label" header instead
            // of being nested in a submenu.
            contextMenu.Children.AddRange(GetMetadataProviderContextMenu(label).Children);

            // Delete is offered only when the label is a concrete Entity; other ILabel
            // implementations get no delete entry.
            if (label is Entity entity) {
                contextMenu.Children.Add(
                    new EntityContextMenu(
                        ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entity)));
            }

            AddSelectItemContextMenu(contextMenu, label);

            return contextMenu;
        }

        private EntityContextMenu GetLabelContextMenu(IEnumerable<IMetadataProvider> arg) {
            var labels = arg.OfType<ILabel>().ToList();

            // Exactly one label uses the single-label menu. Zero or several labels get the
            // combined menu, which for zero labels is only the header.
            if (labels.Count == 1) {
                return GetLabelContextMenu(labels[0]);
            }

            var contextMenu = new EntityContextMenu(
                new ContextMenuItem("Label"));

            // Only labels that also implement IEntity take part in the group delete.
            var labelEntities = labels.OfType<IEntity>().ToList();
            if (labelEntities.Count > 0) {
                contextMenu.Children.Add(
                    new EntityContextMenu(
                        ContextMenuItemFactory.NewDeleteMenuItem(documentContext, labelEntities)));
            }

            return contextMenu;
        }
    }
}
