// Stand-in for Vertex3dType from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public enum Vertex3dType
    {
        k3dSimpleVertex,
        k3dFitVertex,
    }
}
