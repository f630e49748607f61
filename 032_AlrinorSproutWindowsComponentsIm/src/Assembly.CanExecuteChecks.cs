using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Assets;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Notifications;

namespace Alrinor.Sprout.Windows.Components.Imaging
{
    /// <summary>
    /// Abstract class defining the imaging assembly
    /// </summary>
    public abstract partial class Assembly
    {
        #region Command Can Execute Helper Methods
        private static bool CanOpenImageGroupViewer(object o)
        {
            if (!CanUseImaging(o))
            {
                return false;
            }

            var commandParameters = o as ImageGroupViewerParameters;

            if (commandParameters == null)
            {
                return false;
            }

            var documentContext = commandParameters.DocumentContext as IDocumentContext;

            if (documentContext == null)
            {
                return false;
            }

            if (commandParameters.ImageGroup == null)
            {
                return false;
            }

            // A reference that no longer resolves to an ImageGroup disables the viewer, as does a
            // group with no image stations.
            var imageGroup = commandParameters.ImageGroup.GetObject(documentContext.Resolver) as ImageGroup;

            if (imageGroup == null)
            {
                return false;
            }

            return imageGroup.ImageStations.Count > 0;
        }

        private static bool CanOpenImageGroupViewerStereoPair(object obj)
        {
            if (!CanUseImaging(obj))
            {
                return false;
            }

            var commandParameters = obj as ImageGroupViewerParameters;
            // Unlike the plain viewer, the stereo-pair check only needs the references to be
            // present and does not resolve the image group.
            var documentContext = (commandParameters as BaseCommandParameters)?.DocumentContext;

            return documentContext != null && commandParameters?.ImageGroup != null && commandParameters.StereoPair != null;
        }

        private static bool CanOpenJobAssetContainingFolder(object arg)
        {
            var commandParameters = arg as JobAssetsParameters;

            if (commandParameters == null)
            {
                return false;
            }

            // Resolve failures and null references inside the parameters land in the catch, get
            // logged and make the command unavailable instead of throwing from a can-execute
            // check.
            try
            {
#if OTHER_DOMAIN_VERSION
                var asset = (IAsset)LocalService.CreateDomainInfo().Resolve(commandParameters.ObjectReference.AssetReference);
                    
                // Only assets on this machine can be opened: an empty machine name counts as
                // local, otherwise it must equal the current machine name exactly, case included.
                if (asset != null && (string.IsNullOrEmpty(asset.MachineName) || asset.MachineName.Equals(System.Environment.MachineName)))
                {
                    // The job folder is the asset directory plus the document id in "D" form, e.g.
                    // a hyphenated GUID without braces.
                    var path = Path.Combine(asset.DirectoryPath, commandParameters.DocumentContext.Id.ToString("D"));

                    if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
                    {
                        return true;
                    }
                }
#endif
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "CanOpenJobAssetContainingFolder");
            }

            return false;
        }

        private static bool CanRemoveFromImageGroup(object arg)
        {
            var documentContext = arg as IDocumentContext;
            // The licence is checked first, and a disposed resolver or an empty selection ends the
            // check before any selected item is resolved.
            if (!CanUseImaging(null) || documentContext == null || documentContext.Resolver == null || documentContext.Perspective?.IsDisposed != false || documentContext.SelectionManager == null || !documentContext.SelectionManager.SelectedItems.Any())
            {
                return false;
            }

            // Only selected items that are object references are resolved; other selected items
            // are ignored.
            var selectedEntities = documentContext.SelectionManager.SelectedItems
                .Where(item => item.Value is IObjectReference)
                .Select(item => item.Value as IObjectReference)
                .ToList()
                .Select(item => item.TryGetObject<IEntity>(documentContext.Resolver))
                .ToList();

            // A selected setup with ground sampling enables removal by itself, whatever images are
            // also selected and whether any group is protected.
#if OTHER_DOMAIN_VERSION
            if (documentContext.SelectionManager.IsTypeSelected<TPSInstrumentSetup>())
            {
                var instrumentSetups = selectedEntities.OfType<TPSInstrumentSetup>();

                if (instrumentSetups.Any(gs => gs.GroundSampling != null))
                {
                    return true;
                }
            }
#endif

            if (!documentContext.SelectionManager.IsTypeSelected<Image>())
            {
                return false;
            }

            // Images in several groups are gathered into one set; removal is refused when there
            // are no groups at all or when any one of them is protected.
            EntitySet<ImageGroup> imageGroups = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(selectedEntities.OfType<Image>().SelectMany(entity => documentContext.QueryCache.ImageToImageGroup[entity]));

#if OTHER_DOMAIN_VERSION
            return imageGroups.Count > 0 && !imageGroups.Any(ig => ig.IsProtected);
#else
            return imageGroups.Count > 0;
#endif
        }

        /// <summary>
        /// Only the imaging licence decides this; the parameter is not examined.
        /// </summary>
        private static bool CanRemoveImageObservation(object obj)
        {
            if (!CanUseImaging(obj))
            {
                return false;
            }

            return true;
        }


