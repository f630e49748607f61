// Stand-in for the native point-cloud codec's opaque types that 007's managed code passes by pointer
// (a decoder handle, the voxel search trees of a cloud, a colour-ramp position vector). The codec is
// not in the repo; these hold no data.
namespace std
{
    /// <summary>A native slice decoder.</summary>
    public struct DecoderHandle
    {
        private System.IntPtr decoder;
    }

    /// <summary>The native voxel search trees of a point cloud, one per slice.</summary>
    public struct VoxelSearchTreeMap
    {
        private System.IntPtr root;
    }

    /// <summary>A native vector of colour-ramp positions.</summary>
    public struct ColorRampPositionBuffer
    {
        private System.IntPtr first;
        private System.IntPtr last;
    }
}
