// Stand-in for OdDgBSplineCurve2d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgBSplineCurve2d : OdDgGraphicsElement
    {
        public OdDgBSplineCurve2d(params object[] args)
        {
        }

        public dynamic hasFitData(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getFitData(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getNurbsData(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic isClosed(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic isPeriodic(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getStartParam(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getFirstDeriv(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getEndParam(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
