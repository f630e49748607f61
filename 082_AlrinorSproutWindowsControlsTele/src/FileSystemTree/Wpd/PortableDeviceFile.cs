using System;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree.Wpd
{
	/// <summary>
	/// A file on a portable device.
	/// </summary>
	public class PortableDeviceFile : PortableDeviceObject
	{
		public PortableDeviceFile(string id, string name, DateTime dateModifed, long size)
			: base(id, name, dateModifed)
		{
			this.Size = size;
		}

		public long Size { get; }
	}
}
