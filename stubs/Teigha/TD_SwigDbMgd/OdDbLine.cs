// Stand-in for OdDbLine from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbLine : OdDbEntity
    {
        public OdDbLine(params object[] args)
        {
        }

        public OdGePoint3d startPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d endPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double thickness(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGeVector3d normal(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDbLine createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setDatabaseDefaults(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLayer(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setStartPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setEndPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setColorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLineWeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLinetype(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