        private static bool CanRemoveItemsFromImageGroup(object obj)
        {
            if (!CanUseImaging(obj))
            {
                return false;
            }

            var commandParameters = obj as ImageGroupParameters;

            if (commandParameters == null)
            {
                return false;
            }

            var documentContext = commandParameters.DocumentContext;

            if (documentContext?.Resolver == null)
            {
                return false;
            }

            if (commandParameters.ImageGroup == null)
            {
                return false;
            }

            var imageGroup = commandParameters.ImageGroup.GetObject(documentContext.Resolver);

            // The command is allowed unless the group's MvsApplication counts as a group; a
            // missing image group or no MvsApplication leaves this null, which reads as allowed.
            bool? isGroup = null;

            var session = imageGroup?.MvsApplication;
            if (session != null)
            {
#if OTHER_DOMAIN_VERSION
                isGroup = Assembly.IsGroup(session);
#endif
            }

            return !isGroup.GetValueOrDefault();
        }

        private static bool CanShowImageViewer(object arg)
        {
            var commandParameters = arg as ImagesParameters;

            if (commandParameters == null)
            {
                return false;
            }

            // The resolver is taken as non-null here; only its disposed state is checked.
            var documentContext = ((BaseCommandParameters)commandParameters).DocumentContext;

            if (documentContext == null || documentContext.Perspective?.IsDisposed != false)
            {
                return false;
            }

            return commandParameters.Images.Any();
        }

        private static bool CanStoreMvsProcessingResult(object obj)
        {
            if (!CanUsePhotogrammetry(obj))
            {
                return false;
            }

            var commandParameters = obj as MvsProcessingResultParameters;

            if (commandParameters == null)
            {
                return false;
            }

            if (commandParameters.MvsProcessingResults == null)
            {
                return false;
            }

            // Get the document context from command parameters
            var documentContext = (IDocumentContext)commandParameters.DocumentContext;

            if (documentContext == null || documentContext.Resolver == null)
            {
                return false;
            }
            
            // Returns true on the first result that is completed, tied to a job, belongs to a
            // cached image group and is not yet stored under its name; results that fail any check
            // are skipped, so an empty list gives false.
            foreach (var processingResult in commandParameters.MvsProcessingResults)
            {
                IMvsProcessingResult mvsProcessingResult = processingResult.GetObject(documentContext.Resolver);

                if (mvsProcessingResult == null)
                {
                    continue;
                }

                if (mvsProcessingResult.JobId == Guid.Empty)
                {
                    continue;
                }

                // Only results whose task is at or beyond MatchStereoPair6AutoEo qualify, so this
                // relies on the declared order of the ProcessingTask values; reordering that enum
                // changes which results can be stored.
#if OTHER_DOMAIN_VERSION
                if (mvsProcessingResult.ProcessingTask < ProcessingTask.MatchStereoPair6AutoEo)
                {
                    continue;
                }
#endif

                if (mvsProcessingResult.State != JobResultState.Completed)
                {
                    continue;
                }

                // Besides null, an empty job reference also disqualifies the result.
#if OTHER_DOMAIN_VERSION
                if (string.IsNullOrEmpty(mvsProcessingResult.JobReference))
                {
                    continue;
                }
#endif

                var imageGroup = documentContext.QueryCache.ImageGroups.FirstOrDefault(group => group.IdNoThrow() == mvsProcessingResult.ImageGroup);

                // Check if image group is not found in cache yet, doesn't allow saving
                if (imageGroup == null)
                {
                    continue;
                }

                // A group with no MvsApplication has nothing saved yet, so any completed result
                // for it can be stored.
                if (imageGroup.MvsApplication == null)
                {
                    return true;
                }

                // Check if the processing result was already saved before
                if (imageGroup.MvsApplication.ContainsMvsProcessingResult(mvsProcessingResult.Name))
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        private static bool CanUnlinkImages(object obj)
        {
            var commandParameters = obj as ImagesParameters;

            if (commandParameters == null)
            {
                return false;
            }

            if (commandParameters.Images == null)
            {
                return false;
            }

            // One image with a non-null ImageGroups collection is enough, even if that collection
            // is empty.
            return commandParameters.Images.Any(image => commandParameters.DocumentContext?.QueryCache.ImageToImageGroup[image] != null);
        }

        /// <summary>
        /// The argument is ignored; the result depends only on whether the imaging feature can be
        /// checked out, so each can-execute evaluation queries the licence monitor.
        /// </summary>
        private static bool CanUseImaging(object o)
        {
            return LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Imaging);
        }

        /// <summary>
        /// As with imaging, the argument is ignored and only the photogrammetry feature is checked
        /// out.
        /// </summary>
        private static bool CanUsePhotogrammetry(object o)
        {
            return LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Photogrammetry);
        }
        #endregion
    }
}
