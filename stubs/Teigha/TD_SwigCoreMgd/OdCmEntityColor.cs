// Stand-in for OdCmEntityColor from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdCmEntityColor : System.IDisposable
    {
        public OdCmEntityColor(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public static dynamic lookUpACI(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
