// Stand-in for OdDbLinetypeTableRecord from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbLinetypeTableRecord : OdDbSymbolTableRecord
    {
        public OdDbLinetypeTableRecord(params object[] args)
        {
        }

        public string comments(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDbLinetypeTableRecord createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public int numDashes(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isScaledToFit(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic dashLengthAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic textAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic shapeScaleAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic shapeIsUprightAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic shapeIsUcsOrientedAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic shapeRotationAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic shapeOffsetAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setName(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setPatternLength(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setNumDashes(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setDashLengthAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
