// Stand-in for OdGePoint2d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdGePoint2d : System.IDisposable
    {
        public OdGePoint2d(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public static OdGePoint2d operator +(OdGePoint2d left, OdGeVector2d right) { throw Teigha.Core.Engine.Missing(); }

        public static OdGeVector2d operator -(OdGePoint2d left, OdGePoint2d right) { throw Teigha.Core.Engine.Missing(); }

        public dynamic x { get { throw Teigha.Core.Engine.Missing(); } set { throw Teigha.Core.Engine.Missing(); } }

        public dynamic y { get { throw Teigha.Core.Engine.Missing(); } set { throw Teigha.Core.Engine.Missing(); } }
    }
}
