// Stand-in for OdDbSubDMesh from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbSubDMesh : OdDbEntity
    {
        public OdDbSubDMesh(params object[] args)
        {
        }

        public OdResult numOfVertices(out int count) { throw Teigha.Core.Engine.Missing(); }

        public OdResult numOfFaces(out int count) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getVertices(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getFaceArray(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDbSubDMesh createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setDatabaseDefaults(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLayer(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setSubDMesh(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setColorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLineWeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLinetype(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
