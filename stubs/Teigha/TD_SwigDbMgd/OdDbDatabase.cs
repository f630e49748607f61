// Stand-in for OdDbDatabase from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbDatabase : OdRxObject
    {
        /// <summary>
        /// Unlike the engine's wrapper, which holds a native database handle, this constructor
        /// ignores its arguments and binds to nothing, so creating the object succeeds and only the
        /// later calls fail.
        /// </summary>
        public OdDbDatabase(params object[] args)
        {
        }

        public DwgVersion originalFileVersion() { throw Teigha.Core.Engine.Missing(); }

        public string getFilename(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId getLinetypeTableId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public UnitsValue getINSUNITS(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getAUNITS(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId getBlockTableId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId getLayerTableId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic loadLineTypeFile(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic writeFile(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic newRegApp(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setINSUNITS(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId getPaperSpaceId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId getModelSpaceId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId getViewportTableId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId getTextStyleTableId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId getLayerZeroId(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
