namespace Alrinor.Sprout.Remoting.Assets
{
	using System;
	using System.IO;

	public partial class AssetContainer
	{
		internal sealed partial class AssetFileItem
		{
			/// <summary>
			/// A file named inside the asset's own folder, opened once with the given mode: Create,
			/// CreateNew, Truncate and OpenOrCreate make or empty it, Open and Append need it to
			/// exist. Its current length becomes the recorded size.
			/// </summary>
			public AssetFileItem(AssetItem assetItem, Guid assetFileId, string name, FileMode mode)
			{
				if (assetItem == null)
				{
					throw new ArgumentNullException("assetItem");
				}

				if (string.IsNullOrEmpty(name))
				{
					throw new ArgumentNullException("name");
				}

				var path = System.IO.Path.Combine(assetItem.Path, name);
				var directory = System.IO.Path.GetDirectoryName(path);
				if (!string.IsNullOrEmpty(directory))
				{
					Directory.CreateDirectory(directory);
				}

				using (new FileStream(path, mode, mode == FileMode.Append ? FileAccess.Write : FileAccess.ReadWrite))
				{
				}

				this.assetFileInfo = AssetFileInfo.Create(assetItem.Id, assetFileId, name, new Uri(System.IO.Path.GetFullPath(path)));
				this.AssetFileInfo.FileSize = new FileInfo(path).Length;
			}
		}
	}
}
