// Stand-in for OdGeMatrix3d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdGeMatrix3d : System.IDisposable
    {
        public OdGeMatrix3d(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public static dynamic kIdentity { get { throw Teigha.Core.Engine.Missing(); } set { throw Teigha.Core.Engine.Missing(); } }

        public static dynamic planeToWorld(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setTranslation(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double this[int row, int column] { get { throw Teigha.Core.Engine.Missing(); } set { throw Teigha.Core.Engine.Missing(); } }
    }
}
