// Stand-in for OdInt32Array from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdInt32Array : System.Collections.Generic.List<int>, System.IDisposable
    {
        public OdInt32Array(params object[] args)
        {
        }

        public void Dispose()
        {
        }
    }
}
