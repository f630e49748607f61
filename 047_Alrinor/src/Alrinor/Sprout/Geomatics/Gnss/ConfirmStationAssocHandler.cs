/*
 * An opaque 112-byte value with sequential layout, marked as a native C++ class, whose members are
 * not visible to managed code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Geomatics.Gnss
{
	[StructLayout(LayoutKind.Sequential, Size = 112)]
	[NativeCppClass]
	internal struct ConfirmStationAssocHandler
	{
		private long storage;
	}
}
