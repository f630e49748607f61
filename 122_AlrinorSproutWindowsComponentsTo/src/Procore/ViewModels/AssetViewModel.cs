namespace Alrinor.Sprout.Windows.Components.Tools.Procore.ViewModels
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Media;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Service.Contracts.Procore;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.UserControls;
    using Alrinor.Sprout.Workspace;
    // (in no part, unused) using EPD = Alrinor.Sprout.Windows.Localization.EmbeddedPropertyDisplayNames;
    using ERD = Alrinor.Sprout.Windows.Localization.EmbeddedResourceDisplayNames;
    using static System.FormattableString;

    /// <summary>
    ///     Represents a procore asset.
    /// </summary>
    public sealed class AssetViewModel : BaseViewModel
    {
        public AssetViewModel(Asset asset)
            : base(asset.Name, asset.Name, GetImageKey(asset.Name, asset.AssetKind))
        {
            this.asset = asset;
            this.dataFormat = new FastLazy<string>(this.GetDataFormat);
            this.storageSize = new FastLazy<string>(this.GetStorageSize);
        }

        /// <summary>
        ///     Field storing the data format.
        /// </summary>
        private readonly FastLazy<string> dataFormat;

        /// <summary>
        ///     Field storing the storage size.
        /// </summary>
        private readonly FastLazy<string> storageSize;

        /// <summary>
        ///     Field storing the asset.
        /// </summary>
        private readonly Asset asset;

        /// <summary>
        ///     Gets the asset.
        /// </summary>
        /// <value>The asset.</value>
        public Asset Asset => this.asset;

        /// <summary>
        ///     Gets the data format.
        /// </summary>
        public string DataFormat => this.dataFormat.Value;

        /// <summary>
        ///     Gets the description.
        /// </summary>
        public string Description => this.Asset.Description;

        /// <summary>
        ///     Gets the storage size.
        /// </summary>
        public string StorageSize => this.storageSize.Value;

        /// <summary>
        ///     Gets the version.
        /// </summary>
        public string Version => this.Asset.Version;

        /// <summary>
        ///     Gets the image key.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="assetKind">Kind of the asset.</param>
        /// <returns>The image key.</returns>
        private static string GetImageKey(object name, AssetKind assetKind)
        {
            // Drawings and images share one icon whatever their extension.
            if (assetKind is AssetKind.Drawing or AssetKind.Image)
            {
                return ERD.IceCreamCone;
            }

            if (assetKind is AssetKind.Model)
            {
                return ERD.DrawingFormatArchGeospatial;
            }

            if (assetKind is AssetKind.File)
            {
                // Only File assets are looked up by extension; a null or empty name gets the
                // generic file icon.
                if (string.IsNullOrEmpty((string)name))
                {
                    return ERD.FileLarge;
                }

                string extension = Path.GetExtension((string)name);
                // A bare "." from a name ending in a dot counts as no extension and keeps the
                // generic file icon.
                if (string.IsNullOrEmpty(extension) || extension.Length <= 1)
                {
                    return ERD.FileLarge;
                }

                string dataFormatFromExtension = DataSourceMetadata.DataFormatFromExtension(extension);
                return EntityRepresentationProvider.GetImageKeyForDataFormat(dataFormatFromExtension);
            }

            // Any other asset kind falls back to a generic icon.
            return ERD.ComponentDesigner;
        }

        /// <summary>
        ///     Gets the data format label of the asset.
        /// </summary>
        /// <returns>The data format label.</returns>
        private string GetDataFormat()
        {
            // Path.GetExtension keeps the leading dot, so a name like "plan." yields "." with
            // length 1; anything under 2 characters is treated as having no usable extension and
            // the asset's FileType is used instead.
            var extension = Path.GetExtension(this.Asset.Name);
            if (string.IsNullOrEmpty(extension) || extension.Length < 2)
            {
                if (!string.IsNullOrEmpty(this.Asset.FileType))
                {
                    extension = this.Asset.FileType;
                }
            }

            // An empty or one-character value cannot be looked up, so it is shown as it stands,
            // which may be an empty label.
            if (string.IsNullOrEmpty(extension) || extension.Length <= 1)
            {
                return extension;
            }

            var dataFormatFromExtension = DataSourceMetadata.DataFormatFromExtension(extension);
            // An empty data format means the extension is not known to DataSourceMetadata, so the
            // label comes from the system's file type description, or from the raw extension when
            // that is empty too.
            if (string.Equals(dataFormatFromExtension, string.Empty))
            {
                var typeDescription = FileUtils.GetFileTypeDescription(extension);
                return string.IsNullOrEmpty(typeDescription)
                    ? extension
                    : typeDescription;
            }

            return EntityRepresentationProvider.GetDataFormatLabel(dataFormatFromExtension);
        }

        /// <summary>
        ///     Gets the storage size of the asset for display.
        /// </summary>
        /// <returns>The storage size.</returns>
        private string GetStorageSize()
        {
            // A zero or negative size shows an empty cell rather than "0 bytes".
            if (this.Asset.Size <= 0L)
            {
                return string.Empty;
            }

            return FileSizeConverter.ToDisplayString(this.Asset.Size);
        }
    }
}
