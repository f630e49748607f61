using System;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree.Wpd
{
	/// <summary>
	/// An object on a portable device, known by the device's object id.
	/// </summary>
	public abstract class PortableDeviceObject
	{
		protected PortableDeviceObject(string id, string name, DateTime? dateModifed)
		{
			this.Id = id;
			this.Name = name;
			this.DateModifed = dateModifed;
		}

		public string Id { get; }

		public string Name { get; }

		public DateTime? DateModifed { get; }
	}
}
