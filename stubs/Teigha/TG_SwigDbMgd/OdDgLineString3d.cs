// Stand-in for OdDgLineString3d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgLineString3d : OdDgGraphicsElement
    {
        public OdDgLineString3d(params object[] args)
        {
        }

        public uint getVerticesCount() { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d getVertexAt(uint index) { throw Teigha.Core.Engine.Missing(); }

        public dynamic isClosed(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
