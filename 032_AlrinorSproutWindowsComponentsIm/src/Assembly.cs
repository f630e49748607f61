namespace Alrinor.Sprout.Windows.Components.Imaging
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.Components.Imaging.Tools;
    using Alrinor.Sprout.Workspace;

    using Branding = Alrinor.Sprout.Branding.Product;
    using Cache = Alrinor.Sprout.Dom.Cache;
    using Operations = Alrinor.Sprout.Operations;

    ///// <summary>
    ///// Base class for the Imaging assembly.
    ///// </summary>
    public abstract partial class Assembly
    {
        #region Assembly Methods

        private static bool CanClearMvsProcessingResult(object obj)
        {
            MvsProcessingResultParameters parameters = obj as MvsProcessingResultParameters;

            if (parameters == null)
            {
                return false;
            }

            // The active project must have a perspective, but the result lookup below runs against
            // the parameters' document context, which may be a different one.
            IDocumentContext activeProject = DocumentContextManager.Value.GetProjectDocumentContext();

            if (activeProject?.Perspective == null)
            {
                return false;
            }

            if (parameters.MvsProcessingResults == null)
            {
                return false;
            }

            IDocumentContext documentContext = (IDocumentContext)parameters.DocumentContext;

            var cache = documentContext.QueryCache;

            // Returns true at the first result whose image group resolves in the query cache; null
            // providers, unresolved results and results without an image group are skipped rather
            // than failing the check.
            using (IEnumerator<ObjectProvider<IMvsProcessingResult>> mvsProcessingResultsEnumerator = parameters.MvsProcessingResults.GetEnumerator())
            {
                ImageGroup imageGroup = null;
                IMvsProcessingResult mvsProcessingResult = null;

                while (mvsProcessingResultsEnumerator.MoveNext())
                {
                    ObjectProvider<IMvsProcessingResult> provider = mvsProcessingResultsEnumerator.Current;

                    if (provider == null)
                    {
                        continue;
                    }

                    mvsProcessingResult = provider.GetObject(documentContext.Resolver);

                    if (mvsProcessingResult == null)
                    {
                        continue;
                    }

                    string mvsProcessingResultImageGroup = mvsProcessingResult.ImageGroup;

                    if (string.IsNullOrEmpty(mvsProcessingResultImageGroup))
                    {
                        continue;
                    }

                    imageGroup = cache.ImageGroups.Find(mvsProcessingResultImageGroup);

                    if (imageGroup == null)
                    {
                        continue;
                    }

                    // A result only counts when the cache lookup returns the group with exactly
                    // the same ID; a group found under a different ID is skipped.
                    if (!mvsProcessingResultImageGroup.Equals(imageGroup.IdNoThrow()))
                    {
                        continue;
                    }

                    return true;
                }

                return false;
            }
        }

        private static bool CanCreateStereoPair(object arg)
        {
            // Reads the group shown in the shared image group viewer and ignores the command
            // argument.
            ImageGroup imageGroup = Tools.ImageGroupViewerViewModel.Instance.ActiveImageGroup;

            if (imageGroup == null)
            {
                return false;
            }

            // A stereo pair needs at least two image stations in the group.
            return imageGroup.ImageStations.Count > 1;
        }

        ///// <summary>
        ///// Test if the link image to features  command can be executed.
        ///// </summary>
        ///// <param name="obj">
        ///// The parameter.
        ///// </param>
        ///// <returns>
        ///// True/false.
        ///// </returns>
        private static bool CanLinkImageToFeatures(object obj)
        {
            ImageParameters parameters = obj as ImageParameters;

            // The licence is checked out before the parameters are examined, so a null argument
            // still triggers the checkout attempt.
            if (!LicenseMonitor.Instance.TryCheckOut(Branding.Features.Base))
            {
                return false;
            }

            if (parameters == null)
            {
                return false;
            }
            // Without a context in the parameters, the project document context is used instead.
            IDocumentContext documentContext = parameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (documentContext == null)
            {
                return false;
            }

            if (parameters.Image.GetObject(documentContext.Resolver) == null)
            {
                return false;
            }

            // Either library lines or library areas are enough to link an image to features.
            if (documentContext.QueryCache.LibraryLines.Count() != 0)
            {
                return true;
            }

            return documentContext.QueryCache.LibraryAreas.Count != 0;
        }

        ///// <summary>
        ///// Test if the link image to points command can executed.
        ///// </summary>
        ///// <param name="obj">
        ///// The parameter.
        ///// </param>
        ///// <returns>
        ///// True/false.
        ///// </returns>
        private static bool CanLinkImageToPoints(object obj)
        {
            ImageParameters parameters = obj as ImageParameters;

            if (!LicenseMonitor.Instance.TryCheckOut(Branding.Features.Base))
            {
                return false;
            }

            if (parameters == null)
            {
                return false;
            }
            IDocumentContext documentContext = parameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (documentContext == null)
            {
                return false;
            }

            if (parameters.Image.GetObject(documentContext.Resolver) == null)
            {
                return false;
            }

            // Linking to points needs at least one abstract point in the query cache.
            return documentContext.QueryCache.AbstractPoints.Count() != 0;
        }

        private static bool CanMergeImageGroups(object obj)
        {
            // The imaging licence is checked out before the parameters are examined.
            if (!LicenseMonitor.Instance.TryCheckOut(Branding.Features.Imaging))
            {
                return false;
            }

            MergeImageGroupsParameters parameters = obj as MergeImageGroupsParameters;

            IDocumentContext documentContext = parameters?.DocumentContext;

            if (documentContext == null)
            {
                return false;
            }

            if (parameters.TargetImageGroup == null)
            {
                return false;
            }

            if (parameters.ImageGroups == null)
            {
                return false;
            }

            List<IImageGroup> imageGroups = new List<IImageGroup>();

            // The target goes first in the list, and if it does not resolve the merge is refused
            // before the sources are looked at.
            imageGroups.AddIfNotNull(parameters.TargetImageGroup.GetObject(documentContext.Resolver));

            if (imageGroups.Count == 0)
            {
                return false;
            }

            // Unresolved source groups are dropped, so the count below reflects only groups that
            // actually exist.
            imageGroups.AddRange(parameters.ImageGroups.Select(ip => ip.GetObject(documentContext.Resolver)).WhereNotNull());

            // One entry means only the target resolved, leaving nothing to merge into it.
            if (imageGroups.Count == 1)
            {
                return false;
            }

            return Operations.MergeImageGroupOperation.CanMergeImageGroups(imageGroups);
        }

        private static bool CanMvsProcessing(object obj)
        {
            MvsProcessingParameters mvsProcessingParameters = obj as MvsProcessingParameters;

            if (mvsProcessingParameters == null)
            {
                return false;
            }

            IDocumentContext activeProject = DocumentContextManager.Value.GetProjectDocumentContext();

            if (activeProject?.Perspective == null)
            {
                return false;
            }

            // mvsProcessingParameters and their ImageGroups mustn't be null.
            if (mvsProcessingParameters.ImageGroups == null)
            {
                return false;
            }

            // A task of None means no processing was chosen, so the command stays disabled.
            if (mvsProcessingParameters.MvsProcessingTask == MvsProcessingTask.Undefined)
            {
                return false;
            }

            IDocumentContext documentContext = (IDocumentContext)mvsProcessingParameters.DocumentContext;

            // At least one image group parameter must be able to find its corresponding image group object.
            return mvsProcessingParameters.ImageGroups.Any(
                ip => ip.GetObject(documentContext.Resolver) != null);
        }

        private static bool CanMvsProcessingRemoveOrientation(object obj)
        {
            // The photogrammetry check runs on the raw argument before it is cast to
            // MvsProcessingParameters.
            if (!CanUsePhotogrammetry(obj))
            {
                return false;
            }

            MvsProcessingParameters mvsProcessingParameters = obj as MvsProcessingParameters;

            if (mvsProcessingParameters == null)
            {
                return false;
            }

            IDocumentContext activeProject = DocumentContextManager.Value.GetProjectDocumentContext();

            if (activeProject?.Perspective == null)
            {
                return false;
            }

            // mvsProcessingParameters and their ImageGroups mustn't be null.
            if (mvsProcessingParameters.ImageGroups == null)
            {
                return false;
            }

            IDocumentContext documentContext = ((BaseCommandParameters)mvsProcessingParameters).DocumentContext;

            // True as soon as any resolvable group uses a photogrammetry MVS application; null
            // providers and unresolved groups are skipped.
            foreach (ObjectProvider<IImageGroup> imageGroupProvider in mvsProcessingParameters.ImageGroups)
            {
                IImageGroup imageGroup = imageGroupProvider?.GetObject(documentContext.Resolver);

                if (imageGroup == null)
                {
                    continue;
                }

                IMvsApplication mvsApplication = imageGroup.MvsApplication;

                // A group without an MVS application yields null, which the check below treats
                // like false.
#if OTHER_DOMAIN_VERSION
                bool? flag = mvsApplication != null ? CacheUtility.IsPhotogrammetryMvsApplication(mvsApplication) : (bool?)null;
#else
                // The built domain holds no photogrammetry flag on an MVS application: any MVS application counts.
                bool? flag = mvsApplication != null ? true : (bool?)null;
#endif

                if (flag == true)
                {
                    return true;
                }
            }

            return false;
        }

        private static bool CanMvsProcessingResult(object documentContext, object imageGroup, MvsProcessingTask mvsProcessingTask)
        {
            // Both arguments are untyped and cast here; a null context, a context without a
            // perspective or a null group disables the task.
            if (documentContext == null
                || ((IDocumentContext)documentContext).Perspective == null
                || imageGroup == null)
            {
                return false;
            }

            if (mvsProcessingTask == MvsProcessingTask.Undefined)
            {
                return false;
            }

            // An empty group has nothing to process for any task.
            if (((IImageGroup)imageGroup).ImageStations.Count() == 0)
            {
                return false;
            }

            // An enabled camera setup among the group's stations blocks every task, so this check
            // runs before the per-task switch.
#if OTHER_DOMAIN_VERSION
            if (CacheUtility.GetEnabledCameraSetup(((IImageGroup)imageGroup).ImageStations.Select(imageStation => (ISetup)imageStation).WhereNotNull().Where(setup => setup != null)) != null)
            {
                return false;
            }
#endif

            IMvsApplication mvsApplication = ((IImageGroup)imageGroup).MvsApplication;

            // Cameras, confidences and depths need only a non-empty group; orientation and
            // transform also need a photogrammetry MVS application; laser and any unlisted task
            // are refused.
            switch (mvsProcessingTask)
            {
                case MvsProcessingTask.Cameras:
                case MvsProcessingTask.Confidences:
                case MvsProcessingTask.Depths:
                    return true;
                case MvsProcessingTask.Orientation:
                case MvsProcessingTask.Transform:
#if OTHER_DOMAIN_VERSION
                    return mvsApplication != null && CacheUtility.IsPhotogrammetryMvsApplication(mvsApplication);
#else
                    return mvsApplication != null;
#endif
                case MvsProcessingTask.Laser:
                    return false;
            }

            return false;
        }

        #endregion
    }
}
