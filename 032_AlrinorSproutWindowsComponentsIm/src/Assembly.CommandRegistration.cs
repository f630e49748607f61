/*
 * Registers the imaging component's commands with ProjectCommandEnforcer from a single static
 * method, pairing each command key with an execute method and a can-execute method. Some of the
 * returned registrations are also passed to SelectionCommandEnforcer.RefreshOnSelectionChanged,
 * and the rest are not. The keys come from two sources, Contracts.ApplicationCommandKeys and
 * ImagingCommandKeys.
 */
using Alrinor.Sprout.Interactivity;
using System.Reflection;

namespace Alrinor.Sprout.Windows.Components.Imaging
{
    public abstract partial class Assembly
    {
        /// <summary>
        /// Each CreateAndRegister call takes the key first, then the execute method, then the
        /// can-execute method.
        /// </summary>
        private static void RegisterCommands()
        {
            // This registration's result is not passed to RefreshOnSelectionChanged, unlike the
            // one below, so this method adds no selection link for it.
            ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.CreateObjectImageGroup, CreateNewImageGroup, CanUseImaging);
            // CreateAndRegister's return value goes straight into RefreshOnSelectionChanged, so
            // registration and the selection link happen in one statement.
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.RemoveFromImageGroup, RemoveFromImageGroup, CanRemoveFromImageGroup));
            ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.AddItemsToNewImageGroup, AddItemsToNewImageGroup, CanAddItemsToNewImageGroup);
            ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.AddItemsToImageGroup, AddItemsToImageGroup, CanAddItemsToImageGroup);
            ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.RemoveItemsFromImageGroup, RemoveItemsFromImageGroup, CanRemoveItemsFromImageGroup);
            ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.OpenImageGroupViewer, OpenImageGroupViewer, CanOpenImageGroupViewer);
            ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.OpenImageGroupViewerStereoPair, OpenImageGroupViewerStereoPair, CanOpenImageGroupViewerStereoPair);
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.OpenJobAssetContainingFolder, OpenJobAssetContainingFolder, CanOpenJobAssetContainingFolder));
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.LinkImageToPoints, LinkImageToPoints, CanLinkImageToPoints));
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.LinkImageToFeatures, LinkImageToFeatures, CanLinkImageToFeatures));
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.UnlinkImage, UnlinkImages, CanUnlinkImages));
            ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.CreateObjectStereoPair, CreateStereoPair, CanCreateStereoPair);
            // Uses an ImagingCommandKeys key, while the lines around it use
            // Contracts.ApplicationCommandKeys.
            ProjectCommandEnforcer.CreateAndRegister(ImagingCommandKeys.RemoveOrientations, RemoveImageObservation, CanRemoveImageObservation);
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.ClearMvsProcessingResult, ClearMvsProcessingResult, CanClearMvsProcessingResult));
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.StoreMvsProcessingResult, StoreMvsProcessingResult, CanStoreMvsProcessingResult));
            // The execute argument is a lambda that calls CanUsePhotogrammetry and discards its
            // result. That same method is also the can-execute argument, so it serves in both
            // roles.
            ProjectCommandEnforcer.CreateAndRegister(ImagingCommandKeys.UsePhotogrammetry, (i) => CanUsePhotogrammetry(i), CanUsePhotogrammetry);
            // This key and the next four share MvsProcessing and CanMvsProcessing. This
            // registration does not tell the five keys apart, and each gets its own selection
            // link.
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(ImagingCommandKeys.MvsProcessing, MvsProcessing, CanMvsProcessing));
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(ImagingCommandKeys.MvsProcessingSmallOverlap, MvsProcessing, CanMvsProcessing));
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(ImagingCommandKeys.MvsProcessingNoOriChanges, MvsProcessing, CanMvsProcessing));
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(ImagingCommandKeys.MvsProcessingNoChanges, MvsProcessing, CanMvsProcessing));
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(ImagingCommandKeys.MvsProcessingRRM, MvsProcessing, CanMvsProcessing));
            // Unlike the five keys above, this one has its own execute and can-execute methods.
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.MvsProcessingRemoveOrientation, MvsProcessingRemoveOrientation, CanMvsProcessingRemoveOrientation));
            ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.ShowImageViewer, ShowImageViewer, CanShowImageViewer);
            // Last registration, and it is passed to RefreshOnSelectionChanged like the other
            // selection-linked commands.
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(Contracts.ApplicationCommandKeys.MergeImageGroups, MergeImageGroups, CanMergeImageGroups));
        }
    }
}
