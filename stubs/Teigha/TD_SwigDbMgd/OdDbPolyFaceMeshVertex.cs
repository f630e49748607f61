// Stand-in for OdDbPolyFaceMeshVertex from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbPolyFaceMeshVertex : OdDbEntity
    {
        public OdDbPolyFaceMeshVertex(params object[] args)
        {
        }

        public OdGePoint3d position(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDbPolyFaceMeshVertex createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setDatabaseDefaults(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLayer(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setPosition(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
