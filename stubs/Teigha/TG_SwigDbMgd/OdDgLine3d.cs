// Stand-in for OdDgLine3d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgLine3d : OdDgGraphicsElement
    {
        public OdDgLine3d(params object[] args)
        {
        }

        public dynamic getStartPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getEndPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
