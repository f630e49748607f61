// Stand-in for the opaque native types of the point-cloud file writers that 019's export code holds by
// pointer (a C runtime FILE, the PTX/PTG/SDB cloud writers, a GMAT transformation). They hold no data.
public struct _iobuf
{
    private System.IntPtr handle;
}

public struct PtxCloudWriter
{
    private System.IntPtr writer;
}

public struct PtgCloudWriter
{
    private System.IntPtr writer;
}

public struct SdbCloudWriter
{
    private System.IntPtr writer;
}

namespace GMAT
{
    /// <summary>A native 4x4 transformation, elements column by column.</summary>
    public unsafe struct ae
    {
        public fixed double elements[16];
    }
}
