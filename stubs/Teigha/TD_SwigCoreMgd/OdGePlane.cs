// Stand-in for OdGePlane from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdGePlane : System.IDisposable
    {
        public OdGePlane(params object[] args)
        {
        }

        public void Dispose()
        {
        }
    }
}
