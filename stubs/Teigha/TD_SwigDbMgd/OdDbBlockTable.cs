// Stand-in for OdDbBlockTable from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbBlockTable : OdDbSymbolTable
    {
        public OdDbBlockTable(params object[] args)
        {
        }

        public dynamic newIterator(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic add(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
