/*
 * Presents one remote asset on the client side. Its identity properties are read from the
 * AssetInfo it was built with, and its file and directory operations are forwarded to the service
 * along with the asset's Id. Each of these operations checks that a client has been attached, so
 * the asset must be attached before use. Each AssetFileInfo returned by the service is wrapped by
 * Bind into an AssetFile attached to the same client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Remoting.Generic;

namespace Alrinor.Sprout.Remoting.Assets
{
	public sealed class Asset : ClientObjectBase<IAssetClientService>, IAsset
	{
		private readonly AssetInfo assetInfo;

		internal Asset(AssetInfo assetInfo)
		{
			if (assetInfo == null)
				throw new ArgumentNullException("assetInfo");

			this.assetInfo = assetInfo;
		}

		public DateTime Created
		{
			get { return assetInfo.Created; }
		}

		public Guid Id
		{
			get { return assetInfo.Id; }
		}

		public string MachineName
		{
			get { return assetInfo.MachineName; }
		}

		public string UserName
		{
			get { return assetInfo.UserName; }
		}

		public void DirectoryDelete(string name)
		{
			// An empty name is rejected the same way as a null one.
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			ThrowIfNotValid();

			Service.DeleteDirectory(Id, name);
		}

		public IAssetFile FileCreate(string name, System.IO.FileMode mode)
		{
			// Delegates with Guid.Empty in place of an explicit file id.
			return FileCreate(Guid.Empty, name, mode);
		}

		public IAssetFile FileCreate(string name, Uri url)
		{
			return FileCreate(Guid.Empty, name, url);
		}

		public IAssetFile FileCreate(Uri url)
		{
			return FileCreate(Guid.Empty, url);
		}

		public IAssetFile FileCreate(Guid id, string name, System.IO.FileMode mode)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			ThrowIfNotValid();

			// The FileMode value is cast to its integer value before it is passed to the service.
			AssetFileInfo fileInfo = Service.CreateAssetFile(Id, id, name, (int) mode);

			return Bind(fileInfo.Id, fileInfo);
		}

		public IAssetFile FileCreate(Guid id, Uri url)
		{
			if (url == null)
				throw new ArgumentNullException("url");

			ThrowIfNotValid();

			AssetFileInfo fileInfo = Service.CreateAssetFile(Id, id, url);

			return Bind(fileInfo.Id, fileInfo);
		}

		public IAssetFile FileCreate(Guid id, string name, Uri url)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			if (url == null)
				throw new ArgumentNullException("url");

			ThrowIfNotValid();

			AssetFileInfo fileInfo = Service.CreateAssetFile(Id, id, name, url);

			return Bind(fileInfo.Id, fileInfo);
		}

		public bool FileExists(string name)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			ThrowIfNotValid();

			return Service.AssetFileExists(Id, name);
		}

		public IAssetFile GetFile(string name)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			ThrowIfNotValid();

			// Passes null instead of an id list and then matches by name with case-sensitive
			// ordinal comparison. If several files share the name, the first wins. A null list
			// from the service yields null.
			AssetFileInfo assetFileInfo = Service.GetAssetFiles(Id, null)?.FirstOrDefault(f => string.Equals(f.Name, name));

			if (assetFileInfo == null)
				return null;

			return Bind(assetFileInfo.Id, assetFileInfo);
		}

		public IAssetFile GetFile(Guid id)
		{
			// Guid.Empty is not accepted as a file id here.
			if (id == Guid.Empty)
				throw new ArgumentNullException("id");

			ThrowIfNotValid();

			// Asks for only this id and takes the first entry returned.
			AssetFileInfo fileInfo = Service.GetAssetFiles(Id, new[] { id })?.FirstOrDefault();

			if (fileInfo == null)
				return null;

			return Bind(fileInfo.Id, fileInfo);
		}

		public IEnumerable<IAssetFile> GetFiles()
		{
			ThrowIfNotValid();
			// The client check and the service call run at once, but wrapping is deferred until
			// enumeration, and entries that Bind turns into null are dropped.
			return Service.GetAssetFiles(Id, null).Select(it =>Bind(it.Id, it)).WhereNotNull();
		}

		public string GetLocalPath()
		{
			string path;

			ThrowIfNotValid();

			// An Id missing from the returned dictionary gives null rather than throwing.
			return Service.GetLocalPath(new[] { Id }).TryGetValue(Id, out path) ? path : null;
		}

		public bool TryGetFile(string name, out IAssetFile file)
		{
			ThrowIfNotValid();

			// GetFile still throws for a null or empty name, so this method does not turn bad
			// input into false.
			file = GetFile(name);

			return file != null;
		}

		/// <summary>
		/// Attaches each file to this asset's Client so it can make its own service calls. A null
		/// info gives null.
		/// </summary>
		private AssetFile Bind(Guid id, AssetFileInfo assetFileInfo)
		{
			if (assetFileInfo != null)
			{
				AssetFile result = new AssetFile(assetFileInfo);
				result.Attach(Client);
				return result;
			}

			return null;
		}

		private void ThrowIfNotValid()
		{
			if (Client == null)
				throw new InvalidOperationException("The asset container has not been connected to an Asset Client.");
		}
	}
}
