// Stand-in for OdGeScale3d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdGeScale3d : System.IDisposable
    {
        public OdGeScale3d(params object[] args)
        {
        }

        public void Dispose()
        {
        }
    }
}
