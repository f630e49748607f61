// Stand-in for OdDbMText from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbMText : OdDbEntity
    {
        public OdDbMText(params object[] args)
        {
        }

        public dynamic contents(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public TextVertMode verticalMode(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public TextHorzMode horizontalMode(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d location(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGeVector3d normal(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double textHeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double rotation(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
