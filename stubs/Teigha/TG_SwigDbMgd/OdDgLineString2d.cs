// Stand-in for OdDgLineString2d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgLineString2d : OdDgGraphicsElement
    {
        public OdDgLineString2d(params object[] args)
        {
        }

        public uint getVerticesCount() { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint2d getVertexAt(uint index) { throw Teigha.Core.Engine.Missing(); }

        public dynamic isClosed(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
