// Stand-in for OdGeVector2d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdGeVector2d : System.IDisposable
    {
        public OdGeVector2d(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public double x { get { throw Teigha.Core.Engine.Missing(); } set { throw Teigha.Core.Engine.Missing(); } }

        public double y { get { throw Teigha.Core.Engine.Missing(); } set { throw Teigha.Core.Engine.Missing(); } }

        public static OdGeVector2d operator +(OdGeVector2d left, OdGeVector2d right) { throw Teigha.Core.Engine.Missing(); }

        public static OdGeVector2d operator -(OdGeVector2d left, OdGeVector2d right) { throw Teigha.Core.Engine.Missing(); }

        public static OdGeVector2d operator *(OdGeVector2d left, double right) { throw Teigha.Core.Engine.Missing(); }
    }
}
