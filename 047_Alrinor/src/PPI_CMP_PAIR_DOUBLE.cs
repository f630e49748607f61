/*
 * An opaque 4-byte native C++ value, held in a single int field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct PPI_CMP_PAIR_DOUBLE
{
	private int storage;
}
