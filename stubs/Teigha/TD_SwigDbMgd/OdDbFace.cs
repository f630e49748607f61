// Stand-in for OdDbFace from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbFace : OdDbEntity
    {
        public OdDbFace(params object[] args)
        {
        }

        public dynamic getVertexAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic colorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isEdgeVisibleAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDbFace createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic layer(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setDatabaseDefaults(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLayer(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setVertexAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic makeEdgeVisibleAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setColorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLineWeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLinetype(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic makeEdgeInvisibleAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
