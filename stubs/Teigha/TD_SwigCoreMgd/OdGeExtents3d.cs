// Stand-in for OdGeExtents3d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdGeExtents3d : System.IDisposable
    {
        public OdGeExtents3d(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public OdGePoint3d center(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d minPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d maxPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic isValidExtents(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
