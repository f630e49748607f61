// Stand-in for OdGePoint3d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdGePoint3d : System.IDisposable
    {
        public OdGePoint3d(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public double x { get { throw Teigha.Core.Engine.Missing(); } set { throw Teigha.Core.Engine.Missing(); } }

        public double y { get { throw Teigha.Core.Engine.Missing(); } set { throw Teigha.Core.Engine.Missing(); } }

        public double z { get { throw Teigha.Core.Engine.Missing(); } set { throw Teigha.Core.Engine.Missing(); } }

        public static OdGePoint3d kOrigin { get { throw Teigha.Core.Engine.Missing(); } set { throw Teigha.Core.Engine.Missing(); } }

        public OdGeVector3d asVector(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic convert2d(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdGePoint3d operator +(OdGePoint3d left, OdGeVector3d right) { throw Teigha.Core.Engine.Missing(); }

        public static OdGeVector3d operator -(OdGePoint3d left, OdGePoint3d right) { throw Teigha.Core.Engine.Missing(); }

        public dynamic transformBy(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
