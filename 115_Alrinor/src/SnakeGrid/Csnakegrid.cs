/*
 * Declares the 1568-byte native snake grid object, whose size ReleaseSnakeGrid passes to Delete,
 * and a 24-byte latitude, longitude and height triple.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SnakeGrid;

[StructLayout(LayoutKind.Sequential, Size = 1568)]
[UnsafeValueType]
[NativeCppClass]
internal struct Csnakegrid
{
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[UnsafeValueType]
[NativeCppClass]
internal struct sphere_coord
{
    public double latitude;
    public double longitude;
    public double ellipsoid_height;
}
