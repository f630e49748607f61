// Stand-in for OdGeCircArc3d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdGeCircArc3d : System.IDisposable
    {
        public OdGeCircArc3d(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public OdGeVector3d normal(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d startPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d center(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d endPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double radius(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double startAng(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double endAng(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
