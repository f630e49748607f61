using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Mvs;
using Alrinor.Sprout.Remoting.Assets;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Imaging.ViewModels;
using Alrinor.Sprout.Windows.Controls.Media;
using Alrinor.Sprout.Windows.Styles;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Imaging.Tools;

namespace Alrinor.Sprout.Windows.Components.Imaging
{
    public abstract partial class Assembly
    {
        #region methods

        /// <summary>
        /// Command handler that queues one processing operation per resolved image group and runs
        /// them as a single undoable history step. A parameter that is not MvsProcessingParameters,
        /// a disposed perspective or a task of Nothing makes it return without effect.
        /// </summary>
        private static void MvsProcessing(object obj)
        {
            var parameters = obj as MvsProcessingParameters;

            #region Argument check

            if (parameters == null)
            {
                return;
            }

            #endregion Argument check

            #region Precondition check

            if (parameters.DocumentContext == null || parameters.DocumentContext.Perspective == null
                || ((IPerspective)parameters.DocumentContext.Perspective).IsDisposed
                || parameters.ImageGroups == null
                || parameters.MvsProcessingTask == MvsProcessingTask.Undefined)
            {
                return;
            }

            #endregion Precondition check

            var documentContext = parameters.DocumentContext;

            // References that no longer resolve in this document are dropped, so a stale selection
            // only shrinks the list instead of failing.
            var imageGroups = parameters.ImageGroups
                .Select(io => io.GetObject(documentContext.Resolver))
                .WhereNotNull()
                .ToList();

            #region Precondition check

            // Checked after resolving, because every selected reference may have gone stale even
            // when the incoming list was not empty.
            if (imageGroups.Count == 0)
            {
                return;
            }

            #endregion Precondition check

#if OTHER_DOMAIN_VERSION
            var domDouble = documentContext.Perspective.Double;
            // A missing, read-only or unlicensed double is reported as a missing license; all four
            // cases show the same error dialog.
            if (domDouble == null
                || domDouble.IsReadOnly
                || domDouble.DataFormat == null
                || !domDouble.DataFormat.IsModuleEnabled(ProductsCommonSettings.Current, CoordinateReferenceSystem.LocalGrid))
            {
                TaskDialog.ShowError(Strings.ID_19064_No_license_available_to_create_UAV_orthophotos);
                return;
            }

#endif
            var perspective = ((ProjectPerspective)documentContext.Perspective);
            // The settings are read once and handed to every operation, so all groups in one run
            // share the same imaging settings.
            var imagingSettings = perspective.ImagingSettings.Current;

            var operations = new List<Operation>();

            var task = parameters.MvsProcessingTask;

            // Each command runs one task over all groups; stages are never chained here, so
            // running a later stage needs the earlier results to exist already.
            foreach (var imageGroup in imageGroups)
            {
                // A task value without a case here adds nothing for that group.
                switch (task)
                {
                    case MvsProcessingTask.SfM:
                        operations.Add(new SfmOperation(imagingSettings, imageGroup));
                        break;

                    case MvsProcessingTask.BundleAdjustment:
                        operations.Add(new BundleAdjustmentOperation(imagingSettings, imageGroup));
                        break;

                    case MvsProcessingTask.DenseReconstruction:
                        operations.Add(new DenseReconstructionOperation(imagingSettings, imageGroup));
                        break;

                    case MvsProcessingTask.FilterDensePointCloud:
                        operations.Add(new FilterDensePointCloudOperation(imagingSettings, imageGroup));
                        break;

                    case MvsProcessingTask.CreateOrthophoto:
                        operations.Add(new CreateOrthophotoOperation(imagingSettings, imageGroup));
                        break;
                }
            }

            ((IPerspective)documentContext.Perspective).Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        /// <summary>
        /// Clears the processing results of the selected image groups as one undoable step. Unlike
        /// MvsProcessing it needs no license and takes no task value.
        /// </summary>
        private static void MvsProcessingRemoveOrientation(object obj)
        {
            var parameters = obj as MvsProcessingParameters;

            #region Argument check

            if (parameters == null || parameters.DocumentContext == null || parameters.DocumentContext.Perspective == null
                || ((IPerspective)parameters.DocumentContext.Perspective).IsDisposed
                || parameters.ImageGroups == null)
            {
                return;
            }

            #endregion Argument check

            var documentContext = (IDocumentContext)parameters.DocumentContext;

            // Unresolved references are skipped, and an empty result leaves the history untouched.
            var imageGroups = parameters.ImageGroups.Select(io => io.GetObject(documentContext.Resolver))
                .Where(ig => ig != null).ToList();

            if (imageGroups.Count == 0)
            {
                return;
            }

            documentContext.Perspective.Catalog.History.Do(
                Operation.Factory.NewSingleOrCompositeOperation(imageGroups.Select(ig => new ClearMvsProcessingResultOperation(ig))));
        }

        private static void MvsProcessingSettings()
        {
            // The settings window is opened at a fixed size of 500.
            ShowFixedSizeWindow(new MvsProcessingSettingsViewModel(), 500);
        }

        /// <summary>
        /// Opens the image group in the viewer and, when an image is also given, shows that image.
        /// Each missing piece ends the call quietly.
        /// </summary>
        private static void OpenImageGroupViewer(object o)
        {
            if (!CanOpenImageGroupViewer(o))
            {
                return;
            }

            var parameters = o as ImageGroupViewerParameters;
            if (parameters == null)
            {
                return;
            }

            var documentContext = parameters.DocumentContext;
            if (documentContext == null)
            {
                return;
            }

            if (parameters.ImageGroup == null)
            {
                return;
            }

            var imageGroup = parameters.ImageGroup.GetObject(documentContext.Resolver) as ImageGroup;
            if (imageGroup == null)
            {
                return;
            }

            // The metadata pane is made visible before the group is opened, so the viewer's
            // selection has somewhere to show its metadata.
            DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.PropertyGridPaneKey, true, true);
            ImageGroupViewerViewModel.Instance.ActiveImageGroup = imageGroup;
            ImageGroupViewerViewModel.Instance.Show();

            // An image that is absent or no longer resolves still leaves the group open; only the
            // jump to that image is skipped.
            var imageSource = parameters.Image?.GetObject(parameters.DocumentContext.Resolver);
            if (imageSource == null)
            {
                return;
            }

            ImageGroupViewerViewModel.Instance.ShowImage(imageSource);
        }

