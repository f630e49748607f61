// Stand-in for OdDbAttribute from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbAttribute : OdDbText
    {
        public OdDbAttribute(params object[] args)
        {
        }

        public string tag(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isPreset(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isVerifiable(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isConstant(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public bool isInvisible(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDbAttribute createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setInvisible(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic transformBy(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setDatabaseDefaults(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLayer(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setTag(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
