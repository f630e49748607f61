// Stand-in for OdDbObjectId from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbObjectId : System.IDisposable
    {
        public OdDbObjectId(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public static OdDbObjectId kNull { get { throw Teigha.Core.Engine.Missing(); } set { throw Teigha.Core.Engine.Missing(); } }

        public bool isNull(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool IsEqual(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObject safeOpenObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic IsNotEqual(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
