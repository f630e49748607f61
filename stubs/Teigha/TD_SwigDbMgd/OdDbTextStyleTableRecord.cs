// Stand-in for OdDbTextStyleTableRecord from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbTextStyleTableRecord : OdDbSymbolTableRecord
    {
        public OdDbTextStyleTableRecord(params object[] args)
        {
        }

        public static OdDbTextStyleTableRecord createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setName(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setTextSize(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setFont(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
