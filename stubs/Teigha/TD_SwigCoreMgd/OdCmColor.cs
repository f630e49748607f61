// Stand-in for OdCmColor from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdCmColor : System.IDisposable
    {
        public OdCmColor(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public dynamic red(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic green(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic blue(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setColorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
