// Stand-in for OdDbPolyline from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbPolyline : OdDbEntity
    {
        public OdDbPolyline(params object[] args)
        {
        }

        public int numVerts(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public enum SegType
        {
            kLine,
            kArc,
            kCoincident,
            kPoint,
            kEmpty
        }

        public SegType segType(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getPointAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getArcSegAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isClosed(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double thickness(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGeVector3d normal(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
