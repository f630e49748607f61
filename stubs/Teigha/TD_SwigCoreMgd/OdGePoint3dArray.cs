// Stand-in for OdGePoint3dArray from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdGePoint3dArray : System.Collections.Generic.List<OdGePoint3d>, System.IDisposable
    {
        public OdGePoint3dArray(params object[] args)
        {
        }

        public void Dispose()
        {
        }
    }
}
