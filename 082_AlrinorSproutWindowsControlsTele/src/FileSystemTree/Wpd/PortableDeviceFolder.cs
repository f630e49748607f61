using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree.Wpd
{
	/// <summary>
	/// A folder (or functional object) on a portable device, with the objects found in it.
	/// </summary>
	public class PortableDeviceFolder : PortableDeviceObject
	{
		public PortableDeviceFolder(string id, string name, DateTime? dateModifed)
			: base(id, name, dateModifed)
		{
		}

		public IList<PortableDeviceObject> Children { get; } = new List<PortableDeviceObject>();
	}
}
