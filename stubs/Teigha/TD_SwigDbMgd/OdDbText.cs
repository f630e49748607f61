// Stand-in for OdDbText from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbText : OdDbEntity
    {
        /// <summary>
        /// The arguments are ignored and no native text entity is created or attached, unlike the
        /// engine's wrapper, which stands for a real native object; such an instance holds no data.
        /// </summary>
        public OdDbText(params object[] args)
        {
        }

        public string textString(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public TextVertMode verticalMode(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public TextHorzMode horizontalMode(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d position(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d alignmentPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGeVector3d normal(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double height(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isDefaultAlignment(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double rotation(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isMirroredInY(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isMirroredInX(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double widthFactor(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setTextStyle(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setTextString(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setHeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setNormal(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setPosition(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setAlignmentPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setRotation(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setWidthFactor(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic mirrorInX(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic mirrorInY(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setVerticalMode(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setHorizontalMode(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setColorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLineWeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLinetype(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDbText createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setDatabaseDefaults(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLayer(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
