// Stand-in for OdDbObjectIterator from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbObjectIterator : System.IDisposable
    {
        public OdDbObjectIterator(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public dynamic start(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool done(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbEntity entity(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic step(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId objectId(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
