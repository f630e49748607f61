/*
 * Exposes an AssetContainer to clients by forwarding asset and asset-file queries, creation and
 * deletion to it. Batch calls taking id arrays go through the Execute helpers, which treat a null
 * array as empty and, for lookups, leave out ids whose result is null. AssetContainerProvider
 * builds one container lazily, either with defaults or rooted at a directory it first creates and
 * then checks. The service and every streaming object it creates share the single container passed
 * to the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Remoting.Assets
{
    public sealed partial class AssetClientService : IAssetClientService, IDisposable
    {
        private readonly AssetContainer _container;

        public AssetClientService(AssetContainer assetContainer)
        {
            // Rejecting null here lets every member below use the container without its own null
            // check.
            if (assetContainer == null) throw new ArgumentNullException("assetContainer");
            _container = assetContainer;
        }

        public AssetContainer Container
        {
            get { return _container; }
        }

        public bool AssetExists(Guid id)
        {
            return Container.ContainsAsset(id);
        }

        public bool AssetFileExists(Guid id, string name)
        {
            return Container.AssetFileExists(id, name);
        }

        public AssetInfo CreateAsset(Guid id)
        {
            return Container.CreateAsset(id);
        }

        public AssetFileInfo CreateAssetFile(Guid id, Guid assetFileId, string name, int mode)
        {
            // The int is cast straight to FileMode with no range check, so any value reaches the
            // container unchanged.
            return Container.CreateAssetFile(id, assetFileId, name, (FileMode)mode);
        }

        public AssetFileInfo CreateAssetFile(Guid id, Guid assetFileId, Uri url)
        {
            return Container.CreateAssetFile(id, assetFileId, url);
        }

        public AssetFileInfo CreateAssetFile(Guid id, Guid assetFileId, string name, Uri url)
        {
            return Container.CreateAssetFile(id, assetFileId, name, url);
        }

        public IStreamingService CreateAssetFileStream(Guid id, Guid assetFileId)
        {
            // Each call builds a new AssetFileStreaming over the same container this service
            // holds.
            return new AssetFileStreaming(_container, id, assetFileId);
        }

        public void DeleteAssetFiles(Guid id, params Guid[] assetFiles)
        {
            Execute(assetFiles, assetFileId => Container.DeleteAssetFile(id, assetFileId));
        }

        public void DeleteAssets(params Guid[] ids)
        {
            Execute(ids, DeleteAsset);
        }

        public void DeleteDirectory(Guid id, string name)
        {
            Container.DeleteDirectory(id, name, true);
        }

        public void Dispose()
        {
            // Acts on the container supplied to the constructor, which other holders of that
            // instance may still reference.
            Container.TryDispose();
        }

        public bool FileExists(string path)
        {
            // Null or empty paths return false without touching the file system.
            if (string.IsNullOrEmpty(path) == false)
            {
                return File.Exists(path);
            }

            return false;
        }

        public List<AssetFileInfo> GetAssetFiles(Guid id, params Guid[] assetFiles)
        {
            return Container.GetAssetFiles(id, assetFiles).ToList();
        }

        public Dictionary<Guid, AssetInfo> GetAssets(params Guid[] ids)
        {
            // Ids whose lookup yields null are absent from the dictionary rather than mapped to
            // null.
            return Execute(ids, Container.GetAsset);
        }

        public Dictionary<Guid, string> GetLocalPath(params Guid[] ids)
        {
            return Execute(ids, Container.GetLocalPath);
        }

        /// <summary>
        /// A null sequence does nothing; a repeated id runs the action once per occurrence.
        /// </summary>
        private static void Execute(IEnumerable<Guid> ids, Action<Guid> action)
        {
            if (ids != null)
            {
                foreach (Guid id in ids)
                {
                    action(id);
                }
            }
        }

        private static Dictionary<Guid, T> Execute<T>(IEnumerable<Guid> ids, Func<Guid, T> action)
        {
            var result = new Dictionary<Guid, T>();
            if (ids != null)
            {
                foreach (Guid id in ids)
                {
                    T value = action(id);
                    // For ids {a, b} where the lookup returns null for b, the result holds only a.
                    // A repeated id with a non-null value makes Dictionary.Add throw
                    // ArgumentException.
                    if (value != null)
                    {
                        result.Add(id, value);
                    }
                }
            }

            return result;
        }

        private void DeleteAsset(Guid id)
        {
            _container.DeleteAsset(id, true);
        }
    }

    public sealed class AssetContainerProvider : IAssetContainerProvider
    {
        private readonly Lazy<AssetContainer> container;

        public AssetContainerProvider()
        {
            // The container is not built until the first GetContainer call; Lazy's default mode
            // builds it once even under concurrent first calls.
            container = new Lazy<AssetContainer>(() => new AssetContainer());
        }

        public AssetContainerProvider(string assetRoot)
        {
            if (string.IsNullOrEmpty(assetRoot))
                throw new ArgumentNullException("assetRoot");
            FileUtils.EnsureDirectoryExists(assetRoot);
            // Checked again after EnsureDirectoryExists so a root that still does not exist fails
            // here rather than inside the container.
            if (Directory.Exists(assetRoot))
            {
                container = new Lazy<AssetContainer>(() => new AssetContainer(assetRoot));
            }
            else
                throw new ArgumentException("Root asset \"" + assetRoot + "\" directory not found", "assetRoot");
        }

        public AssetContainer GetContainer()
        {
            // Every call returns the same instance, so all callers share one container.
            return container.Value;
        }
    }
}
