using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using System;
using System.IO;

namespace Alrinor.Sprout.Windows.Components.Tools.BentleyProjectWise.ViewModels
{
  using Path = System.IO.Path;

  public sealed class AssetViewModel : BaseViewModel
  {
    public AssetViewModel(Asset asset)
      : base(asset.Name, asset.Name, GetImageKey(asset.Name, asset.AssetKind))
    {
      this.asset = asset;
      this.dataFormat = new FastLazy<String>(() => EntityRepresentationProvider.GetDataFormatLabel(DataSourceMetadata.DataFormatFromExtension(Path.GetExtension(asset.Name ?? string.Empty))));
      this.storageSize = new FastLazy<String>(() => string.Empty);
      this.version = new FastLazy<String>(() => string.Empty);
    }

    /// <summary>
    /// Folders and any kind other than Document always get an empty key.
    /// </summary>
    private static string GetImageKey(Object name, AssetKind assetKind)
    {
      if (AssetKind.Folder == assetKind)
      {
        return "";
      }

      if (AssetKind.Document == assetKind)
      {
        // The cast throws when name is not a string, so callers must pass a string or null.
        if (!string.IsNullOrEmpty((String)name))
        {
          String extension = Path.GetExtension((String)name);
          // The length check skips a bare "." extension, as in "report.", since it names no
          // format.
          if (!string.IsNullOrEmpty(extension) && extension.Length > 1)
          {
            String dataFormat = DataSourceMetadata.DataFormatFromExtension(extension);
            return EntityRepresentationProvider.GetImageKeyForDataFormat(dataFormat);
          }
        }

        return "";
      }

      return "";
    }

    #region Properties (5)

    public Asset Asset
    {
      get
      {
        return this.asset;
      }
    }

    public String DataFormat
    {
      get
      {
        // Formatted text is produced on first read and reused after that.
        return this.dataFormat.Value;
      }
    }

    public String StorageSize
    {
      get
      {
        return this.storageSize.Value;
      }
    }

    public String UserName
    {
      get
      {
        // Read straight from the asset each time, so it follows later changes to the asset.
#if OTHER_DOMAIN_VERSION
        return this.Asset.UserName;
#endif
#if !OTHER_DOMAIN_VERSION
          return default;
#endif
      }
    }

    public String Version
    {
      get
      {
        return this.version.Value;
      }
    }

    #endregion Properties

    private readonly FastLazy<String> dataFormat;

    private readonly FastLazy<String> storageSize;
    
    private readonly FastLazy<String> version;

    private readonly Asset asset;
  }
}
