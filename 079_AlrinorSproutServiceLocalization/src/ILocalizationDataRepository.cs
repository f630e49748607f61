/*
 * Declares the storage contract for a tree of data bundles and the data items inside them. Most
 * operations come as a blocking method plus an async twin that takes a CancellationToken, and
 * GetBaseUrl returns a base URL as a string.
 */
using Alrinor.Sprout.Service.Localization.Contracts.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Localization.Contracts
{
    public interface ILocalizationDataRepository
    {
        /// <summary>
        /// parentId is nullable, so a bundle can be added without a parent bundle.
        /// </summary>
        DataBundle AddBundle(int? parentId, DataBundle bundle);

        Task<DataBundle> AddBundleAsync(int? parentId, DataBundle bundle, CancellationToken cancellationToken);

        bool DeleteBundle(int bundleId);

        Task<bool> DeleteBundleAsync(int bundleId, CancellationToken cancellationToken);

        bool DeleteData(int itemId);

        Task<bool> DeleteDataAsync(int itemId, CancellationToken cancellationToken);

        /// <summary>
        /// Both parameters have defaults, so GetBundles() passes no parent with flatten off; the
        /// async overload has no defaults and needs every argument.
        /// </summary>
        IEnumerable<DataBundle> GetBundles(int? parentId = null, bool flatten = false);

        Task<IEnumerable<DataBundle>> GetBundlesAsync(int? parentId, bool flatten, CancellationToken cancellationToken);

        Task<DataItem> GetDataItemAsync(int bundleId, string itemName, string dataType, CancellationToken cancellationToken);

        bool UpdateBundle(DataBundle bundle);

        Task<bool> UpdateBundleAsync(DataBundle bundle, CancellationToken cancellationToken);

        /// <summary>
        /// Unlike AddBundle, the parentId here is not nullable, so every uploaded item is given a
        /// bundle id to sit under.
        /// </summary>
        DataItem UploadData(int parentId, string dataType, string name, string filePath, List<int> relateditemIds, IEnumerable<DataItemContent> content);

        Task<DataItem> UploadDataAsync(int parentId, string dataType, string name, string filePath, List<int> relateditemIds, IEnumerable<DataItemContent> content, CancellationToken cancellationToken);

        bool IsVersionSupported(string version);

        Task<bool> IsVersionSupportedAsync(string version, CancellationToken cancellationToken);

        string GetBaseUrl();
    }
}
