// Stand-in for OdDbLayerTableRecord from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbLayerTableRecord : OdDbSymbolTableRecord
    {
        /// <summary>
        /// The arguments are ignored and no native layer record is created or attached, unlike the
        /// engine's wrapper, which stands for a real native object; such an instance holds no data.
        /// </summary>
        public OdDbLayerTableRecord(params object[] args)
        {
        }

        public LineWeight lineWeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId linetypeObjectId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic color(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public string getName(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isOff(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isLocked(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isPlottable(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isFrozen(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDbLayerTableRecord createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setName(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setIsOff(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setIsLocked(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setIsPlottable(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setIsFrozen(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLinetypeObjectId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setColorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLineWeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
