/*
 * An opaque 40-byte native C++ value with sequential layout and no visible members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace boost
{
	[StructLayout(LayoutKind.Sequential, Size = 40)]
	[NativeCppClass]
	internal struct exception
	{
		private long storage;
	}
}
