// Stand-in for OdDgElementIterator from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgElementIterator : System.IDisposable
    {
        public void Dispose()
        {
        }

        public void start() { throw Teigha.Core.Engine.Missing(); }

        public bool done() { throw Teigha.Core.Engine.Missing(); }

        public void step() { throw Teigha.Core.Engine.Missing(); }

        public OdDgElementId item() { throw Teigha.Core.Engine.Missing(); }
    }
}
