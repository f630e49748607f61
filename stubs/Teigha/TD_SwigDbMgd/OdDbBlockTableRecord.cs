// Stand-in for OdDbBlockTableRecord from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbBlockTableRecord : OdDbSymbolTableRecord
    {
        public OdDbBlockTableRecord(params object[] args)
        {
        }

        public dynamic appendOdDbEntity(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic newIterator(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public string getName(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public string comments(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool hasPreviewIcon(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getPreviewIcon(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d origin(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public XrefStatus xrefStatus(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool explodable(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getGeomExtents(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDbBlockTableRecord createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setName(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setOrigin(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setBlockInsertUnits(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
