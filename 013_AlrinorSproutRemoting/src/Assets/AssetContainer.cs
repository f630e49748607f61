namespace Alrinor.Sprout.Remoting.Assets
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.IO;
	using System.Linq;
	using System.Runtime.Serialization;
	using Alrinor.Sprout.Core.Modularity;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Persistence.Contracts;
	using Alrinor.Sprout.Utility;

	using NLog;

	/// <summary>
	/// Provides access to the asset container of the asset manager.
	/// </summary>
	/// <threadsafety>Implementations of the container must be thread-safe to be multiple thread stable!</threadsafety>
	public partial class AssetContainer
	{
		#region Constants and static fields

		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// The serializer is resolved on first use only, so building a container never calls the
		/// service provider.
		/// </summary>
		private static readonly Lazy<IPersistenceSerializer> Serializer = new Lazy<IPersistenceSerializer>(RemotingServiceProvider.GetPersistenceSerializer);

		#endregion

		#region Fields

		private readonly string rootFolder;

		private Dictionary<Guid, AssetContainer.AssetItem> assets;

		/// <summary>
		/// The sync root.
		/// </summary>
		private readonly object hi;

		#endregion

		#region Constructors

		static AssetContainer()
		{
			// Runs once per type, before any instance exists, so encoders are registered before
			// any Load or Save.
			Serialization.RegisterEncoders();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AssetContainer"/> class.
		/// </summary>
		public AssetContainer()
		{
			this.rootFolder = Path.Combine(Path.GetTempPath(), "AssetContainer");
			this.assets = new Dictionary<Guid, AssetContainer.AssetItem>();
			this.hi = new object();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AssetContainer"/> class.
		/// </summary>
		/// <param name="rootFolder">The root folder.</param>
		/// <exception cref="System.ArgumentNullException">rootFolder</exception>
		public AssetContainer(string rootFolder)
		{
			// Both fields get the defaults first, so the object is fully set before the argument
			// check can throw.
			this.rootFolder = Path.Combine(Path.GetTempPath(), "AssetContainer");
			this.assets = new Dictionary<Guid, AssetContainer.AssetItem>();
			this.hi = new object();

			// An empty string is rejected as well as null, though both raise
			// ArgumentNullException.
			if (string.IsNullOrEmpty(rootFolder))
			{
				throw new ArgumentNullException("rootFolder");
			}

			this.rootFolder = rootFolder;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the sync root.
		/// </summary>
		internal object SyncRoot
		{
			get
			{
				return this.hi;
			}
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Determines whether the specified file exists.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="name">The name.</param>
		/// <returns>
		/// <c>true</c> if the specified file exists; otherwise, <c>false</c>.
		/// </returns>
		public bool AssetFileExists(Guid id, string name)
		{
			lock (SyncRoot)
			{
				AssetItem asset;
				return this.assets.TryGetValue(id, out asset) && asset.AssetFileExists(name);
			}
		}

		/// <summary>
		/// Deletes unused assets.
		/// <para/>
		/// If the last access time of an asset is exceeded by the specified time to live all associated files will be deleted.
		/// </summary>
		/// <param name="ttl">Time to live.</param>
		/// <param name="exclude">Assets to exclude. Providing <c>null</c> will clean all assets.</param>
		/// <returns>The number deleted assets.</returns>
		public int Collect(TimeSpan ttl, IEnumerable<Guid> exclude)
		{
			// A null exclude list leaves the filter empty, so every asset is a candidate.
			HashSet<Guid> assetFilter = new HashSet<Guid>();

			if (exclude != null)
			{
				assetFilter.AddRange(exclude);
			}

			var count = 0;

			List<AssetItem> assetItemList;
			lock (SyncRoot)
			{
				// The index is copied under the lock, so the slow disk scan below runs without
				// holding it. DeleteAsset takes the lock again for each asset it removes.
				assetItemList = this.assets.Values.Where(item => !assetFilter.Contains(item.Id)).ToList().Clone();
			}

			foreach (var assetItem in assetItemList)
			{
				// The deadline is computed again for every asset, so it moves forward while the
				// scan runs. Example: with a ttl of 2 hours at 14:00, files last written before
				// 12:00 count as expired.
				DateTime deadline = DateTime.Now - ttl;
				var directoryInfo = new DirectoryInfo(assetItem.Path);

				// Check last file write; a folder without files is judged by its creation time.
				var files = directoryInfo.Exists ? directoryInfo.GetFiles("*", SearchOption.AllDirectories) : new FileInfo[0];
				if (directoryInfo.Exists && (files.Length > 0 ? files.All(fi => fi.LastWriteTime < deadline) : directoryInfo.CreationTime < deadline))
				{
					DeleteAsset(assetItem.Id, false);
					// The count includes every asset passed to DeleteAsset during this call.
					count++;
				}
			}

			return count;
		}

		/// <summary>
		/// Determines whether the container contains the asset specified by identifier.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>
		/// <c>true</c> if the container contains the specified identifier; otherwise, <c>false</c>.
		/// </returns>
		public bool ContainsAsset(Guid id)
		{
			lock (SyncRoot)
			{
				return this.assets.ContainsKey(id);
			}
		}

		/// <summary>
		/// Determines whether the container contains the asset file specified by identifier.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="name">The name.</param>
		/// <returns>
		/// <c>true</c> if the container contains the specified identifier; otherwise, <c>false</c>.
		/// </returns>
		public bool ContainsAssetFile(Guid id, string name)
		{
			lock (SyncRoot)
			{
				AssetItem asset;
				return this.assets.TryGetValue(id, out asset) && asset.ContainsAssetFile(name);
			}
		}

		/// <summary>
		/// Creates the specified asset in the container.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>
		/// The instance of the created asset in the container; or <c>null</c>.
		/// </returns>
		public AssetInfo CreateAsset(Guid id)
		{
			lock (SyncRoot)
			{
				// For Guid.Empty the existing-asset lookup is skipped and AssetInfo.Create decides
				// the id.
				if (id != Guid.Empty && this.assets.TryGetValue(id, out var assetItem))
				{
					return assetItem.AssetInfo;
				}

				var assetInfo = AssetInfo.Create(id);

				// TryAdd fails when the id produced by Create is already a key, and null is
				// returned instead of the existing asset.
				if (!this.assets.TryAdd(assetInfo.Id, new AssetItem(this.rootFolder, assetInfo)))
				{
					return null;
				}

				Logger.Debug(() => string.Format("Asset item with id {0} existed already.", assetInfo.Id));

				OnAssetCreated(assetInfo);

				// Callers get a clone, so edits they make never reach the indexed instance.
				return CloneFactoryExtensions.Clone(assetInfo);
			}
		}

		/// <summary>
		/// Create an instance for the asset file.
		/// </summary>
		/// <remarks>
		/// <para>
		/// The intention of this overload is to provide a possibility to track the delivery progress of the file.
		/// </para>
		/// </remarks>
		/// <param name="id">The id.</param>
		/// <param name="assetFileId">The asset file id.</param>
		/// <param name="name">The name.</param>
		/// <param name="mode">The mode.</param>
		/// <returns>
		/// The instance of the created asset file in the container; or <c>null</c>.
		/// </returns>
		public AssetFileInfo CreateAssetFile(Guid id, Guid assetFileId, string name, FileMode mode)
		{
			var tuple = new { id, name, mode };

			lock (SyncRoot)
			{
				AssetItem assetItem;
				if (!this.assets.TryGetValue(tuple.id, out assetItem))
				{
					return null;
				}

				AssetFileInfo tmp;

				// For Open and OpenOrCreate, an existing file with the same name (ordinal,
				// case-sensitive) is reused. Every other mode creates a new entry, which may
				// replace one with the same file id.
				if (tuple.mode == FileMode.Open || tuple.mode == FileMode.OpenOrCreate)
				{
					tmp = assetItem.GetAssetFiles().FirstOrDefault(f => string.Equals(f.Name, tuple.name));

					if (tmp != null)
					{
						return CloneFactoryExtensions.Clone(tmp);
					}
				}

				// Do not return the instance of the created item!!!

				tmp = assetItem.CreateAssetFile(assetFileId, tuple.name, tuple.mode);

				if (tmp != null)
				{
					OnAssetFileCreated(tmp);

					Logger.Debug(() => string.Format("Asset file {0}:{1}:{2}:{3} existed already, replacing instance.", tuple.id, tmp.Id, tuple.name, tuple.mode));
				}
				else
				{
					Logger.Warn(() => string.Format("Asset file {0} with id {1} and mode {2} existed already, replacing instance.", tuple.id, tuple.name, tuple.mode));
				}

				return CloneFactoryExtensions.Clone(tmp);
			}
		}

		/// <summary>
		/// Create an instance for the asset file.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="assetFileId">The asset file id.</param>
		/// <param name="url">The file url.</param>
		/// <returns>
		/// The instance of the created asset file in the container; or <c>null</c>.
		/// </returns>
		public AssetFileInfo CreateAssetFile(Guid id, Guid assetFileId, Uri url)
		{
			var tuple = new { id, url };

			lock (SyncRoot)
			{
				AssetItem assetItem;
				if (!this.assets.TryGetValue(tuple.id, out assetItem))
				{
					return null;
				}

				var assetFileInfo = assetItem.GetAssetFile(assetFileId);

				// An existing entry is reused only when its url is the same. Any other url goes
				// through the replace-and-move path.
				if (assetFileInfo != null && assetFileInfo.Url.Equals(tuple.url))
				{
					return CloneFactoryExtensions.Clone(assetFileInfo);
				}

				assetFileInfo = assetItem.CreateAssetFile(assetFileId, tuple.url);

				if (assetFileInfo != null)
				{
					OnAssetFileCreated(assetFileInfo);

					Logger.Debug(() => string.Format("Asset file {0}:{1}:{2} existed already, replacing instance.", tuple.id, assetFileInfo.Id, tuple.url));
				}
				else
				{
					Logger.Warn(() => string.Format("Asset file {0}:{1} existed already, replacing instance.", tuple.id, tuple.url));
				}

				return CloneFactoryExtensions.Clone(assetFileInfo);
			}
		}

		/// <summary>
		/// Create an instance for the asset file.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="assetFileId">The asset file id.</param>
		/// <param name="name">The name.</param>
		/// <param name="url">The file url.</param>
		/// <returns>
		/// The instance of the created asset file in the container; or <c>null</c>.
		/// </returns>
		public AssetFileInfo CreateAssetFile(Guid id, Guid assetFileId, string name, Uri url)
		{
			var tuple = new { id, name, url };

			lock (SyncRoot)
			{
				AssetItem assetItem;
				if (!this.assets.TryGetValue(tuple.id, out assetItem))
				{
					return null;
				}

				var assetFileInfo = assetItem.GetAssetFile(assetFileId);

				// Reuse requires both the name and the url to match.
				if (assetFileInfo != null && string.Equals(tuple.name, assetFileInfo.Name) && assetFileInfo.Url.Equals(tuple.url))
				{
					return CloneFactoryExtensions.Clone(assetFileInfo);
				}

				assetFileInfo = assetItem.CreateAssetFile(assetFileId, tuple.name, tuple.url);

				if (assetFileInfo == null)
				{
					Logger.Warn(() => string.Format("Asset file {0}:{1}:{2} existed already, replacing instance.", tuple.id, tuple.name, tuple.url));
				}
				else
				{
					OnAssetFileCreated(assetFileInfo);

					Logger.Debug(() => string.Format("Asset file {0}:{1}:{2}:{3} existed already, replacing instance.", tuple.id, assetFileInfo.Id, tuple.name, tuple.url));
				}

				return CloneFactoryExtensions.Clone(assetFileInfo);
			}
		}

		/// <summary>
		/// Deletes the specified asset in the container.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="moveToRecycleBin">
		/// If <c>true</c> asset item will be moved to the recycle bin instead of being deleted;
		/// otherwise <c>false</c>. See <see cref="FileUtils.Delete"/>.
		/// </param>
		public void DeleteAsset(Guid id, bool moveToRecycleBin)
		{
			lock (SyncRoot)
			{
				AssetItem assetItem;
				if (this.assets.TryGetValue(id, out assetItem))
				{
					// The entry is removed from the index before the folder is deleted, so lookups
					// stop finding the asset even if the delete throws.
					this.assets.Remove(id);

					Logger.Debug(() => string.Format("Failed to delete asset {0}.", id));

					assetItem.Delete(moveToRecycleBin);

					OnAssetDeleted(assetItem.AssetInfo);
				}
			}
		}

		/// <summary>
		/// Deletes the specified asset file in the container.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="assetFileId">The asset file id.</param>
		public void DeleteAssetFile(Guid id, Guid assetFileId)
		{
			lock (SyncRoot)
			{
				AssetFileInfo assetFileInfo = null;
				AssetItem assetItem;
				if (this.assets.TryGetValue(id, out assetItem))
				{
					Logger.Debug(() => string.Format("Failed to delete asset file {0} at asset {1}.", id, assetFileId));

					assetFileInfo = assetItem.DeleteAssetFile(assetFileId);
				}

				// The event fires only when an entry was actually removed.
				if (assetFileInfo != null)
				{
					OnAssetFileDeleted(assetFileInfo);
				}
			}
		}

		/// <summary>
		/// Deletes the specified directory in the container.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="name">The directory name.</param>
		/// <param name="moveToRecycleBin">
		/// If <c>true</c> the directory will be moved to the recycle bin instead of being deleted;
		/// otherwise <c>false</c>. See <see cref="FileUtils.Delete"/>.
		/// </param>
		public void DeleteDirectory(Guid id, string name, bool moveToRecycleBin)
		{
			var tuple = new { id, name };

			lock (SyncRoot)
			{
				AssetItem assetItem;
				if (this.assets.TryGetValue(tuple.id, out assetItem))
				{
					Logger.Debug(() => string.Format("Failed to delete asset directory {0} at asset {1}.", tuple.name, tuple.id));

					assetItem.DeleteDirectory(tuple.name, moveToRecycleBin);
				}
			}
		}

		/// <summary>
		/// Gets the specified asset in the container.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>
		/// The instance of the asset in the container; or <c>null</c>.
		/// </returns>
		public AssetInfo GetAsset(Guid id)
		{
			lock (SyncRoot)
			{
				AssetItem assetItem;
				AssetInfo assetInfo = this.assets.TryGetValue(id, out assetItem) ? CloneFactoryExtensions.Clone(assetItem.AssetInfo) : null;
				return assetInfo;
			}
		}

		/// <summary>
		/// Gets the specified asset file in the container.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="assetFileId">The asset file id.</param>
		/// <returns>
		/// The instance of the specified asset file in the container; or <c>null</c>.
		/// </returns>
		public AssetFileInfo GetAssetFile(Guid id, Guid assetFileId)
		{
			lock (SyncRoot)
			{
				AssetItem assetItem;
				AssetFileInfo result = this.assets.TryGetValue(id, out assetItem) ? CloneFactoryExtensions.Clone(assetItem.GetAssetFile(assetFileId)) : null;
				return result;
			}
		}

		/// <summary>
		/// Gets the specified asset file path in the container.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="assetFileId">The asset file id.</param>
		/// <returns>
		/// The instance of the specified asset file path in the container; or <c>null</c>.
		/// </returns>
		public string GetAssetFilePath(Guid id, Guid assetFileId)
		{
			lock (SyncRoot)
			{
				AssetItem assetItem;
				// Returns the local path from the file's url, or null when the asset or file id is
				// unknown.
				string result = this.assets.TryGetValue(id, out assetItem) ? assetItem.GetAssetFile(assetFileId)?.Url.LocalPath : null;
				return result;
			}
		}

		public IEnumerable<AssetFileInfo> GetAssetFiles(Guid id, params Guid[] assetFiles)
		{
			lock (SyncRoot)
			{
				AssetItem assetItem;
				// The result is materialized and cloned inside the lock, so callers never share
				// indexed instances.
				return this.assets.TryGetValue(id, out assetItem) ? assetItem.GetAssetFiles(assetFiles).ToList().Clone() : null;
			}
		}

		/// <summary>
		/// Gets the asset path.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>
		/// The asset path; or <c>null</c> if no asset item could be found.
		/// </returns>
		public string GetAssetPath(Guid id)
		{
			lock (SyncRoot)
			{
				AssetItem assetItem;
				return this.assets.TryGetValue(id, out assetItem) ? assetItem.Path : null;
			}
		}

		public string GetLocalPath(Guid id)
		{
			lock (SyncRoot)
			{
				AssetItem assetItem;
				return this.assets.TryGetValue(id, out assetItem) ? assetItem.Path : null;
			}
		}

		/// <summary>
		/// Loads the asset container from file.
		/// </summary>
		/// <param name="filename">The name of file.</param>
		/// <exception cref="System.ArgumentNullException">Thrown if parameter <paramref name="filename"/> is <c>null</c> or empty.</exception>
		public void Load(string filename)
		{
			if (string.IsNullOrEmpty(filename))
			{
				throw new ArgumentNullException("filename");
			}

			lock (SyncRoot)
			{
				// Load replaces the whole index, not merges into it. Entries held before the call
				// are discarded.
				this.assets = Serializer.Value.Deserialize<Dictionary<Guid, AssetItem>>(File.ReadAllBytes(filename));

				// The entries are enumerated from a copy, because removing from the dictionary
				// while enumerating it throws.
				foreach (KeyValuePair<Guid, AssetItem> asset in this.assets.ToList())
				{
					// An asset whose folder has vanished is dropped. For the rest, only file
					// entries whose file is missing are pruned.
					if (!Directory.Exists(asset.Value.Path))
					{
						this.assets.Remove(asset.Key);
					}
					else
					{
						asset.Value.RemoveFilesIfNotExists();
					}
				}
			}
		}

		/// <summary>
		/// Saves the asset container to file.
		/// </summary>
		/// <param name="filename">name of file</param>
		/// <exception cref="System.ArgumentNullException">Thrown if parameter <paramref name="filename"/> is <c>null</c> or empty.</exception>
		public void Save(string filename)
		{
			if (string.IsNullOrEmpty(filename))
			{
				throw new ArgumentNullException("filename");
			}

			lock (SyncRoot)
			{
				Logger.Debug("Start asset container serialization...");
				// The index is written while the lock is held, so no change can interleave with
				// the serialization.
				File.WriteAllBytes(filename, Serializer.Value.Serialize(this.assets, PersistenceSerializerEncoding.GZip));
			}
		}

		#endregion

		/// <summary>
		/// Increments the size of the file for the specified asset file id, size of the new file is old file size plus provided size.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="assetFileId">The asset file id.</param>
		/// <param name="value">The value. Can be a positive of negative.</param>
		internal bool IncrementFileSize(Guid id, Guid assetFileId, long value)
		{
			lock (SyncRoot)
			{
				AssetItem asset;
				// Returns false when either the asset or the file id is unknown, and then nothing
				// is changed.
				if (this.assets.TryGetValue(id, out asset))
				{
					AssetFileInfo assetFile = asset.GetAssetFile(assetFileId);
					if (assetFile != null)
					{
						// No range check is made. The sum can become negative, and in the default
						// unchecked context it wraps on overflow.
						assetFile.FileSize = assetFile.FileSize + value;
						return true;
					}
				}
				return false;
			}
		}

		#region Methods

		/// <summary>
		/// Called when an asset is created.
		/// </summary>
		/// <param name="assetInfo">The asset info.</param>
		protected virtual void OnAssetCreated(AssetInfo assetInfo)
		{
		}

		/// <summary>
		/// Called when an asset is deleted.
		/// </summary>
		/// <param name="assetInfo">The asset info.</param>
		protected virtual void OnAssetDeleted(AssetInfo assetInfo)
		{
		}

		/// <summary>
		/// Called when an asset file is created and added to the container.
		/// </summary>
		/// <param name="assetFileInfo">The asset file info.</param>
		protected virtual void OnAssetFileCreated(AssetFileInfo assetFileInfo)
		{
		}

		/// <summary>
		/// Called when an asset file is deleted and removed from the container.
		/// </summary>
		/// <param name="assetFileInfo">The asset file info.</param>
		protected virtual void OnAssetFileDeleted(AssetFileInfo assetFileInfo)
		{
		}

		#endregion

		[Serializable]
		internal sealed partial class AssetFileItem
		{
			[DataMember(Name = "i")]
			private readonly AssetFileInfo assetFileInfo;

			public AssetFileItem(AssetItem assetItem, Guid assetFileId, Uri url)
			{
				if (assetItem == null)
				{
					throw new ArgumentNullException("assetItem");
				}

				if (url == null)
				{
					throw new ArgumentNullException("url");
				}

				// Only absolute file URIs are accepted, because the entry must map to a local
				// path.
				if (!url.IsAbsoluteUri || !url.IsFile)
				{
					throw new ArgumentException(string.Format("Uri: {0} type is not supported, only file URIs are supported!", 0), "url");
				}

				var path = url.LocalPath;
				var fi = new FileInfo(path);

				// The file must already exist. Its current length becomes the recorded size.
				if (!fi.Exists)
				{
					throw new ArgumentException(path + " does not exist!", "url");
				}

				// This overload takes the name from the file's name in the path.
				this.assetFileInfo = AssetFileInfo.Create(assetItem.Id, assetFileId, Path.GetFileName(path), url);
				this.AssetFileInfo.FileSize = fi.Length;
			}

			public AssetFileItem(AssetItem assetItem, Guid assetFileId, string name, Uri url)
			{
				if (assetItem == null)
				{
					throw new ArgumentNullException("assetItem");
				}

				if (url == null)
				{
					throw new ArgumentNullException("url");
				}

				if (!url.IsAbsoluteUri || !url.IsFile)
				{
					throw new ArgumentException(string.Format("Uri: {0} type is not supported, only file URIs are supported!", 0), "url");
				}

				var path = url.LocalPath;
				var fi = new FileInfo(path);

				if (!fi.Exists)
				{
					throw new ArgumentException(path + " does not exist!", "url");
				}

				this.assetFileInfo = AssetFileInfo.Create(assetItem.Id, assetFileId, name, url);
				this.AssetFileInfo.FileSize = fi.Length;
			}

			public AssetFileInfo AssetFileInfo
			{
				get { return this.assetFileInfo; }
			}

			public string Filename
			{
				get
				{
					var url = this.AssetFileInfo.Url;

					// Returns null for any url that is not an absolute file URI. Callers treat
					// null as "no file on disk".
					if (url.IsFile && url.IsAbsoluteUri)
					{
						return new FileInfo(url.LocalPath).FullName;
					}

					return null;
				}
			}

			public Guid Id
			{
				get { return this.AssetFileInfo.Id; }
			}

			public string Name
			{
				get { return this.AssetFileInfo.Name; }
			}

			public void Delete()
			{
				var filename = this.Filename;

				if (!string.IsNullOrEmpty(filename))
				{
					File.Delete(filename);
				}
			}

			public bool Move(AssetFileItem targetAssetFileItem)
			{
				var filename = this.Filename;

				var targetFilename = targetAssetFileItem.Filename;

				// The move is refused, and false returned, when either side has no local path or
				// the source file is gone.
				if (string.IsNullOrEmpty(filename))
				{
					return false;
				}

				if (string.IsNullOrEmpty(targetFilename))
				{
					return false;
				}

				if (!File.Exists(filename))
				{
					return false;
				}

				// An existing target file is deleted first, because File.Move throws when the
				// destination exists.
				if (File.Exists(targetFilename))
				{
					File.Delete(targetFilename);
				}

				File.Move(filename, targetFilename);

				return true;
			}
		}

		[Serializable]
		internal sealed class AssetItem
		{
			[DataMember(Name = "f")]
			private readonly Dictionary<Guid, AssetFileItem> assetFiles;

			[DataMember(Name = "i")]
			private readonly AssetInfo assetInfo;

			[DataMember(Name = "p")]
			private readonly string path;

			public AssetItem(string rootFolder, AssetInfo assetInfo)
			{
				this.assetFiles = new Dictionary<Guid, AssetFileItem>();

				if (assetInfo == null)
				{
					throw new ArgumentNullException("assetInfo");
				}

				this.assetInfo = assetInfo;
				// The folder name is the id in "D" format, 32 hex digits in 8-4-4-4-12 groups with
				// hyphens, so each asset has its own subfolder under the root.
				this.path = System.IO.Path.Combine(rootFolder, assetInfo.Id.ToString("D"));
				// The folder is created as soon as the item exists, so Collect and Load find a
				// directory for every new asset.
				FileUtils.EnsureDirectoryExists(this.Path);
			}

			public AssetInfo AssetInfo
			{
				get { return this.assetInfo; }
			}

			public Guid Id
			{
				get { return this.AssetInfo.Id; }
			}

			public string Path
			{
				get { return this.path; }
			}

			public bool AssetFileExists(string name)
			{
				var fi = this.assetFiles.Values.FirstOrDefault(f => string.Equals(f.Name, name));
				if (fi != null)
				{
					var filename = fi.Filename;

					if (string.IsNullOrEmpty(filename))
					{
						return false;
					}

					if (File.Exists(filename))
					{
						return true;
					}

					// This lookup has a side effect: an entry whose file is gone from disk is
					// removed from the index.
					this.assetFiles.Remove(fi.Id);

					return false;
				}

				return false;
			}

			public bool AssetFileExists(Guid id)
			{
				AssetFileItem assetFile;
				string filename;

				if (!this.assetFiles.TryGetValue(id, out assetFile))
				{
					return false;
				}

				filename = assetFile.Filename;

				if (string.IsNullOrEmpty(filename))
				{
					return false;
				}

				if (File.Exists(filename))
				{
					return true;
				}

				// Same rule as the name overload: a stale entry is dropped from the index when it
				// is queried.
				this.assetFiles.Remove(assetFile.Id);

				return false;
			}

			public AssetFileInfo CreateAssetFile(Guid assetFileId, string name, FileMode mode)
			{
				return this.CreateAssetFile(new AssetFileItem(this, assetFileId, name, mode));
			}

			public AssetFileInfo CreateAssetFile(Guid assetFileId, Uri uri)
			{
				return this.CreateAssetFile(new AssetFileItem(this, assetFileId, uri));
			}

			public AssetFileInfo CreateAssetFile(Guid assetFileId, string name, Uri uri)
			{
				return this.CreateAssetFile(new AssetFileItem(this, assetFileId, name, uri));
			}

			public bool ContainsAssetFile(string name)
			{
				return this.assetFiles.Values.Any(f => string.Equals(f.Name, name));
			}

			public void Delete(bool moveToRecycleBin)
			{
				FileUtils.Delete(this.Path, moveToRecycleBin);
			}

			public AssetFileInfo DeleteAssetFile(Guid id)
			{
				AssetFileItem assetFile;
				if (this.assetFiles.TryGetValue(id, out assetFile))
				{
					// The index entry goes first, then the file on disk. The removed info is
					// returned so the caller can raise the deleted event.
					this.assetFiles.Remove(id);

					assetFile.Delete();

					return assetFile.AssetFileInfo;
				}

				return null;
			}

			public void DeleteDirectory(string name, bool moveToRecycleBin)
			{
				// Both paths are made absolute so that relative parts are resolved. For example,
				// with base C:\t\A, the name ..\B becomes C:\t\B and is rejected.
				var basePath = System.IO.Path.GetFullPath(this.Path);
				var directory = System.IO.Path.GetFullPath(System.IO.Path.Combine(basePath, name));

				if (!IsWithinFolder(basePath, directory))
				{
					throw new ArgumentException(string.Format("Directory {0} is not located inside the asset folder.", name), "name");
				}

				FileUtils.Delete(directory, moveToRecycleBin);

				var assetFiles = this.assetFiles.Values.ToList();

				foreach (var assetFile in assetFiles)
				{
					var filename = assetFile.Filename;

					// The match is an ordinal substring test on the full path, not a path prefix.
					// Only entries whose file no longer exists are dropped.
					if (!filename.Contains(name))
					{
						continue;
					}

					if (!File.Exists(filename))
					{
						this.assetFiles.Remove(assetFile.Id);

						continue;
					}
				}
			}

			public AssetFileInfo GetAssetFile(Guid id)
			{
				AssetFileItem assetFile;
				return this.assetFiles.TryGetValue(id, out assetFile) ? assetFile.AssetFileInfo : null;
			}

			public IEnumerable<AssetFileInfo> GetAssetFiles(params Guid[] assetFiles)
			{
				if (assetFiles == null || assetFiles.Length == 0)
				{
					// The values are copied to a list so that callers enumerating later do not hit
					// a dictionary modified by other operations.
					return this.assetFiles.Values.ToList().Select(f => f.AssetFileInfo);
				}

				// Ids with no entry are ignored, and duplicate ids yield a single result.
				var filter = assetFiles.ToHashSet();

				return this.assetFiles.Values.ToList().Where(f => filter.Contains(f.Id)).Select(f => f.AssetFileInfo);
			}

			internal void RemoveFilesIfNotExists()
			{
				foreach (var assetFile in this.assetFiles.ToList())
				{
					var filename = assetFile.Value.Filename;

					if (string.IsNullOrEmpty(filename))
					{
						continue;
					}

					if (!File.Exists(filename))
					{
						this.assetFiles.Remove(assetFile.Key);
						continue;
					}
				}
			}

			private static bool IsWithinFolder(string folder, string candidate)
			{
				var root = folder.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
				var target = candidate.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);

				// The separator is appended before StartsWith so that a sibling such as C:\t\A2
				// does not count as being inside C:\t\A. A path equal to the base passes, which
				// allows the whole asset folder to be deleted.
				return string.Equals(root, target, StringComparison.OrdinalIgnoreCase)
					|| target.StartsWith(root + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
			}

			private AssetFileInfo CreateAssetFile(AssetFileItem assetFileItem)
			{
				AssetFileItem assetFile;
				if (!this.assetFiles.TryGetValue(assetFileItem.Id, out assetFile))
				{
					this.assetFiles.Add(assetFileItem.Id, assetFileItem);
					return assetFileItem.AssetFileInfo;
				}

				// Replacing an entry with the same id moves the old file onto the new item's path.
				// If that fails, for example because the old file is gone, null is returned and
				// the old entry stays in the index.
				if (!assetFile.Move(assetFileItem))
				{
					return null;
				}

				this.assetFiles[assetFileItem.Id] = assetFileItem;

				return assetFileItem.AssetFileInfo;
			}
		}
	}
}
