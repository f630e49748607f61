// Stand-in for the native RshKernel mesh engine's opaque types that 024's managed code passes by
// pointer. The engine is not in the repo; these hold no data.
namespace RshKernel.Mesh
{
    /// <summary>A native polyhedron (triangulated surface) of the engine.</summary>
    public struct GPolyhedron
    {
    }
}

namespace std
{
    /// <summary>A native solid: its first field points to the solid's polyhedron.</summary>
    public unsafe struct NativeSolid
    {
        public RshKernel.Mesh.GPolyhedron* Polyhedron;
    }
}
