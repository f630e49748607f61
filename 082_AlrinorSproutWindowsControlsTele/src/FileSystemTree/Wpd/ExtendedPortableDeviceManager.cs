using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree.Wpd
{
	/// <summary>
	/// COM class PortableDeviceManager of the Windows Portable Devices API; it is used through
	/// <see cref="IExtendedPortableDeviceManager"/>.
	/// </summary>
	[ComImport]
	[Guid("0AF10CEC-2ECD-4B92-9581-34F6AE0637F3")]
	internal class ExtendedPortableDeviceManager
	{
	}
}