        /// <summary>
        /// Opens the folder of a job's assets in the file explorer. This only happens when the
        /// asset belongs to this machine, and any failure is logged instead of reaching the user.
        /// </summary>
        private static void OpenJobAssetContainingFolder(object obj)
        {
            var parameters = obj as JobAssetsParameters;

            if (parameters == null)
            {
                return;
            }

            try
            {
#if OTHER_DOMAIN_VERSION
                IAsset asset = ApplicationServices.AssetProvider.GetAssetById(parameters.Id);
                // An asset with no machine name counts as local; an asset recorded on another host
                // is skipped, since its local path would not point at this machine's disk.
                if (asset != null
                    && (string.IsNullOrEmpty(asset.MachineName) || asset.MachineName == ApplicationServices.HostName))
                {
                    // The folder name is the job id in braces format, for example
                    // "{xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}", placed under the asset's local
                    // path.
                    string directory = Path.Combine(asset.GetLocalPath(), parameters.Id.ToString("B"));

                    // A folder that does not exist is skipped silently instead of opening the
                    // explorer on a bad path.
                    if (Directory.Exists(directory))
                    {
                        DragDropProcess.ExploreFolder(directory);
                    }
                }
#endif
            }
            catch (Exception ex)
            {
                Logger.Error(ex, Strings.ID_19231_Failed_to_display_the_folder_containing_the_job_assets);
            }
        }

        #endregion methods
    }
}
