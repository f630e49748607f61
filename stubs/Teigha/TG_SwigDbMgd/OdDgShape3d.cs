// Stand-in for OdDgShape3d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgShape3d : OdDgGraphicsElement
    {
        public OdDgShape3d(params object[] args)
        {
        }

        public dynamic getVerticesCount(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getVertexAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
