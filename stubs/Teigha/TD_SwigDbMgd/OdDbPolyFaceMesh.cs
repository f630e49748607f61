// Stand-in for OdDbPolyFaceMesh from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbPolyFaceMesh : OdDbEntity
    {
        public OdDbPolyFaceMesh(params object[] args)
        {
        }

        public int numVertices(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic numFaces(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic vertexIterator(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbDatabase database(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic appendVertex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic appendFaceRecord(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDbPolyFaceMesh createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setDatabaseDefaults(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLayer(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setColorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLineWeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLinetype(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
