// Stand-in for OdDgCurve3d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgCurve3d : OdDgGraphicsElement
    {
        public OdDgCurve3d(params object[] args)
        {
        }

        public dynamic isClosed(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public uint getVerticesCount() { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d getVertexAt(uint index) { throw Teigha.Core.Engine.Missing(); }

        public OdResult getDistAtPoint(OdGePoint3d point, ref double distance) { throw Teigha.Core.Engine.Missing(); }
    }
}
