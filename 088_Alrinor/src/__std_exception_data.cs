/*
 * Empty 16-byte native C++ class layout in the global namespace.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct __std_exception_data { }
