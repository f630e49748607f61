// Stand-in for OdDgLevelTableRecord from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgLevelTableRecord : OdDgElement
    {
        public OdDgLevelTableRecord(params object[] args)
        {
        }

        public dynamic getNumber(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getElementLineWeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getElementLineStyleEntryId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getElementColorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    

        public uint getEntryId() { throw Teigha.Core.Engine.Missing(); }
    

        public string getName() { throw Teigha.Core.Engine.Missing(); }
    

        public string getDescription() { throw Teigha.Core.Engine.Missing(); }
    

        public uint getPriority() { throw Teigha.Core.Engine.Missing(); }
    

        public bool getIsDisplayedFlag() { throw Teigha.Core.Engine.Missing(); }
    

        public bool getLockedFlag() { throw Teigha.Core.Engine.Missing(); }
    

        public bool getIsPlotFlag() { throw Teigha.Core.Engine.Missing(); }
    

        public bool getIsFrozenFlag() { throw Teigha.Core.Engine.Missing(); }
    }
}
