using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geomatics.P3dr
{
    /// <summary>
    /// Represents a pinhole camera.
    /// Refer to https://de.wikipedia.org/wiki/Zentralprojektion.
    /// Refer to https://de.wikipedia.org/wiki/Brennweite.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
    public struct PinholeCamera { }
}
