// Stand-in for OdDbSymbolTableIterator from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbSymbolTableIterator : System.IDisposable
    {
        public OdDbSymbolTableIterator(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public dynamic step(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic start(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool done(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId getRecordId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbSymbolTableRecord getRecord(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
