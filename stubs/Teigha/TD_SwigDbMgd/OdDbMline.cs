// Stand-in for OdDbMline from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbMline : OdDbEntity
    {
        public OdDbMline(params object[] args)
        {
        }

        public int numVertices(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic justification(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double scale(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic vertexAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic axisAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic miterAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic closedMline(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic supressStartCaps(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic supressEndCaps(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
