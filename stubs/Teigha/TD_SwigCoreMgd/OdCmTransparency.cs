// Stand-in for OdCmTransparency from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdCmTransparency : System.IDisposable
    {
        public OdCmTransparency(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public dynamic isByAlpha(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic alpha(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
