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

        public OdDgTagDefinition.Type getDataType() { throw Teigha.Core.Engine.Missing(); }

        public string getString() { throw Teigha.Core.Engine.Missing(); }

        public short getInt16() { throw Teigha.Core.Engine.Missing(); }

        public int getInt32() { throw Teigha.Core.Engine.Missing(); }

        public double getDouble() { throw Teigha.Core.Engine.Missing(); }

        public TextJustification getJustification() { throw Teigha.Core.Engine.Missing(); }

        public dynamic getOrigin(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double getHeightMultiplier() { throw Teigha.Core.Engine.Missing(); }

        public dynamic getUpsideDownFlag(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getBackwardsFlag(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getRotation2d(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool getAssociatedFlag() { throw Teigha.Core.Engine.Missing(); }

        public OdDgElementId getAssociationId() { throw Teigha.Core.Engine.Missing(); }

        public void getTagDefinitionId(OdDgElementId tagDefinitionId, out uint tagNumber) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getInvisibleFlag(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
