/*
 * Client that creates, looks up and deletes assets, wrapping each AssetInfo from the service in an
 * Asset attached to this client. A concurrent set keeps the ids of assets this client has bound:
 * Bind adds ids found and removes ids not found, and AssetDelete removes deleted ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Remoting.Generic;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Remoting.Assets
{
	internal sealed class AssetClient : ClientBase<IAssetClientService>, IAssetClient
	{
		static AssetClient()
		{
			// Runs once per type, before the first instance is created.
			Serialization.RegisterEncoders();
		}

		private readonly ConcurrentHashSet<Guid> assets;

		public AssetClient(AssetClientFactory factory)
			: base(factory)
		{
			assets = new ConcurrentHashSet<Guid>();
		}

		public void AssetDelete(Guid id)
		{
			Service.DeleteAssets(new[] { id });
			// Removed from tracking only after the service delete returns.
			assets.Remove(id);
		}

		public bool AssetExists(Guid id)
		{
			return Service.AssetExists(id);
		}

		public IAsset CreateAsset()
		{
			return CreateAsset(Guid.Empty);
		}

		public IAsset CreateAsset(Guid id)
		{
			AssetInfo assetInfo = Service.CreateAsset(id);
			Asset asset = Bind(assetInfo.Id, assetInfo);

			if (asset == null)
				Service.DeleteAssets(new[] { assetInfo.Id });

			return asset;
		}

		public bool FileExists(string path)
		{
			if (!string.IsNullOrEmpty(path))
				return Service.FileExists(path);

			return false;
		}

		public IAsset GetAsset(Guid id)
		{
			return GetAssets(id).FirstOrDefault();
		}

		public IEnumerable<IAsset> GetAssets(params Guid[] ids)
		{
			// A null or empty id list yields an empty sequence. Because this is an iterator, the
			// service is not called until the results are enumerated.
			if (ids != null && ids.Length != 0)
			{
				Dictionary<Guid, AssetInfo> infoDict = Service.GetAssets(ids);

				// Results follow the caller's id order, and ids the service did not return are
				// skipped.
				foreach (Guid id in ids)
				{
					Asset asset = Bind(id, infoDict.TryGetValue(id, out AssetInfo assetInfo) ? assetInfo : null);

					if (asset != null)
						yield return asset;
				}
			}
		}

		public bool TryGetAsset(Guid id, out IAsset asset)
		{
			asset = GetAssets(id).FirstOrDefault();

			return asset != null;
		}

		private Asset Bind(Guid id, AssetInfo assetInfo)
		{
			if (assetInfo != null)
			{
				assets.Add(assetInfo.Id);

				Asset result = new Asset(assetInfo);
				result.Attach(this);
				return result;
			}

			// A missing asset is removed from the tracked set.
			assets.Remove(id);
			return null;
		}
	}
}
