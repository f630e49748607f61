// Stand-in for OdDbDate from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbDate : System.IDisposable
    {
        public OdDbDate(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public void setDate(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setTime(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic localToUniversal(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getUniversalTime(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
