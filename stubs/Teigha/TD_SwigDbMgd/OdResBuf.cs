// Stand-in for OdResBuf from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdResBuf : System.IDisposable
    {
        public OdResBuf(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public static dynamic newRb(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setNext(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
