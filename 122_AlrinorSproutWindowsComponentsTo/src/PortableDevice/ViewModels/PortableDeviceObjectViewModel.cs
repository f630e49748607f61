/*
 * Wraps a portable device object for display, passing its modification time straight through and
 * reading its data format and storage size from FastLazy fields. A static helper picks an image
 * key from the object's exact type and, for files, from the file-name extension.
 */
using System;
using System.IO;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree.Wpd;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Tools.PortableDevice.ViewModels
{
  public sealed class PortableDeviceObjectViewModel : BaseViewModel
  {
    private readonly FastLazy<string> dataFormat;
    private readonly FastLazy<string> storageSize;
    private readonly PortableDeviceObject portableDeviceObject;

    public PortableDeviceObject PortableDeviceObject
    {
      get
      {
        return this.portableDeviceObject;
      }
    }

    public string DataFormat
    {
      get
      {
        return this.dataFormat.Value;
      }
    }

    public DateTime? LastModifiedDateTime
    {
      get
      {
        return this.PortableDeviceObject.DateModifed;
      }
    }

    public string StorageSize
    {
      get
      {
        return this.storageSize.Value;
      }
    }

    /// <summary>
    /// The type checks are exact comparisons, so a subclass of the folder or file type gets the
    /// unknown key.
    /// </summary>
    private static string GetImageKey(object portableDeviceObject)
    {
      if (portableDeviceObject.GetType() == typeof (PortableDeviceFolder))
        return "Folder.Help32";
      if (!(portableDeviceObject.GetType() == typeof (PortableDeviceFile)))
        return "Unknown.Help16";
      string str = (string) null;
      if (!string.IsNullOrEmpty(((PortableDeviceObject) portableDeviceObject).Name))
        str = Path.GetExtension(((PortableDeviceObject) portableDeviceObject).Name);
      // Names that are empty or have no usable extension get the generic file key.
      if (string.IsNullOrEmpty(str) || str.Length <= 1)
        return "File.Help16";
      // For example, "photo.jpg" yields ".jpg", which is mapped to a data format and then to that
      // format's image key.
      string formatFromExtension = DataSourceMetadata.DataFormatFromExtension(str);
      return EntityRepresentationProvider.GetImageKeyForDataFormat(formatFromExtension);
    }
  }
}
