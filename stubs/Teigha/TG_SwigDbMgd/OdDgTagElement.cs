// Stand-in for OdDgTagElement from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgTagElement : OdDgGraphicsElement
    {
        public OdDgTagElement(params object[] args)
        {
        }

        public dynamic getDataType(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getString(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getInt16(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getInt32(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getDouble(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getJustification(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getOrigin(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getHeightMultiplier(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getUpsideDownFlag(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getBackwardsFlag(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getRotation2d(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getAssociatedFlag(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getAssociationId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getTagDefinitionId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getInvisibleFlag(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
