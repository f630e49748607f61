// Stand-in for OdDgSharedCellDefinition from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgSharedCellDefinition : OdDgElement
    {
        public OdDgSharedCellDefinition(params object[] args)
        {
        }

        public string getName() { throw Teigha.Core.Engine.Missing(); }

        public dynamic getDescription(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic createIterator(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getOrigin(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
