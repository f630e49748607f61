// Stand-in for OdDgSharedCellReference from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgSharedCellReference : OdDgGraphicsElement
    {
        public OdDgSharedCellReference(params object[] args)
        {
        }

        public dynamic getTransformation(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getOrigin(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDgSharedCellDefinition findDefinition() { throw Teigha.Core.Engine.Missing(); }

        public dynamic getLevelEntryId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDgElementId elementId() { throw Teigha.Core.Engine.Missing(); }
    }
}
