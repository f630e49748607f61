// Stand-in for OdDbLinetypeTable from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbLinetypeTable : OdDbSymbolTable
    {
        public OdDbLinetypeTable(params object[] args)
        {
        }

        public OdDbObjectId getLinetypeByLayerId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId getLinetypeByBlockId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId getAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId add(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic newIterator(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool has(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
