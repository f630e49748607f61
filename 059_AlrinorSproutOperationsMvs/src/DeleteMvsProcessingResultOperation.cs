using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Assets;
using Alrinor.Sprout.Remoting.Jobs;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Operations.Mvs
{
    #region DeleteMvsProcessingResultOperation

    [Serializable]
    public sealed class DeleteMvsProcessingResultOperation : DeleteResultOperation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteMvsProcessingResultOperation" /> class.
        /// </summary>
        /// <param name="deleteContext">The delete context.</param>
        public DeleteMvsProcessingResultOperation(DeleteContext deleteContext)
            : base(deleteContext)
        { }

        #region Private Methods

        /// <summary>
        /// DeleteAllAssets will delete all assets in the mvsProcessingResults list and to boot
        /// the superset of all assets names that represents the assets of the ImageGroups.
        ///
        /// This recovers inconsistent dbs having assets in the dense point cloud asset store
        /// which belongt to no multi view stereo.
        /// </summary>
        /// <remarks>
        /// Only exported to be able to test this method.
        /// </remarks>
        /// <param name="projectReference">the project to delete from</param>
        /// <param name="mvsProcessingResults">the multi view stereo reconstruction runs</param>
        /// <param name="imageGroups">the image groups to delete</param>
        internal static void DeleteAllAssets(IProjectReference projectReference, IEnumerable<MvsProcessingResult> mvsProcessingResults, IEnumerable<ImageGroup> imageGroups)
        {
            // Any null input makes this a no-op rather than a partial delete.
            if (mvsProcessingResults == null || imageGroups == null || projectReference == null)
            {
                return;
            }

            // A set, because an image group's derived asset id can equal a result's own asset id
            // and each asset should be deleted once.
            var densePointCloudAssets = new HashSet<Guid>();

            foreach (var imageGroup in imageGroups)
            {
                // Covers assets that exist for an image group even when no processing result
                // refers to them.
                var assetId = MvsProcessingOperation.CreateProcessingResultAssetId(projectReference.Id(), imageGroup.Id);
                densePointCloudAssets.Add(assetId);
            }

            foreach (var mvsProcessingResult in mvsProcessingResults)
            {
                densePointCloudAssets.Add(mvsProcessingResult.AssetId);
            }

            // Avoids starting or connecting to the processing host when there is nothing to
            // delete.
            if (densePointCloudAssets.Count == 0)
            {
                return;
            }

            // Disposing the provider releases the connection after the loop.
            using (var settings = CreateDefaultClientFactoryProvider())
            {
                var assetClient = settings.AssetClientFactory.CreateClient();

                foreach (var assetId in densePointCloudAssets)
                {
                    assetClient.AssetDelete(assetId);
                }
            }
        }

        /// <summary>
        /// Executes the logic in the derived classes.
        /// </summary>
        /// <param name="operationUnit">The operationUnit.</param>
        protected override void Execute(OperationUnit operationUnit)
        {
            // Base call deletes the metadata.
            base.Execute(operationUnit);

            // Delete the actual assets (if any) from the internal asset store.
            var mvsProcessingResult = Entity as MvsProcessingResult;
            // Only processing results carry job and asset ids; other entities get just the
            // metadata deletion done by the base call.
            if (mvsProcessingResult == null)
            {
                return;
            }

            // Collects results whose orientation result refers to this result, so their jobs and
            // assets are removed along with it.
            var mvsProcessingResults = operationUnit
                .Get<MvsProcessingResult>()
                .Where(r => mvsProcessingResult.IsIdentical(r?.MvsApplication?.OrientationResult))
                .ToList();
            // The result itself is added after filtering.
            mvsProcessingResults.Add(mvsProcessingResult);

            DeleteAssets(mvsProcessingResults);
        }

        /// <summary>
        /// Falls back to default host settings when the user has none; a local host is started
        /// first, and the call blocks until connected.
        /// </summary>
        private static DefaultClientFactoryProvider CreateDefaultClientFactoryProvider()
        {
            var mvsHostSettings
                = SettingGovernor.Get<UserSettings>()
                .Current?.MvsHostSettings ??
                  SettingGovernor.Get<UserSettings>()
                .Default.MvsHostSettings;

            if (mvsHostSettings.IsLocalAddress)
            {
                MvsProcessingHost.StartIfRequired();
            }

            var result = new DefaultClientFactoryProvider(mvsHostSettings.ServiceUrl, mvsHostSettings.GetNetworkCredential());
            result.WaitForConnection();
            return result;
        }

        private static void DeleteAssets(IEnumerable<MvsProcessingResult> mvsProcessingResults)
        {
            if (mvsProcessingResults == null)
            {
                return;
            }

            using (var settings = CreateDefaultClientFactoryProvider())
            {
                var assetClient = settings.AssetClientFactory.CreateClient();
                using (var jobClient = settings.JobClientFactory.CreateClient())
                {
                    foreach (var mvsProcessingResult in mvsProcessingResults)
                    {
                        // The job is deleted before its output directory, named after the job id
                        // in "D" format (hyphenated, no braces).
                        jobClient.DeleteJob(mvsProcessingResult.JobId);

                        // A missing asset yields null and the directory delete is skipped.
                        var directory = assetClient.GetAsset(mvsProcessingResult.AssetId);
                        directory?.DirectoryDelete(mvsProcessingResult.JobId.ToString(@"D"));
                    }
                }
            }
        }
        #endregion Private Methods
    }
    #endregion DeleteMvsProcessingResultOperation
}
