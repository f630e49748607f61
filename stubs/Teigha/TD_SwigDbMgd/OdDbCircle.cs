// Stand-in for OdDbCircle from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbCircle : OdDbEntity
    {
        public OdDbCircle(params object[] args)
        {
        }

        public OdGeVector3d normal(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d center(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double radius(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDbCircle createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setDatabaseDefaults(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLayer(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setNormal(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setCenter(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setRadius(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setColorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLineWeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLinetype(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
