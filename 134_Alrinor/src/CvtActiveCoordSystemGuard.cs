using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native guard that keeps a coordinate system active in the conversion engine while a
/// conversion runs; the managed code only passes its address on.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CvtActiveCoordSystemGuard
{
    private long storage;
}
