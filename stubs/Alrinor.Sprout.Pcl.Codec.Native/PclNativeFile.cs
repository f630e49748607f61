// Stand-in for the native point-cloud file reader/writer functions and the C runtime file calls that
// 019's C++/CLI import and export code makes (file close, filling a native transformation). The codec is not in the repo, so opening a point-cloud
// file for reading or writing refuses; closing a file that was never opened does nothing.
using System;

public static unsafe partial class Module1
{
    /// <summary>Closes a native file; the stand-in never opens one.</summary>
    public static int fclose(_iobuf* file)
    {
        return 0;
    }

    /// <summary>Fills a native transformation with 16 elements given column by column.</summary>
    public static GMAT.ae* kz(GMAT.ae* transformation, params double[] elements)
    {
        for (int i = 0; i < 16; i++)
        {
            transformation->elements[i] = elements[i];
        }
        return transformation;
    }
}

public static class PclNativeFile
{
    /// <summary>Opens a point-cloud file for the native reader; the stand-in has no codec.</summary>
    public static void OpenReader(string path)
    {
        throw new NotSupportedException("The native point-cloud codec is not available: " + path + " can't be read.");
    }

    /// <summary>Opens a point-cloud file for a native writer; the stand-in has no codec.</summary>
    public static void OpenWriter(string path)
    {
        throw new NotSupportedException("The native point-cloud codec is not available: " + path + " can't be written.");
    }
}
