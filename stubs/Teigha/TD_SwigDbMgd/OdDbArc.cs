// Stand-in for OdDbArc from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbArc : OdDbEntity
    {
        /// <summary>
        /// The arguments are ignored and no native arc is created or attached, unlike the engine's
        /// wrapper, which stands for a real native object; an arc built here holds no geometry.
        /// </summary>
        public OdDbArc(params object[] args)
        {
        }

        public OdGeVector3d normal(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d center(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double startAngle(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double endAngle(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double radius(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getStartPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getEndPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDbArc createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setDatabaseDefaults(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLayer(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setNormal(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setCenter(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setRadius(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setStartAngle(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setEndAngle(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setColorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLineWeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLinetype(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
