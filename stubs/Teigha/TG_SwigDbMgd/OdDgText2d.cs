// Stand-in for OdDgText2d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgText2d : OdDgGraphicsElement
    {
        public OdDgText2d(params object[] args)
        {
        }

        public dynamic getText(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public TextJustification getJustification() { throw Teigha.Core.Engine.Missing(); }

        public dynamic getPosition(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double getHeightMultiplier() { throw Teigha.Core.Engine.Missing(); }

        public dynamic getUpsidedownFlag(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getBackwardsFlag(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getRotation(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
