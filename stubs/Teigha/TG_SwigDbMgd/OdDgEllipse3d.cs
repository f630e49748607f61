// Stand-in for OdDgEllipse3d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgEllipse3d : OdDgGraphicsElement
    {
        public OdDgEllipse3d(params object[] args)
        {
        }

        public dynamic getEllipArc(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
