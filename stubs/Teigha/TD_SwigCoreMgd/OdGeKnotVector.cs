// Stand-in for OdGeKnotVector from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdGeKnotVector : System.IDisposable
    {
        public OdGeKnotVector(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public dynamic append(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic length(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic GetItem(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
