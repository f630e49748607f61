// Stand-in for the native E57 library calls that 051's C++/CLI code makes (releasing native handles,
// writing a catalog's point clouds into an E57 file). The library is not in the repo: nothing is ever
// opened, so releasing does nothing and writing refuses.
using System;

public static unsafe partial class Module1
{
    /// <summary>Releases a native E57 file handle; the stand-in never opens one.</summary>
    public static void zq(boost.gh* handle)
    {
    }

    /// <summary>Releases a native buffer; the stand-in never allocates one.</summary>
    public static void aab(boost.gl* buffer)
    {
    }

    /// <summary>Finishes a native entry; the stand-in never starts one.</summary>
    public static void aco(boost.gq* entry)
    {
    }
}

public static class E57NativeWriter
{
    /// <summary>Writes point clouds into an open native E57 file; the stand-in has no E57 library.</summary>
    public static void Write(IntPtr file)
    {
        throw new NotSupportedException("The native E57 library is not available: no E57 file can be written.");
    }
}

namespace boost
{
    /// <summary>A native shared pointer to an E57 file.</summary>
    public struct gh
    {
        private IntPtr pointer;
        private IntPtr count;
    }

    /// <summary>A native shared pointer to a buffer.</summary>
    public struct gl
    {
        private IntPtr pointer;
        private IntPtr count;
    }

    /// <summary>A native shared pointer to an entry.</summary>
    public struct gq
    {
        private IntPtr pointer;
        private IntPtr count;
    }
}
