// Stand-in for OdDbEntity from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbEntity : OdDbObject
    {
        public OdDbEntity(params object[] args)
        {
        }

        public Visibility visibility(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isErased(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic explodeGeometry(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic colorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId layerId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public LineWeight lineWeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId linetypeId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic layer(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic color(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDbEntity cast(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
