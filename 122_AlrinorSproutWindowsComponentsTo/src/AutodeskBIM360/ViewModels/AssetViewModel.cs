namespace Alrinor.Sprout.Windows.Components.Tools.AutodeskBIM360.ViewModels
{
    using System;
    using System.Globalization;
    using System.IO;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// Read-only wrapper over an Asset; the format, size and version text is built once on first
    /// read and cached.
    /// </summary>
    public sealed class AssetViewModel : BaseViewModel
    {
        public AssetViewModel(Asset asset)
            : base(asset.Name, asset.Name, GetImageKey(asset.Name, asset.AssetKind))
        {
            this.Asset = asset;
            this.dataFormat = new FastLazy<string>(() => GetDataFormat(asset));
            this.version = new FastLazy<string>(() => GetVersion(asset));
            this.storageSize = new FastLazy<string>(() => GetStorageSize(asset));
        }

        private readonly FastLazy<string> dataFormat;

        private readonly FastLazy<string> storageSize;

        private readonly FastLazy<string> version;

        public Asset Asset
        {
            get;
        }

        public DateTime CreateDateTime => Asset.CreateDateTime;

        public string CreateUserName => Asset.CreateUserName;

        public string DataFormat => dataFormat.Value;

        public DateTime LastModifiedDateTime => Asset.LastModifiedDateTime;

        public string LastModifiedUserName => Asset.LastModifiedUserName;

        public string StorageSize => storageSize.Value;

        public string Version => version.Value;

        /// <summary>
        /// Name is typed as object but must be a string or null, since the cast throws for any
        /// other type.
        /// </summary>
        private static string GetImageKey(
            object name,
            AssetKind assetKind)
        {
            // Folder, reference and version kinds get fixed keys; only Mixed and None look at the
            // file extension.
            switch (assetKind)
            {
#if OTHER_DOMAIN_VERSION
                case AssetKind.Folder:
                    return EntityRepresentationProvider.ImageKeyFolder;
#endif
#if OTHER_DOMAIN_VERSION
                case AssetKind.RefersTo:
                    return EntityRepresentationProvider.ImageKeyRefersTo;
#endif
#if OTHER_DOMAIN_VERSION
                case AssetKind.Version:
                    return EntityRepresentationProvider.ImageKeyFile;
#endif
                case AssetKind.Mixed:
                case AssetKind.None:
                {
                    if (string.IsNullOrEmpty((string)name))
                    {
#if OTHER_DOMAIN_VERSION
                        return EntityRepresentationProvider.ImageKeyFile;
#endif
                    }

                    var extension = Path.GetExtension((string)name);

                    // An extension of just "." has length 1 and falls through to the generic file
                    // key.
                    if (extension.Length > 1)
                    {
                        var dataFormat = DataSourceMetadata.DataFormatFromExtension(extension);

                        return EntityRepresentationProvider.GetImageKeyForDataFormat(dataFormat);
                    }

                    break;
                }
            }

#if OTHER_DOMAIN_VERSION
            return EntityRepresentationProvider.ImageKeyFile;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        private static string GetDataFormat(
            Asset asset)
        {
            var extension = Path.GetExtension(asset.Name);

            // Empty or bare "." extensions are shown as they are, so a name without an extension
            // gives an empty label.
            if (string.IsNullOrEmpty(extension) || extension.Length <= 1)
            {
                return extension;
            }

            var format = DataSourceMetadata.DataFormatFromExtension(extension);

            // An empty format means the extension is not recognized, so the shell's file type
            // description is tried instead.
            if (!string.Equals(format, ""))
            {
                return EntityRepresentationProvider.GetDataFormatLabel(format);
            }

            var description = FileUtils.GetFileTypeDescription(extension);

            // With no shell description the raw extension is shown, such as ".xyz".
            return string.IsNullOrEmpty(description) ? extension : description;
        }

        private static string GetVersion(
            Asset asset)
        {
            // A version number of zero or less shows as blank rather than as a zero label.
            if (asset.VersionNumber > 0L)
            {
                return Resources.AutodeskBim360_Asset_Version_Abbreviation + asset.VersionNumber.ToString(CultureInfo.InvariantCulture);
            }

            return string.Empty;
        }

        private static string GetStorageSize(
            Asset asset)
        {
            // A zero or negative size shows as blank.
            if (asset.StorageSize <= 0L)
            {
                return string.Empty;
            }

            return FileSizeConverter.ToDisplayString(asset.StorageSize);
        }
    }
}
