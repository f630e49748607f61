// Stand-in for the native point-cloud codec functions that 007's managed code calls. The codec is
// not in the repo: no decoder is ever made and no search tree exists, so every call that would
// decode or search refuses.
using System;
using std;

public static unsafe class PclNativeCodec
{
    /// <summary>Makes a decoder for one compressed slice; the stand-in can't decode.</summary>
    public static DecoderHandle* CreateDecoder(DecoderHandle* result, void* profile, byte[] data)
    {
        throw Refuse();
    }

    /// <summary>Fills a native colour-ramp vector; the stand-in has no codec to hand it to.</summary>
    public static void AssignColorRampPositions(ColorRampPositionBuffer* buffer, int count, bool rescale)
    {
        throw Refuse();
    }

    /// <summary>Searches the voxel trees along a ray; the stand-in never builds trees.</summary>
    public static bool IntersectVoxelSearchTrees(VoxelSearchTreeMap* map, double* ray, double tolerance, out double distanceOnRay, out double distanceToRay)
    {
        throw Refuse();
    }

    /// <summary>Frees a voxel search tree map. The stand-in never makes one, so there is nothing to free.</summary>
    public static void DestroyVoxelSearchTrees(VoxelSearchTreeMap* map)
    {
    }

    private static NotSupportedException Refuse()
    {
        return new NotSupportedException("The native point-cloud codec is not available.");
    }
}
