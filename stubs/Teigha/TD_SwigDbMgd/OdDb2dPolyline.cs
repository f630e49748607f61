// Stand-in for OdDb2dPolyline from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDb2dPolyline : OdDbEntity
    {
        public OdDb2dPolyline(params object[] args)
        {
        }

        public OdGeVector3d normal(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic vertexIterator(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isClosed(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getStartPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double thickness(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbDatabase database(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic appendVertex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDb2dPolyline createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setDatabaseDefaults(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLayer(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setColorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLineWeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLinetype(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic makeClosed(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
