// Stand-in for OdDbSpline from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbSpline : OdDbEntity
    {
        /// <summary>
        /// The arguments are ignored and no native spline is created or attached, unlike the
        /// engine's wrapper, which stands for a real native object; such an instance holds no data.
        /// </summary>
        public OdDbSpline(params object[] args)
        {
        }

        public int numFitPoints(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getFitPointAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public int numControlPoints(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public int degree(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void getNurbsData(out int degree, out bool rational, out bool closed, out bool periodic, OdGePoint3dArray controlPoints, OdGeDoubleArray knots, OdGeDoubleArray weights, out double controlPtTol, out double knotTol) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getControlPointAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdResult getStartParam(out double param) { throw Teigha.Core.Engine.Missing(); }

        public OdResult getEndParam(out double param) { throw Teigha.Core.Engine.Missing(); }

        public OdResult getFirstDeriv(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDbSpline createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setDatabaseDefaults(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLayer(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setFitData(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setColorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLineWeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLinetype(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setNurbsData(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
