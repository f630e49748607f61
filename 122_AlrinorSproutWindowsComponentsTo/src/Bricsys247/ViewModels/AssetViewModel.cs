namespace Alrinor.Sprout.Windows.Components.Tools.Bricsys247.ViewModels
{
  using System;
  using System.Globalization;
  using System.IO;
  using Alrinor.Sprout.ComponentModel.ViewModels;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Service.Contracts.Bricsys247;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Workspace;
  using Properties;

  /// <summary>
  /// Represents an asset.
  /// </summary>
  public sealed class AssetViewModel : BaseViewModel
  {
    public AssetViewModel(Asset asset)
      : base(asset.Name, asset.Name, GetImageKey(asset.Name, asset.ItemType))
    {
      this.dbm = asset;
      this.dataFormat = new FastLazy<string>(() => GetDataFormat(asset));
      this.version = new FastLazy<string>(() => GetVersion(asset));
      this.storageSize = new FastLazy<string>(() => GetStorageSize(asset));
    }

    #region Static Fields

    /// <summary>
    /// Represents the data format of a file without a known data format.
    /// </summary>
    private const string NoExtension = "";

    #endregion

    #region Fields

    /// <summary>
    /// Represents the lazy property for the data format.
    /// </summary>
    private readonly FastLazy<string> dataFormat;

    /// <summary>
    /// Represents the lazy property for the storage size.
    /// </summary>
    private readonly FastLazy<string> storageSize;

    /// <summary>
    /// Represents the lazy property for the version.
    /// </summary>
    private readonly FastLazy<string> version;

    /// <summary>
    /// Represents the underlying asset.
    /// </summary>
    private readonly Asset dbm;

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the current asset.
    /// </summary>
    public Asset Asset
    {
      get
      {
        return this.dbm;
      }
    }

    /// <summary>
    /// Gets the data format of the asset.
    /// </summary>
    public string DataFormat
    {
      get
      {
        return this.dataFormat.Value;
      }
    }

    /// <summary>
    /// Gets the storage size of the asset.
    /// </summary>
    public string StorageSize
    {
      get
      {
        return this.storageSize.Value;
      }
    }

    /// <summary>
    /// Gets the UserName of the asset.
    /// </summary>
    public string UserName
    {
      get
      {
        return this.Asset.UserName;
      }
    }

    /// <summary>
    /// Gets the version of the asset.
    /// </summary>
    public string Version
    {
      get
      {
        return this.version.Value;
      }
    }
    #endregion

    #region Private Static Methods

    /// <summary>
    /// Gets the image key to use for the given asset name and type.
    /// </summary>
    /// <param name="name">The asset name.</param>
    /// <param name="itemType">The asset type.</param>
    /// <returns>The image key.</returns>
    private static string GetImageKey(object name, ItemType itemType)
    {
      switch (itemType)
      {
        case ItemType.Folder:
          return "Folder";
        case ItemType.Project:
          return "Project";
        case ItemType.File:
          // The name is cast to string here, so a non-string name fails at the cast rather than
          // being treated as missing.
          if (string.IsNullOrEmpty((string)name))
          {
            return "File";
          }

          // Only the last dot counts, so "site.survey.dwg" yields ".dwg"; a name ending in a dot
          // yields just ".".
          string extension = Path.GetExtension((string)name);

          if (string.IsNullOrEmpty(extension))
          {
            return "File";
          }

          // A lone "." carries no extension text to look up, so it falls back to the generic file
          // icon.
          if (extension.Length > 1)
          {
            return EntityRepresentationProvider.GetImageKeyForDataFormat(DataSourceMetadata.DataFormatFromExtension(extension));
          }

          return "File";
        default:
          // Any item type other than folder, project or file gets a separate key rather than the
          // file icon.
          return "Unknown";
      }
    }

    /// <summary>
    /// Gets the display text of the data format of the given asset.
    /// </summary>
    /// <param name="asset">The asset.</param>
    /// <returns>The data format text.</returns>
    private static string GetDataFormat(Asset asset)
    {
      string extension = Path.GetExtension(asset.Name);

      // Returns the empty string for a name without extension and "." for a trailing dot, so the
      // lookup below always gets a real extension.
      if (string.IsNullOrEmpty(extension) || extension.Length <= 1)
      {
        return extension;
      }

      string format = DataSourceMetadata.DataFormatFromExtension(extension);

      // An empty format means the extension is not a known data format, so the text comes from the
      // file type description instead.
      if (!string.Equals(format, NoExtension))
      {
        return EntityRepresentationProvider.GetDataFormatLabel(format);
      }

      string description = FileUtils.GetFileTypeDescription(extension);

      if (string.IsNullOrEmpty(description))
      {
        // With no description available, the raw extension such as ".xyz" is shown.
        return extension;
      }

      return description;
    }

    /// <summary>
    /// Gets the display text of the version of the given asset.
    /// </summary>
    /// <param name="asset">The asset.</param>
    /// <returns>The version text.</returns>
    private static string GetVersion(Asset asset)
    {
      // Zero or negative version numbers show as blank rather than as a version label.
#if OTHER_DOMAIN_VERSION
      if (asset.VersionNumber <= 0L)
      {
        return string.Empty;
      }
#endif

      // Invariant culture keeps the number free of culture-specific formatting; version 3 shows as
      // the abbreviation followed by "3".
#if OTHER_DOMAIN_VERSION
      return Resources.AutodeskBim360_Asset_Version_Abbreviation + asset.VersionNumber.ToString(CultureInfo.InvariantCulture);
#endif
#if !OTHER_DOMAIN_VERSION
        return default;
#endif
    }

    /// <summary>
    /// Gets the display text of the storage size of the given asset.
    /// </summary>
    /// <param name="asset">The asset.</param>
    /// <returns>The storage size text.</returns>
    private static string GetStorageSize(Asset asset)
    {
      // Zero or negative sizes show as blank, so an unknown size never appears as a zero-byte
      // file.
#if OTHER_DOMAIN_VERSION
      if (asset.StorageSize <= 0L)
      {
        return string.Empty;
      }
#endif

#if OTHER_DOMAIN_VERSION
      return FileSizeConverter.ToDisplayString(asset.StorageSize);
#endif
#if !OTHER_DOMAIN_VERSION
        return default;
#endif
    }
    #endregion
  }
}
