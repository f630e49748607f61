// Stand-in for OdDbViewportTableRecord from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbViewportTableRecord : OdDbSymbolTableRecord
    {
        public OdDbViewportTableRecord(params object[] args)
        {
        }

        public void setCenterPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setWidth(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setHeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setCircleSides(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
