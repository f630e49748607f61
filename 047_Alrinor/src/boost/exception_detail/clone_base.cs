/*
 * An opaque 8-byte native C++ value, exactly the width of its long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace boost.exception_detail
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct clone_base
	{
		private long storage;
	}
}
