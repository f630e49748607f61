using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace cv
{
    /// <summary>
    /// Represents a 2D feature detection object wrapper.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
    internal struct Feature2D { }
}
