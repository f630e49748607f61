// Stand-in for OdDbDictionary from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbDictionary : OdDbObject
    {
        public OdDbDictionary(params object[] args)
        {
        }

        public bool has(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic newIterator(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
