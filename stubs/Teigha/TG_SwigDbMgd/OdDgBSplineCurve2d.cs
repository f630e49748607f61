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

        public bool hasFitData() { throw Teigha.Core.Engine.Missing(); }

        public OdResult getFitData(OdGePoint2dArray fitPoints, out uint degree, out bool isClosed, OdGeVector2d startTangent, OdGeVector2d endTangent, out bool isPeriodic) { throw Teigha.Core.Engine.Missing(); }

        public OdResult getNurbsData(out uint degree, out bool isPeriodic, out bool isClosed, OdGePoint2dArray controlPoints, OdGeKnotVector knots, OdGeDoubleArray weights) { throw Teigha.Core.Engine.Missing(); }

        public bool isClosed() { throw Teigha.Core.Engine.Missing(); }

        public bool isPeriodic() { throw Teigha.Core.Engine.Missing(); }

        public OdResult getStartParam(out double parameter) { throw Teigha.Core.Engine.Missing(); }

        public OdResult getFirstDeriv(double parameter, OdGeVector2d derivative) { throw Teigha.Core.Engine.Missing(); }

        public OdResult getEndParam(out double parameter) { throw Teigha.Core.Engine.Missing(); }
    }
}
