// Stand-in for OdDgElementId from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgElementId : System.IDisposable
    {
        public OdDgElementId(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public bool isNull() { throw Teigha.Core.Engine.Missing(); }

        public OdRxObject safeOpenObject() { throw Teigha.Core.Engine.Missing(); }
    

        public OdDbHandle getHandle() { throw Teigha.Core.Engine.Missing(); }
    }
}
