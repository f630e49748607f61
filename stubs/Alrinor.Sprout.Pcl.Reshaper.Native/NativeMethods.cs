// Stand-in for the native reshaper functions that 024's managed code calls. The RshKernel engine
// is not in the repo: the licence is never granted and every engine call refuses.
using System;
using RshKernel.Mesh;

public static unsafe class NativeMethods
{
    public static void plc_reshaper_polyhedron_fill_holes(GPolyhedron* polyhedron, int a, int b, int c, int d, float e, int f)
    {
        throw Refuse();
    }

    public static double plc_polyhedron_volume(GPolyhedron* polyhedron, int a, bool b)
    {
        throw Refuse();
    }

    /// <summary>Checks out the engine licence; the stand-in never grants it.</summary>
    public static bool rsh_license_acquire()
    {
        return false;
    }

    public static void rsh_license_release()
    {
    }

    /// <summary>Runs one engine operation (meshing, comparison, contouring, volume) on the surfaces handed over.</summary>
    public static void plc_reshaper_run(string operation)
    {
        throw Refuse();
    }

    public static void plc_dump_polyhedron(GPolyhedron* polyhedron, string fileName)
    {
        throw Refuse();
    }

    internal static Exception Refuse()
    {
        return new NotSupportedException("The RshKernel mesh engine is not available.");
    }
}
