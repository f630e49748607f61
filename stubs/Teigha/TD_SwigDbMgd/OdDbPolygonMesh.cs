// Stand-in for OdDbPolygonMesh from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbPolygonMesh : OdDbEntity
    {
        /// <summary>
        /// This stub's constructor ignores its arguments and wraps no engine object, and every
        /// method below throws what Teigha.Core.Engine.Missing gives, where the engine's class
        /// would read or set mesh sizes, vertices and closure.
        /// </summary>
        public OdDbPolygonMesh(params object[] args)
        {
        }

        public int mSize(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public int nSize(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic vertexIterator(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isMClosed(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isNClosed(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbDatabase database(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic appendVertex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDbPolygonMesh createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setDatabaseDefaults(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLayer(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setMSize(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setNSize(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic makeMClosed(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic makeNClosed(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setColorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLineWeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLinetype(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
