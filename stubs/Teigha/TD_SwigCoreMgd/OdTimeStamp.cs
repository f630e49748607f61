// Stand-in for OdTimeStamp from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdTimeStamp : System.IDisposable
    {
        public OdTimeStamp(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public dynamic hour(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic year(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic month(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic day(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic minute(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic second(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
