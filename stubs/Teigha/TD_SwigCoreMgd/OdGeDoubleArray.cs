// Stand-in for OdGeDoubleArray from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdGeDoubleArray : System.Collections.Generic.List<double>, System.IDisposable
    {
        public OdGeDoubleArray(params object[] args)
        {
        }

        public void Dispose()
        {
        }
    }
}
