namespace PortableDeviceApiLib
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// COM interop structure of the Windows Portable Devices API: a property key (format id and property id).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct _tagpropertykey
	{
		public Guid fmtid;

		public uint pid;
	}
}
