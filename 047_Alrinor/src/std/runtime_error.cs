/*
 * An opaque 24-byte native C++ value with sequential layout and no visible members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct runtime_error
	{
		private long storage;
	}
}
