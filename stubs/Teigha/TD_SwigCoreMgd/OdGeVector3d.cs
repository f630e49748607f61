// Stand-in for OdGeVector3d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdGeVector3d : System.IDisposable
    {
        public OdGeVector3d(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public double x { get { throw Teigha.Core.Engine.Missing(); } set { throw Teigha.Core.Engine.Missing(); } }

        public double y { get { throw Teigha.Core.Engine.Missing(); } set { throw Teigha.Core.Engine.Missing(); } }

        public double z { get { throw Teigha.Core.Engine.Missing(); } set { throw Teigha.Core.Engine.Missing(); } }

        public static OdGeVector3d operator +(OdGeVector3d left, OdGeVector3d right) { throw Teigha.Core.Engine.Missing(); }

        public static OdGeVector3d operator -(OdGeVector3d left, OdGeVector3d right) { throw Teigha.Core.Engine.Missing(); }

        public static OdGeVector3d operator *(OdGeVector3d left, double right) { throw Teigha.Core.Engine.Missing(); }

        public dynamic length(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic angleTo(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGeVector3d normalize(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
